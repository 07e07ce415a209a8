/*
 * Renders one template sector inside a page. An unnamed sector hands the whole HTML to
 * templatereplacesectorcontent. A named sector is located by its begin and end markers through
 * templategetsectorhtml, and each part found is rendered by templatereplacesectorcontent. The page
 * is then rebuilt without the part if the content reports the sector deleted, or with the rendered
 * part if not. For a named sector, a conditional named after the sector plus _DELETED is then
 * evaluated in the text after it.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class templatereplacesector : GXProcedure
   {
      public templatereplacesector( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplacesector( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// Only the HTML is returned by reference. The options, context and sector are read.
      /// </summary>
      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_Html ,
                           SdtTemplateContext aP2_context ,
                           SdtTemplateSector aP3_Sector )
      {
         this.AV22TemplateOptions = aP0_TemplateOptions;
         this.AV10Html = aP1_Html;
         this.AV8context = aP2_context;
         this.AV17Sector = aP3_Sector;
         initialize();
         executePrivate();
         aP1_Html=this.AV10Html;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_Html ,
                                 SdtTemplateContext aP2_context ,
                                 SdtTemplateSector aP3_Sector )
      {
         templatereplacesector objtemplatereplacesector;
         objtemplatereplacesector = new templatereplacesector();
         objtemplatereplacesector.AV22TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacesector.AV10Html = aP1_Html;
         objtemplatereplacesector.AV8context = aP2_context;
         objtemplatereplacesector.AV17Sector = aP3_Sector;
         objtemplatereplacesector.context.SetSubmitInitialConfig(context);
         objtemplatereplacesector.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatereplacesector);
         aP1_Html=objtemplatereplacesector.AV10Html;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatereplacesector)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // A name of blanks counts as unnamed, and the whole page is treated as the sector. A
         // deleted unnamed sector therefore leaves the HTML empty.
         if ( ! ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV17Sector.gxTpr_Name)) ) )
         {
            GXt_boolean1 = false;
            new templatereplacesectorcontent(context ).execute(  AV22TemplateOptions,  ref  AV10Html,  AV8context,  AV17Sector, out  GXt_boolean1) ;
         }
         else
         {
            // With default options and a sector named ITEMS, the markers are %%ITEMS_INI%% and
            // %%ITEMS_FIN%%. Trim removes surrounding blanks from the name before it is joined.
            AV21tagIni = AV22TemplateOptions.gxTpr_Sectortagbeginprefix + StringUtil.Trim( AV17Sector.gxTpr_Name) + AV22TemplateOptions.gxTpr_Sectortagbeginpostfix;
            AV20tagFin = AV22TemplateOptions.gxTpr_Sectortagendprefix + StringUtil.Trim( AV17Sector.gxTpr_Name) + AV22TemplateOptions.gxTpr_Sectortagendpostfix;
            // Starts true so the search runs once. The loop repeats on the rebuilt AV10Html until
            // templategetsectorhtml reports no pair.
            AV9encontrado = true;
            while ( AV9encontrado )
            {
               new templategetsectorhtml(context ).execute(  AV10Html,  AV21tagIni,  AV20tagFin, out  AV9encontrado, out  AV12HtmlInicio, out  AV13HtmlSector, out  AV11HtmlFin) ;
               if ( AV9encontrado )
               {
                  // The same sector object is passed on every pass, so each occurrence is rendered
                  // from the same data.
                  new templatereplacesectorcontent(context ).execute(  AV22TemplateOptions,  ref  AV13HtmlSector,  AV8context,  AV17Sector, out  AV23sectorDeleted) ;
                  if ( AV23sectorDeleted )
                  {
                     // For ITEMS the tag is ITEMS_DELETED with value 1. It is evaluated only in
                     // AV11HtmlFin, so conditionals placed before the sector are not touched. The
                     // sector text is left out of the rebuilt page.
                     AV19Tag.gxTpr_Name = StringUtil.Trim( AV17Sector.gxTpr_Name) + "_DELETED";
                     AV19Tag.gxTpr_Value = "1";
                     new templateevaluateiftag(context ).execute(  AV22TemplateOptions,  ref  AV11HtmlFin,  AV19Tag) ;
                     AV10Html = AV12HtmlInicio + AV11HtmlFin;
                  }
                  else
                  {
                     // Same tag with an empty value, and the rendered sector stays between the
                     // head and the tail.
                     AV19Tag.gxTpr_Name = StringUtil.Trim( AV17Sector.gxTpr_Name) + "_DELETED";
                     AV19Tag.gxTpr_Value = "";
                     new templateevaluateiftag(context ).execute(  AV22TemplateOptions,  ref  AV11HtmlFin,  AV19Tag) ;
                     AV10Html = AV12HtmlInicio + AV13HtmlSector + AV11HtmlFin;
                  }
               }
            }
         }
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// AV19Tag is created once per run and reused for every occurrence; only its name and value
      /// are set each time.
      /// </summary>
      public override void initialize( )
      {
         AV21tagIni = "";
         AV20tagFin = "";
         AV12HtmlInicio = "";
         AV13HtmlSector = "";
         AV11HtmlFin = "";
         AV19Tag = new SdtTemplateTag(context);
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private bool GXt_boolean1 ;
      private bool AV9encontrado ;
      private bool AV23sectorDeleted ;
      private string AV21tagIni ;
      private string AV20tagFin ;
      private string AV10Html ;
      private string AV12HtmlInicio ;
      private string AV13HtmlSector ;
      private string AV11HtmlFin ;
      private string aP1_Html ;
      private SdtTemplateContext AV8context ;
      private SdtTemplateSector AV17Sector ;
      private SdtTemplateTag AV19Tag ;
      private SdtTemplateOptions AV22TemplateOptions ;
   }

}
