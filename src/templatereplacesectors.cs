/*
 * Applies every sector in a collection to an HTML string, one after another, by calling
 * templatereplacesector for each sector with the same options and context. The HTML is passed by
 * reference, so each sector works on the output of the ones before it, and the collection order
 * decides the result. An empty collection leaves the HTML exactly as it came in.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class templatereplacesectors : GXProcedure
	{
		/// <summary>
		/// A 1-based loop index into the sector collection.
		/// </summary>
		private int AV22GXV1 ;
		private string AV9Html ;
		private string aP1_Html ;
		[ObjectCollection(ItemType=typeof( SdtTemplateSector ))]
		private IGxCollection AV16Sectores ;
		private SdtTemplateContext AV8context ;
		private SdtTemplateSector AV15Sector ;
		private SdtTemplateOptions AV19TemplateOptions ;
		public templatereplacesectors( )
		{
			context = new GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templatereplacesectors( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( SdtTemplateOptions aP0_TemplateOptions ,
							 ref string aP1_Html ,
							 SdtTemplateContext aP2_context ,
							 IGxCollection aP3_Sectores )
		{
         AV19TemplateOptions = aP0_TemplateOptions;
         AV9Html = aP1_Html;
         AV8context = aP2_context;
         AV16Sectores = aP3_Sectores;
         initialize();
         executePrivate();
         aP1_Html=this.AV9Html;
      }

		public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
								   ref string aP1_Html ,
								   SdtTemplateContext aP2_context ,
								   IGxCollection aP3_Sectores )
		{
         templatereplacesectors objtemplatereplacesectors;
         objtemplatereplacesectors = new templatereplacesectors();
         objtemplatereplacesectors.AV19TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacesectors.AV9Html = aP1_Html;
         objtemplatereplacesectors.AV8context = aP2_context;
         objtemplatereplacesectors.AV16Sectores = aP3_Sectores;
         objtemplatereplacesectors.context.SetSubmitInitialConfig(context);
         objtemplatereplacesectors.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( ThreadPoolCallback )), objtemplatereplacesectors);
         aP1_Html=objtemplatereplacesectors.AV9Html;
      }

		private static void ThreadPoolCallback( Object stateInfo )
		{
         try
         {
            ((templatereplacesectors)stateInfo).executePrivate();
         }
         catch(Exception e)
         {
            GXUtil.SaveToEventLog("Design", e);
            // The exception is logged under "Design" and rethrown.
            throw e;
         }
      }

		void executePrivate( )
		{
         /* GeneXus formulas. */
         AV22GXV1 = 1;
         // Count is read on every pass, and items are taken by 1-based position, so index 1 is the
         // first sector.
         while ( AV22GXV1 <= AV16Sectores.Count )
         {
            // Cast to the sector type, which is the item type the collection is declared to hold.
            AV15Sector = ((SdtTemplateSector)AV16Sectores.Item(AV22GXV1));
            // The same context object goes to every call, so anything one sector writes into it is
            // visible to the sectors after it.
            new templatereplacesector(context ).execute(  AV19TemplateOptions, ref  AV9Html,  AV8context,  AV15Sector) ;
            AV22GXV1 = (int)(AV22GXV1+1);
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

		public override void initialize( )
		{
         // Only a placeholder; the loop replaces it with each item before use.
         AV15Sector = new SdtTemplateSector(context);
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

	}

}
