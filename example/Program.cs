// An example caller of the template engine: fills the template file named on the command line
// with a sector of header tags, a grid of a few lines and a dynamic tag, and prints the HTML.
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Programs;
using GeneXus.Utils;

namespace GeneXus.Programs
{
   /// <summary>
   /// Computes the dynamic tag %%UPPER[text]%%: the text in capitals.
   /// </summary>
   public class exampleupper : GXProcedure
   {
      public exampleupper( IGxContext context )
      {
         this.context = context;
      }

      public void execute( SdtTemplateContext aP0_TemplateContext ,
                           string aP1_tagName ,
                           string aP2_parameters ,
                           out string aP3_value )
      {
         aP3_value = StringUtil.Upper( aP2_parameters);
      }
   }
}

public class Example
{
   public static int Main( string[] args )
   {
      if ( args.Length != 1 )
      {
         Console.Error.WriteLine("usage: mono Example.exe TEMPLATE_FILE");
         return 1;
      }
      IGxContext context = new GxContext();
      SdtTemplateOptions options = new SdtTemplateOptions(context);
      new templategetdefaultoptions(context).execute(ref options);
      // One sector named ITEMS: header tags first, while the sector works in its header ("H").
      SdtTemplateSector sector;
      new tscreate(context).execute("ITEMS", out sector);
      new tsaddtag(context).execute(ref sector, "TITLE", "Fruit & prices");
      SdtTemplateDynamicElement upper = new SdtTemplateDynamicElement(context);
      upper.gxTpr_Tag = "UPPER";
      upper.gxTpr_Proc = "exampleupper";
      sector.gxTpr_Dynamictagsheader.Add(upper, 0);
      // Then the grid: a new line for each item, and tags go to the last line.
      sector.gxTpr_Hasgrid = true;
      sector.gxTpr_Workingin = "G";
      string[,] items = { {"Apple", "1.20"}, {"Pear", "0.95"}, {"Plum", "2.10"} };
      for ( int i = 0; i < items.GetLength(0); i++ )
      {
         sector.gxTpr_Grid.Add(new SdtTemplateLine(context), 0);
         new tsaddtag(context).execute(ref sector, "NAME", items[i, 0]);
         new tsaddtag(context).execute(ref sector, "PRICE", items[i, 1]);
      }
      GxObjectCollection sectors = new GxObjectCollection(context, "TemplateSector", "ObviTo", "SdtTemplateSector", "GeneXus.Programs");
      sectors.Add(sector, 0);
      string html = File.ReadAllText(args[0]);
      new templatereplacewithcontext(context).execute(options, ref html, sectors, new SdtTemplateContext(context));
      Console.Write(html);
      return 0;
   }
}
