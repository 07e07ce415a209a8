/*
 * Models one template line as a context plus two collections, one of SdtTemplateSector for nested
 * sectors and one of SdtTemplateTag for its tags. Because a sector in turn holds lines, lines and
 * sectors can nest to any depth the caller builds.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// One line of a sector: its tags, the sectors nested in it and the context they are filled in.
   /// </summary>
   public class SdtTemplateLine
   {
      public SdtTemplateLine( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public SdtTemplateContext gxTpr_Context
      {
         get {
            return gxTv_SdtTemplateLine_Context ;
         }

         set {
            gxTv_SdtTemplateLine_Context = value;
         }

      }

      public GxObjectCollection gxTpr_Sectors
      {
         get {
            return gxTv_SdtTemplateLine_Sectors ;
         }

         set {
            gxTv_SdtTemplateLine_Sectors = value;
         }

      }

      public GxObjectCollection gxTpr_Tags
      {
         get {
            return gxTv_SdtTemplateLine_Tags ;
         }

         set {
            gxTv_SdtTemplateLine_Tags = value;
         }

      }

      /// <summary>
      /// Every line starts with its own new context, whose parent is null, and with two empty
      /// collections. The getters therefore return non-null objects unless a caller assigns null.
      /// </summary>
      public void initialize( )
      {
         gxTv_SdtTemplateLine_Context = new SdtTemplateContext(context);
         gxTv_SdtTemplateLine_Sectors = new GxObjectCollection( context, "TemplateSector", "ObviTo", "SdtTemplateSector", "GeneXus.Programs");
         gxTv_SdtTemplateLine_Tags = new GxObjectCollection( context, "TemplateTag", "ObviTo", "SdtTemplateTag", "GeneXus.Programs");
      }

      protected IGxContext context ;
      protected SdtTemplateContext gxTv_SdtTemplateLine_Context ;
      protected GxObjectCollection gxTv_SdtTemplateLine_Sectors ;
      protected GxObjectCollection gxTv_SdtTemplateLine_Tags ;
   }

}
