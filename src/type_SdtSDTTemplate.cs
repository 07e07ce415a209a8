/*
 * Holds one template record: a short id plus name, description and path strings, each read and
 * written through a property that stores the value as given.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// A row of the Templates table.
   /// </summary>
   public class SdtSDTTemplate
   {
      public SdtSDTTemplate( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      /// <summary>
      /// The id is a short, so it holds values from -32768 to 32767, and the setter accepts any of
      /// them.
      /// </summary>
      public short gxTpr_Templateid
      {
         get {
            return gxTv_SdtSDTTemplate_Templateid ;
         }

         set {
            gxTv_SdtSDTTemplate_Templateid = value;
         }

      }

      public string gxTpr_Templatenombre
      {
         get {
            return gxTv_SdtSDTTemplate_Templatenombre ;
         }

         set {
            gxTv_SdtSDTTemplate_Templatenombre = value;
         }

      }

      public string gxTpr_Templatedescripcion
      {
         get {
            return gxTv_SdtSDTTemplate_Templatedescripcion ;
         }

         set {
            gxTv_SdtSDTTemplate_Templatedescripcion = value;
         }

      }

      public string gxTpr_Templatepath
      {
         get {
            return gxTv_SdtSDTTemplate_Templatepath ;
         }

         set {
            gxTv_SdtSDTTemplate_Templatepath = value;
         }

      }

      /// <summary>
      /// The three strings start as "" rather than null, while the id stays at 0, its default. The
      /// constructor calls this, and calling it again resets the strings but not the id.
      /// </summary>
      public void initialize( )
      {
         gxTv_SdtSDTTemplate_Templatenombre = "";
         gxTv_SdtSDTTemplate_Templatedescripcion = "";
         gxTv_SdtSDTTemplate_Templatepath = "";
      }

      protected IGxContext context ;
      protected short gxTv_SdtSDTTemplate_Templateid ;
      protected string gxTv_SdtSDTTemplate_Templatenombre ;
      protected string gxTv_SdtSDTTemplate_Templatedescripcion ;
      protected string gxTv_SdtSDTTemplate_Templatepath ;
   }

}
