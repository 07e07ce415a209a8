/*
 * Grid builds a sector that has a header tag T and one grid line per value, each line carrying a
 * tag N. Fill gathers sectors into a collection and runs templatereplacewithcontext over the html
 * in place. DynamicTests and FileTests share Fill. The tests check repeated blocks, separators,
 * line parity classes, column layout, reverse order and the empty-grid test.
 */
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

public class GridTests
{
   /// <summary>
   /// Fills html as a caller does: the options, the given sectors, an empty context.
   /// </summary>
   internal static string Fill(IGxContext context, SdtTemplateOptions options, string html, params SdtTemplateSector[] sectors)
   {
      // A collection of SdtTemplateSector items, the type the filling program takes as its sector
      // list.
      GxObjectCollection list = new GxObjectCollection(context, "TemplateSector", "ObviTo", "SdtTemplateSector", "GeneXus.Programs");
      foreach ( SdtTemplateSector sector in sectors )
      {
         list.Add(sector, 0);
      }
      // html is rewritten through ref and returned after filling.
      new templatereplacewithcontext(context).execute(options, ref html, list, new SdtTemplateContext(context));
      return html;
   }

   /// <summary>
   /// A sector with the header tag T and, for each value, a grid line holding the tag N.
   /// </summary>
   internal static SdtTemplateSector Grid(string name, bool reverse, params string[] values)
   {
      SdtTemplateSector sector;
      new tscreate().execute(name, out sector);
      // T is added while the sector still works in its header, so it is a header tag.
      new tsaddtag().execute(ref sector, "T", "Title & co");
      sector.gxTpr_Hasgrid = true;
      sector.gxTpr_Reverse = reverse;
      // From here on tsaddtag writes to the last grid line, so each N lands on the line just
      // added.
      sector.gxTpr_Workingin = "G";
      foreach ( string value in values )
      {
         sector.gxTpr_Grid.Add(new SdtTemplateLine(null), 0);
         new tsaddtag().execute(ref sector, "N", value);
      }
      return sector;
   }

   [Fact]
   public void SimpleGridRepeatsTheBlockPerLine()
   {
      // Trace: COLS=1 puts each line in its own row, so COL and ULTCOL both read 1 ("a11"); the
      // separator goes only between rows; parity runs impar, par, impar; T is HTML-escaped.
      string html = "%%L_INI%%<ul%%COLS=1%% n=\"%%COLS%%\">%%INI_REP%%%%INI_SEP%%|%%FIN_SEP%%<li class=\"%%LINPAR%%\">%%INI_REP_COL%%%%N%%%%COL%%%%ULTCOL%%%%FIN_REP_COL%%%%INI_COL_VACIA%%-%%FIN_COL_VACIA%%</li>%%FIN_REP%%</ul>%%IF GRID_EMPTY%%none%%ELSE%%%%T%%%%ENDIF%%%%L_FIN%%";
      Assert.Equal("<ul n=\"1\"><li class=\"impar\">a11</li>|<li class=\"par\">b11</li>|<li class=\"impar\">c11</li></ul>Title &amp; co", Fill(new GxContext(), TemplateTests.Options(), html, Grid("L", false, "a", "b", "c")));
   }

   [Fact]
   public void TableGridPutsColsLinesPerRow()
   {
      // Trace: COLS=3 with four lines gives two rows; COL counts 1 to 3 and ULTCOL is 1 only in
      // the last column; the second row's two missing cells use the empty-column block, and its
      // separator opens that row.
      string html = "%%T_INI%%<table>%%COLS=3%%%%INI_REP%%<tr class=\"%%LINPAR%%\">%%INI_SEP%%|%%FIN_SEP%%%%INI_REP_COL%%<td>%%COL%%%%ULTCOL%%%%N%%</td>%%FIN_REP_COL%%%%INI_COL_VACIA%%<td>%%COL%%%%ULTCOL%%-</td>%%FIN_COL_VACIA%%</tr>%%FIN_REP%%</table>%%COLS%%%%T_FIN%%";
      Assert.Equal("<table><tr class=\"impar\"><td>10a</td><td>20b</td><td>31c</td></tr><tr class=\"par\">|<td>10d</td><td>20-</td><td>31-</td></tr></table>3", Fill(new GxContext(), TemplateTests.Options(), html, Grid("T", false, "a", "b", "c", "d")));
   }

   [Theory]
   [InlineData("")]
   [InlineData("%%COLS=2%%")]
   public void ReverseOrderAndEmptyGrid(string cols)
   {
      // R is filled in reverse, c, b, a: with no COLS each line is a row (impar, par, impar); with
      // COLS=2 the rows are [c,b] and [a], so parity goes impar, impar, par. E has no lines, so
      // GRID_EMPTY holds.
      string html = "%%R_INI%%" + cols + "%%INI_REP%%%%INI_REP_COL%%%%N%%%%LINPAR%%,%%FIN_REP_COL%%%%FIN_REP%%%%R_FIN%%%%E_INI%%" + cols + "[%%INI_REP%%%%INI_REP_COL%%%%N%%%%FIN_REP_COL%%%%FIN_REP%%%%IF GRID_EMPTY%%none%%ENDIF%%]%%E_FIN%%";
      string rows = cols == "" ? "cimpar,bpar,aimpar," : "cimpar,bimpar,apar,";
      Assert.Equal(rows + "[none]", Fill(new GxContext(), TemplateTests.Options(), html, Grid("R", true, "a", "b", "c"), Grid("E", true)));
   }
}
