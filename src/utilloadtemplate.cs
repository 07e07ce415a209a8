/*
 * Loads a template file. Its full path is the "PathPlantillas" setting, read through getparametro,
 * followed by the given relative path, and the file is then read with tl_utilloadfile. The file
 * text comes back through the out parameter or as the return value of executeUdp.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class utilloadtemplate : GXProcedure
	{
		private string AV10templatePath ;
		private string GXt_char1 ;
		private string AV9html ;
		private string AV8dirPlantillas ;
		private string aP1_html ;
		public utilloadtemplate( )
		{
			context = new GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public utilloadtemplate( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_templatePath ,
							 out string aP1_html )
		{
         AV10templatePath = aP0_templatePath;
         AV9html = "" ;
         initialize();
         executePrivate();
         aP1_html=this.AV9html;
      }

		public string executeUdp( string aP0_templatePath )
		{
         execute(aP0_templatePath, out aP1_html);
         return AV9html ;
		}

		public void executeSubmit( string aP0_templatePath ,
								   out string aP1_html )
		{
         utilloadtemplate objutilloadtemplate;
         objutilloadtemplate = new utilloadtemplate();
         objutilloadtemplate.AV10templatePath = aP0_templatePath;
         objutilloadtemplate.AV9html = "" ;
         objutilloadtemplate.context.SetSubmitInitialConfig(context);
         objutilloadtemplate.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( ThreadPoolCallback )), objutilloadtemplate);
         aP1_html=this.AV9html;
      }

		private static void ThreadPoolCallback( Object stateInfo )
		{
         try
         {
            ((utilloadtemplate)stateInfo).executePrivate();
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
         GXt_char1 = AV8dirPlantillas;
         // The out value replaces the seed held in GXt_char1.
         new getparametro(context ).execute(  "PathPlantillas", out  GXt_char1) ;
         AV8dirPlantillas = GXt_char1;
         // This is plain concatenation with no separator added: a setting of "C:\tpl\" and a path
         // of "main.html" give "C:\tpl\main.html", while "C:\tpl" would give "C:\tplmain.html".
         AV8dirPlantillas += AV10templatePath;
         // There is no existence check before the read, unlike in the include and master-page
         // code, and a read error from tl_utilloadfile is not caught here.
         new tl_utilloadfile(context ).execute(  AV8dirPlantillas, out  AV9html) ;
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
         AV8dirPlantillas = "";
         GXt_char1 = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

	}

}
