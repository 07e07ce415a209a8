/*
 * Runs the whole template pipeline on an HTML text. The stages are the master page, includes,
 * comment removal, named blocks, sectors, an optional cleanup of undefined if-blocks, and an
 * optional post-processing step. Each stage takes the text by ref and hands its result to the
 * next, and all stages share the given options. Sectors are filled with the given context as their
 * parent. The finished text returns to the caller through the ref parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class templatereplacewithcontext : GXProcedure
   {
      public templatereplacewithcontext( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplacewithcontext( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_Html ,
                           IGxCollection aP2_Sectors ,
                           SdtTemplateContext aP3_TemplateContext )
      {
         this.AV14TemplateOptions = aP0_TemplateOptions;
         this.AV8Html = aP1_Html;
         this.AV11Sectors = aP2_Sectors;
         this.AV13TemplateContext = aP3_TemplateContext;
         initialize();
         executePrivate();
         aP1_Html=this.AV8Html;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_Html ,
                                 IGxCollection aP2_Sectors ,
                                 SdtTemplateContext aP3_TemplateContext )
      {
         templatereplacewithcontext objtemplatereplacewithcontext;
         objtemplatereplacewithcontext = new templatereplacewithcontext();
         objtemplatereplacewithcontext.AV14TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacewithcontext.AV8Html = aP1_Html;
         objtemplatereplacewithcontext.AV11Sectors = aP2_Sectors;
         objtemplatereplacewithcontext.AV13TemplateContext = aP3_TemplateContext;
         objtemplatereplacewithcontext.context.SetSubmitInitialConfig(context);
         objtemplatereplacewithcontext.initialize();
         // Queued on a thread-pool thread with a fresh instance; the ref text is set again right
         // away, without waiting for the worker.
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatereplacewithcontext);
         aP1_Html=objtemplatereplacewithcontext.AV8Html;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templatereplacewithcontext)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // The master page and includes are expanded before comments are removed, so comments in
         // included text are stripped as well.
         new templateprocessmasterpage(context ).execute( AV14TemplateOptions,  ref  AV8Html) ;
         new templateprocessinclude(context ).execute( AV14TemplateOptions,  ref  AV8Html) ;
         new templateremovecomments(context ).execute( AV14TemplateOptions,  ref  AV8Html) ;
         /* Execute user subroutine: S111 */
         S111 ();
         if ( returnInSub )
         {
            cleanup();
            return;
         }
         new templatereplacesectors(context ).execute( AV14TemplateOptions,  ref  AV8Html,  AV13TemplateContext,  AV11Sectors) ;
         // This runs after sector filling, so it sees only the if-blocks still left once every
         // sector has been replaced.
         if ( AV14TemplateOptions.gxTpr_Cleanundefinedifs )
         {
            new templatecleanifblocks(context ).execute( AV14TemplateOptions,  ref  AV8Html) ;
         }
         // Postprocess is compared with "sms" and "html". Any other value, empty included, skips
         // post-processing.
         if ( StringUtil.StrCmp(AV14TemplateOptions.gxTpr_Postprocess, "sms") == 0 )
         {
            new templatepostprocesssms(context ).execute( ref  AV8Html) ;
         }
         else if ( StringUtil.StrCmp(AV14TemplateOptions.gxTpr_Postprocess, "html") == 0 )
         {
            new templatepostprocesshtml(context ).execute( ref  AV8Html) ;
         }
         cleanup();
      }

      /// <summary>
      /// Removes the named blocks from the text and puts each block's inner text in place of its
      /// placeholder, Tagprefix + name + Tagpostfix. The value is inserted as it stands, with no
      /// encoding.
      /// </summary>
      protected void S111( )
      {
         GXt_objcol_SdtTemplateTag1 = AV10namedblocks;
         new templategetnamedblocks(context ).execute( ref  AV8Html, out  GXt_objcol_SdtTemplateTag1) ;
         AV10namedblocks = GXt_objcol_SdtTemplateTag1;
         AV17GXV1 = 1;
         while ( AV17GXV1 <= AV10namedblocks.Count )
         {
            AV9namedblock = ((SdtTemplateTag)AV10namedblocks.Item(AV17GXV1));
            // Example: %%NAV{<b>x</b>}NAV%% has already been cut out. Its if-blocks are evaluated
            // here, and then the placeholder for NAV becomes <b>x</b>, wherever it stands in the
            // text.
            new templateevaluateiftag(context ).execute( AV14TemplateOptions,  ref  AV8Html,  AV9namedblock) ;
            AV12tagNombreAux = AV14TemplateOptions.gxTpr_Tagprefix+AV9namedblock.gxTpr_Name+AV14TemplateOptions.gxTpr_Tagpostfix;
            AV8Html = StringUtil.StringReplace( AV8Html, AV12tagNombreAux, AV9namedblock.gxTpr_Value);
            AV17GXV1 = (int)(AV17GXV1+1);
         }
      }

      public override void cleanup()
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors()
      {
      }

      public override void initialize( )
      {
         // The named-block collection starts empty on each run, before templategetnamedblocks
         // fills it.
         AV10namedblocks = new GxObjectCollection( context, "TemplateTag", "ObviTo", "SdtTemplateTag", "GeneXus.Programs") ;
         GXt_objcol_SdtTemplateTag1 = new GxObjectCollection( context, "TemplateTag", "ObviTo", "SdtTemplateTag", "GeneXus.Programs") ;
         AV9namedblock = new SdtTemplateTag(context);
         AV12tagNombreAux = "";
         context.Gx_err = 0;
      }

      private int AV17GXV1 ;
      private string AV12tagNombreAux ;
      private bool returnInSub ;
      private string AV8Html ;
      private string aP1_Html ;
      [ObjectCollection(ItemType=typeof( SdtTemplateTag ))]
      private IGxCollection AV10namedblocks ;
      [ObjectCollection(ItemType=typeof( SdtTemplateTag ))]
      private IGxCollection GXt_objcol_SdtTemplateTag1 ;
      [ObjectCollection(ItemType=typeof( SdtTemplateSector ))]
      private IGxCollection AV11Sectors ;
      private SdtTemplateTag AV9namedblock ;
      private SdtTemplateContext AV13TemplateContext ;
      private SdtTemplateOptions AV14TemplateOptions ;
   }

}
