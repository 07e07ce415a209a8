/*
 * Rewrites text by replacing Spanish accented vowels, ñ, the inverted question and exclamation
 * marks and º with plain ASCII characters, keeping upper and lower case. Each replacement is a
 * separate pass over the whole text. No replacement produces a character that a later pass
 * searches for, so their order does not change the result. Characters not listed, such as ü, pass
 * through unchanged.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Programs;
using GeneXus.Configuration;
using GeneXus.Mail;
using GeneXus.Notifications;
using GeneXus.Resources;
using GeneXus.Management;
namespace GeneXus.Programs
{
   public class templatepostprocesssms : GXProcedure
   {
      public templatepostprocesssms( )
      {
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatepostprocesssms( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
      }

      public void release( )
      {
      }

      /// <summary>
      /// text is both input and output: the processed string replaces the caller's variable.
      /// </summary>
      public void execute( ref string aP0_text )
      {
         this.AV8text = aP0_text;
         initialize();
         executePrivate();
         aP0_text=this.AV8text;
      }

      /// <summary>
      /// Takes its input from the aP0_text field instead of a parameter, stores the result back in
      /// that field and also returns it.
      /// </summary>
      public string executeUdp( )
      {
         this.AV8text = aP0_text;
         initialize();
         executePrivate();
         aP0_text=this.AV8text;
         return AV8text ;
      }

      public void executeSubmit( ref string aP0_text )
      {
         templatepostprocesssms objtemplatepostprocesssms;
         objtemplatepostprocesssms = new templatepostprocesssms();
         objtemplatepostprocesssms.AV8text = aP0_text;
         objtemplatepostprocesssms.context.SetSubmitInitialConfig(context);
         objtemplatepostprocesssms.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtemplatepostprocesssms);
         aP0_text=objtemplatepostprocesssms.AV8text;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatepostprocesssms)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // Each call replaces every occurrence of one exact character, e.g. "canción" becomes
         // "cancion".
         AV8text = StringUtil.StringReplace( AV8text, "á", "a");
         AV8text = StringUtil.StringReplace( AV8text, "é", "e");
         AV8text = StringUtil.StringReplace( AV8text, "í", "i");
         AV8text = StringUtil.StringReplace( AV8text, "ó", "o");
         AV8text = StringUtil.StringReplace( AV8text, "ú", "u");
         AV8text = StringUtil.StringReplace( AV8text, "ñ", "n");
         // Uppercase letters need their own calls because each call matches only the exact
         // character given: "ÑANDÚ" becomes "NANDU".
         AV8text = StringUtil.StringReplace( AV8text, "Á", "A");
         AV8text = StringUtil.StringReplace( AV8text, "É", "E");
         AV8text = StringUtil.StringReplace( AV8text, "Í", "I");
         AV8text = StringUtil.StringReplace( AV8text, "Ó", "O");
         AV8text = StringUtil.StringReplace( AV8text, "Ú", "U");
         AV8text = StringUtil.StringReplace( AV8text, "Ñ", "N");
         // Inverted marks become ordinary ones, so "¿Qué?" becomes "?Que?", keeping both marks.
         AV8text = StringUtil.StringReplace( AV8text, "¡", "!");
         AV8text = StringUtil.StringReplace( AV8text, "¿", "?");
         // º becomes a period: "Nº 5" gives "N. 5".
         AV8text = StringUtil.StringReplace( AV8text, "º", ".");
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
         context.Gx_err = 0;
      }

      private string AV8text ;
      private string aP0_text ;
   }

}
