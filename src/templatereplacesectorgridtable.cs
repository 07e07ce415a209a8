/*
 * Builds HTML for a grid of template lines by repeating a column block across rows of a fixed
 * width. executePrivate first uses templategetblock to cut the input template into the
 * empty-column block, the repeated column block, the text before it that opens a row and the text
 * after it that closes a row. templatereplaceline renders each item into a copy of the column
 * block, and short rows are padded with the empty-column block. The column-number, last-column and
 * row-parity tags are filled after that. All state lives in fields set by execute and reset by
 * initialize.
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
   public class templatereplacesectorgridtable : GXProcedure
   {
      public templatereplacesectorgridtable( )
      {
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplacesectorgridtable( IGxContext context )
      {
         this.context = context;
         IsMain = false ;
      }

      public void release( )
      {
      }

      /// <summary>
      /// cols is the number of columns per row and must be at least 1, because the item index only
      /// advances inside the column loop.
      /// </summary>
      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           string aP1_HtmlRepeticionIn ,
                           SdtTemplateContext aP2_parentContext ,
                           short aP3_cols ,
                           bool aP4_reverse ,
                           GeneXus.Utils.IGxCollection aP5_Grid ,
                           GeneXus.Utils.IGxCollection aP6_dynamicTags ,
                           out string aP7_HtmlGrid )
      {
         this.AV30TemplateOptions = aP0_TemplateOptions;
         this.AV23HtmlRepeticionIn = aP1_HtmlRepeticionIn;
         this.AV31parentContext = aP2_parentContext;
         this.AV10cols = aP3_cols;
         this.AV28reverse = aP4_reverse;
         this.AV13Grid = aP5_Grid;
         this.AV11dynamicTags = aP6_dynamicTags;
         this.AV20HtmlGrid = "" ;
         initialize();
         executePrivate();
         aP7_HtmlGrid=this.AV20HtmlGrid;
      }

      public string executeUdp( SdtTemplateOptions aP0_TemplateOptions ,
                                string aP1_HtmlRepeticionIn ,
                                SdtTemplateContext aP2_parentContext ,
                                short aP3_cols ,
                                bool aP4_reverse ,
                                GeneXus.Utils.IGxCollection aP5_Grid ,
                                GeneXus.Utils.IGxCollection aP6_dynamicTags )
      {
         execute(aP0_TemplateOptions, aP1_HtmlRepeticionIn, aP2_parentContext, aP3_cols, aP4_reverse, aP5_Grid, aP6_dynamicTags, out aP7_HtmlGrid);
         return AV20HtmlGrid ;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 string aP1_HtmlRepeticionIn ,
                                 SdtTemplateContext aP2_parentContext ,
                                 short aP3_cols ,
                                 bool aP4_reverse ,
                                 GeneXus.Utils.IGxCollection aP5_Grid ,
                                 GeneXus.Utils.IGxCollection aP6_dynamicTags ,
                                 out string aP7_HtmlGrid )
      {
         templatereplacesectorgridtable objtemplatereplacesectorgridtable;
         objtemplatereplacesectorgridtable = new templatereplacesectorgridtable();
         objtemplatereplacesectorgridtable.AV30TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacesectorgridtable.AV23HtmlRepeticionIn = aP1_HtmlRepeticionIn;
         objtemplatereplacesectorgridtable.AV31parentContext = aP2_parentContext;
         objtemplatereplacesectorgridtable.AV10cols = aP3_cols;
         objtemplatereplacesectorgridtable.AV28reverse = aP4_reverse;
         objtemplatereplacesectorgridtable.AV13Grid = aP5_Grid;
         objtemplatereplacesectorgridtable.AV11dynamicTags = aP6_dynamicTags;
         objtemplatereplacesectorgridtable.AV20HtmlGrid = "" ;
         objtemplatereplacesectorgridtable.context.SetSubmitInitialConfig(context);
         objtemplatereplacesectorgridtable.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objtemplatereplacesectorgridtable);
         aP7_HtmlGrid=this.AV20HtmlGrid;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatereplacesectorgridtable)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         AV22HtmlRepeticionFila = AV23HtmlRepeticionIn;
         // First split, around the empty-column tags: the middle piece is kept as the padding
         // column, and the outer pieces are joined so the template no longer contains it.
         new templategetblock(context ).execute(  AV22HtmlRepeticionFila,  AV30TemplateOptions.gxTpr_Emptycolbegintag,  AV30TemplateOptions.gxTpr_Emptycolendtag, out  AV21HtmlInicioFila, out  AV17HtmlColVacia, out  AV19HtmlFinFila) ;
         AV22HtmlRepeticionFila = AV21HtmlInicioFila + AV19HtmlFinFila;
         // Second split, around the repeat-column tags: the middle piece is the per-item column
         // template, and the pieces before and after it open and close each row.
         new templategetblock(context ).execute(  AV22HtmlRepeticionFila,  AV30TemplateOptions.gxTpr_Repeatcolbegintag,  AV30TemplateOptions.gxTpr_Repeatcolendtag, out  AV21HtmlInicioFila, out  AV15HtmlCol, out  AV19HtmlFinFila) ;
         AV20HtmlGrid = "";
         AV26par = 0;
         AV24i = 1;
         AV12filas = 0;
         // Third split, of the row opening around the delimiter tags. The first row uses the
         // opening without the delimiter block and every later row uses it with the block, so the
         // delimiter appears only between rows.
         new templategetblock(context ).execute(  AV21HtmlInicioFila,  AV30TemplateOptions.gxTpr_Delimiterbegintag,  AV30TemplateOptions.gxTpr_Delimiterendtag, out  AV14head, out  AV8block, out  AV29tail) ;
         AV18HtmlFila = AV14head + AV29tail;
         AV21HtmlInicioFila = AV14head + AV8block + AV29tail;
         // An empty grid skips the loop and returns an empty string.
         while ( AV24i <= AV13Grid.Count )
         {
            AV9colcount = 1;
            while ( AV9colcount <= AV10cols )
            {
               // Example: 5 items with cols 2 give rows [1, 2], [3, 4], [5, empty]; with reverse
               // they give [5, 4], [3, 2], [1, empty].
               if ( AV24i <= AV13Grid.Count )
               {
                  if ( AV28reverse )
                  {
                     // Reverse counts from the end: with 5 items, i = 1 gives item 5 and i = 5
                     // gives item 1.
                     AV25itemNro = (short)(AV13Grid.Count-AV24i+1);
                  }
                  else
                  {
                     AV25itemNro = (short)(AV24i);
                  }
                  AV27Registro = ((SdtTemplateLine)AV13Grid.Item(AV25itemNro));
                  // Each item gets a fresh copy of the column template, because
                  // templatereplaceline edits it through ref.
                  AV16HtmlColAct = AV15HtmlCol;
                  new templatereplaceline(context ).execute(  AV30TemplateOptions,  ref  AV16HtmlColAct,  AV31parentContext,  AV27Registro,  AV11dynamicTags) ;
                  AV24i = (long)(AV24i+1);
               }
               else
               {
                  // Padding cells do not advance i, so the outer loop ends once the row holding
                  // the last item is filled.
                  AV16HtmlColAct = AV17HtmlColVacia;
               }
               // The row tag is replaced by the column number within the row, e.g. "2" in the
               // second cell.
               AV16HtmlColAct = StringUtil.StringReplace( AV16HtmlColAct, AV30TemplateOptions.gxTpr_Rowtag, StringUtil.Trim( StringUtil.Str( (decimal)(AV9colcount), 10, 0)));
               // The last-row tag marks the final cell of each row with "1" and every other cell
               // with "0", padding cells included.
               if ( AV9colcount == AV10cols )
               {
                  AV16HtmlColAct = StringUtil.StringReplace( AV16HtmlColAct, AV30TemplateOptions.gxTpr_Lastrowtag, "1");
               }
               else
               {
                  AV16HtmlColAct = StringUtil.StringReplace( AV16HtmlColAct, AV30TemplateOptions.gxTpr_Lastrowtag, "0");
               }
               AV18HtmlFila = AV18HtmlFila + AV16HtmlColAct;
               AV9colcount = (short)(AV9colcount+1);
            }
            AV18HtmlFila = AV18HtmlFila + AV19HtmlFinFila;
            // Rows alternate starting with the odd value: rows 1, 3 and 5 get the odd value, and
            // rows 2 and 4 get the even one.
            if ( AV26par == 0 )
            {
               AV18HtmlFila = StringUtil.StringReplace( AV18HtmlFila, AV30TemplateOptions.gxTpr_Lineparitytag, AV30TemplateOptions.gxTpr_Lineparityoddvalue);
               AV26par = 1;
            }
            else
            {
               AV18HtmlFila = StringUtil.StringReplace( AV18HtmlFila, AV30TemplateOptions.gxTpr_Lineparitytag, AV30TemplateOptions.gxTpr_Lineparityevenvalue);
               AV26par = 0;
            }
            AV20HtmlGrid = AV20HtmlGrid + AV18HtmlFila;
            AV12filas = (int)(AV12filas+1);
            // Every later row starts from the opening that includes the delimiter block.
            AV18HtmlFila = AV21HtmlInicioFila;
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
         AV22HtmlRepeticionFila = "";
         AV21HtmlInicioFila = "";
         AV17HtmlColVacia = "";
         AV19HtmlFinFila = "";
         AV15HtmlCol = "";
         AV14head = "";
         AV8block = "";
         AV29tail = "";
         AV18HtmlFila = "";
         // Placeholder; each item read from the grid replaces it.
         AV27Registro = new SdtTemplateLine(context);
         AV16HtmlColAct = "";
         context.Gx_err = 0;
      }

      private short AV10cols ;
      /// <summary>
      /// Parity toggle: 0 before an odd row and 1 before an even row.
      /// </summary>
      private short AV26par ;
      private short AV9colcount ;
      private short AV25itemNro ;
      private int AV12filas ;
      /// <summary>
      /// 1-based index of the next grid item to place.
      /// </summary>
      private long AV24i ;
      private bool AV28reverse ;
      private string AV23HtmlRepeticionIn ;
      private string AV20HtmlGrid ;
      private string AV22HtmlRepeticionFila ;
      private string AV21HtmlInicioFila ;
      private string AV17HtmlColVacia ;
      private string AV19HtmlFinFila ;
      private string AV15HtmlCol ;
      private string AV14head ;
      private string AV8block ;
      private string AV29tail ;
      private string AV18HtmlFila ;
      private string AV16HtmlColAct ;
      private string aP7_HtmlGrid ;
      [ObjectCollection(ItemType=typeof( SdtTemplateDynamicElement ))]
      private GeneXus.Utils.IGxCollection AV11dynamicTags ;
      [ObjectCollection(ItemType=typeof( SdtTemplateLine ))]
      private GeneXus.Utils.IGxCollection AV13Grid ;
      private SdtTemplateLine AV27Registro ;
      private SdtTemplateContext AV31parentContext ;
      private SdtTemplateOptions AV30TemplateOptions ;
   }

}
