/*
 * Strips if/else/endif blocks out of a template text, keeping the else part of each outermost
 * block and dropping its if part. executePrivate repeatedly calls templatenexttoken with the
 * remaining text and three tag patterns, and gets back the text before a token, the token and the
 * text after it. A nesting level and an else flag decide whether each piece goes to head, blockIf,
 * blockElse or tail, with S111 appending to whichever part is open. When an outermost block
 * closes, the text is rebuilt and scanned again from its start.
 */
using GeneXus;
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.Threading;
namespace GeneXus.Programs {
	public class templatecleanifblocks : GXProcedure {
		/// <summary>
		/// Standalone use: this instance owns a new context, so cleanup closes its connections.
		/// </summary>
		public templatecleanifblocks( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		/// <summary>
		/// Called from another procedure: shares that procedure's context and leaves its
		/// connections open.
		/// </summary>
		public templatecleanifblocks( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// aP1_text is the template on entry and the cleaned text on return.
		/// </summary>
		public void execute( SdtTemplateOptions aP0_TemplateOptions ,
							 ref string aP1_text )
		{
			this.AV19TemplateOptions = aP0_TemplateOptions;
			this.AV20text = aP1_text;
			initialize();
			executePrivate();
			aP1_text=this.AV20text;
		}

		public string executeUdp( SdtTemplateOptions aP0_TemplateOptions )
		{
			this.AV19TemplateOptions = aP0_TemplateOptions;
			this.AV20text = aP1_text;
			initialize();
			executePrivate();
			aP1_text=this.AV20text;
			return AV20text ;
		}

		/// <summary>
		/// Runs the cleaning on a new instance queued to the thread pool, with this context's
		/// submit settings.
		/// </summary>
		public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
								   ref string aP1_text )
		{
			templatecleanifblocks objtemplatecleanifblocks;
			objtemplatecleanifblocks = new templatecleanifblocks();
			objtemplatecleanifblocks.AV19TemplateOptions = aP0_TemplateOptions;
			objtemplatecleanifblocks.AV20text = aP1_text;
			objtemplatecleanifblocks.context.SetSubmitInitialConfig(context);
			objtemplatecleanifblocks.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplatecleanifblocks);
			aP1_text=objtemplatecleanifblocks.AV20text;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((templatecleanifblocks)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate( )
		{
			AV25tokens.Add(AV19TemplateOptions.gxTpr_Iftagregexp, 0);
			AV25tokens.Add(AV19TemplateOptions.gxTpr_Elsetag, 0);
			AV25tokens.Add(AV19TemplateOptions.gxTpr_Endiftag, 0);
			AV16level = 0;
			AV15inElse = false;
			// Any non-blank start value enters the loop; a token that is empty or only spaces ends
			// it.
			AV24token = "X";
			while ( ! (String.IsNullOrEmpty(StringUtil.RTrim( AV24token ))) )
			{
				new GeneXus.Programs.templatenexttoken(context ).execute(  AV20text,  AV25tokens, out  AV23textPrev, out  AV24token, out  AV22textPost) ;
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV24token )) )
				{
					if ( GxRegex.IsMatch(AV24token, AV19TemplateOptions.gxTpr_Iftagregexp) )
					{
						// Opening an outermost block: only the text before the tag goes to head,
						// so the tag itself is dropped.
						if ( ( AV16level == 0 ) )
						{
							AV16level = 1;
							AV13head = AV13head + AV23textPrev;
						}
						else
						{
							// A nested if raises the level and is kept verbatim in the open part.
							AV16level = (short)(AV16level+1);
							/* Execute user subroutine: S111 */
							S111 ();
							if ( returnInSub )
							{
								cleanup();
								if (true) return;
							}
						}
					}
					else
					{
						if ( StringUtil.StrCmp(AV24token, AV19TemplateOptions.gxTpr_Elsetag) == 0 )
						{
							if ( ( AV16level > 0 ) )
							{
								if ( ( AV16level == 1 ) )
								{
									// The first else at level 1 ends blockIf, and the else tag
									// itself is dropped.
									if ( ! AV15inElse )
									{
										AV10blockIf = AV10blockIf + AV23textPrev;
										AV15inElse = true;
									}
									else
									{
										// A further else at level 1: the blanked token makes S111
										// keep only the preceding text, and the token is then made
										// non-blank again so the loop continues.
										AV24token = "";
										/* Execute user subroutine: S111 */
										S111 ();
										if ( returnInSub )
										{
											cleanup();
											if (true) return;
										}
										AV24token = "ERROR";
									}
								}
								else
								{
									/* Execute user subroutine: S111 */
									S111 ();
									if ( returnInSub )
									{
										cleanup();
										if (true) return;
									}
								}
							}
							else
							{
								AV13head = AV13head + AV23textPrev;
							}
						}
						else
						{
							if ( GxRegex.IsMatch(AV24token, AV19TemplateOptions.gxTpr_Endiftag) )
							{
								if ( ( AV16level > 0 ) )
								{
									if ( ( AV16level == 1 ) )
									{
										// Closing the outermost block: blanking the token keeps
										// the endif tag out of the collected part, and the text
										// after it becomes tail.
										AV24token = "";
										/* Execute user subroutine: S111 */
										S111 ();
										if ( returnInSub )
										{
											cleanup();
											if (true) return;
										}
										AV18tail = AV22textPost;
										AV12found = true;
									}
									else
									{
										AV16level = (short)(AV16level-1);
										/* Execute user subroutine: S111 */
										S111 ();
										if ( returnInSub )
										{
											cleanup();
											if (true) return;
										}
									}
								}
								else
								{
									AV13head = AV13head + AV23textPrev;
								}
							}
						}
					}
					// With tags written as {if a}, {else} and {endif}, the text A{if
					// a}B{else}C{endif}D gives head A, blockIf B, blockElse C and tail D, and
					// becomes ACD. The buffers are reset and the token is made non-blank so the
					// rebuilt text is rescanned.
					if ( AV12found )
					{
						AV20text = AV13head + AV9blockElse + AV18tail;
						AV12found = false;
						AV16level = 0;
						AV24token = "A";
						AV15inElse = false;
						AV10blockIf = "";
						AV9blockElse = "";
						AV13head = "";
						AV18tail = "";
					}
					else
					{
						AV20text = AV22textPost;
					}
				}
			}
			// When no token remains, the pieces of an unfinished block are placed before the
			// unscanned rest, without blockIf; if head, blockElse and tail are all blank, nothing
			// is added.
			if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV13head )) && String.IsNullOrEmpty(StringUtil.RTrim( AV9blockElse )) && String.IsNullOrEmpty(StringUtil.RTrim( AV18tail )) ) )
			{
				AV20text = AV13head + AV9blockElse + AV18tail + AV20text;
			}
			cleanup();
		}

		/// <summary>
		/// Appends the preceding text and the current token to blockElse once the outermost block's
		/// else has been passed, and to blockIf otherwise; callers blank the token when the tag
		/// must be dropped.
		/// </summary>
		protected void S111( )
		{
			/* 'COLLECTTOKENS' Routine */
			if ( AV15inElse )
			{
				AV9blockElse = AV9blockElse + AV23textPrev;
				AV9blockElse = AV9blockElse + AV24token;
			}
			else
			{
				AV10blockIf = AV10blockIf + AV23textPrev;
				AV10blockIf = AV10blockIf + AV24token;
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
			AV25tokens = new GxSimpleCollection();
			AV24token = "";
			AV23textPrev = "";
			AV22textPost = "";
			AV13head = "";
			AV10blockIf = "";
			AV18tail = "";
			AV9blockElse = "";
			context.Gx_err = 0;
		}

		private short AV16level ;
		private string AV24token ;
		private bool AV15inElse ;
		private bool returnInSub ;
		private bool AV12found ;
		private string AV20text ;
		private string AV23textPrev ;
		private string AV22textPost ;
		private string AV13head ;
		private string AV10blockIf ;
		private string AV18tail ;
		private string AV9blockElse ;
		private string aP1_text ;
		[ObjectCollection(ItemType=typeof( string ))]
		private IGxCollection AV25tokens ;
		private SdtTemplateOptions AV19TemplateOptions ;
	}

}
