/*
 * Options and Sector are helpers shared by the other test classes; Fill here builds its sector
 * collection with no context and creates a template context when none is given. The tests cover
 * comments and in-memory parts, postprocessing of the result, nested sectors and the context chain
 * that filling links, and deleted sectors. They also cover tag formats and widths, sector building
 * with working lines, and default options.
 */
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

public class TemplateTests
{
   internal static SdtTemplateOptions Options( )
   {
      SdtTemplateOptions options = new SdtTemplateOptions(null);
      // Writes the defaults into an existing object through ref.
      new templategetdefaultoptions().execute(ref options);
      return options;
   }

   internal static SdtTemplateSector Sector( string name, params string[] tags )
   {
      SdtTemplateSector sector;
      new tscreate().execute(name, out sector);
      // tags alternates name and value; each pair is added to the sector's header.
      for ( int i = 0; i < tags.Length; i += 2 )
      {
         new tsaddtag().execute(ref sector, tags[i], tags[i + 1]);
      }
      return sector;
   }

   static string Fill( SdtTemplateOptions options, string html, SdtTemplateContext context, params SdtTemplateSector[] sectors )
   {
      IGxCollection collection = new GxObjectCollection(null, "TemplateSector", "ObviTo", "SdtTemplateSector", "GeneXus.Programs");
      foreach ( SdtTemplateSector sector in sectors )
      {
         collection.Add(sector, 0);
      }
      new templatereplacewithcontext().execute(options, ref html, collection, context ?? new SdtTemplateContext(null));
      return html;
   }

   [Theory]
   [InlineData("html", "&iquest;&ntilde;?")]
   [InlineData("sms", "?n?")]
   [InlineData("", "¿ñ?")]
   public void FillsInMemoryParts( string postprocess, string tail )
   {
      SdtTemplateOptions options = Options();
      options.gxTpr_Postprocess = postprocess;
      // Trace: the %%{...}%% comment is removed; H{...}H and L{1}L define parts without output,
      // and L+ appends, so L is "12"; %%H%% outputs the part with T filled; U has no value, so
      // ELSE gives d.
      string html = "<p>%%{ a\nnote }%%%%H{<b>%%T%%</b>}H%%%%L{1}L%%%%L+{2}L%%%%H%%|%%L%%|%%H%%|%%IF U%%u%%ELSE%%d%%ENDIF%%|¿ñ?</p>";
      // The tail shows postprocessing: "html" turns ¿ and ñ into entities, "sms" turns them into
      // "?", and empty leaves them.
      Assert.Equal("<p><b>t</b>|12|<b>t</b>|d|" + tail + "</p>", Fill(options, html, null, Sector("", "T", "t")));
   }

   [Fact]
   public void FillsSectors( )
   {
      SdtTemplateContext context = new SdtTemplateContext(null);
      SdtTemplateSector outer = Sector("A", "T", "t");
      SdtTemplateSector inner = Sector("N", "V", "in");
      SdtTemplateSector deleted = Sector("D");
      outer.gxTpr_Header.gxTpr_Sectors.Add(inner, 0);
      deleted.gxTpr_Deleted = true;
      // Trace: N is filled inside A; at top level N is not found and stays literal; D is deleted,
      // so its block is removed and D_DELETED holds; the unnamed sector's U is filled anywhere.
      string html = "<%%A_INI%%%%T%%:%%N_INI%%%%V%%%%N_FIN%%%%A_FIN%%|%%A_INI%%%%T%%%%A_FIN%%|%%N_INI%%n%%N_FIN%%|%%IF A_DELETED%%a%%ENDIF%%%%D_INI%%x%%D_FIN%%%%IF D_DELETED%%gone%%ELSE%%kept%%ENDIF%%|%%U%%>";
      Assert.Equal("<t:in|t|%%N_INI%%n%%N_FIN%%|gone|u>", Fill(Options(), html, context, outer, deleted, Sector("", "U", "u")));
      // Filling links each sector's context to the one it was filled in: the given context, then
      // A's header, then N's.
      Assert.Same(context, outer.gxTpr_Header.gxTpr_Context.gxTpr_Parentcontext);
      Assert.Same(outer.gxTpr_Header.gxTpr_Context, inner.gxTpr_Header.gxTpr_Context.gxTpr_Parentcontext);
      Assert.True(inner.gxTpr_Header.gxTpr_Context.gxTpr_Hasparent);
   }

