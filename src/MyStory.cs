using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
   /// <summary>
   /// Fills a template through templatereplacewithcontext and then writes the result into the
   /// current HTTP response.
   /// </summary>
   public class templatereplacewithcontextandshow : GXProcedure
   {
      /// <summary>
      /// This constructor makes its own context, so IsMain is true and cleanup closes that
      /// context's connections.
      /// </summary>
      public templatereplacewithcontextandshow( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      /// <summary>
      /// This constructor shares the caller's context, so IsMain is false and cleanup leaves the
      /// caller's connections open.
      /// </summary>
      public templatereplacewithcontextandshow( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_Html ,
                           IGxCollection aP2_Sectors ,
                           SdtTemplateContext aP3_TemplateContext )
      {
         this.AV12TemplateOptions = aP0_TemplateOptions;
         this.AV9Html = aP1_Html;
         this.AV10Sectors = aP2_Sectors;
         this.AV11TemplateContext = aP3_TemplateContext;
         initialize();
         executePrivate();
         aP1_Html=this.AV9Html;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_Html ,
                                 IGxCollection aP2_Sectors ,
                                 SdtTemplateContext aP3_TemplateContext )
      {
         templatereplacewithcontextandshow objtemplatereplacewithcontextandshow;
         objtemplatereplacewithcontextandshow = new templatereplacewithcontextandshow();
         objtemplatereplacewithcontextandshow.AV12TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacewithcontextandshow.AV9Html = aP1_Html;
         objtemplatereplacewithcontextandshow.AV10Sectors = aP2_Sectors;
         objtemplatereplacewithcontextandshow.AV11TemplateContext = aP3_TemplateContext;
         objtemplatereplacewithcontextandshow.context.SetSubmitInitialConfig(context);
         objtemplatereplacewithcontextandshow.initialize();
         // The copy built above runs on a thread-pool thread with the current culture carried
         // over. This call returns before that work finishes.
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatereplacewithcontextandshow);
         aP1_Html=objtemplatereplacewithcontextandshow.AV9Html;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templatereplacewithcontextandshow)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            // Failures on the pool thread have no caller to report to, so they are logged under
            // "Design" before being rethrown.
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // The page is fully built before anything is written, so the response only ever receives
         // finished text.
         new templatereplacewithcontext(context ).execute( AV12TemplateOptions,  ref  AV9Html,  AV10Sectors,  AV11TemplateContext) ;
         // Ajax callers get no Content-type header here; only full requests are marked as UTF-8
         // HTML.
         if ( ! context.isAjaxRequest( ) )
         {
            AV8httpResponse.AppendHeader("Content-type", "text/html; charset=UTF-8");
         }
         AV8httpResponse.AddString(AV9Html);
         cleanup();
      }

      /// <summary>
      /// Connections are closed only when this instance owns its context (IsMain), so a nested call
      /// never closes its caller's connections.
      /// </summary>
      public override void cleanup()
      {
         CloseOpenCursors();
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
         AV8httpResponse = new GxHttpResponse( context);
         context.Gx_err = 0;
      }

      private string AV9Html ;
      private string aP1_Html ;
      private GxHttpResponse AV8httpResponse ;
      [ObjectCollection(ItemType=typeof( SdtTemplateSector ))]
      private IGxCollection AV10Sectors ;
      private SdtTemplateContext AV11TemplateContext ;
      private SdtTemplateOptions AV12TemplateOptions ;
   }

   /// <summary>
   /// Cuts every %%name{...}name%% or %%name+{...}name%% block out of the template and returns the
   /// blocks as tags with Format 1, which leaves their text unescaped.
   /// </summary>
   public class templategetnamedblocks : GXProcedure
   {
      public templategetnamedblocks( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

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
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // Group 1 captures the name plus an optional trailing "+". The "+" marks a block whose
         // value is added to an existing tag of the same name, not deduplicated away.
         AV8matches = GxRegex.Matches(AV13templateText, "%%(\\w+\\+?)\\{");
         AV24GXV1 = 1;
         while ( AV24GXV1 <= AV8matches.Count )
         {
            AV12match = ((GxRegexMatch)(AV8matches.Item(AV24GXV1)));
            AV25GXV2 = 1;
            // Every group of the match is walked. The matches were taken from the original text,
            // while the text shrinks on each found block.
            while ( AV25GXV2 <= AV12match.Groups.Count )
            {
               AV9name = AV12match.Groups.Item(AV25GXV2);
               // StringSearchRev gives a 1-based position, or 0 when there is no "+". For "items+"
               // it gives 6, and Substring(1, 5) yields "items".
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
               // The end tag never carries the "+", so both %%items{ and %%items+{ close with
               // }items%%.
               AV19blockEndTag = "}"+AV9name+"%%";
               new templategetsectorhtml(context ).execute(  AV13templateText,  AV18blockBeginTag,  AV19blockEndTag, out  AV17found, out  AV14start, out  AV15block, out  AV16end) ;
               // When the begin or end tag is missing, the text is left untouched and no tag is
               // added.
               if ( AV17found )
               {
                  // The block, tags included, is removed from the text, so it does not appear
                  // where it was defined.
                  AV13templateText = AV14start + AV16end;
                  AV10namedblock = new SdtTemplateTag(context);
                  AV10namedblock.gxTpr_Name = AV9name;
                  AV10namedblock.gxTpr_Value = AV15block;
                  AV10namedblock.gxTpr_Format = 1;
                  // Repeated names are merged by templateaddtagwithoutduplicates; AV21add tells it
                  // whether to add the value.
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

   /// <summary>
   /// Runs the full template pipeline on AV8Html in a fixed order.
   /// </summary>
   public class templatereplacewithcontext : GXProcedure
   {
      public templatereplacewithcontext( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplacewithcontext( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_Html ,
                           IGxCollection aP2_Sectors ,
                           SdtTemplateContext aP3_TemplateContext )
      {
         this.AV14TemplateOptions = aP0_TemplateOptions;
         this.AV8Html = aP1_Html;
         this.AV11Sectors = aP2_Sectors;
         this.AV13TemplateContext = aP3_TemplateContext;
         initialize();
         executePrivate();
         aP1_Html=this.AV8Html;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_Html ,
                                 IGxCollection aP2_Sectors ,
                                 SdtTemplateContext aP3_TemplateContext )
      {
         templatereplacewithcontext objtemplatereplacewithcontext;
         objtemplatereplacewithcontext = new templatereplacewithcontext();
         objtemplatereplacewithcontext.AV14TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacewithcontext.AV8Html = aP1_Html;
         objtemplatereplacewithcontext.AV11Sectors = aP2_Sectors;
         objtemplatereplacewithcontext.AV13TemplateContext = aP3_TemplateContext;
         objtemplatereplacewithcontext.context.SetSubmitInitialConfig(context);
         objtemplatereplacewithcontext.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatereplacewithcontext);
         aP1_Html=objtemplatereplacewithcontext.AV8Html;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templatereplacewithcontext)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // Master page and includes are expanded first, so comments and named blocks inside
         // included text are handled too.
         new templateprocessmasterpage(context ).execute( AV14TemplateOptions,  ref  AV8Html) ;
         new templateprocessinclude(context ).execute( AV14TemplateOptions,  ref  AV8Html) ;
         // Comments go before named blocks are read, so a block inside a comment is never
         // extracted.
         new templateremovecomments(context ).execute( AV14TemplateOptions,  ref  AV8Html) ;
         /* Execute user subroutine: S111 */
         S111 ();
         if ( returnInSub )
         {
            cleanup();
            return;
         }
         // Sectors are replaced after named blocks are pasted in, so tags inside block values are
         // also filled.
         new templatereplacesectors(context ).execute( AV14TemplateOptions,  ref  AV8Html,  AV13TemplateContext,  AV11Sectors) ;
         // Undefined if-blocks can only be judged once every sector and tag has had its chance to
         // fill them.
         if ( AV14TemplateOptions.gxTpr_Cleanundefinedifs )
         {
            new templatecleanifblocks(context ).execute( AV14TemplateOptions,  ref  AV8Html) ;
         }
         // Postprocess must match "sms" or "html" exactly; any other value, empty included, means
         // no post-processing.
         if ( StringUtil.StrCmp(AV14TemplateOptions.gxTpr_Postprocess, "sms") == 0 )
         {
            new templatepostprocesssms(context ).execute( ref  AV8Html) ;
         }
         else if ( StringUtil.StrCmp(AV14TemplateOptions.gxTpr_Postprocess, "html") == 0 )
         {
            new templatepostprocesshtml(context ).execute( ref  AV8Html) ;
         }
         cleanup();
      }

      /// <summary>
      /// Extracts named blocks and then puts each one back wherever prefix+name+postfix appears. A
      /// block can therefore be defined once and used at several places.
      /// </summary>
      protected void S111( )
      {
         GXt_objcol_SdtTemplateTag1 = AV10namedblocks;
         new templategetnamedblocks(context ).execute( ref  AV8Html, out  GXt_objcol_SdtTemplateTag1) ;
         AV10namedblocks = GXt_objcol_SdtTemplateTag1;
         AV17GXV1 = 1;
         while ( AV17GXV1 <= AV10namedblocks.Count )
         {
            AV9namedblock = ((SdtTemplateTag)AV10namedblocks.Item(AV17GXV1));
            // The if-tags for the block are resolved before its placeholder is replaced, so they
            // still see the tag name.
            new templateevaluateiftag(context ).execute( AV14TemplateOptions,  ref  AV8Html,  AV9namedblock) ;
            AV12tagNombreAux = AV14TemplateOptions.gxTpr_Tagprefix+AV9namedblock.gxTpr_Name+AV14TemplateOptions.gxTpr_Tagpostfix;
            AV8Html = StringUtil.StringReplace( AV8Html, AV12tagNombreAux, AV9namedblock.gxTpr_Value);
            AV17GXV1 = (int)(AV17GXV1+1);
         }
      }

      public override void cleanup()
      {
         CloseOpenCursors();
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
         AV10namedblocks = new GxObjectCollection( context, "TemplateTag", "ObviTo", "SdtTemplateTag", "GeneXus.Programs") ;
         GXt_objcol_SdtTemplateTag1 = new GxObjectCollection( context, "TemplateTag", "ObviTo", "SdtTemplateTag", "GeneXus.Programs") ;
         AV9namedblock = new SdtTemplateTag(context);
         AV12tagNombreAux = "";
         context.Gx_err = 0;
      }

      private int AV17GXV1 ;
      private string AV12tagNombreAux ;
      private bool returnInSub ;
      private string AV8Html ;
      private string aP1_Html ;
      [ObjectCollection(ItemType=typeof( SdtTemplateTag ))]
      private IGxCollection AV10namedblocks ;
      [ObjectCollection(ItemType=typeof( SdtTemplateTag ))]
      private IGxCollection GXt_objcol_SdtTemplateTag1 ;
      [ObjectCollection(ItemType=typeof( SdtTemplateSector ))]
      private IGxCollection AV11Sectors ;
      private SdtTemplateTag AV9namedblock ;
      private SdtTemplateContext AV13TemplateContext ;
      private SdtTemplateOptions AV14TemplateOptions ;
   }

   /// <summary>
   /// Fills one line of a sector: its nested sectors, then its dynamic tags, then its plain tags.
   /// </summary>
   public class templatereplaceline : GXProcedure
   {
      public templatereplaceline( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplaceline( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_HtmlSector ,
                           SdtTemplateContext aP2_parentContext ,
                           SdtTemplateLine aP3_TemplateLine ,
                           IGxCollection aP4_dynamicTags )
      {
         this.AV18TemplateOptions = aP0_TemplateOptions;
         this.AV11HtmlSector = aP1_HtmlSector;
         this.AV20parentContext = aP2_parentContext;
         this.AV17TemplateLine = aP3_TemplateLine;
         this.AV10dynamicTags = aP4_dynamicTags;
         initialize();
         executePrivate();
         aP1_HtmlSector=this.AV11HtmlSector;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_HtmlSector ,
                                 SdtTemplateContext aP2_parentContext ,
                                 SdtTemplateLine aP3_TemplateLine ,
                                 IGxCollection aP4_dynamicTags )
      {
         templatereplaceline objtemplatereplaceline;
         objtemplatereplaceline = new templatereplaceline();
         objtemplatereplaceline.AV18TemplateOptions = aP0_TemplateOptions;
         objtemplatereplaceline.AV11HtmlSector = aP1_HtmlSector;
         objtemplatereplaceline.AV20parentContext = aP2_parentContext;
         objtemplatereplaceline.AV17TemplateLine = aP3_TemplateLine;
         objtemplatereplaceline.AV10dynamicTags = aP4_dynamicTags;
         objtemplatereplaceline.context.SetSubmitInitialConfig(context);
         objtemplatereplaceline.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatereplaceline);
         aP1_HtmlSector=objtemplatereplaceline.AV11HtmlSector;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templatereplaceline)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // The line's context gets the parent context before anything is replaced, so the sectors
         // and dynamic tags below are evaluated with that parent attached.
         GXt_SdtTemplateContext1 = AV17TemplateLine.gxTpr_Context;
         new tscontextsetparent(context ).execute( ref  GXt_SdtTemplateContext1,  AV20parentContext) ;
         AV17TemplateLine.gxTpr_Context = GXt_SdtTemplateContext1;
         new templatereplacesectors(context ).execute( AV18TemplateOptions,  ref  AV11HtmlSector,  AV17TemplateLine.gxTpr_Context,  AV17TemplateLine.gxTpr_Sectors) ;
         AV23GXV1 = 1;
         while ( AV23GXV1 <= AV10dynamicTags.Count )
         {
            AV9dynamicTag = ((SdtTemplateDynamicElement)AV10dynamicTags.Item(AV23GXV1));
            new templatereplacedynamictag(context ).execute( AV18TemplateOptions,  ref  AV11HtmlSector,  AV17TemplateLine.gxTpr_Context,  AV9dynamicTag) ;
            AV23GXV1 = (int)(AV23GXV1+1);
         }
         // With Supportlenintags, templatereplacetag does the substitution. Otherwise the code
         // does a plain text replace of prefix+name+postfix.
         if ( AV18TemplateOptions.gxTpr_Supportlenintags )
         {
            AV24GXV2 = 1;
            while ( AV24GXV2 <= AV17TemplateLine.gxTpr_Tags.Count )
            {
               AV14Tag = ((SdtTemplateTag)AV17TemplateLine.gxTpr_Tags.Item(AV24GXV2));
               /* Execute user subroutine: S111 */
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
               // If-tags are resolved before the tag text is replaced, because after that the tag
               // name is gone from the text.
               new templateevaluateiftag(context ).execute( AV18TemplateOptions,  ref  AV11HtmlSector,  AV14Tag) ;
               // Tag names are trimmed, so trailing blanks in a name do not stop it from matching.
               new templatereplacetag(context ).execute( AV18TemplateOptions,  ref  AV11HtmlSector,  StringUtil.Trim( AV14Tag.gxTpr_Name),  AV19Value) ;
               AV24GXV2 = (int)(AV24GXV2+1);
            }
         }
         else
         {
            AV25GXV3 = 1;
            while ( AV25GXV3 <= AV17TemplateLine.gxTpr_Tags.Count )
            {
               AV14Tag = ((SdtTemplateTag)AV17TemplateLine.gxTpr_Tags.Item(AV25GXV3));
               /* Execute user subroutine: S111 */
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
               new templateevaluateiftag(context ).execute( AV18TemplateOptions,  ref  AV11HtmlSector,  AV14Tag) ;
               AV15TagNombreAux = AV18TemplateOptions.gxTpr_Tagprefix+StringUtil.Trim( AV14Tag.gxTpr_Name)+AV18TemplateOptions.gxTpr_Tagpostfix;
               AV11HtmlSector = StringUtil.StringReplace( AV11HtmlSector, AV15TagNombreAux, AV19Value);
               AV25GXV3 = (int)(AV25GXV3+1);
            }
         }
         cleanup();
      }

      /// <summary>
      /// Formats AV19Value by the tag's Format. 0 is HTML-escaped, 2 is HTML-escaped with line
      /// breaks, and 3 is URL-encoded. Any other value, including 1, is used as given.
      /// </summary>
      protected void S111( )
      {
         AV19Value = AV14Tag.gxTpr_Value;
         if ( AV14Tag.gxTpr_Format == 0 )
         {
            // "&" is escaped first. If it came later, the "&" of the entities added below would be
            // escaped again, turning "&lt;" into "&amp;lt;".
            AV19Value = StringUtil.StringReplace( AV19Value, "&", "&amp;");
            AV19Value = StringUtil.StringReplace( AV19Value, ">", "&gt;");
            AV19Value = StringUtil.StringReplace( AV19Value, "<", "&lt;");
            AV19Value = StringUtil.StringReplace( AV19Value, "\"", "&quot;");
            AV19Value = StringUtil.StringReplace( AV19Value, "'", "&#39;");
         }
         else if ( AV14Tag.gxTpr_Format == 2 )
         {
            AV19Value = StringUtil.StringReplace( AV19Value, "&", "&amp;");
            AV19Value = StringUtil.StringReplace( AV19Value, ">", "&gt;");
            AV19Value = StringUtil.StringReplace( AV19Value, "<", "&lt;");
            AV19Value = StringUtil.StringReplace( AV19Value, "\"", "&quot;");
            AV19Value = StringUtil.StringReplace( AV19Value, "'", "&#39;");
            // CR is dropped before LF becomes <br />, so both CRLF and LF give one break. For
            // example "a\r\nb" becomes "a<br />b", and a lone CR leaves no break.
            AV19Value = StringUtil.StringReplace( AV19Value, StringUtil.Chr( 13), "");
            AV19Value = StringUtil.StringReplace( AV19Value, StringUtil.Chr( 10), "<br />");
         }
         else if ( AV14Tag.gxTpr_Format == 3 )
         {
            // The value is right-trimmed and then encoded. The "?" placed in front is removed
            // again by the Substring below.
            AV19Value = "?"+GXUtil.UrlEncode( StringUtil.RTrim( AV19Value));
            // The length excludes the "?". For an encoded "ab", "?ab" has length 3, so 2
            // characters are taken from position 2, giving "ab". An empty value gives "?", a
            // length of 0 and an empty result.
            AV12len = (short)(StringUtil.Len( AV19Value)-1);
            AV19Value = StringUtil.Substring( AV19Value, 2, AV12len);
         }
      }

      public override void cleanup()
      {
         CloseOpenCursors();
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
         GXt_SdtTemplateContext1 = new SdtTemplateContext(context);
         AV9dynamicTag = new SdtTemplateDynamicElement(context);
         AV14Tag = new SdtTemplateTag(context);
         AV19Value = "";
         AV15TagNombreAux = "";
         context.Gx_err = 0;
      }

      private short AV12len ;
      private int AV23GXV1 ;
      private int AV24GXV2 ;
      private int AV25GXV3 ;
      private string AV19Value ;
      private string AV15TagNombreAux ;
      private bool returnInSub ;
      private string AV11HtmlSector ;
      private string aP1_HtmlSector ;
      [ObjectCollection(ItemType=typeof( SdtTemplateDynamicElement ))]
      private IGxCollection AV10dynamicTags ;
      private SdtTemplateDynamicElement AV9dynamicTag ;
      private SdtTemplateLine AV17TemplateLine ;
      private SdtTemplateTag AV14Tag ;
      private SdtTemplateContext AV20parentContext ;
      private SdtTemplateContext GXt_SdtTemplateContext1 ;
      private SdtTemplateOptions AV18TemplateOptions ;
   }

   /// <summary>
   /// Picks the line that values are currently being written into: the header when Workingin is
   /// "H", otherwise the last grid line.
   /// </summary>
   public class templategetworkingline : GXProcedure
   {
      public templategetworkingline( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templategetworkingline( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( SdtTemplateSector aP0_TemplateSector ,
                           out SdtTemplateLine aP1_TemplateLine )
      {
         this.AV8TemplateSector = aP0_TemplateSector;
         this.AV9TemplateLine = new SdtTemplateLine(context) ;
         initialize();
         executePrivate();
         aP1_TemplateLine=this.AV9TemplateLine;
      }

      public SdtTemplateLine executeUdp( SdtTemplateSector aP0_TemplateSector )
      {
         this.AV8TemplateSector = aP0_TemplateSector;
         this.AV9TemplateLine = new SdtTemplateLine(context) ;
         initialize();
         executePrivate();
         aP1_TemplateLine=this.AV9TemplateLine;
         return AV9TemplateLine ;
      }

      public void executeSubmit( SdtTemplateSector aP0_TemplateSector ,
                                 out SdtTemplateLine aP1_TemplateLine )
      {
         templategetworkingline objtemplategetworkingline;
         objtemplategetworkingline = new templategetworkingline();
         objtemplategetworkingline.AV8TemplateSector = aP0_TemplateSector;
         objtemplategetworkingline.AV9TemplateLine = new SdtTemplateLine(context) ;
         objtemplategetworkingline.context.SetSubmitInitialConfig(context);
         objtemplategetworkingline.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplategetworkingline);
         aP1_TemplateLine=this.AV9TemplateLine;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templategetworkingline)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         if ( StringUtil.StrCmp(AV8TemplateSector.gxTpr_Workingin, "H") == 0 )
         {
            AV9TemplateLine = AV8TemplateSector.gxTpr_Header;
         }
         else
         {
            // With an empty grid no line is picked, and the caller gets the new empty
            // SdtTemplateLine made in execute, not a line of the sector.
            AV10last = (short)(AV8TemplateSector.gxTpr_Grid.Count);
            if ( AV10last > 0 )
            {
               // Returns the stored line itself, not a copy, so the caller's changes land in the
               // sector.
               AV9TemplateLine = ((SdtTemplateLine)AV8TemplateSector.gxTpr_Grid.Item((int)(AV10last)));
            }
         }
         cleanup();
      }

      public override void cleanup()
      {
         CloseOpenCursors();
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
         context.Gx_err = 0;
      }

      private short AV10last ;
      private SdtTemplateLine aP1_TemplateLine ;
      private SdtTemplateSector AV8TemplateSector ;
      private SdtTemplateLine AV9TemplateLine ;
   }

   /// <summary>
   /// Deletes every match of Commentsregexp from the template.
   /// </summary>
   public class templateremovecomments : GXProcedure
   {
      public templateremovecomments( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templateremovecomments( IGxContext context )
      {
         this.context = context;
         this.IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_Html )
      {
         this.AV9TemplateOptions = aP0_TemplateOptions;
         this.AV8Html = aP1_Html;
         initialize();
         executePrivate();
         aP1_Html=this.AV8Html;
      }

      public string executeUdp( SdtTemplateOptions aP0_TemplateOptions )
      {
         this.AV9TemplateOptions = aP0_TemplateOptions;
         this.AV8Html = aP1_Html;
         initialize();
         executePrivate();
         aP1_Html=this.AV8Html;
         return AV8Html ;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_Html )
      {
         templateremovecomments objtemplateremovecomments;
         objtemplateremovecomments = new templateremovecomments();
         objtemplateremovecomments.AV9TemplateOptions = aP0_TemplateOptions;
         objtemplateremovecomments.AV8Html = aP1_Html;
         objtemplateremovecomments.context.SetSubmitInitialConfig(context);
         objtemplateremovecomments.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplateremovecomments);
         aP1_Html=objtemplateremovecomments.AV8Html;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((templateremovecomments)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         AV10anterior = AV8Html;
         // The regexp is reapplied until the text stops changing. Removing one comment can join
         // text into a new match, such as an inner comment inside an outer one, and a single pass
         // would leave it behind.
         while ( true )
         {
            AV8Html = GxRegex.Replace(AV8Html, AV9TemplateOptions.gxTpr_Commentsregexp, "");
            // The loop ends only when one pass removes nothing, so a pattern that matched only
            // empty text would also stop after a single pass.
            if ( StringUtil.StrCmp(AV8Html, AV10anterior) == 0 )
            {
               break;
            }
            AV10anterior = AV8Html;
         }
         cleanup();
      }

      public override void cleanup()
      {
         CloseOpenCursors();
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
         AV10anterior = "";
         context.Gx_err = 0;
      }

      private string AV10anterior ;
      private string AV8Html ;
      private string aP1_Html ;
      private SdtTemplateOptions AV9TemplateOptions ;
   }

}
