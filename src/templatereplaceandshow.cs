/*
 * Fills a template and outputs it. It hands the options, the HTML and the sectors to
 * templatereplacewithcontextandshow together with a new, empty template context, so callers that
 * have no context of their own need not build one. The HTML is passed by reference, and whatever
 * that call leaves in it is copied back to the caller's argument.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class templatereplaceandshow : GXProcedure
	{
		private string AV8Html ;
		private string aP1_Html ;
		[ObjectCollection(ItemType=typeof( SdtTemplateSector ))]
		private IGxCollection AV9Sectors ;
		/// <summary>
		/// Not a parameter; initialize creates a fresh one for each execute.
		/// </summary>
		private SdtTemplateContext AV11TemplateContext ;
		private SdtTemplateOptions AV10TemplateOptions ;
		public templatereplaceandshow( )
		{
			context = new GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templatereplaceandshow( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// There is no executeUdp form here, so the updated HTML is available only through the ref
		/// parameter.
		/// </summary>
		public void execute( SdtTemplateOptions aP0_TemplateOptions ,
							 ref string aP1_Html ,
							 IGxCollection aP2_Sectors )
		{
         AV10TemplateOptions = aP0_TemplateOptions;
         AV8Html = aP1_Html;
         AV9Sectors = aP2_Sectors;
         initialize();
         executePrivate();
         aP1_Html=this.AV8Html;
      }

		public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
								   ref string aP1_Html ,
								   IGxCollection aP2_Sectors )
		{
         templatereplaceandshow objtemplatereplaceandshow;
         objtemplatereplaceandshow = new templatereplaceandshow();
         objtemplatereplaceandshow.AV10TemplateOptions = aP0_TemplateOptions;
         objtemplatereplaceandshow.AV8Html = aP1_Html;
         objtemplatereplaceandshow.AV9Sectors = aP2_Sectors;
         objtemplatereplaceandshow.context.SetSubmitInitialConfig(context);
         objtemplatereplaceandshow.initialize();
         // The work is queued, so the ref argument gets back the value held before the work runs.
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( ThreadPoolCallback )), objtemplatereplaceandshow);
         aP1_Html=objtemplatereplaceandshow.AV8Html;
      }

		private static void ThreadPoolCallback( Object stateInfo )
		{
         try
         {
            ((templatereplaceandshow)stateInfo).executePrivate();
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
         new templatereplacewithcontextandshow(context ).execute(  AV10TemplateOptions, ref  AV8Html,  AV9Sectors,  AV11TemplateContext) ;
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
         // A new context per run keeps any values set during one call from reaching the next.
         AV11TemplateContext = new SdtTemplateContext(context);
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

	}

}
