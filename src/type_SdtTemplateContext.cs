/*
 * Links a template context to an optional parent context, forming a chain that can be followed
 * upward through Parentcontext.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// The context a template line is filled in; nested sectors point to their parent's.
   /// </summary>
   public class SdtTemplateContext
   {
      public SdtTemplateContext( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public SdtTemplateContext gxTpr_Parentcontext
      {
         get {
            return gxTv_SdtTemplateContext_Parentcontext ;
         }

         set {
            gxTv_SdtTemplateContext_Parentcontext = value;
         }

      }

      /// <summary>
      /// Hasparent is stored apart from Parentcontext, and neither setter changes the other, so a
      /// caller linking a parent must set both. A new context has a null parent and false.
      /// </summary>
      public bool gxTpr_Hasparent
      {
         get {
            return gxTv_SdtTemplateContext_Hasparent ;
         }

         set {
            gxTv_SdtTemplateContext_Hasparent = value;
         }

      }

      public void initialize( )
      {
      }

      protected IGxContext context ;
      protected SdtTemplateContext gxTv_SdtTemplateContext_Parentcontext ;
      protected bool gxTv_SdtTemplateContext_Hasparent ;
   }

}
