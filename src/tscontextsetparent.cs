/*
 * Links a template context to a parent context by storing the parent on it and setting its
 * has-parent flag to true. execute copies both arguments into fields, runs executePrivate on them
 * and hands the same context object back through its ref parameter.
 */
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.Async;
using System;
using System.Web;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Data.NTier.Drivers;
using GeneXus.Data.NTier.Drivers.MsSql;
using GeneXus.Web.Security;
using GeneXus.Programs;
namespace GeneXus.Programs
{
	public class tscontextsetparent : GXProcedure
	{
		/// <summary>
		/// Standalone use creates and owns a context, so cleanup closes that context's connections;
		/// the other constructor shares the caller's context and leaves its connections open.
		/// </summary>
		public tscontextsetparent( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public tscontextsetparent( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// The properties are set on the object passed in, so the caller's context is updated even
		/// apart from the ref copy-back.
		/// </summary>
		public void execute( ref SdtTemplateContext aP0_TemplateContext ,
							 SdtTemplateContext aP1_parent )
		{
			this.AV8TemplateContext = aP0_TemplateContext;
			this.AV9parent = aP1_parent;
			initialize();
			executePrivate();
			aP0_TemplateContext=this.AV8TemplateContext;
		}

		/// <summary>
		/// Queues the update on a new instance on the thread pool; the context handed back is the
		/// object passed in, which the queued run updates once it executes.
		/// </summary>
		public void executeSubmit( ref SdtTemplateContext aP0_TemplateContext ,
								   SdtTemplateContext aP1_parent )
		{
			tscontextsetparent objtscontextsetparent;
			objtscontextsetparent = new tscontextsetparent();
			objtscontextsetparent.AV8TemplateContext = aP0_TemplateContext;
			objtscontextsetparent.AV9parent = aP1_parent;
			objtscontextsetparent.context.SetSubmitInitialConfig(context);
			objtscontextsetparent.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtscontextsetparent);
			aP0_TemplateContext=objtscontextsetparent.AV8TemplateContext;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((tscontextsetparent)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			// The parent and the flag are both set here; the flag is not derived from the parent
			// value.
			AV8TemplateContext.gxTpr_Parentcontext = AV9parent;
			AV8TemplateContext.gxTpr_Hasparent = true;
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
			context.Gx_err = 0;
		}

		private SdtTemplateContext aP0_TemplateContext ;
		private SdtTemplateContext AV8TemplateContext ;
		private SdtTemplateContext AV9parent ;
	}

}
