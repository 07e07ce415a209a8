/*
 * Builds a new template sector holding one tag, UrlDelSitio, whose value comes from the parameter
 * of the same name, and hands that sector back through the ref argument. executePrivate creates
 * the sector with tscreate from an empty string, reads the parameter with getparametro and adds
 * the tag with tsaddtag. The sector the caller passed in is replaced, not extended.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.GenericDataStores;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class replacestaticdata : GXProcedure
   {
      public replacestaticdata( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public replacestaticdata( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The incoming sector is stored but executePrivate overwrites it, so the caller receives the
      /// newly created sector.
      /// </summary>
      public void execute( ref SdtTemplateSector aP0_TemplateSector )
      {
         this.AV8TemplateSector = aP0_TemplateSector;
         initialize();
         executePrivate();
         aP0_TemplateSector=this.AV8TemplateSector;
      }

      public SdtTemplateSector executeUdp( )
      {
         this.AV8TemplateSector = aP0_TemplateSector;
         initialize();
         executePrivate();
         aP0_TemplateSector=this.AV8TemplateSector;
         return AV8TemplateSector ;
      }

      /// <summary>
      /// Runs the same work on a thread pool worker with its own context. The ref argument is set
      /// from the worker instance right after queueing, before that worker has necessarily run.
      /// </summary>
      public void executeSubmit( ref SdtTemplateSector aP0_TemplateSector )
      {
         replacestaticdata objreplacestaticdata;
         objreplacestaticdata = new replacestaticdata();
         objreplacestaticdata.AV8TemplateSector = aP0_TemplateSector;
         objreplacestaticdata.context.SetSubmitInitialConfig(context);
         objreplacestaticdata.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objreplacestaticdata);
         aP0_TemplateSector=objreplacestaticdata.AV8TemplateSector;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((replacestaticdata)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // tscreate replaces AV8TemplateSector with a new sector built from an empty string.
         new tscreate(context ).execute( "", out  AV8TemplateSector) ;
         // GXt_char1 receives the out value of getparametro, which is then copied into
         // AV9UrlDelSitio.
         GXt_char1 = AV9UrlDelSitio;
         new getparametro(context ).execute( "UrlDelSitio", out  GXt_char1) ;
         AV9UrlDelSitio = GXt_char1;
         // The sector is passed by ref, so tsaddtag updates it in place with the tag name and the
         // parameter value.
         new tsaddtag(context ).execute( ref  AV8TemplateSector,  "UrlDelSitio",  AV9UrlDelSitio) ;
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

      public override void initialize( )
      {
         AV9UrlDelSitio = "";
         GXt_char1 = "";
         context.Gx_err = 0;
      }

      private string GXt_char1 ;
      private string AV9UrlDelSitio ;
      private SdtTemplateSector aP0_TemplateSector ;
      private SdtTemplateSector AV8TemplateSector ;
   }

}
