/*
 * The text-splitting programs are tested one at a time with inline cases. They cover block
 * extraction by delimiters, repeat-block search, tokenizing, IF/ELSE splitting, and removal of IFs
 * that have no value. They also cover tag parameters, fixed widths and per-format escaping of line
 * tags. Each test joins the outputs with "|", so one string comparison checks every part and shows
 * where each split fell.
 */
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

public class RulesTests
{
   /// <summary>
   /// Nesting is counted: in the first case the inner "&lt;c&gt;" does not close the block; a
   /// "&gt;" before any "&lt;" stays in head; an unbalanced block leaves the whole text in head.
   /// </summary>
   [Theory]
   [InlineData("a<b<c>d>e<f>g", "a|b<c>d|e<f>g")]
   [InlineData("x>y<z>w", "x>y|z|w")]
   [InlineData("a<b<c>d", "a<b<c>d||")]
   public void GetBlockNests( string text, string expected )
   {
      string head, block, tail;
      new templategetblock().execute(text, "<", ">", out head, out block, out tail);
      Assert.Equal(expected, head + "|" + block + "|" + tail);
   }

   /// <summary>
   /// Nested INI_REP pairs are counted; markers inside a sector's _INI/_FIN, or stray closers
   /// before the first INI_REP, neither open nor close the block; with no closer the text stays
   /// whole in head.
   /// </summary>
   [Theory]
   [InlineData("h%%INI_REP%%r%%INI_REP%%i%%FIN_REP%%%%FIN_REP%%t", "h|r%%INI_REP%%i%%FIN_REP%%|t")]
   [InlineData("h%%S_INI%%%%INI_REP%%s%%FIN_REP%%%%S_FIN%%%%INI_REP%%r%%FIN_REP%%t", "h%%S_INI%%%%INI_REP%%s%%FIN_REP%%%%S_FIN%%|r|t")]
   [InlineData("%%INI_REP%%a%%S_INI%%%%FIN_REP%%%%S_FIN%%b%%FIN_REP%%t", "|a%%S_INI%%%%FIN_REP%%%%S_FIN%%b|t")]
   [InlineData("x%%FIN_REP%%%%S_FIN%%y%%INI_REP%%r%%FIN_REP%%", "x%%FIN_REP%%%%S_FIN%%y|r|")]
   [InlineData("x%%INI_REP%%r", "x%%INI_REP%%r||")]
   public void GetRepeatBlockNests( string text, string expected )
   {
      string head, block, tail;
      new templategetrepeatblock().execute(TemplateTests.Options(), text, out head, out block, out tail);
      Assert.Equal(expected, head + "|" + block + "|" + tail);
   }

   /// <summary>
   /// The earliest match in the text wins ("}" before "{"); where two tokens start at the same
   /// place, "{}" wins over "{"; with no match all text goes to prev.
   /// </summary>
   [Theory]
   [InlineData("a{b}c", "a|{|b}c")]
   [InlineData("a\nb}c{", "a\nb|}|c{")]
   [InlineData("abc", "abc||")]
   [InlineData("x{}y", "x|{}|y")]
   public void NextTokenSplits( string text, string expected )
   {
      GxSimpleCollection tokens = new GxSimpleCollection();
      tokens.Add("\\{}", 0);
      tokens.Add("\\{", 0);
      tokens.Add("}", 0);
      string prev, token, post;
      new templatenexttoken().execute(text, tokens, out prev, out token, out post);
      Assert.Equal(expected, prev + "|" + token + "|" + post);
   }

   /// <summary>
   /// An ENDIF or another IF ahead of IF A is left in head; a nested IF of the same name is counted
   /// so the outer ELSE is found; only the first ELSE splits; "IF AB" does not match name A.
   /// </summary>
   [Theory]
   [InlineData("h%%IF A%%a%%ELSE%%b%%ENDIF%%t", "True|h|a|b|t")]
   [InlineData("%%ENDIF%%%%IF B%%b%%ELSE%%%%IF A%%a%%IF B%%b%%ELSE%%c%%ENDIF%%d%%ENDIF%%t", "True|%%ENDIF%%%%IF B%%b%%ELSE%%|a%%IF B%%b%%ELSE%%c%%ENDIF%%d||t")]
   [InlineData("%%IF A%%x%%IF A%%y%%ELSE%%n%%ENDIF%%z%%ELSE%%e%%ENDIF%%t", "True||x%%IF A%%y%%ELSE%%n%%ENDIF%%z|e|t")]
   [InlineData("%%IF A%%a%%ELSE%%b%%ELSE%%c%%ENDIF%%", "True||a|b%%ELSE%%c|")]
   [InlineData("h%%IF A%%a%%ELSE%%b", "False|h|a||")]
   [InlineData("h%%IF AB%%a%%ENDIF%%", "False|h%%IF AB%%a%%ENDIF%%|||")]
   public void GetIfBlockSplits( string text, string expected )
   {
      bool found;
      string head, blockIf, blockElse, tail;
      new templategetifblock().execute(text, TemplateTests.Options(), "A", out found, out head, out blockIf, out blockElse, out tail);
      Assert.Equal(expected, found + "|" + head + "|" + blockIf + "|" + blockElse + "|" + tail);
   }

