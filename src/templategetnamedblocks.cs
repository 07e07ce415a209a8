/*
 * Cuts named blocks out of a template and returns them as tags. A named block is written
 * %%NAME{...}NAME%% or %%NAME+{...}NAME%%. A regular expression finds the openings, and for each
 * name templategetsectorhtml splits the current text into the part before the block, the block,
 * and the part after it. The text is rebuilt from the outer parts and returned to the caller
 * through the ref parameter. Each block becomes a tag named after the block, with the block as its
 * value, collected through templateaddtagwithoutduplicates together with a flag telling whether
 * the opening carried a "+".
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   public class templategetnamedblocks : GXProcedure
   {
      /// <summary>
      /// Stand-alone use: this instance owns a new context, so cleanup closes its connections.
      /// </summary>
      public templategetnamedblocks( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// Used from other procedures: it shares the caller's context, and cleanup leaves that
      /// context's connections open.
      /// </summary>
      public templategetnamedblocks( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( ref string aP0_templateText ,
                           out IGxCollection aP1_namedblocks )
      {
         this.AV13templateText = aP0_templateText;
         this.AV11namedblocks = new GxObjectCollection( context, "TemplateTag", "ObviTo", "SdtTemplateTag", "GeneXus.Programs") ;
         initialize();
         executePrivate();
         aP0_templateText=this.AV13templateText;
         aP1_namedblocks=this.AV11namedblocks;
      }

      public IGxCollection executeUdp( ref string aP0_templateText )
      {
         this.AV13templateText = aP0_templateText;
         this.AV11namedblocks = new GxObjectCollection( context, "TemplateTag", "ObviTo", "SdtTemplateTag", "GeneXus.Programs") ;
         initialize();
         executePrivate();
         aP0_templateText=this.AV13templateText;
         aP1_namedblocks=this.AV11namedblocks;
         return AV11namedblocks ;
      }

      /// <summary>
      /// Runs the work on a thread-pool thread, using a fresh instance with its own context. Both
      /// out values are set as soon as the work is queued, without waiting for it to finish.
      /// </summary>
      public void executeSubmit( ref string aP0_templateText ,
                                 out IGxCollection aP1_namedblocks )
      {
         templategetnamedblocks objtemplategetnamedblocks;
         objtemplategetnamedblocks = new templategetnamedblocks();
         objtemplategetnamedblocks.AV13templateText = aP0_templateText;
         objtemplategetnamedblocks.AV11namedblocks = new GxObjectCollection( context, "TemplateTag", "ObviTo", "SdtTemplateTag", "GeneXus.Programs") ;
         objtemplategetnamedblocks.context.SetSubmitInitialConfig(context);
         objtemplategetnamedblocks.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplategetnamedblocks);
         aP0_templateText=objtemplategetnamedblocks.AV13templateText;
         aP1_namedblocks=this.AV11namedblocks;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templategetnamedblocks)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // A failure on the worker thread is written to the event log under "Design" and then
            // thrown again.
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // Finds openings such as %%MENU{ or %%MENU+{. The match list is taken once, from the text
         // as it was on entry, but each lookup below runs on the text as already shortened by
         // earlier removals.
         AV8matches = GxRegex.Matches(AV13templateText, "%%(\\w+\\+?)\\{");
         AV24GXV1 = 1;
         while ( AV24GXV1 <= AV8matches.Count )
         {
            AV12match = ((GxRegexMatch)(AV8matches.Item(AV24GXV1)));
            AV25GXV2 = 1;
            while ( AV25GXV2 <= AV12match.Groups.Count )
            {
               AV9name = AV12match.Groups.Item(AV25GXV2);
               // Example: for the group "MENU+", the last "+" is at position 5, so the name
               // becomes its first 4 characters, "MENU", and the opening searched for is
               // "%%MENU+{". For "MENU" there is no "+" and the opening is "%%MENU{". Both forms
               // close with "}MENU%%".
               AV20pos = (short)(StringUtil.StringSearchRev( AV9name, "+", -1));
               if ( AV20pos > 0 )
               {
                  AV9name = StringUtil.Substring( AV9name, 1, AV20pos-1);
                  AV18blockBeginTag = "%%"+AV9name+"+{";
                  AV21add = true;
               }
               else
               {
                  AV18blockBeginTag = "%%"+AV9name+"{";
                  AV21add = false;
               }
               AV19blockEndTag = "}"+AV9name+"%%";
               new templategetsectorhtml(context ).execute(  AV13templateText,  AV18blockBeginTag,  AV19blockEndTag, out  AV17found, out  AV14start, out  AV15block, out  AV16end) ;
               if ( AV17found )
               {
                  // Only the parts before and after the block are kept, so the block leaves the
                  // text that goes back to the caller.
                  AV13templateText = AV14start + AV16end;
                  AV10namedblock = new SdtTemplateTag(context);
                  AV10namedblock.gxTpr_Name = AV9name;
                  AV10namedblock.gxTpr_Value = AV15block;
                  // Format 1 matches none of the encoding branches in templatereplaceline, so
                  // there the block's markup would be inserted unchanged.
                  AV10namedblock.gxTpr_Format = 1;
                  // The add flag is true only for the "+" form of the opening.
                  new templateaddtagwithoutduplicates(context ).execute( ref  AV11namedblocks,  AV10namedblock,  AV21add) ;
               }
               AV25GXV2 = (int)(AV25GXV2+1);
            }
            AV24GXV1 = (int)(AV24GXV1+1);
         }
         cleanup();
      }

      public override void cleanup()
      {
         CloseOpenCursors();
         // Connections are closed only when this instance owns its context.
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors()
      {
      }

      public override void initialize( )
      {
         AV8matches = new GxUnknownObjectCollection();
         AV12match = new GxRegexMatch();
         AV9name = "";
         AV18blockBeginTag = "";
         AV19blockEndTag = "";
         AV14start = "";
         AV15block = "";
         AV16end = "";
         AV10namedblock = new SdtTemplateTag(context);
         context.Gx_err = 0;
      }

      private short AV20pos ;
      private int AV24GXV1 ;
      private int AV25GXV2 ;
      private string AV9name ;
      private string AV18blockBeginTag ;
      private string AV19blockEndTag ;
      private string AV14start ;
      private string AV15block ;
      private string AV16end ;
      private bool AV21add ;
      private bool AV17found ;
      private string AV13templateText ;
      private string aP0_templateText ;
      private IGxCollection aP1_namedblocks ;
      [ObjectCollection(ItemType=typeof( SdtTemplateTag ))]
      private IGxCollection AV11namedblocks ;
      private GxRegexMatch AV12match ;
      private GxUnknownObjectCollection AV8matches ;
      private SdtTemplateTag AV10namedblock ;
   }

}
