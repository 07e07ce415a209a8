/*
 * Expands include tags in an HTML fragment. Each pass asks templatereadtagwithparameter for a tag
 * built from the configured include prefix and postfix. When a tag is found, its trimmed parameter
 * picks the source and the content is loaded. The fragment is then rebuilt as the text before the
 * tag, the content, and the text after it. Passes go on until no tag is found, and each pass scans
 * the rebuilt fragment, so loaded content that holds include tags of its own is expanded as well.
 * A missing file or a failed URL read puts a marker or fallback text in place of the tag rather
 * than stopping the run.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class templateprocessinclude : GXProcedure
	{
		private short AV9errCode ;
		private string AV19tagNombreAux ;
		private string AV17parameter ;
		private string AV12filename ;
		private string GXt_char1 ;
		private bool AV13found ;
		private bool returnInSub ;
		private bool AV8beginWith ;
		private string AV16HtmlSector ;
		private string AV15htmlPrev ;
		private string AV14htmlNext ;
		private string AV11fileContent ;
		private string AV21url ;
		private string aP1_HtmlSector ;
		/// <summary>
		/// One file object is reused for every include; S111 only changes its Source.
		/// </summary>
		private GxFile AV10file ;
		private SdtTemplateOptions AV20TemplateOptions ;
		public templateprocessinclude( )
		{
			context = new GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templateprocessinclude( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( SdtTemplateOptions aP0_TemplateOptions ,
							 ref string aP1_HtmlSector )
		{
         AV20TemplateOptions = aP0_TemplateOptions;
         AV16HtmlSector = aP1_HtmlSector;
         initialize();
         executePrivate();
         aP1_HtmlSector=this.AV16HtmlSector;
      }

		public string executeUdp( SdtTemplateOptions aP0_TemplateOptions )
		{
         execute(aP0_TemplateOptions, ref aP1_HtmlSector);
         return AV16HtmlSector ;
		}

		public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
								   ref string aP1_HtmlSector )
		{
         templateprocessinclude objtemplateprocessinclude;
         objtemplateprocessinclude = new templateprocessinclude();
         objtemplateprocessinclude.AV20TemplateOptions = aP0_TemplateOptions;
         objtemplateprocessinclude.AV16HtmlSector = aP1_HtmlSector;
         objtemplateprocessinclude.context.SetSubmitInitialConfig(context);
         objtemplateprocessinclude.initialize();
         // Runs on a pool thread, so aP1_HtmlSector below gets back the text passed in, not the
         // processed result.
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( ThreadPoolCallback )), objtemplateprocessinclude);
         aP1_HtmlSector=objtemplateprocessinclude.AV16HtmlSector;
      }

		private static void ThreadPoolCallback( Object stateInfo )
		{
         try
         {
            ((templateprocessinclude)stateInfo).executePrivate();
         }
         catch(Exception e)
         {
            GXUtil.SaveToEventLog("Design", e);
            // The exception is logged under "Design" and then rethrown on the pool thread.
            throw e;
         }
      }

		void executePrivate( )
		{
         /* GeneXus formulas. */
         AV19tagNombreAux = AV20TemplateOptions.gxTpr_Includetagprefix;
         AV13found = true;
         while ( AV13found )
         {
            // The found flag ends the loop; the text before the tag, the text after it, and the
            // tag's parameter come back as separate strings.
            new templatereadtagwithparameter(context ).execute(  AV16HtmlSector,  AV19tagNombreAux,  AV20TemplateOptions.gxTpr_Includetagpostfix, out  AV13found, out  AV15htmlPrev, out  AV14htmlNext, out  AV17parameter) ;
            if ( AV13found )
            {
               // Trimmed so the keyword checks in S131 are not thrown off by surrounding spaces.
               AV17parameter = StringUtil.Trim( AV17parameter);
               /* Execute user subroutine: S131 */
               S131 ();
               if ( returnInSub )
               {
                  cleanup();
                  returnInSub = true;
                  if (true) return;
               }
               // The tag itself is dropped: for example "<p>" + tag + "</p>" with loaded content
               // "Hi" becomes "<p>Hi</p>".
               AV16HtmlSector = AV15htmlPrev + AV11fileContent + AV14htmlNext;
            }
         }
         cleanup();
      }

		protected void S111( )
		{
         /* 'PROCESAR ARCHIVO INCLUIDO' Routine */
         AV10file.Source = AV12filename;
         if ( AV10file.Exists() )
         {
            // The out parameter of the call overwrites this seed value.
            GXt_char1 = AV11fileContent;
            new tl_utilloadfile(context ).execute(  AV12filename, out  GXt_char1) ;
            AV11fileContent = GXt_char1;
         }
         else
         {
            // The marker goes into the output, so a missing file shows up in the rendered page
            // instead of raising an error.
            AV11fileContent = "*** INCLUDE ERROR " + AV12filename + " NOT FOUND ***";
         }
      }

		protected void S121( )
		{
         /* 'PROCESA CONTENIDO DE URL' Routine */
         new tl_utilurlget(context ).execute(  AV21url, out  AV9errCode, out  AV11fileContent) ;
         // Any nonzero code replaces whatever was returned with the configured fallback text.
         if ( AV9errCode != 0 )
         {
            AV11fileContent = AV20TemplateOptions.gxTpr_Includeurlcontentonfail;
         }
      }

		protected void S131( )
		{
         /* 'SELECCIONA TIPO DE INCLUDE' Routine */
         new templatebeginwithword(context ).execute(  AV17parameter,  AV20TemplateOptions.gxTpr_Includefullpathkeyword, out  AV8beginWith, out  AV12filename) ;
         // Three cases are tried in order: the full-path keyword, then the URL keyword, then a
         // name relative to the include folder. templatebeginwithword reports whether the
         // parameter starts with the keyword and returns the part used as the file name or URL.
         if ( AV8beginWith )
         {
            // A full path is used as given after trimming, with no folder prefix.
            AV12filename = StringUtil.Trim( AV12filename);
            /* Execute user subroutine: S111 */
            S111 ();
            if ( returnInSub )
            {
               returnInSub = true;
               if (true) return;
            }
         }
         else
         {
            new templatebeginwithword(context ).execute(  AV17parameter, AV20TemplateOptions.gxTpr_Includeurlkeyword, out  AV8beginWith, out  AV21url) ;
            if ( AV8beginWith )
            {
               AV21url = StringUtil.Trim( AV21url);
               /* Execute user subroutine: S121 */
               S121 ();
               if ( returnInSub )
               {
                  returnInSub = true;
                  if (true) return;
               }
            }
            else
            {
               // No keyword matched, so the whole parameter is a name under the include folder;
               // for example a base of "inc/" and a parameter of "menu.html" give "inc/menu.html".
               AV12filename = AV20TemplateOptions.gxTpr_Includefolderbase + StringUtil.Trim( AV17parameter);
               /* Execute user subroutine: S111 */
               S111 ();
               if ( returnInSub )
               {
                  returnInSub = true;
                  if (true) return;
               }
            }
         }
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
         AV19tagNombreAux = "";
         AV15htmlPrev = "";
         AV14htmlNext = "";
         AV17parameter = "";
         AV11fileContent = "";
         // Created with the application's physical path as its argument.
         AV10file = new GxFile( context.GetPhysicalPath( ));
         AV12filename = "";
         GXt_char1 = "";
         AV21url = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

	}

}
