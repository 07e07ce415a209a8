/*
 * Fills a template options object with the default marker syntax. Markers are built around double
 * percent signs, and sectors end in _INI and _FIN. Fixed keywords are set for repeats, empty
 * columns, delimiters, line parity, conditionals, includes, master pages and comments. execute
 * overwrites the properties of the object the caller passes, while executeUdp builds a new object
 * and returns it. The other procedures build and match tags from these properties, so changing a
 * value changes which markers templates must use.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class templategetdefaultoptions : GXProcedure
   {
      public templategetdefaultoptions( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templategetdefaultoptions( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The object passed in is filled in place, so the argument must not be null, because the
      /// first property set would fail.
      /// </summary>
      public void execute( ref SdtTemplateOptions aP0_TemplateOptions )
      {
         this.AV8TemplateOptions = aP0_TemplateOptions;
         initialize();
         executePrivate();
         aP0_TemplateOptions=this.AV8TemplateOptions;
      }

      /// <summary>
      /// Returns a newly built options object filled with the defaults, so the caller needs no
      /// instance of its own.
      /// </summary>
      public SdtTemplateOptions executeUdp( )
      {
         this.AV8TemplateOptions = new SdtTemplateOptions(context) ;
         initialize();
         executePrivate();
         aP0_TemplateOptions=this.AV8TemplateOptions;
         return AV8TemplateOptions ;
      }

      /// <summary>
      /// The queued instance gets the same options object reference. Its properties are filled on a
      /// pool thread and may still be changing when this method returns.
      /// </summary>
      public void executeSubmit( ref SdtTemplateOptions aP0_TemplateOptions )
      {
         templategetdefaultoptions objtemplategetdefaultoptions;
         objtemplategetdefaultoptions = new templategetdefaultoptions();
         objtemplategetdefaultoptions.AV8TemplateOptions = aP0_TemplateOptions;
         objtemplategetdefaultoptions.context.SetSubmitInitialConfig(context);
         objtemplategetdefaultoptions.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplategetdefaultoptions);
         aP0_TemplateOptions=objtemplategetdefaultoptions.AV8TemplateOptions;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templategetdefaultoptions)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      /// <summary>
      /// Every property is assigned unconditionally, so any earlier values on the object are
      /// replaced.
      /// </summary>
      void executePrivate( )
      {
         AV8TemplateOptions.gxTpr_Tagprefix = "%%";
         AV8TemplateOptions.gxTpr_Tagpostfix = "%%";
         // A sector begin marker is prefix, name and postfix. For a sector named ITEMS it becomes
         // %%ITEMS_INI%%, and the end values below give %%ITEMS_FIN%%.
         AV8TemplateOptions.gxTpr_Sectortagbeginprefix = "%%";
         AV8TemplateOptions.gxTpr_Sectortagbeginpostfix = "_INI%%";
         // This regular expression matches any begin marker such as %%ITEMS_INI%%, provided the
         // name has no percent sign. It is set separately from the prefix and postfix, so changing
         // one does not update the other.
         AV8TemplateOptions.gxTpr_Sectortagbeginregexp = "%%[^%]*_INI%%";
         AV8TemplateOptions.gxTpr_Sectortagendprefix = "%%";
         AV8TemplateOptions.gxTpr_Sectortagendpostfix = "_FIN%%";
         // Same pairing for end markers: %%[^%]*_FIN%% matches %%ITEMS_FIN%% and must be kept in
         // step with the end prefix and postfix by hand.
         AV8TemplateOptions.gxTpr_Sectortagendregexp = "%%[^%]*_FIN%%";
         AV8TemplateOptions.gxTpr_Repeatbegintag = "%%INI_REP%%";
         AV8TemplateOptions.gxTpr_Repeatendtag = "%%FIN_REP%%";
         AV8TemplateOptions.gxTpr_Repeatcolbegintag = "%%INI_REP_COL%%";
         AV8TemplateOptions.gxTpr_Repeatcolendtag = "%%FIN_REP_COL%%";
         AV8TemplateOptions.gxTpr_Emptycolbegintag = "%%INI_COL_VACIA%%";
         AV8TemplateOptions.gxTpr_Emptycolendtag = "%%FIN_COL_VACIA%%";
         AV8TemplateOptions.gxTpr_Delimiterbegintag = "%%INI_SEP%%";
         AV8TemplateOptions.gxTpr_Delimiterendtag = "%%FIN_SEP%%";
         AV8TemplateOptions.gxTpr_Supportlenintags = false;
         AV8TemplateOptions.gxTpr_Postprocess = "";
         AV8TemplateOptions.gxTpr_Lineparitytag = "%%LINPAR%%";
         AV8TemplateOptions.gxTpr_Lineparityevenvalue = "par";
         AV8TemplateOptions.gxTpr_Lineparityoddvalue = "impar";
         // templatereplacesectorcontent passes Rowstagbegin and Rowstagend to
         // templatereadparametertag to get the grid row count. It then replaces every Rowstag
         // occurrence with that count.
         AV8TemplateOptions.gxTpr_Rowstagbegin = "%%COLS=";
         AV8TemplateOptions.gxTpr_Rowstagend = "%%";
         AV8TemplateOptions.gxTpr_Rowstag = "%%COLS%%";
         AV8TemplateOptions.gxTpr_Rowtag = "%%COL%%";
         AV8TemplateOptions.gxTpr_Lastrowtag = "%%ULTCOL%%";
         // A conditional opens with Iftagbegin and closes with Iftagend, as in %%IF name%%.
         // Iftagregexp below needs at least one non-percent character after IF and its space.
         AV8TemplateOptions.gxTpr_Iftagbegin = "%%IF ";
         AV8TemplateOptions.gxTpr_Iftagend = "%%";
         AV8TemplateOptions.gxTpr_Endiftag = "%%ENDIF%%";
         AV8TemplateOptions.gxTpr_Elsetag = "%%ELSE%%";
         AV8TemplateOptions.gxTpr_Iftagregexp = "%%IF [^%]+%%";
         AV8TemplateOptions.gxTpr_Cleanundefinedifs = true;
         AV8TemplateOptions.gxTpr_Includetagprefix = "%%INCLUDE ";
         AV8TemplateOptions.gxTpr_Includetagpostfix = "%%";
         AV8TemplateOptions.gxTpr_Includefullpathkeyword = "FULLPATH";
         AV8TemplateOptions.gxTpr_Includeurlkeyword = "URL";
         AV8TemplateOptions.gxTpr_Includeurlcontentonfail = "No disponible.";
         AV8TemplateOptions.gxTpr_Includefolderbase = "";
         AV8TemplateOptions.gxTpr_Masterpagecontenttag = "%%MASTERPAGE_CONTENT%%";
         AV8TemplateOptions.gxTpr_Masterpagetagprefix = "%%MASTERPAGE";
         AV8TemplateOptions.gxTpr_Masterpagetagpostfix = "%%";
         // (?s) lets the dot match line breaks, so a comment may span lines. The lazy .*? stops at
         // the first }%%, so two comments on a page match separately, not as one span covering the
         // text between them.
         AV8TemplateOptions.gxTpr_Commentsregexp = "(?s)%%{.*?}%%";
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
      /// Only the context error code is reset here, because the options object comes from the
      /// caller or from executeUdp.
      /// </summary>
      public override void initialize( )
      {
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private SdtTemplateOptions aP0_TemplateOptions ;
      private SdtTemplateOptions AV8TemplateOptions ;
   }

}
