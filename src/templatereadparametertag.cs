/*
 * Extracts the value of one delimited tag from an html string and removes the tag from it.
 * executePrivate hands the html and both delimiters to templatereadtagwithparameter, which reports
 * whether the tag was found, the text before it, the text after it and the value. On a hit the
 * html is rebuilt from the before and after parts; on a miss the html is left as it was and the
 * value is emptied. Both execute and executeUdp copy the inputs into fields, run, and copy the
 * html and the value back.
 */
using System;
using System.Web;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Data;
using GeneXus.Data.Async;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Data.NTier.Drivers;
using GeneXus.Data.NTier.Drivers.MsSql;
using GeneXus.Web.Security;
using GeneXus.Programs;
using GeneXus.Storage;
namespace GeneXus.Programs
{
	public class templatereadparametertag : GXProcedure
	{
		public templatereadparametertag( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templatereadparametertag( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// html is ref because it comes back with the tag removed when the tag is found; value is
		/// "" whenever the tag is absent.
		/// </summary>
		public void execute( ref string aP0_html ,
							 string aP1_tagBegin ,
							 string aP2_TagEnd ,
							 out string aP3_value )
		{
			this.AV9html = aP0_html;
			this.AV10tagBegin = aP1_tagBegin;
			this.AV11TagEnd = aP2_TagEnd;
			this.AV12value = "" ;
			initialize();
			executePrivate();
			aP0_html=this.AV9html;
			aP3_value=this.AV12value;
		}

		/// <summary>
		/// Does the same run as execute, but returns the value instead of passing it out; html
		/// still comes back through ref.
		/// </summary>
		public string executeUdp( ref string aP0_html ,
								  string aP1_tagBegin ,
								  string aP2_TagEnd )
		{
			this.AV9html = aP0_html;
			this.AV10tagBegin = aP1_tagBegin;
			this.AV11TagEnd = aP2_TagEnd;
			this.AV12value = "" ;
			initialize();
			executePrivate();
			aP0_html=this.AV9html;
			aP3_value=this.AV12value;
			return AV12value ;
		}

		public void executeSubmit( ref string aP0_html ,
								   string aP1_tagBegin ,
								   string aP2_TagEnd ,
								   out string aP3_value )
		{
			templatereadparametertag objtemplatereadparametertag;
			objtemplatereadparametertag = new templatereadparametertag();
			objtemplatereadparametertag.AV9html = aP0_html;
			objtemplatereadparametertag.AV10tagBegin = aP1_tagBegin;
			objtemplatereadparametertag.AV11TagEnd = aP2_TagEnd;
			objtemplatereadparametertag.AV12value = "" ;
			objtemplatereadparametertag.context.SetSubmitInitialConfig(context);
			objtemplatereadparametertag.initialize();
			// The queued copy works on its own fields, so the values copied back below are the html
			// passed in and this instance's value, not the result of the queued run.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtemplatereadparametertag);
			aP0_html=objtemplatereadparametertag.AV9html;
			aP3_value=this.AV12value;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((templatereadparametertag)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			new templatereadtagwithparameter(context ).execute(  AV9html,  AV10tagBegin,  AV11TagEnd, out  AV8found, out  AV13htmlPrev, out  AV14htmlNext, out  AV12value) ;
			// Joining the two parts drops the tag together with its value, e.g. before part "ab"
			// and after part "cd" give "abcd".
			if ( AV8found )
			{
				AV9html = AV13htmlPrev+AV14htmlNext;
			}
			else
			{
				// Clears whatever the helper left in value when it reports no match, so the caller
				// sees "".
				AV12value = "";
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

		/// <summary>
		/// Clears the before and after parts so that a reused instance does not carry them over.
		/// </summary>
		public override void initialize( )
		{
			AV13htmlPrev = "";
			AV14htmlNext = "";
			context.Gx_err = 0;
		}

		private string AV10tagBegin ;
		private string AV11TagEnd ;
		private string AV12value ;
		private bool AV8found ;
		private string AV9html ;
		private string AV13htmlPrev ;
		private string AV14htmlNext ;
		private string aP0_html ;
		private string aP3_value ;
	}

}
