/*
 * Serves a web request that builds a page from a configured template. webExecute makes sure the
 * session cookie exists, reads its key back and then runs executePrivate. executePrivate reads the
 * TEMPLATE_INDEX parameter as a template id, loads that template's html and default options, fills
 * one sector with static data and hands the html, the options and the sector list to
 * templatereplaceandshow. The sector variable and the sector collection are fields shared with
 * S111, so S111 must run after replacestaticdata has filled the sector. Every path ends in
 * cleanup, which closes connections only for an instance that owns its context.
 */
using System;
using System.Web;
using System.Web.SessionState;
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
    public class aindex : GXWebProcedure, System.Web.SessionState.IRequiresSessionState
	{
		public override void webExecute( )
		{
			context.SetDefaultTheme("GeneXusXEv2");
			initialize();
			// The cookie is created only when it is absent or blank, so an existing session keeps
			// its value; its content is the encryption key encrypted with the server key.
			if ( string.IsNullOrEmpty(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) )
			{
				gxcookieaux = context.SetCookie( "GX_SESSION_ID", GeneXus.Encryption.Crypto.Encrypt64( GeneXus.Encryption.Crypto.GetEncryptionKey( ), GeneXus.Encryption.Crypto.GetServerKey( )), "", DateTime.MinValue, "", 0);
			}
			// Decrypting with the same server key that encrypted the cookie recovers the key into
			// GXKey.
			GXKey = GeneXus.Encryption.Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), GeneXus.Encryption.Crypto.GetServerKey( ));
			if ( nGotPars == 0 )
			{
				entryPointCalled = false;
				gxfirstwebparm = GetNextPar( );
			}
			if ( GxWebError == 0 )
			{
				executePrivate();
			}
			cleanup();
		}

		/// <summary>
		/// The standalone constructor creates and owns its context, so cleanup will close that
		/// context's connections.
		/// </summary>
		public aindex( )
		{
			context = new GxContext( ) ;
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Shares a caller's context; IsMain false keeps cleanup from closing the caller's
		/// connections.
		/// </summary>
		public aindex( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( )
		{
			initialize();
			executePrivate();
		}

		/// <summary>
		/// Runs a new instance on a thread pool thread, with its context configured from this one;
		/// the caller does not wait for it.
		/// </summary>
		public void executeSubmit( )
		{
			aindex objaindex;
			objaindex = new aindex();
			objaindex.context.SetSubmitInitialConfig(context);
			objaindex.initialize();
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objaindex);
		}

		/// <summary>
		/// Logs any failure of the queued run to the event log under "Design" and rethrows it on
		/// the pool thread.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((aindex)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		private void executePrivate( )
		{
			GXt_char1 = "";
			new getparametro(context ).execute(  "TEMPLATE_INDEX", out  GXt_char1) ;
			// The parameter text is read as a number with "." as decimal separator and narrowed to
			// the short template id.
			AV10TemplateId = (short)(NumberUtil.Val( GXt_char1, "."));
			GXt_SdtSDTTemplate2 = AV11SDTTemplate;
			new gettemplate(context ).execute(  AV10TemplateId, out  GXt_SdtSDTTemplate2) ;
			AV11SDTTemplate = GXt_SdtSDTTemplate2;
			new utilloadtemplate(context ).execute(  AV11SDTTemplate.gxTpr_Templatepath, out  AV13html) ;
			new templategetdefaultoptions(context ).execute( ref  AV12TemplateOptions) ;
			// Fills the current sector in place through ref; S111 then moves it into the sector
			// list.
			new replacestaticdata(context ).execute( ref  AV8TemplateSector) ;
			S111 ();
			if ( returnInSub )
			{
				cleanup();
				return;
			}
			new templatereplaceandshow(context ).execute(  AV12TemplateOptions, ref  AV13html,  AV9TemplateSectors) ;
			// A non-blank wjLoc on the context triggers a redirect, and it is then cleared so it
			// is not acted on again.
			if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) ) )
			{
				context.Redirect( context.wjLoc );
				context.wjLoc = "";
			}
			cleanup();
		}

		/// <summary>
		/// Adds the filled sector to the list and gives the variable a new, empty sector, so later
		/// work on the variable starts fresh.
		/// </summary>
		protected void S111( )
		{
			AV9TemplateSectors.Add(AV8TemplateSector, 0);
			AV8TemplateSector = new SdtTemplateSector(context);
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
		/// Resets every working field so a run starts empty; webExecute, execute and executeSubmit
		/// each call it before running.
		/// </summary>
		public override void initialize( )
		{
			GXKey = "";
			gxfirstwebparm = "";
			GXt_char1 = "";
			AV11SDTTemplate = new SdtSDTTemplate(context);
			GXt_SdtSDTTemplate2 = new SdtSDTTemplate(context);
			AV13html = "";
			AV12TemplateOptions = new SdtTemplateOptions(context);
			AV8TemplateSector = new SdtTemplateSector(context);
			AV9TemplateSectors = new GxObjectCollection( context, "TemplateSector", "ObviTo", "SdtTemplateSector", "GeneXus.Programs");
			context.Gx_err = 0;
		}

		private short gxcookieaux ;
		private short nGotPars ;
		private short GxWebError ;
		private short AV10TemplateId ;
		private string GXKey ;
		private string gxfirstwebparm ;
		private string GXt_char1 ;
		private bool entryPointCalled ;
		private bool returnInSub ;
		private string AV13html ;
		[ObjectCollection(ItemType=typeof( SdtTemplateSector ))]
		private IGxCollection AV9TemplateSectors ;
		private SdtTemplateSector AV8TemplateSector ;
		private SdtSDTTemplate AV11SDTTemplate ;
		private SdtSDTTemplate GXt_SdtSDTTemplate2 ;
		private SdtTemplateOptions AV12TemplateOptions ;
	}

}
