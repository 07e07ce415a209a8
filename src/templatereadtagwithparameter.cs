/*
 * Extracts the parameter written between a begin tag and an end tag in a text, and also returns
 * the text before the begin tag and the text after the end tag. Only the first begin tag is used,
 * and the end tag is searched for only after it. Each execute variant loads the fields and calls
 * initialize and executePrivate, which does the search and then calls cleanup; the results are
 * then copied out. executeSubmit runs the same work on a new instance on the thread pool.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class templatereadtagwithparameter : GXProcedure
	{
		public templatereadtagwithparameter( )
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templatereadtagwithparameter( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_html ,
		                     string aP1_tagBegin ,
		                     string aP2_TagEnd ,
		                     out bool aP3_found ,
		                     out string aP4_htmlPrev ,
		                     out string aP5_htmlNext ,
		                     out string aP6_parameter )
		{
			this.AV8html = aP0_html;
			this.AV15tagBegin = aP1_tagBegin;
			this.AV16TagEnd = aP2_TagEnd;
			this.AV20found = false ;
			this.AV18htmlPrev = "" ;
			this.AV19htmlNext = "" ;
			this.AV17parameter = "" ;
			initialize();
			executePrivate();
			aP3_found=this.AV20found;
			aP4_htmlPrev=this.AV18htmlPrev;
			aP5_htmlNext=this.AV19htmlNext;
			aP6_parameter=this.AV17parameter;
		}

		/// <summary>
		/// Returns the parameter; found, htmlPrev and htmlNext come back through the out
		/// parameters.
		/// </summary>
		public string executeUdp( string aP0_html ,
		                          string aP1_tagBegin ,
		                          string aP2_TagEnd ,
		                          out bool aP3_found ,
		                          out string aP4_htmlPrev ,
		                          out string aP5_htmlNext )
		{
			this.AV8html = aP0_html;
			this.AV15tagBegin = aP1_tagBegin;
			this.AV16TagEnd = aP2_TagEnd;
			this.AV20found = false ;
			this.AV18htmlPrev = "" ;
			this.AV19htmlNext = "" ;
			this.AV17parameter = "" ;
			initialize();
			executePrivate();
			aP3_found=this.AV20found;
			aP4_htmlPrev=this.AV18htmlPrev;
			aP5_htmlNext=this.AV19htmlNext;
			aP6_parameter=this.AV17parameter;
			return AV17parameter ;
		}

		/// <summary>
		/// Queues the work for a new instance and returns without waiting for it.
		/// </summary>
		public void executeSubmit( string aP0_html ,
		                           string aP1_tagBegin ,
		                           string aP2_TagEnd ,
		                           out bool aP3_found ,
		                           out string aP4_htmlPrev ,
		                           out string aP5_htmlNext ,
		                           out string aP6_parameter )
		{
			templatereadtagwithparameter objtemplatereadtagwithparameter;
			objtemplatereadtagwithparameter = new templatereadtagwithparameter();
			objtemplatereadtagwithparameter.AV8html = aP0_html;
			objtemplatereadtagwithparameter.AV15tagBegin = aP1_tagBegin;
			objtemplatereadtagwithparameter.AV16TagEnd = aP2_TagEnd;
			objtemplatereadtagwithparameter.AV20found = false ;
			objtemplatereadtagwithparameter.AV18htmlPrev = "" ;
			objtemplatereadtagwithparameter.AV19htmlNext = "" ;
			objtemplatereadtagwithparameter.AV17parameter = "" ;
			objtemplatereadtagwithparameter.context.SetSubmitInitialConfig(context);
			objtemplatereadtagwithparameter.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplatereadtagwithparameter);
			aP3_found=this.AV20found;
			aP4_htmlPrev=this.AV18htmlPrev;
			aP5_htmlNext=this.AV19htmlNext;
			aP6_parameter=this.AV17parameter;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((templatereadtagwithparameter)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			// Unless both tags are found, found stays false and the previous, next and parameter
			// outputs stay empty rather than holding the input text.
			AV20found = false;
			AV14start = 1;
			AV12posStart = (int)(StringUtil.StringSearch( AV8html, AV15tagBegin, AV14start));
			if ( AV12posStart > 0 )
			{
				// Position just after the begin tag, 1-based. Example: in "a[#x#]b" with tags "[#"
				// and "#]", the begin tag is at 2, so this is 4.
				AV10pos = (int)(AV12posStart+StringUtil.Len( AV15tagBegin));
				// The end tag search starts here, so an end tag before the begin tag is skipped;
				// in the example it is found at 5.
				AV11posFin = (int)(StringUtil.StringSearch( AV8html, AV16TagEnd, AV10pos));
				if ( AV11posFin > 0 )
				{
					AV20found = true;
					// Parameter length is the gap between the tags, 5-4 = 1, giving "x".
					AV9len = (int)(AV11posFin-AV10pos);
					AV17parameter = StringUtil.Substring( AV8html, AV10pos, AV9len);
					AV11posFin += StringUtil.Len( AV16TagEnd);
					// posFin now points to the first position after the end tag, 7, so the
					// remaining length is 7-7+1 = 1.
					AV9len = (int)(StringUtil.Len( AV8html)-AV11posFin+1);
					// Last position before the begin tag, 1 in the example, so htmlPrev is "a" and
					// htmlNext is "b"; a begin tag at position 1 gives an empty htmlPrev.
					AV12posStart--;
					AV18htmlPrev = StringUtil.Substring( AV8html, 1, AV12posStart);
					AV19htmlNext = StringUtil.Substring( AV8html, AV11posFin, AV9len);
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
			context.Gx_err = 0;
		}

		private int AV14start ;
		private int AV12posStart ;
		private int AV10pos ;
		private int AV11posFin ;
		private int AV9len ;
		private string AV15tagBegin ;
		private string AV16TagEnd ;
		private string AV17parameter ;
		private bool AV20found ;
		private string AV8html ;
		private string AV18htmlPrev ;
		private string AV19htmlNext ;
		private bool aP3_found ;
		private string aP4_htmlPrev ;
		private string aP5_htmlNext ;
		private string aP6_parameter ;
	}

}
