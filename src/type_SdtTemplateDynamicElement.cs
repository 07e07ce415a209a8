/*
 * Pairs a tag string with a Proc string; both are set to "" at construction and stored as given by
 * their setters.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// A tag whose value the program named in Proc computes.
   /// </summary>
   public class SdtTemplateDynamicElement
   {
      public SdtTemplateDynamicElement( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Tag
      {
         get {
            return gxTv_SdtTemplateDynamicElement_Tag ;
         }

         set {
            gxTv_SdtTemplateDynamicElement_Tag = value;
         }

      }

      /// <summary>
      /// Proc is only text here: nothing in this class looks it up, checks that it names a program
      /// or runs it, and an empty value is kept as is.
      /// </summary>
      public string gxTpr_Proc
      {
         get {
            return gxTv_SdtTemplateDynamicElement_Proc ;
         }

         set {
            gxTv_SdtTemplateDynamicElement_Proc = value;
         }

      }

      public void initialize( )
      {
         gxTv_SdtTemplateDynamicElement_Tag = "";
         gxTv_SdtTemplateDynamicElement_Proc = "";
      }

      protected IGxContext context ;
      protected string gxTv_SdtTemplateDynamicElement_Tag ;
      protected string gxTv_SdtTemplateDynamicElement_Proc ;
   }

}
