/*
 * Carries the settings handed to the template procedures: forty strings and two booleans, each
 * behind a get/set property that stores and returns its own protected field with no checks. Most
 * strings come in begin/end or prefix/postfix pairs, four hold text named as a regexp, and the
 * rest stand alone. Construction calls initialize, which sets every string to "", so a new
 * instance returns no null from a string getter.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Options that set the markers the template engine looks for.
   /// </summary>
   public class SdtTemplateOptions
   {
      /// <summary>
      /// Runs initialize, so a fresh instance has every string set to "" and both booleans false;
      /// the context passed in is only stored.
      /// </summary>
      public SdtTemplateOptions( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      /// <summary>
      /// Tagprefix and Tagpostfix are independent fields: assigning one leaves the other as it was,
      /// and nothing checks that they differ or are non-empty.
      /// </summary>
      public string gxTpr_Tagprefix
      {
         get {
            return gxTv_SdtTemplateOptions_Tagprefix ;
         }

         set {
            gxTv_SdtTemplateOptions_Tagprefix = value;
         }

      }

      public string gxTpr_Tagpostfix
      {
         get {
            return gxTv_SdtTemplateOptions_Tagpostfix ;
         }

         set {
            gxTv_SdtTemplateOptions_Tagpostfix = value;
         }

      }

      /// <summary>
      /// The sector begin marker is held as three separate settings: a prefix, a postfix and a
      /// regexp string. Nothing here builds the regexp from the prefix and postfix or checks that
      /// the three agree.
      /// </summary>
      public string gxTpr_Sectortagbeginprefix
      {
         get {
            return gxTv_SdtTemplateOptions_Sectortagbeginprefix ;
         }

         set {
            gxTv_SdtTemplateOptions_Sectortagbeginprefix = value;
         }

      }

      public string gxTpr_Sectortagbeginpostfix
      {
         get {
            return gxTv_SdtTemplateOptions_Sectortagbeginpostfix ;
         }

         set {
            gxTv_SdtTemplateOptions_Sectortagbeginpostfix = value;
         }

      }

      /// <summary>
      /// The regexp text is stored, not compiled, so a malformed pattern is accepted here, and any
      /// error can only appear where another class uses it.
      /// </summary>
      public string gxTpr_Sectortagbeginregexp
      {
         get {
            return gxTv_SdtTemplateOptions_Sectortagbeginregexp ;
         }

         set {
            gxTv_SdtTemplateOptions_Sectortagbeginregexp = value;
         }

      }

      /// <summary>
      /// The end marker has its own prefix, postfix and regexp, so changing the begin settings does
      /// not update these three.
      /// </summary>
      public string gxTpr_Sectortagendprefix
      {
         get {
            return gxTv_SdtTemplateOptions_Sectortagendprefix ;
         }

         set {
            gxTv_SdtTemplateOptions_Sectortagendprefix = value;
         }

      }

      public string gxTpr_Sectortagendpostfix
      {
         get {
            return gxTv_SdtTemplateOptions_Sectortagendpostfix ;
         }

         set {
            gxTv_SdtTemplateOptions_Sectortagendpostfix = value;
         }

      }

      public string gxTpr_Sectortagendregexp
      {
         get {
            return gxTv_SdtTemplateOptions_Sectortagendregexp ;
         }

         set {
            gxTv_SdtTemplateOptions_Sectortagendregexp = value;
         }

      }

      /// <summary>
      /// Repeatbegintag and Repeatendtag are a begin/end pair held as two strings. Setting only one
      /// leaves its partner at "" from initialize, or at whatever was last assigned.
      /// </summary>
      public string gxTpr_Repeatbegintag
      {
         get {
            return gxTv_SdtTemplateOptions_Repeatbegintag ;
         }

         set {
            gxTv_SdtTemplateOptions_Repeatbegintag = value;
         }

      }

      public string gxTpr_Repeatendtag
      {
         get {
            return gxTv_SdtTemplateOptions_Repeatendtag ;
         }

         set {
            gxTv_SdtTemplateOptions_Repeatendtag = value;
         }

      }

      /// <summary>
      /// The Repeatcol pair is kept apart from the Repeat pair above; the two pairs may be given
      /// equal values, and no setter rejects it.
      /// </summary>
      public string gxTpr_Repeatcolbegintag
      {
         get {
            return gxTv_SdtTemplateOptions_Repeatcolbegintag ;
         }

         set {
            gxTv_SdtTemplateOptions_Repeatcolbegintag = value;
         }

      }

      public string gxTpr_Repeatcolendtag
      {
         get {
            return gxTv_SdtTemplateOptions_Repeatcolendtag ;
         }

         set {
            gxTv_SdtTemplateOptions_Repeatcolendtag = value;
         }

      }

      /// <summary>
      /// The Emptycol pair follows the same pattern: two strings with no check between them.
      /// </summary>
      public string gxTpr_Emptycolbegintag
      {
         get {
            return gxTv_SdtTemplateOptions_Emptycolbegintag ;
         }

         set {
            gxTv_SdtTemplateOptions_Emptycolbegintag = value;
         }

      }

      public string gxTpr_Emptycolendtag
      {
         get {
            return gxTv_SdtTemplateOptions_Emptycolendtag ;
         }

         set {
            gxTv_SdtTemplateOptions_Emptycolendtag = value;
         }

      }

      /// <summary>
      /// Delimiterbegintag and Delimiterendtag are likewise stored as given, including an empty
      /// string or null.
      /// </summary>
      public string gxTpr_Delimiterbegintag
      {
         get {
            return gxTv_SdtTemplateOptions_Delimiterbegintag ;
         }

         set {
            gxTv_SdtTemplateOptions_Delimiterbegintag = value;
         }

      }

      public string gxTpr_Delimiterendtag
      {
         get {
            return gxTv_SdtTemplateOptions_Delimiterendtag ;
         }

         set {
            gxTv_SdtTemplateOptions_Delimiterendtag = value;
         }

      }

      /// <summary>
      /// Supportlenintags is not set by initialize, so it starts at false, the default for a bool
      /// field.
      /// </summary>
      public bool gxTpr_Supportlenintags
      {
         get {
            return gxTv_SdtTemplateOptions_Supportlenintags ;
         }

         set {
            gxTv_SdtTemplateOptions_Supportlenintags = value;
         }

      }

      /// <summary>
      /// Postprocess is a single free-form string, and the setter does not parse it.
      /// </summary>
      public string gxTpr_Postprocess
      {
         get {
            return gxTv_SdtTemplateOptions_Postprocess ;
         }

         set {
            gxTv_SdtTemplateOptions_Postprocess = value;
         }

      }

      /// <summary>
      /// Lineparitytag is followed by two value settings, one named for even lines and one for odd
      /// lines. All three start as "" and are set independently.
      /// </summary>
      public string gxTpr_Lineparitytag
      {
         get {
            return gxTv_SdtTemplateOptions_Lineparitytag ;
         }

         set {
            gxTv_SdtTemplateOptions_Lineparitytag = value;
         }

      }

      public string gxTpr_Lineparityevenvalue
      {
         get {
            return gxTv_SdtTemplateOptions_Lineparityevenvalue ;
         }

         set {
            gxTv_SdtTemplateOptions_Lineparityevenvalue = value;
         }

      }

      public string gxTpr_Lineparityoddvalue
      {
         get {
            return gxTv_SdtTemplateOptions_Lineparityoddvalue ;
         }

         set {
            gxTv_SdtTemplateOptions_Lineparityoddvalue = value;
         }

      }

      /// <summary>
      /// Rowstagbegin and Rowstagend form a pair, while Rowstag, Rowtag and Lastrowtag are single
      /// settings; all five are plain strings with no link between them.
      /// </summary>
      public string gxTpr_Rowstagbegin
      {
         get {
            return gxTv_SdtTemplateOptions_Rowstagbegin ;
         }

         set {
            gxTv_SdtTemplateOptions_Rowstagbegin = value;
         }

      }

      public string gxTpr_Rowstagend
      {
         get {
            return gxTv_SdtTemplateOptions_Rowstagend ;
         }

         set {
            gxTv_SdtTemplateOptions_Rowstagend = value;
         }

      }

      /// <summary>
      /// Rowstag and Rowtag differ by one letter but are separate fields, so assigning one does not
      /// affect the other.
      /// </summary>
      public string gxTpr_Rowstag
      {
         get {
            return gxTv_SdtTemplateOptions_Rowstag ;
         }

         set {
            gxTv_SdtTemplateOptions_Rowstag = value;
         }

      }

      public string gxTpr_Rowtag
      {
         get {
            return gxTv_SdtTemplateOptions_Rowtag ;
         }

         set {
            gxTv_SdtTemplateOptions_Rowtag = value;
         }

      }

      public string gxTpr_Lastrowtag
      {
         get {
            return gxTv_SdtTemplateOptions_Lastrowtag ;
         }

         set {
            gxTv_SdtTemplateOptions_Lastrowtag = value;
         }

      }

      /// <summary>
      /// Iftagbegin and Iftagend are a pair; Endiftag and Elsetag are separate strings, so each
      /// must be assigned on its own.
      /// </summary>
      public string gxTpr_Iftagbegin
      {
         get {
            return gxTv_SdtTemplateOptions_Iftagbegin ;
         }

         set {
            gxTv_SdtTemplateOptions_Iftagbegin = value;
         }

      }

      public string gxTpr_Iftagend
      {
         get {
            return gxTv_SdtTemplateOptions_Iftagend ;
         }

         set {
            gxTv_SdtTemplateOptions_Iftagend = value;
         }

      }

      public string gxTpr_Endiftag
      {
         get {
            return gxTv_SdtTemplateOptions_Endiftag ;
         }

         set {
            gxTv_SdtTemplateOptions_Endiftag = value;
         }

      }

      public string gxTpr_Elsetag
      {
         get {
            return gxTv_SdtTemplateOptions_Elsetag ;
         }

         set {
            gxTv_SdtTemplateOptions_Elsetag = value;
         }

      }

      /// <summary>
      /// Iftagregexp is another stored-only pattern string, independent of Iftagbegin and Iftagend.
      /// </summary>
      public string gxTpr_Iftagregexp
      {
         get {
            return gxTv_SdtTemplateOptions_Iftagregexp ;
         }

         set {
            gxTv_SdtTemplateOptions_Iftagregexp = value;
         }

      }

      /// <summary>
      /// Cleanundefinedifs, like Supportlenintags, starts false because initialize does not assign
      /// it.
      /// </summary>
      public bool gxTpr_Cleanundefinedifs
      {
         get {
            return gxTv_SdtTemplateOptions_Cleanundefinedifs ;
         }

         set {
            gxTv_SdtTemplateOptions_Cleanundefinedifs = value;
         }

      }

      /// <summary>
      /// The include prefix and postfix are separate from Tagprefix and Tagpostfix, so the two
      /// pairs are configured independently.
      /// </summary>
      public string gxTpr_Includetagprefix
      {
         get {
            return gxTv_SdtTemplateOptions_Includetagprefix ;
         }

         set {
            gxTv_SdtTemplateOptions_Includetagprefix = value;
         }

      }

      public string gxTpr_Includetagpostfix
      {
         get {
            return gxTv_SdtTemplateOptions_Includetagpostfix ;
         }

         set {
            gxTv_SdtTemplateOptions_Includetagpostfix = value;
         }

      }

      /// <summary>
      /// The two keyword settings are plain strings; nothing here compares them with each other or
      /// with any tag.
      /// </summary>
      public string gxTpr_Includefullpathkeyword
      {
         get {
            return gxTv_SdtTemplateOptions_Includefullpathkeyword ;
         }

         set {
            gxTv_SdtTemplateOptions_Includefullpathkeyword = value;
         }

      }

      public string gxTpr_Includeurlkeyword
      {
         get {
            return gxTv_SdtTemplateOptions_Includeurlkeyword ;
         }

         set {
            gxTv_SdtTemplateOptions_Includeurlkeyword = value;
         }

      }

      /// <summary>
      /// Includeurlcontentonfail only stores text: this class makes no request and has no failure
      /// handling of its own.
      /// </summary>
      public string gxTpr_Includeurlcontentonfail
      {
         get {
            return gxTv_SdtTemplateOptions_Includeurlcontentonfail ;
         }

         set {
            gxTv_SdtTemplateOptions_Includeurlcontentonfail = value;
         }

      }

      /// <summary>
      /// Includefolderbase is kept exactly as assigned, with no path normalisation, separator
      /// handling or existence check here.
      /// </summary>
      public string gxTpr_Includefolderbase
      {
         get {
            return gxTv_SdtTemplateOptions_Includefolderbase ;
         }

         set {
            gxTv_SdtTemplateOptions_Includefolderbase = value;
         }

      }

      /// <summary>
      /// Masterpagecontenttag stands alone; the master page prefix and postfix after it form a
      /// separate pair.
      /// </summary>
      public string gxTpr_Masterpagecontenttag
      {
         get {
            return gxTv_SdtTemplateOptions_Masterpagecontenttag ;
         }

         set {
            gxTv_SdtTemplateOptions_Masterpagecontenttag = value;
         }

      }

      public string gxTpr_Masterpagetagprefix
      {
         get {
            return gxTv_SdtTemplateOptions_Masterpagetagprefix ;
         }

         set {
            gxTv_SdtTemplateOptions_Masterpagetagprefix = value;
         }

      }

      public string gxTpr_Masterpagetagpostfix
      {
         get {
            return gxTv_SdtTemplateOptions_Masterpagetagpostfix ;
         }

         set {
            gxTv_SdtTemplateOptions_Masterpagetagpostfix = value;
         }

      }

      /// <summary>
      /// Commentsregexp is the fourth pattern string and, like the others, is stored without being
      /// compiled.
      /// </summary>
      public string gxTpr_Commentsregexp
      {
         get {
            return gxTv_SdtTemplateOptions_Commentsregexp ;
         }

         set {
            gxTv_SdtTemplateOptions_Commentsregexp = value;
         }

      }

      /// <summary>
      /// Assigns "" to all forty string fields and leaves the two bool fields untouched. Calling it
      /// on a used instance therefore clears every string setting but keeps Supportlenintags and
      /// Cleanundefinedifs.
      /// </summary>
      public void initialize( )
      {
         gxTv_SdtTemplateOptions_Tagprefix = "";
         gxTv_SdtTemplateOptions_Tagpostfix = "";
         gxTv_SdtTemplateOptions_Sectortagbeginprefix = "";
         gxTv_SdtTemplateOptions_Sectortagbeginpostfix = "";
         gxTv_SdtTemplateOptions_Sectortagbeginregexp = "";
         gxTv_SdtTemplateOptions_Sectortagendprefix = "";
         gxTv_SdtTemplateOptions_Sectortagendpostfix = "";
         gxTv_SdtTemplateOptions_Sectortagendregexp = "";
         gxTv_SdtTemplateOptions_Repeatbegintag = "";
         gxTv_SdtTemplateOptions_Repeatendtag = "";
         gxTv_SdtTemplateOptions_Repeatcolbegintag = "";
         gxTv_SdtTemplateOptions_Repeatcolendtag = "";
         gxTv_SdtTemplateOptions_Emptycolbegintag = "";
         gxTv_SdtTemplateOptions_Emptycolendtag = "";
         gxTv_SdtTemplateOptions_Delimiterbegintag = "";
         gxTv_SdtTemplateOptions_Delimiterendtag = "";
         gxTv_SdtTemplateOptions_Postprocess = "";
         gxTv_SdtTemplateOptions_Lineparitytag = "";
         gxTv_SdtTemplateOptions_Lineparityevenvalue = "";
         gxTv_SdtTemplateOptions_Lineparityoddvalue = "";
         gxTv_SdtTemplateOptions_Rowstagbegin = "";
         gxTv_SdtTemplateOptions_Rowstagend = "";
         gxTv_SdtTemplateOptions_Rowstag = "";
         gxTv_SdtTemplateOptions_Rowtag = "";
         gxTv_SdtTemplateOptions_Lastrowtag = "";
         gxTv_SdtTemplateOptions_Iftagbegin = "";
         gxTv_SdtTemplateOptions_Iftagend = "";
         gxTv_SdtTemplateOptions_Endiftag = "";
         gxTv_SdtTemplateOptions_Elsetag = "";
         gxTv_SdtTemplateOptions_Iftagregexp = "";
         gxTv_SdtTemplateOptions_Includetagprefix = "";
         gxTv_SdtTemplateOptions_Includetagpostfix = "";
         gxTv_SdtTemplateOptions_Includefullpathkeyword = "";
         gxTv_SdtTemplateOptions_Includeurlkeyword = "";
         gxTv_SdtTemplateOptions_Includeurlcontentonfail = "";
         gxTv_SdtTemplateOptions_Includefolderbase = "";
         gxTv_SdtTemplateOptions_Masterpagecontenttag = "";
         gxTv_SdtTemplateOptions_Masterpagetagprefix = "";
         gxTv_SdtTemplateOptions_Masterpagetagpostfix = "";
         gxTv_SdtTemplateOptions_Commentsregexp = "";
      }

      protected IGxContext context ;
      protected string gxTv_SdtTemplateOptions_Tagprefix ;
      protected string gxTv_SdtTemplateOptions_Tagpostfix ;
      protected string gxTv_SdtTemplateOptions_Sectortagbeginprefix ;
      protected string gxTv_SdtTemplateOptions_Sectortagbeginpostfix ;
      protected string gxTv_SdtTemplateOptions_Sectortagbeginregexp ;
      protected string gxTv_SdtTemplateOptions_Sectortagendprefix ;
      protected string gxTv_SdtTemplateOptions_Sectortagendpostfix ;
      protected string gxTv_SdtTemplateOptions_Sectortagendregexp ;
      protected string gxTv_SdtTemplateOptions_Repeatbegintag ;
      protected string gxTv_SdtTemplateOptions_Repeatendtag ;
      protected string gxTv_SdtTemplateOptions_Repeatcolbegintag ;
      protected string gxTv_SdtTemplateOptions_Repeatcolendtag ;
      protected string gxTv_SdtTemplateOptions_Emptycolbegintag ;
      protected string gxTv_SdtTemplateOptions_Emptycolendtag ;
      protected string gxTv_SdtTemplateOptions_Delimiterbegintag ;
      protected string gxTv_SdtTemplateOptions_Delimiterendtag ;
      protected bool gxTv_SdtTemplateOptions_Supportlenintags ;
      protected string gxTv_SdtTemplateOptions_Postprocess ;
      protected string gxTv_SdtTemplateOptions_Lineparitytag ;
      protected string gxTv_SdtTemplateOptions_Lineparityevenvalue ;
      protected string gxTv_SdtTemplateOptions_Lineparityoddvalue ;
      protected string gxTv_SdtTemplateOptions_Rowstagbegin ;
      protected string gxTv_SdtTemplateOptions_Rowstagend ;
      protected string gxTv_SdtTemplateOptions_Rowstag ;
      protected string gxTv_SdtTemplateOptions_Rowtag ;
      protected string gxTv_SdtTemplateOptions_Lastrowtag ;
      protected string gxTv_SdtTemplateOptions_Iftagbegin ;
      protected string gxTv_SdtTemplateOptions_Iftagend ;
      protected string gxTv_SdtTemplateOptions_Endiftag ;
      protected string gxTv_SdtTemplateOptions_Elsetag ;
      protected string gxTv_SdtTemplateOptions_Iftagregexp ;
      protected bool gxTv_SdtTemplateOptions_Cleanundefinedifs ;
      protected string gxTv_SdtTemplateOptions_Includetagprefix ;
      protected string gxTv_SdtTemplateOptions_Includetagpostfix ;
      protected string gxTv_SdtTemplateOptions_Includefullpathkeyword ;
      protected string gxTv_SdtTemplateOptions_Includeurlkeyword ;
      protected string gxTv_SdtTemplateOptions_Includeurlcontentonfail ;
      protected string gxTv_SdtTemplateOptions_Includefolderbase ;
      protected string gxTv_SdtTemplateOptions_Masterpagecontenttag ;
      protected string gxTv_SdtTemplateOptions_Masterpagetagprefix ;
      protected string gxTv_SdtTemplateOptions_Masterpagetagpostfix ;
      protected string gxTv_SdtTemplateOptions_Commentsregexp ;
   }

}
