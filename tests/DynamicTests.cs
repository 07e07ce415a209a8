/*
 * Two procedures are declared in the program namespace so that the template filler can find them
 * by name at run time. One returns a tag value and the other builds a whole sector. The tests
 * attach them to dynamic header and grid tags and to a generator sector, and check the filled
 * html. When a program name does not resolve to a procedure, the tag and the sector produce no
 * output and the context's wjLoc is set to a page address.
 */
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Programs;
using Xunit;

namespace GeneXus.Programs
{
   /// <summary>
   /// A program of the caller's own that computes a dynamic tag: its parameters twice.
   /// </summary>
   public class tdyntwice : GXProcedure
   {
      public tdyntwice( IGxContext context )
      {
         this.context = context;
      }

      public void execute( SdtTemplateContext aP0_TemplateContext ,
                           string aP1_tagName ,
                           string aP2_parameters ,
                           out string aP3_value )
      {
         // The value is the parameter text doubled: "ab" gives "abab".
         aP3_value = aP2_parameters + aP2_parameters;
      }
   }

   /// <summary>
   /// A program of the caller's own that generates a sector with the header tag X.
   /// </summary>
   public class tdyngen : GXProcedure
   {
      public tdyngen( IGxContext context )
      {
         this.context = context;
      }

      public void execute( SdtTemplateContext aP0_TemplateContext ,
                           string aP1_sectorName ,
                           out SdtTemplateSector aP2_sector )
      {
         // The sector is created with no name; the filler passes the requested name in
         // aP1_sectorName, so X reads "made for GEN" in the test.
         new tscreate(context).execute("", out aP2_sector);
         new tsaddtag(context).execute(ref aP2_sector, "X", "made for " + aP1_sectorName);
      }
   }
}

public class DynamicTests
{
   /// <summary>
   /// Builds an element with a null context that ties a tag name to a procedure name.
   /// </summary>
   static SdtTemplateDynamicElement Element(string tag, string proc)
   {
      SdtTemplateDynamicElement element = new SdtTemplateDynamicElement(null);
      element.gxTpr_Tag = tag;
      element.gxTpr_Proc = proc;
      return element;
   }

   [Fact]
   public void ProgramsRunByNameFillTagsAndSectors()
   {
      SdtTemplateSector sector = GridTests.Grid("S", false, "1", "2");
      // "tDynTwice" and "tdyntwice" both reach the same class, so the name lookup ignores case.
      sector.gxTpr_Dynamictagsheader.Add(Element("HEAD", "tDynTwice"), 0);
      sector.gxTpr_Dynamictagsgrid.Add(Element("ROW", "tdyntwice"), 0);
      SdtTemplateSector generated;
      new tscreate().execute("GEN", out generated);
      generated.gxTpr_Generator = "tdyngen";
      // Trace: HEAD[ab] gives abab and HEAD[x] gives xx; on each of the two grid lines N comes
      // first and ROW[c] adds cc; the GEN block takes its X tag from tdyngen.
      string html = "%%S_INI%%<p>%%HEAD[ab]%%%%HEAD[x]%%</p>%%INI_REP%%<i>%%N%%%%ROW[c]%%</i>%%FIN_REP%%%%S_FIN%%%%GEN_INI%%<b>%%X%%</b>%%GEN_FIN%%";
      Assert.Equal("<p>ababxx</p><i>1cc</i><i>2cc</i><b>made for GEN</b>", GridTests.Fill(new GxContext(), TemplateTests.Options(), html, sector, generated));
   }

   /// <summary>
   /// Both an unknown name and a name already ending in .aspx lead to a page: .aspx is appended
   /// only when it is missing, then the tag name and the encoded parameter follow.
   /// </summary>
   [Theory]
   [InlineData("nosuch", "nosuch.aspx?D,p%201,", "nosuch.aspx?GEN")]
   [InlineData("page.aspx", "page.aspx?D,p%201,", "page.aspx?GEN")]
   public void MissingProgramGoesToItsPage(string program, string tagLoc, string sectorLoc)
   {
      SdtTemplateSector sector;
      new tscreate().execute("", out sector);
      sector.gxTpr_Dynamictagsheader.Add(Element("D", program), 0);
      IGxContext context = new GxContext();
      // The tag is replaced by nothing, and "p 1" appears encoded as p%201 in wjLoc.
      Assert.Equal("[]", GridTests.Fill(context, TemplateTests.Options(), "[%%D[p 1]%%]", sector));
      Assert.Equal(tagLoc, context.wjLoc);
      new tscreate().execute("GEN", out sector);
      sector.gxTpr_Generator = program;
      // The same context is reused, so wjLoc now holds the generator's address in place of the
      // tag's.
      GridTests.Fill(context, TemplateTests.Options(), "%%GEN_INI%%x%%GEN_FIN%%", sector);
      Assert.Equal(sectorLoc, context.wjLoc);
   }
}
