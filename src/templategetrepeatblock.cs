/*
 * Splits a template into three parts: the text before the first outermost repeat block, that
 * block's content without its own begin and end tags, and the text after it. templatenexttoken is
 * called repeatedly with the remaining text and the repeat and sector tags. A repeat level and a
 * sector level decide where each piece goes, with S111 appending to head or block. Repeat tags
 * inside an open sector are copied as plain text instead of changing the repeat level. If no
 * outermost repeat closes, the whole input is returned as head.
 */
using GeneXus;
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.Threading;
namespace GeneXus.Programs {
	public class templategetrepeatblock : GXProcedure {
		public templategetrepeatblock( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templategetrepeatblock( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		/// <summary>
		/// aP2_head, aP3_block and aP4_tail are the three parts; block keeps nested repeat tags and
		/// every sector tag.
		/// </summary>
		public void execute( SdtTemplateOptions aP0_TemplateOptions ,
							 string aP1_textIn ,
							 out string aP2_head ,
							 out string aP3_block ,
							 out string aP4_tail )
		{
			this.AV14TemplateOptions = aP0_TemplateOptions;
			this.AV16textIn = aP1_textIn;
			this.AV11head = "" ;
			this.AV9block = "" ;
			this.AV13tail = "" ;
			initialize();
			executePrivate();
			aP2_head=this.AV11head;
			aP3_block=this.AV9block;
			aP4_tail=this.AV13tail;
		}

		/// <summary>
		/// Same as execute, but returns tail instead of passing it out.
		/// </summary>
		public string executeUdp( SdtTemplateOptions aP0_TemplateOptions ,
								  string aP1_textIn ,
								  out string aP2_head ,
								  out string aP3_block )
		{
			this.AV14TemplateOptions = aP0_TemplateOptions;
			this.AV16textIn = aP1_textIn;
			this.AV11head = "" ;
			this.AV9block = "" ;
			this.AV13tail = "" ;
			initialize();
			executePrivate();
			aP2_head=this.AV11head;
			aP3_block=this.AV9block;
			aP4_tail=this.AV13tail;
			return AV13tail ;
		}

		public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
								   string aP1_textIn ,
								   out string aP2_head ,
								   out string aP3_block ,
								   out string aP4_tail )
		{
			templategetrepeatblock objtemplategetrepeatblock;
			objtemplategetrepeatblock = new templategetrepeatblock();
			objtemplategetrepeatblock.AV14TemplateOptions = aP0_TemplateOptions;
			objtemplategetrepeatblock.AV16textIn = aP1_textIn;
			objtemplategetrepeatblock.AV11head = "" ;
			objtemplategetrepeatblock.AV9block = "" ;
			objtemplategetrepeatblock.AV13tail = "" ;
			objtemplategetrepeatblock.context.SetSubmitInitialConfig(context);
			objtemplategetrepeatblock.initialize();
			ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplategetrepeatblock);
			aP2_head=this.AV11head;
			aP3_block=this.AV9block;
			aP4_tail=this.AV13tail;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((templategetrepeatblock)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		/// <summary>
		/// Example, with repeat tags &lt;r&gt; and &lt;/r&gt; and sector tags &lt;s&gt; and
		/// &lt;/s&gt;: H&lt;r&gt;B&lt;s&gt;&lt;r&gt;X&lt;/r&gt;&lt;/s&gt;C&lt;/r&gt;T gives head H,
		/// block B&lt;s&gt;&lt;r&gt;X&lt;/r&gt;&lt;/s&gt;C and tail T, because the inner &lt;r&gt;
		/// and &lt;/r&gt; fall inside the sector.
		/// </summary>
		void executePrivate( )
		{
			// The repeat tags, like the sector patterns, are applied as regular expressions when a
			// token is classified.
			AV20tokens.Add(AV14TemplateOptions.gxTpr_Repeatbegintag, 0);
			AV20tokens.Add(AV14TemplateOptions.gxTpr_Repeatendtag, 0);
			AV20tokens.Add(AV14TemplateOptions.gxTpr_Sectortagbeginregexp, 0);
			AV20tokens.Add(AV14TemplateOptions.gxTpr_Sectortagendregexp, 0);
			AV15text = AV16textIn;
			AV12level = 0;
			AV21sectorlevel = 0;
			AV19token = "X";
			while ( ! (String.IsNullOrEmpty(StringUtil.RTrim( AV19token ))) )
			{
				new GeneXus.Programs.templatenexttoken(context ).execute(  AV15text,  AV20tokens, out  AV18textPrev, out  AV19token, out  AV17textPost) ;
				if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV19token )) )
				{
					if ( GxRegex.IsMatch(AV19token, AV14TemplateOptions.gxTpr_Repeatbegintag) )
					{
						// A repeat begin counts only outside sectors; the outermost one is dropped
						// and only its preceding text goes to head, while deeper ones are kept in
						// block.
						if ( ( AV21sectorlevel == 0 ) )
						{
							AV12level = (short)(AV12level+1);
							if ( ( AV12level == 1 ) )
							{
								AV11head = AV11head + AV18textPrev;
							}
							else
							{
								if ( ( AV12level > 1 ) )
								{
									AV9block = AV9block + AV18textPrev;
									AV9block = AV9block + AV19token;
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
						if ( GxRegex.IsMatch(AV19token, AV14TemplateOptions.gxTpr_Repeatendtag) )
						{
							if ( ( AV21sectorlevel == 0 ) )
							{
								// Closing the outermost repeat: the preceding text ends block, the
								// end tag is dropped, the rest becomes tail and the method returns
								// at once.
								AV12level = (short)(AV12level-1);
								if ( ( AV12level == 0 ) )
								{
									AV9block = AV9block + AV18textPrev;
									AV13tail = AV17textPost;
									cleanup();
									if (true) return;
								}
								// An end tag with no open repeat stays in head and the level goes
								// back to 0, so later tags are counted afresh.
								if ( ( AV12level < 0 ) )
								{
									AV11head = AV11head + AV18textPrev;
									AV11head = AV11head + AV19token;
									AV12level = 0;
								}
								else
								{
									if ( ( AV12level > 0 ) )
									{
										AV9block = AV9block + AV18textPrev;
										AV9block = AV9block + AV19token;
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
							if ( GxRegex.IsMatch(AV19token, AV14TemplateOptions.gxTpr_Sectortagbeginregexp) )
							{
								// Sector tags are always kept; the count rises with each begin and
								// falls with each end, but not below 0.
								AV21sectorlevel = (short)(AV21sectorlevel+1);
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
								if ( GxRegex.IsMatch(AV19token, AV14TemplateOptions.gxTpr_Sectortagendregexp) )
								{
									if ( ( AV21sectorlevel > 0 ) )
									{
										AV21sectorlevel = (short)(AV21sectorlevel-1);
									}
									/* Execute user subroutine: S111 */
									S111 ();
									if ( returnInSub )
									{
										cleanup();
										if (true) return;
									}
								}
							}
						}
					}
					AV15text = AV17textPost;
				}
			}
			// Reached only when no outermost repeat closed: whatever was gathered is discarded and
			// the input is returned unchanged as head.
			AV11head = AV16textIn;
			AV9block = "";
			AV13tail = "";
			cleanup();
		}

		/// <summary>
		/// Appends the preceding text and the current token to head while no repeat is open, and to
		/// block otherwise.
		/// </summary>
		protected void S111( )
		{
			/* 'COLLECTTOKENS' Routine */
			if ( ( AV12level == 0 ) )
			{
				AV11head = AV11head + AV18textPrev;
				AV11head = AV11head + AV19token;
			}
			else
			{
				if ( ( AV12level >= 1 ) )
				{
					AV9block = AV9block + AV18textPrev;
					AV9block = AV9block + AV19token;
				}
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
			AV20tokens = new GxSimpleCollection();
			AV15text = "";
			AV19token = "";
			AV18textPrev = "";
			AV17textPost = "";
			context.Gx_err = 0;
		}

		private short AV12level ;
		private short AV21sectorlevel ;
		private string AV19token ;
		private bool returnInSub ;
		private string AV16textIn ;
		private string AV13tail ;
		private string AV15text ;
		private string AV18textPrev ;
		private string AV17textPost ;
		private string AV11head ;
		private string AV9block ;
		private string aP2_head ;
		private string aP3_block ;
		private string aP4_tail ;
		[ObjectCollection(ItemType=typeof( string ))]
		private IGxCollection AV20tokens ;
		private SdtTemplateOptions AV14TemplateOptions ;
	}

}