   /// <summary>
   /// None of X, Y or Z has a value, so every IF keeps its ELSE part: "acwd" comes from the outer
   /// ELSE c and the nested ELSE w; stray ELSE, ENDIF and an unclosed IF tag are dropped.
   /// </summary>
   [Theory]
   [InlineData("a%%IF X%%b%%ELSE%%c%%ENDIF%%d%%IF Y%%e%%ENDIF%%f", "acdf")]
   [InlineData("a%%IF X%%b%%IF Y%%y%%ENDIF%%%%ELSE%%c%%IF Z%%z%%ELSE%%w%%ENDIF%%%%ENDIF%%d", "acwd")]
   [InlineData("a%%IF X%%b%%ELSE%%c%%ELSE%%d%%ENDIF%%e", "acde")]
   [InlineData("a%%ELSE%%b%%ENDIF%%c%%IF X%%d", "abcd")]
   public void CleanIfBlocksKeepsElse( string text, string expected )
   {
      new templatecleanifblocks().execute(TemplateTests.Options(), ref text);
      Assert.Equal(expected, text);
   }

   /// <summary>
   /// Only the first tagged parameter is taken and removed, with the text before and after
   /// returned; a closer that comes before the opener reports False with all parts empty.
   /// </summary>
   [Theory]
   [InlineData("x[[p]]y[[q]]z", "True|x|y[[q]]z|p")]
   [InlineData("[[]]", "True|||")]
   [InlineData("]]x[[p", "False|||")]
   public void ReadTagWithParameterSplits( string text, string expected )
   {
      bool found;
      string prev, next, parameter;
      new templatereadtagwithparameter().execute(text, "[[", "]]", out found, out prev, out next, out parameter);
      Assert.Equal(expected, found + "|" + prev + "|" + next + "|" + parameter);
   }

   /// <summary>
   /// "(12,r)" pads "ab" with ten spaces on the left, and the letter's case is accepted; a width
   /// with no closing %% is left as text; malformed or zero widths give empty; WX is another tag
   /// and stays.
   /// </summary>
   [Theory]
   [InlineData("[%%W(12,r)%%|%%W(2,L)%%|%%W%%]", "[          ab|ab|ab]")]
   [InlineData("%%W(3,R)%%|%%W%%", " ab|ab")]
   [InlineData("%%W%%[%%W(3,R)", "ab[%%W(3,R)")]
   [InlineData("[%%W(,R)%%%%W(5R)%%%%W(5,X)%%%%W(0,L)%%%%WX(5,L)%%]", "[%%WX(5,L)%%]")]
   public void ReplaceTagFixesWidth( string html, string expected )
   {
      new templatereplacetag().execute(TemplateTests.Options(), ref html, "W", "ab");
      Assert.Equal(expected, html);
   }

   /// <summary>
   /// Format 0 HTML-escapes, 2 escapes and turns CRLF or LF into &lt;br /&gt; while dropping a lone
   /// CR, 3 URL-encodes without the trailing space, and 7 leaves the value raw; the tag name "T "
   /// still matches %%T%%.
   /// </summary>
   [Theory]
   [InlineData(0, "&lt;", "&amp;lt;")]
   [InlineData(2, "a\r\nb\nc\rd ", "a<br />b<br />cd ")]
   [InlineData(3, "a& ", "a%26")]
   [InlineData(3, "", "")]
   [InlineData(7, "<&>", "<&>")]
   public void ReplaceLineFormatsTags( short format, string value, string expected )
   {
      SdtTemplateLine line = new SdtTemplateLine(null);
      SdtTemplateTag tag = new SdtTemplateTag(null);
      tag.gxTpr_Name = "T ";
      tag.gxTpr_Value = value;
      tag.gxTpr_Format = format;
      line.gxTpr_Tags.Add(tag, 0);
      string html = "%%T%%";
      new templatereplaceline().execute(TemplateTests.Options(), ref html, new SdtTemplateContext(null), line, new GxObjectCollection(null, "TemplateDynamicElement", "ObviTo", "SdtTemplateDynamicElement", "GeneXus.Programs"));
      Assert.Equal(expected, html);
   }
}
