/*
 * Removes one delimited block from an HTML string. When the HTML, the start marker and the end
 * marker are all non-blank, templategetblock splits the HTML into head, block and tail, and the
 * HTML is rebuilt from head and tail alone. If any of the three is blank, the HTML comes back as
 * given. The markers are copied back to the caller without change.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class templatedeletesectorhtml : GXProcedure
   {
      /// <summary>
      /// Standalone entry point: it builds its own context and loads the data stores, and IsMain
      /// set to true makes cleanup close the connections at the end.
      /// </summary>
      public templatedeletesectorhtml( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Nested entry point: it reuses the caller's context, and IsMain false keeps cleanup from
      /// closing the caller's connections.
      /// </summary>
      public templatedeletesectorhtml( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous run: the arguments go into fields, initialize clears the work strings,
      /// executePrivate does the removal, and the fields are copied back to the ref arguments.
      /// </summary>
      public void execute( ref string aP0_HTML_IN ,
                           ref string aP1_StrInicioSector ,
                           ref string aP2_StrFinalSector )
      {
         this.AV8HTML_IN = aP0_HTML_IN;
         this.AV10StrInicioSector = aP1_StrInicioSector;
         this.AV9StrFinalSector = aP2_StrFinalSector;
         initialize();
         executePrivate();
         aP0_HTML_IN=this.AV8HTML_IN;
         aP1_StrInicioSector=this.AV10StrInicioSector;
         aP2_StrFinalSector=this.AV9StrFinalSector;
      }

      public string executeUdp( ref string aP0_HTML_IN ,
                                ref string aP1_StrInicioSector )
      {
         this.AV8HTML_IN = aP0_HTML_IN;
         this.AV10StrInicioSector = aP1_StrInicioSector;
         this.AV9StrFinalSector = aP2_StrFinalSector;
         initialize();
         executePrivate();
         aP0_HTML_IN=this.AV8HTML_IN;
         aP1_StrInicioSector=this.AV10StrInicioSector;
         aP2_StrFinalSector=this.AV9StrFinalSector;
         return AV9StrFinalSector ;
      }

      /// <summary>
      /// Queues a fresh instance on the thread pool, and SetSubmitInitialConfig gives its context
      /// the caller's setup. The ref arguments are assigned right after queuing, so they hold the
      /// values passed in, not the result of the queued run.
      /// </summary>
      public void executeSubmit( ref string aP0_HTML_IN ,
                                 ref string aP1_StrInicioSector ,
                                 ref string aP2_StrFinalSector )
      {
         templatedeletesectorhtml objtemplatedeletesectorhtml;
         objtemplatedeletesectorhtml = new templatedeletesectorhtml();
         objtemplatedeletesectorhtml.AV8HTML_IN = aP0_HTML_IN;
         objtemplatedeletesectorhtml.AV10StrInicioSector = aP1_StrInicioSector;
         objtemplatedeletesectorhtml.AV9StrFinalSector = aP2_StrFinalSector;
         objtemplatedeletesectorhtml.context.SetSubmitInitialConfig(context);
         objtemplatedeletesectorhtml.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatedeletesectorhtml);
         aP0_HTML_IN=objtemplatedeletesectorhtml.AV8HTML_IN;
         aP1_StrInicioSector=objtemplatedeletesectorhtml.AV10StrInicioSector;
         aP2_StrFinalSector=objtemplatedeletesectorhtml.AV9StrFinalSector;
      }

      /// <summary>
      /// Thread-pool callback that receives the instance as stateInfo. An exception is written to
      /// the event log under "Design" and then thrown again.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatedeletesectorhtml)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // RTrim before the emptiness test makes a value of trailing blanks count as missing. For
         // example, a start marker of "   " skips the split and leaves the HTML unchanged.
         if ( ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV8HTML_IN)) ) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV10StrInicioSector)) ) && ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV9StrFinalSector)) ) )
         {
            // templategetblock is called once, so only the block it locates is dropped from the
            // HTML.
            new templategetblock(context ).execute(  AV8HTML_IN,  AV10StrInicioSector,  AV9StrFinalSector, out  AV12head, out  AV11block, out  AV13tail) ;
            // The join keeps AV12head and AV13tail and leaves the middle block out.
            AV8HTML_IN = AV12head + AV13tail;
         }
         cleanup();
      }

      /// <summary>
      /// Shared shutdown: CloseOpenCursors has no body here, connections are closed only for a
      /// standalone run, and exitApplication runs last.
      /// </summary>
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
      /// Resets the three split outputs and the context error code before each run.
      /// </summary>
      public override void initialize( )
      {
         AV12head = "";
         AV11block = "";
         AV13tail = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private string AV10StrInicioSector ;
      private string AV9StrFinalSector ;
      private string AV8HTML_IN ;
      private string AV12head ;
      private string AV11block ;
      private string AV13tail ;
      private string aP0_HTML_IN ;
      private string aP1_StrInicioSector ;
      private string aP2_StrFinalSector ;
   }

}
