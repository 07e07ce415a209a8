using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// A tag's name and value; Format 0 escapes HTML, 1 leaves the value as given, 2 escapes it with &lt;br /&gt; for new lines, 3 URL-encodes it.
   /// </summary>
   public class SdtTemplateTag
   {
      public SdtTemplateTag( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Name
      {
         get {
            return gxTv_SdtTemplateTag_Name ;
         }

         set {
            gxTv_SdtTemplateTag_Name = value;
         }

      }

      public string gxTpr_Value
      {
         get {
            return gxTv_SdtTemplateTag_Value ;
         }

         set {
            gxTv_SdtTemplateTag_Value = value;
         }

      }

      public short gxTpr_Format
      {
         get {
            return gxTv_SdtTemplateTag_Format ;
         }

         set {
            gxTv_SdtTemplateTag_Format = value;
         }

      }

      public void initialize( )
      {
         gxTv_SdtTemplateTag_Name = "";
         gxTv_SdtTemplateTag_Value = "";
      }

      protected IGxContext context ;
      protected string gxTv_SdtTemplateTag_Name ;
      protected string gxTv_SdtTemplateTag_Value ;
      protected short gxTv_SdtTemplateTag_Format ;
   }

}
