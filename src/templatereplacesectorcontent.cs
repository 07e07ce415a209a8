/*
 * Renders the content of one sector and reports whether it was deleted. A deleted sector empties
 * the HTML. A sector with a generator names a program that is loaded at run time to build a new
 * sector object, and a recursive call renders that object on the same HTML. Otherwise, a grid
 * sector has its row count read from the HTML and its repeat block expanded by the table or simple
 * grid procedure. The count and the GRID_EMPTY conditional are then filled in. Every sector that
 * is neither deleted nor generated gets its header values applied by templatereplaceline.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class templatereplacesectorcontent : GXProcedure
   {
      public templatereplacesectorcontent( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public templatereplacesectorcontent( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// sectorDeleted is false on entry. It becomes true only when the sector, or a sector built
      /// by its generator, is marked deleted.
      /// </summary>
      public void execute( SdtTemplateOptions aP0_TemplateOptions ,
                           ref string aP1_HtmlSector ,
                           SdtTemplateContext aP2_context ,
                           SdtTemplateSector aP3_Sector ,
                           out bool aP4_sectorDeleted )
      {
         this.AV26TemplateOptions = aP0_TemplateOptions;
         this.AV16HtmlSector = aP1_HtmlSector;
         this.AV9context = aP2_context;
         this.AV23Sector = aP3_Sector;
         this.AV27sectorDeleted = false ;
         initialize();
         executePrivate();
         aP1_HtmlSector=this.AV16HtmlSector;
         aP4_sectorDeleted=this.AV27sectorDeleted;
      }

      /// <summary>
      /// Same run as execute, but the deletion flag is returned instead of passed out.
      /// </summary>
      public bool executeUdp( SdtTemplateOptions aP0_TemplateOptions ,
                              ref string aP1_HtmlSector ,
                              SdtTemplateContext aP2_context ,
                              SdtTemplateSector aP3_Sector )
      {
         this.AV26TemplateOptions = aP0_TemplateOptions;
         this.AV16HtmlSector = aP1_HtmlSector;
         this.AV9context = aP2_context;
         this.AV23Sector = aP3_Sector;
         this.AV27sectorDeleted = false ;
         initialize();
         executePrivate();
         aP1_HtmlSector=this.AV16HtmlSector;
         aP4_sectorDeleted=this.AV27sectorDeleted;
         return AV27sectorDeleted ;
      }

      public void executeSubmit( SdtTemplateOptions aP0_TemplateOptions ,
                                 ref string aP1_HtmlSector ,
                                 SdtTemplateContext aP2_context ,
                                 SdtTemplateSector aP3_Sector ,
                                 out bool aP4_sectorDeleted )
      {
         templatereplacesectorcontent objtemplatereplacesectorcontent;
         objtemplatereplacesectorcontent = new templatereplacesectorcontent();
         objtemplatereplacesectorcontent.AV26TemplateOptions = aP0_TemplateOptions;
         objtemplatereplacesectorcontent.AV16HtmlSector = aP1_HtmlSector;
         objtemplatereplacesectorcontent.AV9context = aP2_context;
         objtemplatereplacesectorcontent.AV23Sector = aP3_Sector;
         objtemplatereplacesectorcontent.AV27sectorDeleted = false ;
         objtemplatereplacesectorcontent.context.SetSubmitInitialConfig(context);
         objtemplatereplacesectorcontent.initialize();
         // The copy runs on a pool thread, so the ref value assigned afterwards is the one passed
         // in and the out value comes from this instance, not from the queued run.
         System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )), objtemplatereplacesectorcontent);
         aP1_HtmlSector=objtemplatereplacesectorcontent.AV16HtmlSector;
         aP4_sectorDeleted=this.AV27sectorDeleted;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((templatereplacesectorcontent)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      void executePrivate( )
      {
         // A deleted sector returns early: the HTML becomes empty and the flag is raised. cleanup
         // is called before the return because the cleanup at the end is skipped.
         if ( AV23Sector.gxTpr_Deleted )
         {
            AV27sectorDeleted = AV23Sector.gxTpr_Deleted;
            AV16HtmlSector = "";
            cleanup();
            if (true) return;
         }
         else
         {
            // A generator takes priority. This sector's own grid and header data are not applied;
            // only what the generated sector carries is rendered.
            if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV23Sector.gxTpr_Generator)) )
            {
               AV20program = AV23Sector.gxTpr_Generator;
               AV25tagNombre = AV23Sector.gxTpr_Name;
               try
               {
                  // AV10generatedSector is the new object made in initialize. The loaded program
                  // receives the context, the sector name and this object, and may replace all
                  // three through the array.
                  args = new Object[] {AV9context, AV25tagNombre, AV10generatedSector} ;
                  // The class name is GeneXus.Programs plus the lower-case, trimmed program name,
                  // so generator SectorGen loads GeneXus.Programs.sectorgen.
                  GeneXus.Metadata.ClassLoader.WebExecute(AV20program, "GeneXus.Programs."+AV20program.ToLower().Trim(), new Object[] {context }, "execute", args);
                  if ( ( args != null ) && ( args.Length == 3 ) )
                  {
                     AV9context = (SdtTemplateContext)(args[0]) ;
                     AV25tagNombre = (string)(args[1]) ;
                     AV10generatedSector = (SdtTemplateSector)(args[2]) ;
                  }
               }
               catch ( GeneXus.Metadata.GxClassLoaderException )
               {
                  // If loading fails, context.wjLoc gets a redirect to the program with the
                  // URL-encoded sector name, and .aspx is added unless the name ends with it. The
                  // recursive call below still runs with the sector object from initialize.
                  if ( ! ( AV20program.Trim().Length >= 6 && AV20program.Substring(AV20program.Trim().Length-5, 5) == ".aspx" ) )
                  {
                     context.wjLoc = AV20program+".aspx?"+GXUtil.UrlEncode(StringUtil.RTrim(AV25tagNombre));
                  }
                  else
                  {
                     context.wjLoc = AV20program+"?"+GXUtil.UrlEncode(StringUtil.RTrim(AV25tagNombre));
                  }
               }
               // Recursion on the generated sector, which may itself be deleted, name a generator
               // or carry grid data. Its deletion flag becomes this call's result.
               new templatereplacesectorcontent(context ).execute(  AV26TemplateOptions,  ref  AV16HtmlSector,  AV9context,  AV10generatedSector, out  AV27sectorDeleted) ;
            }
            else
            {
               if ( AV23Sector.gxTpr_Hasgrid )
               {
                  // With default options the begin and end strings are %%COLS= and %%.
                  // templatereadparametertag takes the HTML by reference and returns the value it
                  // finds.
                  new templatereadparametertag(context ).execute( ref  AV16HtmlSector,  AV26TemplateOptions.gxTpr_Rowstagbegin,  AV26TemplateOptions.gxTpr_Rowstagend, out  AV19parmValue) ;
                  if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV19parmValue)) )
                  {
                     // Val converts the text, so "3" gives 3. When no value is found, AV22rows
                     // keeps its prior value, which is 0 on a new instance, and the simple path is
                     // taken.
                     AV22rows = (short)(NumberUtil.Val( AV19parmValue, "."));
                  }
                  // Splits the sector into the part before the repeat block, the block itself and
                  // the part after it.
                  new templategetrepeatblock(context ).execute(  AV26TemplateOptions,  AV16HtmlSector, out  AV11HtmlCabecera, out  AV15HtmlRepeticion, out  AV14HtmlPie) ;
                  // A count above 1 goes to the table procedure together with the count, and 0 or
                  // 1 goes to the simple one. For example, rows 3 takes the table path.
                  if ( AV22rows > 1 )
                  {
                     // GXt_char1 receives the out result and is copied to AV12HtmlGrid after the
                     // call.
                     GXt_char1 = AV12HtmlGrid;
                     new templatereplacesectorgridtable(context ).execute(  AV26TemplateOptions,  AV15HtmlRepeticion,  AV9context,  AV22rows,  AV23Sector.gxTpr_Reverse,  AV23Sector.gxTpr_Grid,  AV23Sector.gxTpr_Dynamictagsgrid, out  GXt_char1) ;
                     AV12HtmlGrid = GXt_char1;
                  }
                  else
                  {
                     GXt_char1 = AV12HtmlGrid;
                     new templatereplacesectorgridsimple(context ).execute(  AV26TemplateOptions,  AV15HtmlRepeticion,  AV9context,  AV23Sector.gxTpr_Reverse,  AV23Sector.gxTpr_Grid,  AV23Sector.gxTpr_Dynamictagsgrid, out  GXt_char1) ;
                     AV12HtmlGrid = GXt_char1;
                  }
                  // Only the repeat block is replaced by the rendered grid; the parts before and
                  // after it are kept.
                  AV16HtmlSector = AV11HtmlCabecera + AV12HtmlGrid + AV14HtmlPie;
                  // Each Rowstag occurrence gets the count as plain digits. Str(3, 10, 0) pads the
                  // number to ten characters, and Trim leaves "3".
                  AV16HtmlSector = StringUtil.StringReplace( AV16HtmlSector, AV26TemplateOptions.gxTpr_Rowstag, StringUtil.Trim( StringUtil.Str( (decimal)(AV22rows), 10, 0)));
                  AV24Tag.gxTpr_Name = "GRID_EMPTY";
                  // GRID_EMPTY is 1 when the grid collection has no items and empty otherwise.
                  AV24Tag.gxTpr_Value = ((AV23Sector.gxTpr_Grid.Count==0) ? "1" : "");
                  new templateevaluateiftag(context ).execute(  AV26TemplateOptions,  ref  AV16HtmlSector,  AV24Tag) ;
               }
               // Runs for grid and non-grid sectors alike. Here it runs after grid expansion, on
               // the whole rebuilt sector including the parts before and after the grid.
               new templatereplaceline(context ).execute(  AV26TemplateOptions,  ref  AV16HtmlSector,  AV9context,  AV23Sector.gxTpr_Header,  AV23Sector.gxTpr_Dynamictagsheader) ;
            }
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
      /// AV10generatedSector and AV24Tag are created anew on each run, while AV22rows is not reset
      /// here.
      /// </summary>
      public override void initialize( )
      {
         AV20program = "";
         AV25tagNombre = "";
         AV10generatedSector = new SdtTemplateSector(context);
         AV19parmValue = "";
         AV11HtmlCabecera = "";
         AV15HtmlRepeticion = "";
         AV14HtmlPie = "";
         AV12HtmlGrid = "";
         GXt_char1 = "";
         AV24Tag = new SdtTemplateTag(context);
         /* GeneXus formulas. */
         context.Gx_err = 0;
      }

      private short AV22rows ;
      private string AV20program ;
      private string AV25tagNombre ;
      private string AV19parmValue ;
      private string GXt_char1 ;
      private bool AV27sectorDeleted ;
      private string AV16HtmlSector ;
      private string AV11HtmlCabecera ;
      private string AV15HtmlRepeticion ;
      private string AV14HtmlPie ;
      private string AV12HtmlGrid ;
      private string aP1_HtmlSector ;
      private object[] args ;
      private bool aP4_sectorDeleted ;
      private SdtTemplateContext AV9context ;
      private SdtTemplateSector AV23Sector ;
      private SdtTemplateSector AV10generatedSector ;
      private SdtTemplateTag AV24Tag ;
      private SdtTemplateOptions AV26TemplateOptions ;
   }

}
