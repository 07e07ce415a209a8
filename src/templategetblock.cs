/*
 * Splits a text into three parts around its first balanced pair of delimiters: the text before the
 * outermost opening match (head), everything between it and its matching close (block), and what
 * follows (tail). The two regular expressions go into a token list that is handed to
 * templatenexttoken, which is called in a loop on the text not yet read. A nesting counter decides
 * whether each piece goes to head or block. The delimiters of the outer pair are left out of all
 * three results, while nested ones stay inside block. If the outer pair never closes, head gets
 * the whole input and block and tail are empty.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
	public class templategetblock : GXProcedure
	{
		/// <summary>
		/// Current nesting depth: 0 outside any block, 1 inside the outer pair. A stray closing
		/// token that drives it below zero resets it to 0.
		/// </summary>
		private short AV12level ;
		private string AV8beginRE ;
		private string AV10endRe ;
		private string AV18token ;
		private string AV15textIn ;
		private string AV13tail ;
		private string AV14text ;
		private string AV17textPrev ;
		private string AV16textPost ;
		private string AV11head ;
		private string AV9block ;
		private string aP3_head ;
		private string aP4_block ;
		private string aP5_tail ;
		[ObjectCollection(ItemType=typeof( string ))]
		private IGxCollection AV19tokens ;
		public templategetblock( )
		{
			context = new GxContext( );
			GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("GeneXusXEv2");
		}

		public templategetblock( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void release( )
		{
		}

		public void execute( string aP0_textIn ,
							 string aP1_beginRE ,
							 string aP2_endRe ,
							 out string aP3_head ,
							 out string aP4_block ,
							 out string aP5_tail )
		{
         AV15textIn = aP0_textIn;
         AV8beginRE = aP1_beginRE;
         AV10endRe = aP2_endRe;
         AV11head = "" ;
         AV9block = "" ;
         AV13tail = "" ;
         initialize();
         executePrivate();
         aP3_head=this.AV11head;
         aP4_block=this.AV9block;
         aP5_tail=this.AV13tail;
      }

		public string executeUdp( string aP0_textIn ,
								  string aP1_beginRE ,
								  string aP2_endRe ,
								  out string aP3_head ,
								  out string aP4_block )
		{
         execute(aP0_textIn, aP1_beginRE, aP2_endRe, out aP3_head, out aP4_block, out aP5_tail);
         // Head and block come back through the out parameters, and tail comes back as the return
         // value.
         return AV13tail ;
		}

		public void executeSubmit( string aP0_textIn ,
								   string aP1_beginRE ,
								   string aP2_endRe ,
								   out string aP3_head ,
								   out string aP4_block ,
								   out string aP5_tail )
		{
         templategetblock objtemplategetblock;
         objtemplategetblock = new templategetblock();
         objtemplategetblock.AV15textIn = aP0_textIn;
         objtemplategetblock.AV8beginRE = aP1_beginRE;
         objtemplategetblock.AV10endRe = aP2_endRe;
         objtemplategetblock.AV11head = "" ;
         objtemplategetblock.AV9block = "" ;
         objtemplategetblock.AV13tail = "" ;
         objtemplategetblock.context.SetSubmitInitialConfig(context);
         objtemplategetblock.initialize();
         // The new instance runs on a thread-pool thread, and this method returns without waiting
         // for it.
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( ThreadPoolCallback )), objtemplategetblock);
         aP3_head=this.AV11head;
         aP4_block=this.AV9block;
         aP5_tail=this.AV13tail;
      }

		private static void ThreadPoolCallback( Object stateInfo )
		{
         try
         {
            ((templategetblock)stateInfo).executePrivate();
         }
         catch(Exception e)
         {
            // A failure is written to the event log under "Design" and rethrown on the pool
            // thread.
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

		void executePrivate( )
		{
         /* GeneXus formulas. */
         AV19tokens.Add(AV8beginRE, 0);
         AV19tokens.Add(AV10endRe, 0);
         AV14text = AV15textIn;
         AV12level = 0;
         // Any non-blank value lets the loop make its first pass; the call inside then overwrites
         // it.
         AV18token = "X";
         while ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV18token)) )
         {
            // Worked example, taking textPrev as the text before the found token and textPost as
            // the rest: with input "a{b{c}d}e" and patterns for "{" and "}", the passes give head
            // "a", then block "b{", then "b{c}", then "b{c}d" with tail "e".
            new templatenexttoken(context ).execute(  AV14text,  AV19tokens, out  AV17textPrev, out  AV18token, out  AV16textPost) ;
            if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV18token)) )
            {
               // The begin pattern is tested first, so a token that matches both patterns counts
               // as an opening.
               if ( GxRegex.IsMatch(AV18token,AV8beginRE) )
               {
                  AV12level = (short)(AV12level+1);
                  if ( AV12level == 1 )
                  {
                     AV11head += AV17textPrev;
                  }
                  else
                  {
                     // Depths above 1 mean a nested opening, so the token itself is kept inside
                     // the block.
                     if ( AV12level > 1 )
                     {
                        AV9block += AV17textPrev;
                        AV9block += AV18token;
                     }
                  }
               }
               else
               {
                  if ( GxRegex.IsMatch(AV18token,AV10endRe) )
                  {
                     AV12level = (short)(AV12level-1);
                     if ( AV12level == 0 )
                     {
                        // This closes the outer pair: only the text before it joins the block, the
                        // closing token is dropped, and everything after it becomes the tail.
                        AV9block += AV17textPrev;
                        AV13tail = AV16textPost;
                        cleanup();
                        // Returning here skips the fallback below, which would otherwise overwrite
                        // the results.
                        if (true) return;
                     }
                     else if ( AV12level < 0 )
                     {
                        // A close with no open pair is kept as ordinary head text and the depth
                        // goes back to 0, so a later opening still starts a block at level 1.
                        AV11head += AV17textPrev;
                        AV11head += AV18token;
                        AV12level = 0;
                     }
                     else if ( AV12level > 0 )
                     {
                        AV9block += AV17textPrev;
                        AV9block += AV18token;
                     }
                  }
               }
               // Moves past the token just handled.
               AV14text = AV16textPost;
            }
         }
         // Reached only when the text runs out before the outer pair closes, including when no
         // opening is found at all; any partial head or block built above is discarded.
         AV11head = AV15textIn;
         AV9block = "";
         AV13tail = "";
         cleanup();
      }

		public override void cleanup( )
      {
         CloseOpenCursors();
         // Only an instance that built its own context through the parameterless constructor
         // closes the connections.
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
         // Recreated on every execute, so the two patterns are never added to the list twice.
         AV19tokens = new GxSimpleCollection();
         AV14text = "";
         AV18token = "";
         AV17textPrev = "";
         AV16textPost = "";
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

	}

}
