/*
 * Fills an HTML template by passing it, with its options, sectors and context, to
 * templatereplacewithcontext, then writes the filled HTML to the HTTP response. execute does this
 * on the caller's thread and copies the result back into Html. executeSubmit copies the arguments
 * into a new instance and queues the same work on a thread-pool thread. initialize must run before
 * executePrivate, because it creates the response object the output is written to, and
 * executePrivate ends by calling cleanup.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class templatereplacewithcontextandshow : GXProcedure
   {
      public templatereplacewithcontextandshow( )
      {
         // Standalone use: the procedure builds its own context and marks itself main, which makes
         // cleanup close that context's connections.
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplacewithcontextandshow( IGxContext context )
      {
         // Called from another program: the caller's context is shared, and IsMain false keeps
         // cleanup from closing its connections.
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
         this.AV12TemplateOptions = aP0_TemplateOptions;
         this.AV9Html = aP1_Html;
         this.AV10Sectors = aP2_Sectors;
         this.AV11TemplateContext = aP3_TemplateContext;
         initialize();
         executePrivate();
         // Html is passed by reference, so the replaced HTML is copied back only after
         // executePrivate returns.
         aP1_Html=this.AV9Html;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_Html ,
                                 IGxCollection aP2_Sectors ,
                                 SdtTemplateContext aP3_TemplateContext )
      {
         templatereplacewithcontextandshow objtemplatereplacewithcontextandshow;
         objtemplatereplacewithcontextandshow = new templatereplacewithcontextandshow();
         objtemplatereplacewithcontextandshow.AV12TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacewithcontextandshow.AV9Html = aP1_Html;
         objtemplatereplacewithcontextandshow.AV10Sectors = aP2_Sectors;
         objtemplatereplacewithcontextandshow.AV11TemplateContext = aP3_TemplateContext;
         objtemplatereplacewithcontextandshow.context.SetSubmitInitialConfig(context);
         objtemplatereplacewithcontextandshow.initialize();
         // The work runs on a pool thread with the caller's culture carried over. The call returns
         // without waiting, so the Html copied back next is whatever the new instance holds at
         // that moment.
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatereplacewithcontextandshow);
         aP1_Html=objtemplatereplacewithcontextandshow.AV9Html;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templatereplacewithcontextandshow)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Failures on the pool thread are logged under "Design" before the exception is
            // rethrown.
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         new templatereplacewithcontext(context ).execute( AV12TemplateOptions,  ref  AV9Html,  AV10Sectors,  AV11TemplateContext) ;
         // The Content-type header is added only for non-Ajax requests; in both cases the HTML is
         // appended to the response body.
         if ( ! context.isAjaxRequest( ) )
         {
            AV8httpResponse.AppendHeader("Content-type", "text/html; charset=UTF-8");
         }
         AV8httpResponse.AddString(AV9Html);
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
         // The response is bound to the current context, and the error code is reset to 0 on every
         // run, since execute calls this each time.
         AV8httpResponse = new GxHttpResponse( context);
         context.Gx_err = 0;
      }

      private string AV9Html ;
      private string aP1_Html ;
      private GxHttpResponse AV8httpResponse ;
      [ObjectCollection(ItemType=typeof( SdtTemplateSector ))]
      private IGxCollection AV10Sectors ;
      private SdtTemplateContext AV11TemplateContext ;
      private SdtTemplateOptions AV12TemplateOptions ;
   }

}
