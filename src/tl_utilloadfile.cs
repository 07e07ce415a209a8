/*
 * Reads a whole text file into a string with a StreamReader and returns it through the out
 * parameter or as the return value of executeUdp. The template, include and master-page procedures
 * use it to load their files.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class tl_utilloadfile : GXProcedure
	{
		private string AV9filename ;
		private string AV8Texto ;
		private string aP1_Texto ;
		public tl_utilloadfile( )
		{
			context = new GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public tl_utilloadfile( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_filename ,
							 out string aP1_Texto )
		{
         AV9filename = aP0_filename;
         AV8Texto = "" ;
         initialize();
         executePrivate();
         aP1_Texto=this.AV8Texto;
      }

		public string executeUdp( string aP0_filename )
		{
         // The text read comes back as the return value.
         execute(aP0_filename, out aP1_Texto);
         return AV8Texto ;
		}

		public void executeSubmit( string aP0_filename ,
								   out string aP1_Texto )
		{
         tl_utilloadfile objtl_utilloadfile;
         objtl_utilloadfile = new tl_utilloadfile();
         objtl_utilloadfile.AV9filename = aP0_filename;
         objtl_utilloadfile.AV8Texto = "" ;
         objtl_utilloadfile.context.SetSubmitInitialConfig(context);
         objtl_utilloadfile.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( ThreadPoolCallback )), objtl_utilloadfile);
         aP1_Texto=this.AV8Texto;
      }

		private static void ThreadPoolCallback( Object stateInfo )
		{
         try
         {
            ((tl_utilloadfile)stateInfo).executePrivate();
         }
         catch(Exception e)
         {
            GXUtil.SaveToEventLog("Design", e);
            // The exception is logged under "Design" and rethrown on the pool thread.
            throw e;
         }
      }

		void executePrivate( )
		{
         /* GeneXus formulas. */
         System.IO.StreamReader reader = new System.IO.StreamReader(AV9filename);
         try
         {
            AV8Texto = reader.ReadToEnd();
         }
         finally
         {
            reader.Close();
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
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

	}

}
