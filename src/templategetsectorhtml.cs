/*
 * Splits an HTML text into three parts around a sector bounded by a start marker and an end
 * marker: the text before the start marker, the text between the markers, and the text after the
 * end marker, with both markers left out. Each execute variant copies the inputs into fields,
 * resets the outputs to empty and the found flag to false, then calls initialize and
 * executePrivate. executePrivate does the search and ends by calling cleanup, after which the
 * outputs are read back from the fields. executeSubmit runs the same work on a fresh instance from
 * the thread pool.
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
	public class templategetsectorhtml : GXProcedure
	{
		/// <summary>
		/// Builds its own context, so IsMain is true and cleanup closes that context's connections.
		/// </summary>
		public templategetsectorhtml( )
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Shares the caller's context; with IsMain false, cleanup leaves the caller's connections
		/// open.
		/// </summary>
		public templategetsectorhtml( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_HTML_IN ,
		                     string aP1_StrInicioSector ,
		                     string aP2_StrFinalSector ,
		                     out bool aP3_encontrado ,
		                     out string aP4_HTML_INICIO ,
		                     out string aP5_HTML_SECTOR ,
		                     out string aP6_HTML_FINAL )
		{
			this.AV11HTML_IN = aP0_HTML_IN;
			this.AV22StrInicioSector = aP1_StrInicioSector;
			this.AV21StrFinalSector = aP2_StrFinalSector;
			this.AV9encontrado = false ;
			this.AV12HTML_INICIO = "" ;
			this.AV13HTML_SECTOR = "" ;
			this.AV10HTML_FINAL = "" ;
			initialize();
			executePrivate();
			aP3_encontrado=this.AV9encontrado;
			aP4_HTML_INICIO=this.AV12HTML_INICIO;
			aP5_HTML_SECTOR=this.AV13HTML_SECTOR;
			aP6_HTML_FINAL=this.AV10HTML_FINAL;
		}

		/// <summary>
		/// Returns the text after the sector; the other results come back through the out
		/// parameters.
		/// </summary>
		public string executeUdp( string aP0_HTML_IN ,
		                          string aP1_StrInicioSector ,
		                          string aP2_StrFinalSector ,
		                          out bool aP3_encontrado ,
		                          out string aP4_HTML_INICIO ,
		                          out string aP5_HTML_SECTOR )
		{
			this.AV11HTML_IN = aP0_HTML_IN;
			this.AV22StrInicioSector = aP1_StrInicioSector;
			this.AV21StrFinalSector = aP2_StrFinalSector;
			this.AV9encontrado = false ;
			this.AV12HTML_INICIO = "" ;
			this.AV13HTML_SECTOR = "" ;
			this.AV10HTML_FINAL = "" ;
			initialize();
			executePrivate();
			aP3_encontrado=this.AV9encontrado;
			aP4_HTML_INICIO=this.AV12HTML_INICIO;
			aP5_HTML_SECTOR=this.AV13HTML_SECTOR;
			aP6_HTML_FINAL=this.AV10HTML_FINAL;
			return AV10HTML_FINAL ;
		}

		/// <summary>
		/// Queues executePrivate for a new instance on the thread pool and returns without waiting
		/// for it to finish.
		/// </summary>
		public void executeSubmit( string aP0_HTML_IN ,
		                           string aP1_StrInicioSector ,
		                           string aP2_StrFinalSector ,
		                           out bool aP3_encontrado ,
		                           out string aP4_HTML_INICIO ,
		                           out string aP5_HTML_SECTOR ,
		                           out string aP6_HTML_FINAL )
		{
			templategetsectorhtml objtemplategetsectorhtml;
			objtemplategetsectorhtml = new templategetsectorhtml();
			objtemplategetsectorhtml.AV11HTML_IN = aP0_HTML_IN;
			objtemplategetsectorhtml.AV22StrInicioSector = aP1_StrInicioSector;
			objtemplategetsectorhtml.AV21StrFinalSector = aP2_StrFinalSector;
			objtemplategetsectorhtml.AV9encontrado = false ;
			objtemplategetsectorhtml.AV12HTML_INICIO = "" ;
			objtemplategetsectorhtml.AV13HTML_SECTOR = "" ;
			objtemplategetsectorhtml.AV10HTML_FINAL = "" ;
			objtemplategetsectorhtml.context.SetSubmitInitialConfig(context);
			objtemplategetsectorhtml.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplategetsectorhtml);
			aP3_encontrado=this.AV9encontrado;
			aP4_HTML_INICIO=this.AV12HTML_INICIO;
			aP5_HTML_SECTOR=this.AV13HTML_SECTOR;
			aP6_HTML_FINAL=this.AV10HTML_FINAL;
		}

		/// <summary>
		/// Runs on the pool thread; any exception is written to the event log under "Design" and
		/// then thrown again.
		/// </summary>
		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((templategetsectorhtml)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			// Markers are searched in the trimmed copy and all three outputs are cut from it, so
			// blanks around the input never reach them.
			AV23HTML = StringUtil.Trim( AV11HTML_IN);
			// A blank input, start marker or end marker leaves the found flag false and all three
			// outputs empty.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV11HTML_IN)) && ! String.IsNullOrEmpty(StringUtil.RTrim( AV22StrInicioSector)) && ! String.IsNullOrEmpty(StringUtil.RTrim( AV21StrFinalSector)) )
			{
				AV17pi_aux = StringUtil.StringSearch( AV23HTML, AV22StrInicioSector, 1);
				AV19Posicion_Inicial = (int)(AV17pi_aux+StringUtil.Len( AV22StrInicioSector));
				// The end marker is searched only from just past the start marker, so an end
				// marker earlier in the text is ignored. Example: in "ab<s>xy</s>cd" with markers
				// "<s>" and "</s>", the start is at 3, the search begins at 6 and finds the end at
				// 8.
				AV15pf_aux = StringUtil.StringSearch( AV23HTML, AV21StrFinalSector, AV19Posicion_Inicial);
				if ( ( AV17pi_aux > 0 ) && ( AV15pf_aux > 0 ) )
				{
					AV9encontrado = true;
					// Last 1-based position of the end marker; in the example 8+4-1 = 11.
					AV18Posicion_Final = (int)(AV15pf_aux+StringUtil.Len( AV21StrFinalSector)-1);
					AV16pi = 1;
					AV14pf = (int)(AV17pi_aux-1);
					// Text before the start marker is positions 1 to 2 in the example, giving
					// "ab"; a marker at position 1 gives length 0.
					AV12HTML_INICIO = StringUtil.Substring( AV23HTML, AV16pi, AV14pf);
					AV16pi = AV19Posicion_Inicial;
					AV14pf = (int)(AV15pf_aux-AV19Posicion_Inicial);
					// Sector length is the gap between the two markers, 8-6 = 2 for "xy".
					AV13HTML_SECTOR = StringUtil.Substring( AV23HTML, AV16pi, AV14pf);
					AV16pi = (int)(AV18Posicion_Final+1);
					// The tail starts just after the end marker, at 12 in the example. The
					// requested length is the untrimmed input length, which is at least as long as
					// what remains, so the whole rest of the text is asked for.
					AV14pf = StringUtil.Len( AV11HTML_IN);
					AV10HTML_FINAL = StringUtil.Substring( AV23HTML, AV16pi, AV14pf);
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

		/// <summary>
		/// Runs before every executePrivate and resets the context's error code.
		/// </summary>
		public override void initialize( )
		{
			AV23HTML = "";
			context.Gx_err = 0;
		}

		private int AV17pi_aux ;
		private int AV19Posicion_Inicial ;
		private int AV15pf_aux ;
		private int AV18Posicion_Final ;
		private int AV16pi ;
		private int AV14pf ;
		private string AV22StrInicioSector ;
		private string AV21StrFinalSector ;
		private bool AV9encontrado ;
		private string AV11HTML_IN ;
		private string AV10HTML_FINAL ;
		private string AV23HTML ;
		private string AV12HTML_INICIO ;
		private string AV13HTML_SECTOR ;
		private bool aP3_encontrado ;
		private string aP4_HTML_INICIO ;
		private string aP5_HTML_SECTOR ;
		private string aP6_HTML_FINAL ;
	}

}
