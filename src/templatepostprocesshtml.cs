/*
 * Rewrites a text so that Spanish accented vowels, ñ and Ñ, the inverted question and exclamation
 * marks and the masculine ordinal indicator appear as named HTML entities, and returns the result
 * in the same ref argument. StringUtil.StringReplace replaces each character in turn across the
 * whole string. No other characters are changed, including markup characters such as < or &.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.GenericDataStores;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class templatepostprocesshtml : GXProcedure
   {
      public templatepostprocesshtml( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatepostprocesshtml( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The text goes in by ref and comes back with every listed character replaced by its entity.
      /// </summary>
      public void execute( ref string aP0_text )
      {
         this.AV8text = aP0_text;
         initialize();
         executePrivate();
         aP0_text=this.AV8text;
      }

      public string executeUdp( )
      {
         this.AV8text = aP0_text;
         initialize();
         executePrivate();
         aP0_text=this.AV8text;
         return AV8text ;
      }

      /// <summary>
      /// Converts on a thread pool worker with its own context. The ref argument gets the worker's
      /// text right after queueing, before the conversion has necessarily run.
      /// </summary>
      public void executeSubmit( ref string aP0_text )
      {
         templatepostprocesshtml objtemplatepostprocesshtml;
         objtemplatepostprocesshtml = new templatepostprocesshtml();
         objtemplatepostprocesshtml.AV8text = aP0_text;
         objtemplatepostprocesshtml.context.SetSubmitInitialConfig(context);
         objtemplatepostprocesshtml.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplatepostprocesshtml);
         aP0_text=objtemplatepostprocesshtml.AV8text;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatepostprocesshtml)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // The calls do not interact: no entity produced here contains a character replaced later,
         // so their order does not change the result. Example: "Año ¿sí?" becomes "A&ntilde;o
         // &iquest;s&iacute;?".
         AV8text = StringUtil.StringReplace( AV8text, "á", "&aacute;");
         AV8text = StringUtil.StringReplace( AV8text, "é", "&eacute;");
         AV8text = StringUtil.StringReplace( AV8text, "í", "&iacute;");
         AV8text = StringUtil.StringReplace( AV8text, "ó", "&oacute;");
         AV8text = StringUtil.StringReplace( AV8text, "ú", "&uacute;");
         AV8text = StringUtil.StringReplace( AV8text, "Á", "&Aacute;");
         AV8text = StringUtil.StringReplace( AV8text, "É", "&Eacute;");
         AV8text = StringUtil.StringReplace( AV8text, "Í", "&Iacute;");
         AV8text = StringUtil.StringReplace( AV8text, "Ó", "&Oacute;");
         AV8text = StringUtil.StringReplace( AV8text, "Ú", "&Uacute;");
         AV8text = StringUtil.StringReplace( AV8text, "ñ", "&ntilde;");
         AV8text = StringUtil.StringReplace( AV8text, "Ñ", "&Ntilde;");
         AV8text = StringUtil.StringReplace( AV8text, "¿", "&iquest;");
         AV8text = StringUtil.StringReplace( AV8text, "¡", "&iexcl;");
         AV8text = StringUtil.StringReplace( AV8text, "º", "&ordm;");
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
