/*
 * Strips comments from template text, using the regular expression in the options' Commentsregexp
 * and replacing each match with nothing. The replacement is repeated until a pass leaves the text
 * unchanged. The result goes back through the ref parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class templateremovecomments : GXProcedure
   {
      public templateremovecomments( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Shares the caller's context, so cleanup does not close its connections.
      /// </summary>
      public templateremovecomments( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_Html )
      {
         this.AV9TemplateOptions = aP0_TemplateOptions;
         this.AV8Html = aP1_Html;
         initialize();
         executePrivate();
         aP1_Html=this.AV8Html;
      }

      public string executeUdp( SdtTemplateOptions aP0_TemplateOptions )
      {
         this.AV9TemplateOptions = aP0_TemplateOptions;
         this.AV8Html = aP1_Html;
         initialize();
         executePrivate();
         aP1_Html=this.AV8Html;
         return AV8Html ;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_Html )
      {
         templateremovecomments objtemplateremovecomments;
         objtemplateremovecomments = new templateremovecomments();
         objtemplateremovecomments.AV9TemplateOptions = aP0_TemplateOptions;
         objtemplateremovecomments.AV8Html = aP1_Html;
         objtemplateremovecomments.context.SetSubmitInitialConfig(context);
         objtemplateremovecomments.initialize();
         // The work runs on a thread-pool thread with a fresh instance, and the ref text is set
         // again at once, before the worker has run.
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplateremovecomments);
         aP1_Html=objtemplateremovecomments.AV8Html;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templateremovecomments)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // The loop goes on until the text stops changing, because removing one match can bring
         // text together into a new match that a single pass would leave behind.
         AV10anterior = AV8Html;
         while ( true )
         {
            // Each pass that changes the text makes it shorter, since matches are replaced by
            // nothing, so the loop ends. A pattern that matches only empty text changes nothing
            // and ends it on the first pass.
            AV8Html = GxRegex.Replace(AV8Html, AV9TemplateOptions.gxTpr_Commentsregexp, "");
            if ( StringUtil.StrCmp(AV8Html, AV10anterior) == 0 )
            {
               break;
            }
            AV10anterior = AV8Html;
         }
         cleanup();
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
         AV10anterior = "";
         context.Gx_err = 0;
      }

      /// <summary>
      /// Text as it was before the latest pass, compared with the result to detect that nothing
      /// more was removed.
      /// </summary>
      private string AV10anterior ;
      private string AV8Html ;
      private string aP1_Html ;
      private SdtTemplateOptions AV9TemplateOptions ;
   }

}
