/*
 * Finds the first complete if block for a given tag name and splits the text around it. The
 * opening tag is built from the options' begin and end parts around the name; if it does not
 * occur, the text is returned whole as head. Otherwise templatenexttoken is called repeatedly with
 * the remaining text and the if, else and endif patterns. A nesting level and an else flag route
 * each piece to head, blockIf or blockElse through S111. The scan stops at the matching endif and
 * leaves the rest as tail.
 */
using GeneXus;
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.Threading;
namespace GeneXus.Programs {
	public class templategetifblock : GXProcedure {
		public templategetifblock( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templategetifblock( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// found is true only when the block's matching endif was reached; the four text outputs
		/// omit the block's own if tag, its first else and its endif.
		/// </summary>
		public void execute( string aP0_textIn ,
							 SdtTemplateOptions aP1_TemplateOptions ,
							 string aP2_TagName ,
							 out bool aP3_found ,
							 out string aP4_head ,
							 out string aP5_blockIf ,
							 out string aP6_blockElse ,
							 out string aP7_tail )
		{
			this.AV21textIn = aP0_textIn;
			this.AV19TemplateOptions = aP1_TemplateOptions;
			this.AV17TagName = aP2_TagName;
			this.AV12found = false ;
			this.AV13head = "" ;
			this.AV10blockIf = "" ;
			this.AV9blockElse = "" ;
			this.AV18tail = "" ;
			initialize();
			executePrivate();
			aP3_found=this.AV12found;
			aP4_head=this.AV13head;
			aP5_blockIf=this.AV10blockIf;
			aP6_blockElse=this.AV9blockElse;
			aP7_tail=this.AV18tail;
		}

		/// <summary>
		/// Same as execute, but returns tail instead of passing it out.
		/// </summary>
		public string executeUdp( string aP0_textIn ,
								  SdtTemplateOptions aP1_TemplateOptions ,
								  string aP2_TagName ,
								  out bool aP3_found ,
								  out string aP4_head ,
								  out string aP5_blockIf ,
								  out string aP6_blockElse )
		{
			this.AV21textIn = aP0_textIn;
			this.AV19TemplateOptions = aP1_TemplateOptions;
			this.AV17TagName = aP2_TagName;
			this.AV12found = false ;
			this.AV13head = "" ;
			this.AV10blockIf = "" ;
			this.AV9blockElse = "" ;
			this.AV18tail = "" ;
			initialize();
			executePrivate();
			aP3_found=this.AV12found;
			aP4_head=this.AV13head;
			aP5_blockIf=this.AV10blockIf;
			aP6_blockElse=this.AV9blockElse;
			aP7_tail=this.AV18tail;
			return AV18tail ;
		}

		public void executeSubmit( string aP0_textIn ,
								   SdtTemplateOptions aP1_TemplateOptions ,
								   string aP2_TagName ,
								   out bool aP3_found ,
								   out string aP4_head ,
								   out string aP5_blockIf ,
								   out string aP6_blockElse ,
								   out string aP7_tail )
		{
			templategetifblock objtemplategetifblock;
			objtemplategetifblock = new templategetifblock();
			objtemplategetifblock.AV21textIn = aP0_textIn;
			objtemplategetifblock.AV19TemplateOptions = aP1_TemplateOptions;
			objtemplategetifblock.AV17TagName = aP2_TagName;
			objtemplategetifblock.AV12found = false ;
			objtemplategetifblock.AV13head = "" ;
			objtemplategetifblock.AV10blockIf = "" ;
			objtemplategetifblock.AV9blockElse = "" ;
			objtemplategetifblock.AV18tail = "" ;
			objtemplategetifblock.context.SetSubmitInitialConfig(context);
			objtemplategetifblock.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplategetifblock);
			aP3_found=this.AV12found;
			aP4_head=this.AV13head;
			aP5_blockIf=this.AV10blockIf;
			aP6_blockElse=this.AV9blockElse;
			aP7_tail=this.AV18tail;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((templategetifblock)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		/// <summary>
		/// Example, with begin {if , end }, else {else}, endif {endif} and name a: P{if
		/// b}Q{endif}R{if a}S{else}T{endif}U gives head P{if b}Q{endif}R, blockIf S, blockElse T,
		/// tail U and found true.
		/// </summary>
		void executePrivate( )
		{
			AV12found = false;
			AV14ifTag = AV19TemplateOptions.gxTpr_Iftagbegin + AV17TagName + AV19TemplateOptions.gxTpr_Iftagend;
			// StringSearch gives 0 when the tag text is absent, and then no scan is made.
			if ( StringUtil.StringSearch( AV21textIn,  AV14ifTag, 1) == 0 )
			{
				AV13head = AV21textIn;
				AV10blockIf = "";
				AV9blockElse = "";
				AV18tail = "";
				cleanup();
				if (true) return;
			}
			AV23tokens.Add(AV19TemplateOptions.gxTpr_Iftagregexp, 0);
			AV23tokens.Add(AV19TemplateOptions.gxTpr_Elsetag, 0);
			AV23tokens.Add(AV19TemplateOptions.gxTpr_Endiftag, 0);
			AV20text = AV21textIn;
			AV16level = 0;
			AV15inElse = false;
			AV22token = "X";
			while ( ! (String.IsNullOrEmpty(StringUtil.RTrim( AV22token ))) )
			{
				new GeneXus.Programs.templatenexttoken(context ).execute(  AV20text,  AV23tokens, out  AV24textPrev, out  AV22token, out  AV25textPost) ;
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV22token )) )
				{
					// Compared before the general if pattern so the searched tag opens the block
					// even if it also matches that pattern; at level 0 only the text before it
					// goes to head.
					if ( StringUtil.StrCmp(AV22token, AV14ifTag) == 0 )
					{
						if ( ( AV16level == 0 ) )
						{
							AV16level = 1;
							AV13head = AV13head + AV24textPrev;
						}
						else
						{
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
						// An if of another name is nested inside an open block, but is kept in
						// head with its preceding text when no block is open.
						if ( GxRegex.IsMatch(AV22token, AV19TemplateOptions.gxTpr_Iftagregexp) )
						{
							if ( ( AV16level > 0 ) )
							{
								AV16level = (short)(AV16level+1);
								/* Execute user subroutine: S111 */
								S111 ();
								if ( returnInSub )
								{
									cleanup();
									if (true) return;
								}
							}
							else
							{
								AV13head = AV13head + AV24textPrev;
								AV13head = AV13head + AV22token;
							}
						}
						else
						{
							if ( StringUtil.StrCmp(AV22token, AV19TemplateOptions.gxTpr_Elsetag) == 0 )
							{
								if ( ( AV16level > 0 ) )
								{
									if ( ( AV16level == 1 ) )
									{
										// The first else of the outermost block switches
										// collection to blockElse and is dropped; later elses at
										// that level, and elses of nested ifs, are kept by S111.
										if ( ! AV15inElse )
										{
											AV10blockIf = AV10blockIf + AV24textPrev;
											AV15inElse = true;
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
									// Tags found while no block is open stay in head together with
									// the text before them.
									AV13head = AV13head + AV24textPrev;
									AV13head = AV13head + AV22token;
								}
							}
							else
							{
								if ( GxRegex.IsMatch(AV22token, AV19TemplateOptions.gxTpr_Endiftag) )
								{
									if ( ( AV16level > 0 ) )
									{
										if ( ( AV16level == 1 ) )
										{
											// Outermost endif: blanking the token keeps the tag
											// out of the collected part, and the method returns at
											// once, leaving any later blocks inside tail for the
											// next call.
											AV22token = "";
											/* Execute user subroutine: S111 */
											S111 ();
											if ( returnInSub )
											{
												cleanup();
												if (true) return;
											}
											AV18tail = AV25textPost;
											AV12found = true;
											cleanup();
											if (true) return;
										}
										else
										{
											// An endif of a nested if of any name lowers the level
											// and is kept.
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
										AV13head = AV13head + AV24textPrev;
										AV13head = AV13head + AV22token;
									}
								}
							}
						}
					}
					AV20text = AV25textPost;
				}
			}
			// Reached when the text ends before the block closes, so found stays false.
			cleanup();
		}

		/// <summary>
		/// Appends the preceding text and the current token to blockElse after the outermost
		/// block's first else, and to blockIf otherwise.
		/// </summary>
		protected void S111( )
		{
			/* 'COLLECTTOKENS' Routine */
			if ( AV15inElse )
			{
				AV9blockElse = AV9blockElse + AV24textPrev;
				AV9blockElse = AV9blockElse + AV22token;
			}
			else
			{
				AV10blockIf = AV10blockIf + AV24textPrev;
				AV10blockIf = AV10blockIf + AV22token;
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
			AV14ifTag = "";
			AV23tokens = new GxSimpleCollection();
			AV20text = "";
			AV22token = "";
			AV24textPrev = "";
			AV25textPost = "";
			context.Gx_err = 0;
		}

		private short AV16level ;
		private string AV17TagName ;
		private string AV14ifTag ;
		private string AV22token ;
		private bool AV12found ;
		private bool AV15inElse ;
		private bool returnInSub ;
		private string AV21textIn ;
		private string AV18tail ;
		private string AV13head ;
		private string AV10blockIf ;
		private string AV9blockElse ;
		private string AV20text ;
		private string AV24textPrev ;
		private string AV25textPost ;
		private bool aP3_found ;
		private string aP4_head ;
		private string aP5_blockIf ;
		private string aP6_blockElse ;
		private string aP7_tail ;
		[ObjectCollection(ItemType=typeof( string ))]
		private IGxCollection AV23tokens ;
		private SdtTemplateOptions AV19TemplateOptions ;
	}

}
