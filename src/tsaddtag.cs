/*
 * Adds a named tag with a value to a template sector by handing both to tsaddtagwithformat with a
 * fixed last argument of 0, then passes the updated sector back to the caller.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Configuration;
using GeneXus.Mail;
using GeneXus.Notifications;
using GeneXus.Resources;
using GeneXus.Management;
namespace GeneXus.Programs
{
   public class tsaddtag : GXProcedure
   {
      public tsaddtag( )
      {
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Shares the caller's context, so cleanup does not close its connections.
      /// </summary>
      public tsaddtag( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The sector is passed by ref; whatever tsaddtagwithformat leaves in it is copied back to
      /// the caller.
      /// </summary>
      public void execute( ref SdtTemplateSector aP0_TemplateSector ,
                           string aP1_tagName ,
                           string aP2_tagValue )
      {
         this.AV10TemplateSector = aP0_TemplateSector;
         this.AV8tagName = aP1_tagName;
         this.AV9tagValue = aP2_tagValue;
         initialize();
         executePrivate();
         aP0_TemplateSector=this.AV10TemplateSector;
      }

      public void executeSubmit( ref SdtTemplateSector aP0_TemplateSector ,
                                 string aP1_tagName ,
                                 string aP2_tagValue )
      {
         tsaddtag objtsaddtag;
         objtsaddtag = new tsaddtag();
         objtsaddtag.AV10TemplateSector = aP0_TemplateSector;
         objtsaddtag.AV8tagName = aP1_tagName;
         objtsaddtag.AV9tagValue = aP2_tagValue;
         objtsaddtag.context.SetSubmitInitialConfig(context);
         // The queued copy needs initialize before it runs, just as execute calls it on the direct
         // path.
         objtsaddtag.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtsaddtag);
         // The queued job works on its own object, so the caller gets back the sector it passed
         // in, which the tag reaches once the job has run.
         aP0_TemplateSector=objtsaddtag.AV10TemplateSector;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((tsaddtag)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Errors in the queued job go to the event log under "Design" before being thrown
            // again.
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // AV10TemplateSector goes by ref, so tsaddtagwithformat may replace the sector object as
         // well as change it.
         new tsaddtagwithformat(context ).execute(  ref AV10TemplateSector,  AV8tagName,  AV9tagValue,  0) ;
         cleanup();
      }

      public override void cleanup( )
      {
         // cleanup closes connections only for an object that created its own context, then ends
         // through exitApplication.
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
         context.Gx_err = 0;
      }

      private string AV8tagName ;
      private string AV9tagValue ;
      private SdtTemplateSector aP0_TemplateSector ;
      private SdtTemplateSector AV10TemplateSector ;
   }

}
