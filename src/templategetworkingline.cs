/*
 * Picks the line of a template sector that currently receives tags. While Workingin is "H" this is
 * the sector's header line; otherwise it is the last line of the grid. The chosen line comes back
 * through the out parameter. With an empty grid, the caller instead gets the new, empty line made
 * in execute.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class templategetworkingline : GXProcedure
   {
      /// <summary>
      /// Stand-alone use: owns a new context, so cleanup closes its connections.
      /// </summary>
      public templategetworkingline( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Shares the caller's context; cleanup then leaves the connections open.
      /// </summary>
      public templategetworkingline( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( SdtTemplateSector aP0_TemplateSector ,
                           out SdtTemplateLine aP1_TemplateLine )
      {
         this.AV8TemplateSector = aP0_TemplateSector;
         this.AV9TemplateLine = new SdtTemplateLine(context) ;
         initialize();
         executePrivate();
         aP1_TemplateLine=this.AV9TemplateLine;
      }

      public SdtTemplateLine executeUdp( SdtTemplateSector aP0_TemplateSector )
      {
         this.AV8TemplateSector = aP0_TemplateSector;
         this.AV9TemplateLine = new SdtTemplateLine(context) ;
         initialize();
         executePrivate();
         aP1_TemplateLine=this.AV9TemplateLine;
         return AV9TemplateLine ;
      }

      public void executeSubmit( SdtTemplateSector aP0_TemplateSector ,
                                 out SdtTemplateLine aP1_TemplateLine )
      {
         templategetworkingline objtemplategetworkingline;
         objtemplategetworkingline = new templategetworkingline();
         objtemplategetworkingline.AV8TemplateSector = aP0_TemplateSector;
         objtemplategetworkingline.AV9TemplateLine = new SdtTemplateLine(context) ;
         objtemplategetworkingline.context.SetSubmitInitialConfig(context);
         objtemplategetworkingline.initialize();
         // The work is queued on a thread-pool thread with a fresh instance, and the out value is
         // set without waiting for it.
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplategetworkingline);
         aP1_TemplateLine=this.AV9TemplateLine;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templategetworkingline)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // Only the exact value "H" selects the header. Any other value, "G" or empty included,
         // falls to the grid.
         if ( StringUtil.StrCmp(AV8TemplateSector.gxTpr_Workingin, "H") == 0 )
         {
            AV9TemplateLine = AV8TemplateSector.gxTpr_Header;
         }
         else
         {
            // Grid items are numbered from 1, so the count is also the index of the last line:
            // with three lines, Item(3) is returned.
            AV10last = (short)(AV8TemplateSector.gxTpr_Grid.Count);
            // With an empty grid nothing is assigned here, so the line returned is the one made in
            // execute, which is not part of the sector.
            if ( AV10last > 0 )
            {
               AV9TemplateLine = ((SdtTemplateLine)AV8TemplateSector.gxTpr_Grid.Item((int)(AV10last)));
            }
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
         context.Gx_err = 0;
      }

      private short AV10last ;
      private SdtTemplateLine aP1_TemplateLine ;
      private SdtTemplateSector AV8TemplateSector ;
      private SdtTemplateLine AV9TemplateLine ;
   }

}