   [Fact]
   public void FillsTagsAndIfBlocks( )
   {
      SdtTemplateOptions options = Options();
      // Enables the (width,align) syntax; with the default options it stays literal, as
      // GivesDefaultOptions shows.
      options.gxTpr_Supportlenintags = true;
      SdtTemplateSector sector = Sector("");
      string[] values = { "<a&'\"b>", "<i>", "a<\r\nb", "a&b=c" };
      for ( short format = 0; format < 4; format++ )
      {
         new tsaddtagwithformat().execute(ref sector, "F" + format, values[format], format);
      }
      new tsaddtag().execute(ref sector, "W", "ab");
      new tsaddtag().execute(ref sector, "E", " ");
      string html = "%%F0%%|%%F1%%|%%F2%%|%%F3%%|[%%W(5,R)%%][%%W(4,l)%%][%%W(x,R)%%][%%W(3,Q)%%][%%W(0,L)%%]%%W%%|%%IF W%%w%%ELSE%%-%%ENDIF%%%%IF E%%e%%ELSE%%-%%ENDIF%%";
      // Format 0 escapes < & ' " >, 1 is raw, 2 escapes and adds <br />, 3 URL-encodes & and =;
      // W(5,R) pads to "   ab"; x, Q or 0 give empty; E holding only a space counts as empty.
      Assert.Equal("&lt;a&amp;&#39;&quot;b&gt;|<i>|a&lt;<br />b|a%26b%3Dc|[   ab][ab  ][][][]ab|w-", Fill(options, html, null, sector));
   }

   [Fact]
   public void BuildsSectors( )
   {
      SdtTemplateSector sector = Sector("S", "H", " h ");
      Assert.Equal("H", sector.gxTpr_Workingin);
      Assert.False(sector.gxTpr_Deleted);
      sector.gxTpr_Workingin = "G";
      sector.gxTpr_Grid.Add(new SdtTemplateLine(null), 0);
      sector.gxTpr_Grid.Add(new SdtTemplateLine(null), 0);
      new tsaddtagwithformat().execute(ref sector, "G", "<g>", 1);
      // The working line is the last grid line, Item(2) in this 1-based collection, and G went
      // only there.
      SdtTemplateLine line = new templategetworkingline().executeUdp(sector);
      Assert.Same(sector.gxTpr_Grid.Item(2), line);
      Assert.Equal(1, line.gxTpr_Tags.Count);
      Assert.Equal(0, ((SdtTemplateLine)sector.gxTpr_Grid.Item(1)).gxTpr_Tags.Count);
      SdtTemplateContext parent = new SdtTemplateContext(null);
      SdtTemplateContext context = line.gxTpr_Context;
      new tscontextsetparent().execute(ref context, parent);
      Assert.Same(parent, context.gxTpr_Parentcontext);
      IGxCollection tags = sector.gxTpr_Header.gxTpr_Tags;
      // An entry ending in 1 passes true; then "c" is joined onto the existing G, so G reads "ac"
      // and H reads "b".
      foreach ( string entry in new[] { "G:a:0", "H:b:0", "G:c:1" } )
      {
         SdtTemplateTag tag = new SdtTemplateTag(null);
         tag.gxTpr_Name = entry.Split(':')[0];
         tag.gxTpr_Value = entry.Split(':')[1];
         new templateaddtagwithoutduplicates().execute(ref tags, tag, entry.EndsWith("1"));
      }
      // The sector must work in its header again, since the tags above were added to the header.
      sector.gxTpr_Workingin = "H";
      Assert.Equal("b|ac", Fill(Options(), "%%S_INI%%%%H%%|%%G%%%%S_FIN%%", null, sector));
   }

   [Fact]
   public void GivesDefaultOptions( )
   {
      SdtTemplateOptions options = new SdtTemplateOptions(null);
      options.gxTpr_Tagprefix = "##";
      // These preset values are overwritten: running the defaults on an existing object matches a
      // fresh executeUdp on every public property.
      options.gxTpr_Cleanundefinedifs = false;
      new templategetdefaultoptions().execute(ref options);
      SdtTemplateOptions created = new templategetdefaultoptions().executeUdp();
      foreach ( System.Reflection.PropertyInfo property in typeof(SdtTemplateOptions).GetProperties() )
      {
         Assert.Equal(property.GetValue(options), property.GetValue(created));
      }
      Assert.Equal("%%INI_REP%%|%%FIN_SEP%%|%%COLS=|%%ULTCOL%%|%%INCLUDE |%%MASTERPAGE_CONTENT%%|impar", created.gxTpr_Repeatbegintag + "|" + created.gxTpr_Delimiterendtag + "|" + created.gxTpr_Rowstagbegin + "|" + created.gxTpr_Lastrowtag + "|" + created.gxTpr_Includetagprefix + "|" + created.gxTpr_Masterpagecontenttag + "|" + created.gxTpr_Lineparityoddvalue);
      string html = "%%{c}%%%%S_INI%%%%T%%(10,R)%%IF X%%x%%ELSE%%y%%ENDIF%%%%S_FIN%%";
      // Trace: the comment goes, T gives t, "(10,R)" stays literal because width support is off by
      // default, and X has no value, so ELSE gives y.
      Assert.Equal("t(10,R)y", Fill(created, html, null, Sector("S", "T", "t")));
   }
}
