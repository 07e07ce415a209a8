/*
 * Resolves the if blocks for one tag name in a template, keeping the if part when the tag has a
 * value and the else part when it does not. Each loop pass asks templategetifblock for the first
 * complete block of that name and splices the chosen part between the text before and after it.
 * The loop then repeats on the new text until no block is found.
 */
using GeneXus;
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.Threading;
namespace GeneXus.Programs {
	public class templateevaluateiftag : GXProcedure {
		public templateevaluateiftag( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templateevaluateiftag( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// aP1_Html is the template on entry and the resolved text on return; aP2_tag gives the
		/// name searched and the value that picks the branch.
		/// </summary>
		public void execute( SdtTemplateOptions aP0_TemplateOptions ,
							 ref string aP1_Html ,
							 SdtTemplateTag aP2_tag )
		{
			this.AV15TemplateOptions = aP0_TemplateOptions;
			this.AV8Html = aP1_Html;
			this.AV12tag = aP2_tag;
			initialize();
			executePrivate();
			aP1_Html=this.AV8Html;
		}

		public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
								   ref string aP1_Html ,
								   SdtTemplateTag aP2_tag )
		{
			templateevaluateiftag objtemplateevaluateiftag;
			objtemplateevaluateiftag = new templateevaluateiftag();
			objtemplateevaluateiftag.AV15TemplateOptions = aP0_TemplateOptions;
			objtemplateevaluateiftag.AV8Html = aP1_Html;
			objtemplateevaluateiftag.AV12tag = aP2_tag;
			objtemplateevaluateiftag.context.SetSubmitInitialConfig(context);
			objtemplateevaluateiftag.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplateevaluateiftag);
			aP1_Html=objtemplateevaluateiftag.AV8Html;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((templateevaluateiftag)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			AV21ok = true;
			while ( AV21ok )
			{
				new GeneXus.Programs.templategetifblock(context ).execute(  AV8Html,  AV15TemplateOptions,  AV12tag.gxTpr_Name, out  AV21ok, out  AV16HtmlPreIf, out  AV17HtmlIf, out  AV19HtmlElse, out  AV18HtmlPosIf) ;
				if ( AV21ok )
				{
					// A value that is empty or only spaces selects the else part, which is empty
					// when the block has no else, so in that case the block vanishes.
					if ( String.IsNullOrEmpty(StringUtil.RTrim( AV12tag.gxTpr_Value )) )
					{
						AV8Html = AV16HtmlPreIf + AV19HtmlElse + AV18HtmlPosIf;
					}
					else
					{
						AV8Html = AV16HtmlPreIf + AV17HtmlIf + AV18HtmlPosIf;
					}
				}
				else
				{
					// No complete block is left for this name, including a block whose endif is
					// missing.
					if (true) break;
				}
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
			AV16HtmlPreIf = "";
			AV17HtmlIf = "";
			AV19HtmlElse = "";
			AV18HtmlPosIf = "";
			context.Gx_err = 0;
		}

		private bool AV21ok ;
		private string AV8Html ;
		private string AV16HtmlPreIf ;
		private string AV17HtmlIf ;
		private string AV19HtmlElse ;
		private string AV18HtmlPosIf ;
		private string aP1_Html ;
		private SdtTemplateTag AV12tag ;
		private SdtTemplateOptions AV15TemplateOptions ;
	}

}
