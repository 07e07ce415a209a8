/*
 * Wraps a page in a master page. The page is searched for a tag made of the master-page prefix
 * plus a space, closed by the master-page postfix; its parameter names a file under the include
 * folder. The text outside the tag becomes the page content. That content is trimmed and put in
 * place of the content placeholder inside the loaded master file, and the result becomes the new
 * page. The search repeats on the new page, so a master file that names a master of its own is
 * wrapped again.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class templateprocessmasterpage : GXProcedure
	{
		private string AV13tagNombreAux ;
		private string AV11filename ;
		private string GXt_char1 ;
		private bool AV15found ;
		private bool returnInSub ;
		private string AV12HtmlSector ;
		private string AV17htmlPrev ;
		private string AV16htmlNext ;
		private string AV8content ;
		private string AV10fileContent ;
		private string aP1_HtmlSector ;
		private GxFile AV9file ;
		private SdtTemplateOptions AV14TemplateOptions ;
		public templateprocessmasterpage( )
		{
			context = new GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templateprocessmasterpage( IGxContext context )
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
         AV14TemplateOptions = aP0_TemplateOptions;
         AV12HtmlSector = aP1_HtmlSector;
         initialize();
         executePrivate();
         aP1_HtmlSector=this.AV12HtmlSector;
      }

		public string executeUdp( SdtTemplateOptions aP0_TemplateOptions )
		{
         execute(aP0_TemplateOptions, ref aP1_HtmlSector);
         return AV12HtmlSector ;
		}

		public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
								   ref string aP1_HtmlSector )
		{
         templateprocessmasterpage objtemplateprocessmasterpage;
         objtemplateprocessmasterpage = new templateprocessmasterpage();
         objtemplateprocessmasterpage.AV14TemplateOptions = aP0_TemplateOptions;
         objtemplateprocessmasterpage.AV12HtmlSector = aP1_HtmlSector;
         objtemplateprocessmasterpage.context.SetSubmitInitialConfig(context);
         objtemplateprocessmasterpage.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( ThreadPoolCallback )), objtemplateprocessmasterpage);
         aP1_HtmlSector=objtemplateprocessmasterpage.AV12HtmlSector;
      }

		private static void ThreadPoolCallback( Object stateInfo )
		{
         try
         {
            ((templateprocessmasterpage)stateInfo).executePrivate();
         }
         catch(Exception e)
         {
            // The exception is logged under "Design" and rethrown on the pool thread.
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

		void executePrivate( )
		{
         /* GeneXus formulas. */
         AV13tagNombreAux = AV14TemplateOptions.gxTpr_Masterpagetagprefix + " ";
         AV15found = true;
         while ( AV15found )
         {
            new templatereadtagwithparameter(context ).execute(  AV12HtmlSector,  AV13tagNombreAux,  AV14TemplateOptions.gxTpr_Masterpagetagpostfix, out  AV15found, out  AV17htmlPrev, out  AV16htmlNext, out  AV11filename) ;
            if ( AV15found )
            {
               /* Execute user subroutine: S111 */
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  returnInSub = true;
                  if (true) return;
               }
               // The text before and after the tag, joined with the tag removed, is the page's own
               // content.
               AV8content = AV17htmlPrev + AV16htmlNext;
               // The master file's text becomes the whole sector: for example a master of
               // "<body>[c]</body>" with placeholder "[c]" and content " Hi " gives
               // "<body>Hi</body>".
               AV12HtmlSector = StringUtil.StringReplace( AV10fileContent, AV14TemplateOptions.gxTpr_Masterpagecontenttag, StringUtil.Trim( AV8content));
            }
         }
         cleanup();
      }

		protected void S111( )
		{
         /* 'LEER ARCHIVO INCLUIDO' Routine */
         AV11filename = AV14TemplateOptions.gxTpr_Includefolderbase + StringUtil.Trim( AV11filename);
         AV9file.Source = AV11filename;
         if ( AV9file.Exists() )
         {
            GXt_char1 = AV10fileContent;
            new tl_utilloadfile(context ).execute(  AV11filename, out  GXt_char1) ;
            AV10fileContent = GXt_char1;
         }
         else
         {
            // The placeholder is appended after the message, so the page content still appears
            // below it once the replace runs.
            AV10fileContent = "*** MASTERPAGE ERROR: " + AV11filename + " NOT FOUND ***" + StringUtil.NewLine( ) + AV14TemplateOptions.gxTpr_Masterpagecontenttag;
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
         AV13tagNombreAux = "";
         AV17htmlPrev = "";
         AV16htmlNext = "";
         AV11filename = "";
         AV8content = "";
         AV10fileContent = "";
         AV9file = new GxFile( context.GetPhysicalPath( ));
         GXt_char1 = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

	}

}
