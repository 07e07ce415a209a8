/*
 * Creates a new template sector with the given name, marked not deleted and with its Workingin
 * value set to "H". execute makes the sector object before running, so each call returns a fresh
 * instance and nothing from an earlier call carries over.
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
   public class tscreate : GXProcedure
   {
      public tscreate( )
      {
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Uses the caller's context, leaving its connections open after the call.
      /// </summary>
      public tscreate( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
      }

      public void release( )
      {
      }

      public void execute( string aP0_SectorName ,
                           out SdtTemplateSector aP1_TemplateSector )
      {
         this.AV9SectorName = aP0_SectorName;
         this.AV8TemplateSector = new SdtTemplateSector(context) ;
         initialize();
         executePrivate();
         aP1_TemplateSector=this.AV8TemplateSector;
      }

      /// <summary>
      /// Returns the new sector directly instead of through an out parameter.
      /// </summary>
      public SdtTemplateSector executeUdp( string aP0_SectorName )
      {
         execute(aP0_SectorName, out aP1_TemplateSector);
         return AV8TemplateSector ;
      }

      public void executeSubmit( string aP0_SectorName ,
                                 out SdtTemplateSector aP1_TemplateSector )
      {
         tscreate objtscreate;
         objtscreate = new tscreate();
         objtscreate.AV9SectorName = aP0_SectorName;
         objtscreate.AV8TemplateSector = new SdtTemplateSector(context) ;
         objtscreate.context.SetSubmitInitialConfig(context);
         objtscreate.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtscreate);
         aP1_TemplateSector=this.AV8TemplateSector;
      }

      /// <summary>
      /// Failures in a submitted run are logged under "Design" and thrown again.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((tscreate)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // The name is stored as given, with no trimming and no check for an empty value.
         AV8TemplateSector.gxTpr_Name = AV9SectorName;
         AV8TemplateSector.gxTpr_Deleted = false;
         AV8TemplateSector.gxTpr_Workingin = "H";
         cleanup();
      }

      /// <summary>
      /// Connections are closed only when this object created its own context through the
      /// parameterless constructor.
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

      public override void initialize( )
      {
         context.Gx_err = 0;
      }

      private string AV9SectorName ;
      private SdtTemplateSector aP1_TemplateSector ;
      private SdtTemplateSector AV8TemplateSector ;
   }

}
