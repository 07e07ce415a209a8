/*
 * Splits a URL string into protocol, host, port, path and file extension. executePrivate trims the
 * input and cuts off an optional scheme ending in "://". It then takes the host up to the first
 * colon or slash, reads a port after a leading colon and treats the rest as the path. A missing or
 * zero port becomes 443 for the "https" scheme and 80 otherwise, and the extension is the text
 * after the last dot of the path. execute returns all five parts through out parameters;
 * executeUdp also returns the extension as its result.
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
	public class tl_utildesarmaurl : GXProcedure
	{
		public tl_utildesarmaurl( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public tl_utildesarmaurl( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// Without a scheme the protocol stays "" and the port falls back to 80.
		/// </summary>
		public void execute( string aP0_urlIn ,
							 out string aP1_protocolo ,
							 out string aP2_host ,
							 out int aP3_port ,
							 out string aP4_contenido ,
							 out string aP5_extension )
		{
			this.AV17urlIn = aP0_urlIn;
			this.AV15protocolo = "" ;
			this.AV10host = "" ;
			this.AV12port = 0 ;
			this.AV8contenido = "" ;
			this.AV9extension = "" ;
			initialize();
			executePrivate();
			aP1_protocolo=this.AV15protocolo;
			aP2_host=this.AV10host;
			aP3_port=this.AV12port;
			aP4_contenido=this.AV8contenido;
			aP5_extension=this.AV9extension;
		}

		public string executeUdp( string aP0_urlIn ,
								  out string aP1_protocolo ,
								  out string aP2_host ,
								  out int aP3_port ,
								  out string aP4_contenido )
		{
			this.AV17urlIn = aP0_urlIn;
			this.AV15protocolo = "" ;
			this.AV10host = "" ;
			this.AV12port = 0 ;
			this.AV8contenido = "" ;
			this.AV9extension = "" ;
			initialize();
			executePrivate();
			aP1_protocolo=this.AV15protocolo;
			aP2_host=this.AV10host;
			aP3_port=this.AV12port;
			aP4_contenido=this.AV8contenido;
			aP5_extension=this.AV9extension;
			return AV9extension ;
		}

		/// <summary>
		/// Parsing runs on a new instance queued to the thread pool; the out values are copied from
		/// this instance's fields, not from the queued copy's result.
		/// </summary>
		public void executeSubmit( string aP0_urlIn ,
								   out string aP1_protocolo ,
								   out string aP2_host ,
								   out int aP3_port ,
								   out string aP4_contenido ,
								   out string aP5_extension )
		{
			tl_utildesarmaurl objtl_utildesarmaurl;
			objtl_utildesarmaurl = new tl_utildesarmaurl();
			objtl_utildesarmaurl.AV17urlIn = aP0_urlIn;
			objtl_utildesarmaurl.AV15protocolo = "" ;
			objtl_utildesarmaurl.AV10host = "" ;
			objtl_utildesarmaurl.AV12port = 0 ;
			objtl_utildesarmaurl.AV8contenido = "" ;
			objtl_utildesarmaurl.AV9extension = "" ;
			objtl_utildesarmaurl.context.SetSubmitInitialConfig(context);
			objtl_utildesarmaurl.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtl_utildesarmaurl);
			aP1_protocolo=this.AV15protocolo;
			aP2_host=this.AV10host;
			aP3_port=this.AV12port;
			aP4_contenido=this.AV8contenido;
			aP5_extension=this.AV9extension;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((tl_utildesarmaurl)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			AV16url = StringUtil.Trim( AV17urlIn);
			AV15protocolo = "";
			AV14pos = StringUtil.StringSearch( AV16url, "://", 1);
			if ( AV14pos > 0 )
			{
				// For the input http followed by "://", the separator is found at 5, so the
				// protocol is characters 1 to 4 and the remainder starts at character 8.
				AV14pos = (int)(AV14pos-1);
				AV15protocolo = StringUtil.Substring( AV16url, 1, AV14pos);
				AV14pos = (int)(AV14pos+4);
				AV11len = (int)(StringUtil.Len( AV16url)-AV14pos+1);
				AV16url = StringUtil.Substring( AV16url, AV14pos, AV11len);
			}
			// The host ends at the first colon, unless a slash comes before it: a colon in the
			// path is no port.
			AV14pos = StringUtil.StringSearch( AV16url, ":", 1);
			if ( AV14pos == 0 || ( StringUtil.StringSearch( AV16url, "/", 1) > 0 && StringUtil.StringSearch( AV16url, "/", 1) < AV14pos ) )
			{
				AV14pos = StringUtil.StringSearch( AV16url, "/", 1);
			}
			// No port and no path: the whole remainder is the host, the path is "/" and the port
			// is the scheme default.
			if ( AV14pos == 0 )
			{
				AV8contenido = "/";
				AV10host = AV16url;
				AV12port = StringUtil.StrCmp(AV15protocolo, "https")==0 ? 443 : 80;
				cleanup();
				return  ;
			}
			// In the remainder h:8080/a/p.aspx the colon at 2 comes before the slash at 7, so the
			// host is h and the remainder becomes :8080/a/p.aspx, which keeps the separator at its
			// start.
			AV14pos = (int)(AV14pos-1);
			AV10host = StringUtil.Substring( AV16url, 1, AV14pos);
			AV14pos = (int)(AV14pos+1);
			AV11len = (int)(StringUtil.Len( AV16url)-AV14pos+1);
			AV16url = StringUtil.Substring( AV16url, AV14pos, AV11len);
			AV14pos = StringUtil.StringSearch( AV16url, ":", 1);
			// A leading colon means a port follows; otherwise the remainder begins with the slash
			// and is taken whole as the path.
			if ( AV14pos == 1 )
			{
				AV14pos = StringUtil.StringSearch( AV16url, "/", 1);
				if ( AV14pos == 0 )
				{
					// A port with no path: everything after the colon is the port text, and the
					// path is "/".
					AV8contenido = "/";
					AV11len = (int)(StringUtil.Len( AV16url)-1);
					AV13portStr = StringUtil.Substring( AV16url, 2, AV11len);
					AV12port = (int)(NumberUtil.Val( AV13portStr, "."));
				}
				else
				{
					// In :8080/a/p.aspx the slash is at 6, so the port text is the 4 characters
					// from position 2, 8080, and the path is /a/p.aspx.
					AV11len = (int)(AV14pos-2);
					AV13portStr = StringUtil.Substring( AV16url, 2, AV11len);
					AV12port = (int)(NumberUtil.Val( AV13portStr, "."));
					AV11len = (int)(StringUtil.Len( AV16url)-AV14pos+1);
					AV8contenido = StringUtil.Substring( AV16url, AV14pos, AV11len);
				}
			}
			else
			{
				AV8contenido = AV16url;
			}
			// A port that reads as 0, or no port at all, falls back to the scheme default.
			if ( AV12port == 0 )
			{
				AV12port = StringUtil.StrCmp(AV15protocolo, "https")==0 ? 443 : 80;
			}
			AV9extension = "";
			// The last dot anywhere in the path counts: in /a/p.aspx it is at 5, so the extension
			// is the 4 characters after it, aspx. A path with no dot gives "".
			AV14pos = StringUtil.StringSearchRev( AV8contenido, ".", -1);
			if ( AV14pos > 0 )
			{
				AV11len = (int)(StringUtil.Len( AV8contenido)-AV14pos);
				AV14pos = (int)(AV14pos+1);
				AV9extension = StringUtil.Substring( AV8contenido, AV14pos, AV11len);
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
		/// Only the working url and the port text need resetting here; each entry point sets the
		/// outputs before the run.
		/// </summary>
		public override void initialize( )
		{
			AV16url = "";
			AV13portStr = "";
			context.Gx_err = 0;
		}

		private int AV14pos ;
		private int AV11len ;
		private int AV12port ;
		private string AV17urlIn ;
		private string AV9extension ;
		private string AV16url ;
		private string AV15protocolo ;
		private string AV8contenido ;
		private string AV10host ;
		private string AV13portStr ;
		private string aP1_protocolo ;
		private string aP2_host ;
		private int aP3_port ;
		private string aP4_contenido ;
		private string aP5_extension ;
	}

}
