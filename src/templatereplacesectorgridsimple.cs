/*
 * Expands one repeating section of an HTML template into markup for every line of a grid
 * collection, in forward or reverse order. executePrivate removes the empty-column section with
 * templatedeletesectorhtml, deletes the repeat-column tags and sets the row and last-row tags to
 * "1". It then splits the text at the delimiter tags with templategetblock. S111 fills each grid
 * line through templatereplaceline, sets its parity tag to an odd or even value and appends it to
 * the HTML returned in aP6_HtmlGrid. The fields AV14HtmlLinea, AV15HtmlRepeticion and AV19par
 * carry state from one line to the next.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.GenericDataStores;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class templatereplacesectorgridsimple : GXProcedure
   {
      public templatereplacesectorgridsimple( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplacesectorgridsimple( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The options object is changed in place: its empty-column begin and end tags are written
      /// back after templatedeletesectorhtml, which takes them by ref.
      /// </summary>
      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           string aP1_HtmlRepeticionIn ,
                           SdtTemplateContext aP2_parentContext ,
                           bool aP3_reverse ,
                           IGxCollection aP4_Grid ,
                           IGxCollection aP5_dynamicTags ,
                           out string aP6_HtmlGrid )
      {
         this.AV25TemplateOptions = aP0_TemplateOptions;
         this.AV16HtmlRepeticionIn = aP1_HtmlRepeticionIn;
         this.AV26parentContext = aP2_parentContext;
         this.AV21reverse = aP3_reverse;
         this.AV11Grid = aP4_Grid;
         this.AV10dynamicTags = aP5_dynamicTags;
         this.AV13HtmlGrid = "" ;
         initialize();
         executePrivate();
         aP6_HtmlGrid=this.AV13HtmlGrid;
      }

      public string executeUdp( SdtTemplateOptions aP0_TemplateOptions ,
                                string aP1_HtmlRepeticionIn ,
                                SdtTemplateContext aP2_parentContext ,
                                bool aP3_reverse ,
                                IGxCollection aP4_Grid ,
                                IGxCollection aP5_dynamicTags )
      {
         this.AV25TemplateOptions = aP0_TemplateOptions;
         this.AV16HtmlRepeticionIn = aP1_HtmlRepeticionIn;
         this.AV26parentContext = aP2_parentContext;
         this.AV21reverse = aP3_reverse;
         this.AV11Grid = aP4_Grid;
         this.AV10dynamicTags = aP5_dynamicTags;
         this.AV13HtmlGrid = "" ;
         initialize();
         executePrivate();
         aP6_HtmlGrid=this.AV13HtmlGrid;
         return AV13HtmlGrid ;
      }

      /// <summary>
      /// Runs on a thread pool worker with its own context. aP6_HtmlGrid is read from this instance
      /// rather than from the worker.
      /// </summary>
      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 string aP1_HtmlRepeticionIn ,
                                 SdtTemplateContext aP2_parentContext ,
                                 bool aP3_reverse ,
                                 IGxCollection aP4_Grid ,
                                 IGxCollection aP5_dynamicTags ,
                                 out string aP6_HtmlGrid )
      {
         templatereplacesectorgridsimple objtemplatereplacesectorgridsimple;
         objtemplatereplacesectorgridsimple = new templatereplacesectorgridsimple();
         objtemplatereplacesectorgridsimple.AV25TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacesectorgridsimple.AV16HtmlRepeticionIn = aP1_HtmlRepeticionIn;
         objtemplatereplacesectorgridsimple.AV26parentContext = aP2_parentContext;
         objtemplatereplacesectorgridsimple.AV21reverse = aP3_reverse;
         objtemplatereplacesectorgridsimple.AV11Grid = aP4_Grid;
         objtemplatereplacesectorgridsimple.AV10dynamicTags = aP5_dynamicTags;
         objtemplatereplacesectorgridsimple.AV13HtmlGrid = "" ;
         objtemplatereplacesectorgridsimple.context.SetSubmitInitialConfig(context);
         objtemplatereplacesectorgridsimple.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtemplatereplacesectorgridsimple);
         aP6_HtmlGrid=this.AV13HtmlGrid;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatereplacesectorgridsimple)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         AV15HtmlRepeticion = AV16HtmlRepeticionIn;
         GXt_char1 = AV25TemplateOptions.gxTpr_Emptycolbegintag;
         GXt_char2 = AV25TemplateOptions.gxTpr_Emptycolendtag;
         // Removes the empty-column section bounded by the two tags from the repeated HTML. The
         // tags go in by ref and are copied back into the options afterwards.
         new templatedeletesectorhtml(context ).execute( ref  AV15HtmlRepeticion, ref  GXt_char1, ref  GXt_char2) ;
         AV25TemplateOptions.gxTpr_Emptycolbegintag = GXt_char1;
         AV25TemplateOptions.gxTpr_Emptycolendtag = GXt_char2;
         AV15HtmlRepeticion = StringUtil.StringReplace( AV15HtmlRepeticion, AV25TemplateOptions.gxTpr_Repeatcolbegintag, "");
         AV15HtmlRepeticion = StringUtil.StringReplace( AV15HtmlRepeticion, AV25TemplateOptions.gxTpr_Repeatcolendtag, "");
         // Both the row and last-row markers become the literal "1" in every line rendered here.
         AV15HtmlRepeticion = StringUtil.StringReplace( AV15HtmlRepeticion, AV25TemplateOptions.gxTpr_Rowtag, "1");
         AV15HtmlRepeticion = StringUtil.StringReplace( AV15HtmlRepeticion, AV25TemplateOptions.gxTpr_Lastrowtag, "1");
         AV13HtmlGrid = "";
         AV9cantidad = 0;
         AV19par = 0;
         // The head, block and tail returned here are reassembled below into two different line
         // templates.
         new templategetblock(context ).execute( AV15HtmlRepeticion, AV25TemplateOptions.gxTpr_Delimiterbegintag, AV25TemplateOptions.gxTpr_Delimiterendtag, out  AV12head, out  AV8block, out  AV24tail) ;
         // The first line is rendered from head and tail only. At the end of S111 the working line
         // is reset to head+block+tail, so the block text appears only from the second line
         // rendered onward.
         AV14HtmlLinea = AV12head+AV24tail;
         AV15HtmlRepeticion = AV12head+AV8block+AV24tail;
         // Reverse mode walks from Count down to 1, and both loops use 1-based indexes into the
         // collection. With an empty grid neither loop runs and the result stays "".
         if ( AV21reverse )
         {
            AV17i = AV11Grid.Count;
            while ( AV17i >= 1 )
            {
               // AV17i is a long and is cast to int for Item.
               AV20Registro = ((SdtTemplateLine)AV11Grid.Item((int)(AV17i)));
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
               AV17i = (long)(AV17i-1);
            }
         }
         else
         {
            AV29GXV1 = 1;
            while ( AV29GXV1 <= AV11Grid.Count )
            {
               AV20Registro = ((SdtTemplateLine)AV11Grid.Item(AV29GXV1));
               S111 ();
               if ( returnInSub )
               {
                  cleanup();
                  if (true) return;
               }
               AV29GXV1 = (int)(AV29GXV1+1);
            }
         }
         cleanup();
      }

      /// <summary>
      /// Renders the current grid line AV20Registro into the working text AV14HtmlLinea, which
      /// templatereplaceline changes in place by ref.
      /// </summary>
      protected void S111( )
      {
         new templatereplaceline(context ).execute( AV25TemplateOptions, ref  AV14HtmlLinea, AV26parentContext, AV20Registro, AV10dynamicTags) ;
         // AV19par starts at 0, so the first line rendered gets the odd value and the lines then
         // alternate: 3 lines give odd, even, odd. In reverse mode the first line rendered is the
         // last one of the grid.
         if ( AV19par == 0 )
         {
            AV14HtmlLinea = StringUtil.StringReplace( AV14HtmlLinea, AV25TemplateOptions.gxTpr_Lineparitytag, AV25TemplateOptions.gxTpr_Lineparityoddvalue);
            AV19par = 1;
         }
         else
         {
            AV14HtmlLinea = StringUtil.StringReplace( AV14HtmlLinea, AV25TemplateOptions.gxTpr_Lineparitytag, AV25TemplateOptions.gxTpr_Lineparityevenvalue);
            AV19par = 0;
         }
         // Appends the finished line; AV9cantidad counts the lines rendered.
         AV13HtmlGrid = AV13HtmlGrid+AV14HtmlLinea;
         AV9cantidad = (long)(AV9cantidad+1);
         // Resets the working line to the full template, because the previous line's replacements
         // were written into AV14HtmlLinea.
         AV14HtmlLinea = AV15HtmlRepeticion;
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
         AV15HtmlRepeticion = "";
         GXt_char1 = "";
         GXt_char2 = "";
         AV12head = "";
         AV8block = "";
         AV24tail = "";
         AV14HtmlLinea = "";
         // A placeholder instance; each loop iteration replaces it with the current grid item.
         AV20Registro = new SdtTemplateLine(context);
         context.Gx_err = 0;
      }

      private short AV19par ;
      private int AV29GXV1 ;
      private long AV9cantidad ;
      private long AV17i ;
      private string GXt_char1 ;
      private string GXt_char2 ;
      private bool AV21reverse ;
      private bool returnInSub ;
      private string AV16HtmlRepeticionIn ;
      private string AV13HtmlGrid ;
      private string AV15HtmlRepeticion ;
      private string AV12head ;
      private string AV8block ;
      private string AV24tail ;
      private string AV14HtmlLinea ;
      private string aP6_HtmlGrid ;
      [ObjectCollection(ItemType=typeof( SdtTemplateDynamicElement ))]
      private IGxCollection AV10dynamicTags ;
      [ObjectCollection(ItemType=typeof( SdtTemplateLine ))]
      private IGxCollection AV11Grid ;
      private SdtTemplateLine AV20Registro ;
      private SdtTemplateContext AV26parentContext ;
      private SdtTemplateOptions AV25TemplateOptions ;
   }

}
