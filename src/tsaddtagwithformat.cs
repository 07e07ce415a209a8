/*
 * Adds a named tag to a template sector. It asks templategetworkingline for the sector's current
 * working line, then appends a new tag object carrying the given name, the trimmed value and the
 * format code to that line's tag list. Nothing here writes to the sector directly; the change is
 * made on the line object that call returns.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class tsaddtagwithformat : GXProcedure
	{
		private short AV13tagFormat ;
		private string AV9tagName ;
		private string AV10tagValue ;
		private SdtTemplateSector aP0_TemplateSector ;
		private SdtTemplateSector AV8TemplateSector ;
		private SdtTemplateLine AV14TemplateLine ;
		private SdtTemplateLine GXt_SdtTemplateLine1 ;
		private SdtTemplateTag AV11TemplateTag ;
		public tsaddtagwithformat( )
		{
			context = new GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public tsaddtagwithformat( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// The sector comes in by reference and is handed back as the same reference.
		/// </summary>
		public void execute( ref SdtTemplateSector aP0_TemplateSector ,
							 string aP1_tagName ,
							 string aP2_tagValue ,
							 short aP3_tagFormat )
		{
         this.AV8TemplateSector = aP0_TemplateSector;
         this.AV9tagName = aP1_tagName;
         this.AV10tagValue = aP2_tagValue;
         this.AV13tagFormat = aP3_tagFormat;
         initialize();
         executePrivate();
         aP0_TemplateSector=this.AV8TemplateSector;
      }

		public void executeSubmit( ref SdtTemplateSector aP0_TemplateSector ,
								   string aP1_tagName ,
								   string aP2_tagValue ,
								   short aP3_tagFormat )
		{
         tsaddtagwithformat objtsaddtagwithformat;
         objtsaddtagwithformat = new tsaddtagwithformat();
         objtsaddtagwithformat.AV8TemplateSector = aP0_TemplateSector;
         objtsaddtagwithformat.AV9tagName = aP1_tagName;
         objtsaddtagwithformat.AV10tagValue = aP2_tagValue;
         objtsaddtagwithformat.AV13tagFormat = aP3_tagFormat;
         objtsaddtagwithformat.context.SetSubmitInitialConfig(context);
         objtsaddtagwithformat.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( ThreadPoolCallback )), objtsaddtagwithformat);
         aP0_TemplateSector=objtsaddtagwithformat.AV8TemplateSector;
      }

		private static void ThreadPoolCallback( Object stateInfo )
		{
         try
         {
            ((tsaddtagwithformat)stateInfo).executePrivate();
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
         GXt_SdtTemplateLine1 = AV14TemplateLine;
         // The out parameter replaces the seed value taken from AV14TemplateLine.
         new templategetworkingline(context ).execute(  AV8TemplateSector, out  GXt_SdtTemplateLine1) ;
         AV14TemplateLine = GXt_SdtTemplateLine1;
         AV11TemplateTag.gxTpr_Name = AV9tagName;
         // Only the value is trimmed; the name is stored as given.
         AV11TemplateTag.gxTpr_Value = StringUtil.Trim( AV10tagValue);
         AV11TemplateTag.gxTpr_Format = AV13tagFormat;
         // The tag is appended without any search for an existing tag of the same name, so
         // repeating a name adds a second tag.
         AV14TemplateLine.gxTpr_Tags.Add(AV11TemplateTag, 0);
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
         AV14TemplateLine = new SdtTemplateLine(context);
         GXt_SdtTemplateLine1 = new SdtTemplateLine(context);
         // Recreated on every execute, so each call appends a distinct tag object rather than
         // changing one already added.
         AV11TemplateTag = new SdtTemplateTag(context);
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

	}

}
