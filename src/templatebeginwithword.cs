/*
 * Tests whether a string begins with a given word followed by a space and, if it does, returns the
 * text after that space. The word is trimmed before comparing but the string is not, so leading
 * blanks in the string prevent a match. executeUdp returns the rest and passes the match flag
 * through its out parameter.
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
   public class templatebeginwithword : GXProcedure
   {
      public templatebeginwithword( )
      {
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatebeginwithword( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
      }

      public void release( )
      {
      }

      public void execute( string aP0_string ,
                           string aP1_word ,
                           out bool aP2_result ,
                           out string aP3_rest )
      {
         this.AV14string = aP0_string;
         this.AV8word = aP1_word;
         // Outputs are reset first, so when there is no match the rest is an empty string.
         this.AV13result = false ;
         this.AV11rest = "" ;
         initialize();
         executePrivate();
         aP2_result=this.AV13result;
         aP3_rest=this.AV11rest;
      }

      /// <summary>
      /// Returns the rest rather than the match flag; check aP2_result to tell an empty rest after
      /// a match apart from no match.
      /// </summary>
      public string executeUdp( string aP0_string ,
                                string aP1_word ,
                                out bool aP2_result )
      {
         execute(aP0_string, aP1_word, out aP2_result, out aP3_rest);
         return AV11rest ;
      }

      public void executeSubmit( string aP0_string ,
                                 string aP1_word ,
                                 out bool aP2_result ,
                                 out string aP3_rest )
      {
         templatebeginwithword objtemplatebeginwithword;
         objtemplatebeginwithword = new templatebeginwithword();
         objtemplatebeginwithword.AV14string = aP0_string;
         objtemplatebeginwithword.AV8word = aP1_word;
         objtemplatebeginwithword.AV13result = false ;
         objtemplatebeginwithword.AV11rest = "" ;
         objtemplatebeginwithword.context.SetSubmitInitialConfig(context);
         objtemplatebeginwithword.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtemplatebeginwithword);
         aP2_result=this.AV13result;
         aP3_rest=this.AV11rest;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatebeginwithword)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // Trimmed word length plus one, to cover the space that must follow the word.
         AV10len = (short)(StringUtil.Len( StringUtil.Trim( AV8word))+1);
         // Example: string "SET x", word " SET ": the trimmed word is "SET", AV10len is 4, and the
         // first four characters "SET " match. An empty word compares the first character with a
         // single space.
         if ( StringUtil.StrCmp(StringUtil.Substring( AV14string, 1, (int)(AV10len)), StringUtil.Trim( AV8word)+" ") == 0 )
         {
            AV13result = true;
            AV9fulllen = (short)(StringUtil.Len( AV14string));
            // Continuing the example: full length 5 minus 4 leaves 1 character, and the start
            // moves past the space to position 5, so rest is "x". Extra spaces after the first one
            // stay at the front of rest.
            AV12restlen = (short)(AV9fulllen-AV10len);
            AV10len = (short)(AV10len+1);
            AV11rest = StringUtil.Substring( AV14string, (int)(AV10len), (int)(AV12restlen));
         }
         else
         {
            AV13result = false;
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
         context.Gx_err = 0;
      }

      private short AV10len ;
      private short AV9fulllen ;
      private short AV12restlen ;
      private string AV14string ;
      private string AV8word ;
      private string AV11rest ;
      private bool AV13result ;
      private bool aP2_result ;
      private string aP3_rest ;
   }

}
