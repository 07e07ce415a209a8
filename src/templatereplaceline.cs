/*
 * Fills one line of a template sector into the sector's HTML. First the line's context is linked
 * to the parent context. Then the line's nested sectors and each dynamic tag are replaced. Last,
 * each of the line's tags is encoded according to its format and put in place of its placeholder.
 * Before each substitution, templateevaluateiftag is given the tag, and an option chooses between
 * templatereplacetag and a plain replacement of the prefixed and postfixed name. The filled text
 * goes back through the ref parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus.Utils;
using GeneXus.Procedure;
namespace GeneXus.Programs {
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
         // Queued on a thread-pool thread with a fresh instance; the ref text is set again without
         // waiting for the worker.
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
         // The context is copied to a local, linked to its parent and written back, because a
         // property cannot be passed by ref.
         GXt_SdtTemplateContext1 = AV17TemplateLine.gxTpr_Context;
         new tscontextsetparent(context ).execute( ref  GXt_SdtTemplateContext1,  AV20parentContext) ;
         AV17TemplateLine.gxTpr_Context = GXt_SdtTemplateContext1;
         // Nested sectors are resolved with the line's context, now linked to the parent, before
         // this line's own tags are substituted over the whole text.
         new templatereplacesectors(context ).execute( AV18TemplateOptions,  ref  AV11HtmlSector,  AV17TemplateLine.gxTpr_Context,  AV17TemplateLine.gxTpr_Sectors) ;
         AV23GXV1 = 1;
         // Every dynamic tag passed in is tried against this line's text, with the line's context.
         while ( AV23GXV1 <= AV10dynamicTags.Count )
         {
            AV9dynamicTag = ((SdtTemplateDynamicElement)AV10dynamicTags.Item(AV23GXV1));
            new templatereplacedynamictag(context ).execute( AV18TemplateOptions,  ref  AV11HtmlSector,  AV17TemplateLine.gxTpr_Context,  AV9dynamicTag) ;
            AV23GXV1 = (int)(AV23GXV1+1);
         }
         // Both branches take the same steps for each tag. They differ only in how the placeholder
         // is replaced.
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
               // The if-evaluation gets the tag itself, so it sees the raw value, not the encoded
               // one in AV19Value.
               new templateevaluateiftag(context ).execute( AV18TemplateOptions,  ref  AV11HtmlSector,  AV14Tag) ;
               // The trimmed name and the encoded value are handed to templatereplacetag, which
               // does the replacing.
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
               // The placeholder is Tagprefix, then the trimmed tag name, then Tagpostfix. It is
               // replaced in the sector text by the encoded value from S111.
               AV15TagNombreAux = AV18TemplateOptions.gxTpr_Tagprefix+StringUtil.Trim( AV14Tag.gxTpr_Name)+AV18TemplateOptions.gxTpr_Tagpostfix;
               AV11HtmlSector = StringUtil.StringReplace( AV11HtmlSector, AV15TagNombreAux, AV19Value);
               AV25GXV3 = (int)(AV25GXV3+1);
            }
         }
         cleanup();
      }

      /// <summary>
      /// Turns the current tag's value into the text to insert, chosen by Format. Format 0 escapes
      /// HTML special characters. Format 2 escapes them and also turns line breaks into &lt;br
      /// /&gt;. Format 3 URL-encodes the value. Any other format, such as the 1 given to named
      /// blocks, keeps the value unchanged.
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
            // CR is dropped before LF becomes <br />, so a CR LF pair gives one break: "a<b\r\nc"
            // becomes "a&lt;b<br />c".
            AV19Value = StringUtil.StringReplace( AV19Value, StringUtil.Chr( 13), "");
            AV19Value = StringUtil.StringReplace( AV19Value, StringUtil.Chr( 10), "<br />");
         }
         else if ( AV14Tag.gxTpr_Format == 3 )
         {
            // The "?" is added after encoding and removed again by taking the text from position 2
            // with length Len-1, so the result is the encoded, right-trimmed value. Example: 5
            // encoded characters become 6 with the "?", and Substring(value, 2, 5) returns the 5
            // encoded ones.
            AV19Value = "?"+GXUtil.UrlEncode( StringUtil.RTrim( AV19Value));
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
         // All working values start fresh on each run. GXt_SdtTemplateContext1 only carries the
         // line's context across the ref call.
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
      /// <summary>
      /// Encoded value of the current tag: set by S111 and read by both substitution branches.
      /// </summary>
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

}
