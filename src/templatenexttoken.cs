/*
 * Finds the earliest occurrence of any token from a list in a text and splits the text into the
 * part before it, the token itself, and the part after it. executePrivate joins the tokens into
 * one regular expression, runs it once against the text and reads the first two groups of the
 * match. When nothing matches, the whole text is returned as the previous part, with an empty
 * token and an empty tail. Callers go through execute, executeUdp or executeSubmit, which set the
 * fields and call initialize, then executePrivate, which ends with cleanup.
 */
using System;
using System.Data;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class templatenexttoken : GXProcedure
	{
		public templatenexttoken( )
		{
			context = new GeneXus.Application.GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templatenexttoken( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_textIn ,
		                     IGxCollection aP1_tokens ,
		                     out string aP2_textPrev ,
		                     out string aP3_token ,
		                     out string aP4_textPost )
		{
			this.AV14textIn = aP0_textIn;
			this.AV19tokens = aP1_tokens;
			this.AV17textPrev = "" ;
			this.AV18token = "" ;
			this.AV16textPost = "" ;
			initialize();
			executePrivate();
			aP2_textPrev=this.AV17textPrev;
			aP3_token=this.AV18token;
			aP4_textPost=this.AV16textPost;
		}

		/// <summary>
		/// Returns the text after the token; the text before it and the token come back through the
		/// out parameters.
		/// </summary>
		public string executeUdp( string aP0_textIn ,
		                          IGxCollection aP1_tokens ,
		                          out string aP2_textPrev ,
		                          out string aP3_token )
		{
			this.AV14textIn = aP0_textIn;
			this.AV19tokens = aP1_tokens;
			this.AV17textPrev = "" ;
			this.AV18token = "" ;
			this.AV16textPost = "" ;
			initialize();
			executePrivate();
			aP2_textPrev=this.AV17textPrev;
			aP3_token=this.AV18token;
			aP4_textPost=this.AV16textPost;
			return AV16textPost ;
		}

		public void executeSubmit( string aP0_textIn ,
		                           IGxCollection aP1_tokens ,
		                           out string aP2_textPrev ,
		                           out string aP3_token ,
		                           out string aP4_textPost )
		{
			templatenexttoken objtemplatenexttoken;
			objtemplatenexttoken = new templatenexttoken();
			objtemplatenexttoken.AV14textIn = aP0_textIn;
			objtemplatenexttoken.AV19tokens = aP1_tokens;
			objtemplatenexttoken.AV17textPrev = "" ;
			objtemplatenexttoken.AV18token = "" ;
			objtemplatenexttoken.AV16textPost = "" ;
			objtemplatenexttoken.context.SetSubmitInitialConfig(context);
			objtemplatenexttoken.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplatenexttoken);
			aP2_textPrev=this.AV17textPrev;
			aP3_token=this.AV18token;
			aP4_textPost=this.AV16textPost;
		}

		private void executePrivateCatch( Object stateInfo )
		{
			try
			{
				((templatenexttoken)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			// Tokens are joined with "|" as alternatives and inserted as written, so any regex
			// metacharacters in them act as pattern syntax rather than as literals.
			AV20tokensRE = AV19tokens.GetString(1);
			AV9i = 2;
			while ( AV9i <= AV19tokens.Count )
			{
				AV20tokensRE = AV20tokensRE + "|" + AV19tokens.GetString(AV9i);
				AV9i = (short)(AV9i+1);
			}
			// \A anchors the match at the start of the text, and (?s) lets the lazy (.*?) run
			// across newlines. The match therefore ends at the first position where any token
			// matches, and at that position the token listed first wins. Example: tokens "<%" and
			// "%>" give \A(?s)(.*?)(<%|%>).
			AV20tokensRE = "\\A(?s)(.*?)(" + AV20tokensRE + ")";
			AV11matches = GxRegex.Matches(AV14textIn,AV20tokensRE);
			// Because of the anchor there is at most one match, and any other count is treated as
			// no token found.
			if ( AV11matches.Count == 1 )
			{
				AV23GXV1 = 1;
				while ( AV23GXV1 <= AV11matches.Count )
				{
					AV12RegExMatch = ((GxRegexMatch)AV11matches.Item(AV23GXV1));
					AV8cont = 0;
					AV24GXV2 = 1;
					// Only the first two groups are used: the first becomes the text before the
					// token and the second becomes the token; the loop stops at the third.
					while ( AV24GXV2 <= AV12RegExMatch.Groups.Count )
					{
						AV13TemplateTextAux = AV12RegExMatch.Groups.Item(AV24GXV2);
						AV8cont = (short)(AV8cont+1);
						if ( AV8cont == 1 )
						{
							AV17textPrev = AV13TemplateTextAux;
						}
						else if ( AV8cont == 2 )
						{
							AV18token = AV13TemplateTextAux;
						}
						else
						{
							if (true) break;
						}
						AV24GXV2 = (int)(AV24GXV2+1);
					}
					// Only the single match is read, so the outer loop stops after one pass.
					if (true) break;
					AV23GXV1 = (int)(AV23GXV1+1);
				}
				AV15textoAux = AV17textPrev + AV18token;
				// The tail starts after the prefix plus the token. Example: for "ab<%c", prefix
				// "ab" and token "<%" give position 5 and a tail of "c".
				AV16textPost = StringUtil.Substring( AV14textIn, StringUtil.Len( AV15textoAux)+1, StringUtil.Len( AV14textIn));
			}
			else
			{
				// No token was found, so the whole input is returned as the previous text.
				AV17textPrev = AV14textIn;
				AV18token = "";
				AV16textPost = "";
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

		/// <summary>
		/// Resets the regex working objects before each run.
		/// </summary>
		public override void initialize( )
		{
			AV20tokensRE = "";
			AV11matches = new GxUnknownObjectCollection();
			AV12RegExMatch = new GxRegexMatch();
			AV13TemplateTextAux = "";
			AV15textoAux = "";
			context.Gx_err = 0;
		}

		private short AV9i ;
		private short AV8cont ;
		private int AV23GXV1 ;
		private int AV24GXV2 ;
		private string AV20tokensRE ;
		private string AV18token ;
		private string AV14textIn ;
		private string AV16textPost ;
		private string AV13TemplateTextAux ;
		private string AV17textPrev ;
		private string AV15textoAux ;
		private string aP2_textPrev ;
		private string aP3_token ;
		private string aP4_textPost ;
		[ObjectCollection(ItemType=typeof( string ))]
		private IGxCollection AV19tokens ;
		private GxUnknownObjectCollection AV11matches ;
		private GxRegexMatch AV12RegExMatch ;
	}

}
