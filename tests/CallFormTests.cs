/*
 * Checks two ways of calling the generated procedures. The first test runs each procedure twice on
 * the same inputs: once through execute, with every output as an out parameter, and once through
 * executeUdp, which returns the last output. It then compares the two results. The second test
 * starts procedures through executeSubmit and waits for work done on a shared sector object to
 * show up. It also checks that a ref string comes back exactly as it was passed.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

public class CallFormTests
{
   [Fact]
   public void UdpFormsReturnWhatExecuteGives()
   {
      // One context serves every call in this test; each procedure takes it in its constructor.
      IGxContext c = new GxContext();
      SdtTemplateOptions o = TemplateTests.Options();
      SdtTemplateSector s = GridTests.Grid("G", false, "a", "b", "c");
      // The template starts with the parameter tag %%COLS=2%%, followed by nested repeat and
      // repeat-column markers; the repeat-block, parameter-tag and grid calls all reuse it.
      string html = "%%COLS=2%%[%%INI_REP%%%%INI_REP_COL%%<%%N%%%%COL%%>%%FIN_REP_COL%%%%FIN_REP%%]";
      string file = Path.GetTempFileName();
      File.WriteAllText(file, "text");
      // a holds the outputs of execute and b those of executeUdp; each executeUdp call takes one
      // out argument fewer, because its last output is the return value.
      string[] a = new string[4], b = new string[4];
      bool f, g;
      int p, q;
      short e, d;
      // Index 0 appends, so the collection holds the single token "<".
      GxSimpleCollection tokens = new GxSimpleCollection();
      tokens.Add("<", 0);
      new templatebeginwithword(c).execute("URL x", "URL", out f, out a[0]);
      Assert.Equal(a[0], new templatebeginwithword(c).executeUdp("URL x", "URL", out g));
      new templategetblock(c).execute("a<b>c", "<", ">", out a[0], out a[1], out a[2]);
      Assert.Equal(a[2], new templategetblock(c).executeUdp("a<b>c", "<", ">", out b[0], out b[1]));
      new templategetifblock(c).execute("a%%IF X%%b%%ENDIF%%c", o, "X", out f, out a[0], out a[1], out a[2], out a[3]);
      Assert.Equal(a[3], new templategetifblock(c).executeUdp("a%%IF X%%b%%ENDIF%%c", o, "X", out g, out b[0], out b[1], out b[2]));
      new templategetrepeatblock(c).execute(o, html, out a[0], out a[1], out a[2]);
      Assert.Equal(a[2], new templategetrepeatblock(c).executeUdp(o, html, out b[0], out b[1]));
      new templategetsectorhtml(c).execute("a<s>b</s>c", "<s>", "</s>", out f, out a[0], out a[1], out a[2]);
      Assert.Equal(a[2], new templategetsectorhtml(c).executeUdp("a<s>b</s>c", "<s>", "</s>", out g, out b[0], out b[1]));
      new templatenexttoken(c).execute("a<b", tokens, out a[0], out a[1], out a[2]);
      Assert.Equal(a[2], new templatenexttoken(c).executeUdp("a<b", tokens, out b[0], out b[1]));
      // Both copies are reset to the same text because templatereadparametertag takes the template
      // by ref, so the two calls must start alike.
      a[0] = b[0] = html;
      new templatereadparametertag(c).execute(ref a[0], "%%COLS=", "%%", out a[1]);
      Assert.Equal(a[1], new templatereadparametertag(c).executeUdp(ref b[0], "%%COLS=", "%%"));
      new templatereadtagwithparameter(c).execute("x[[p]]y", "[[", "]]", out f, out a[0], out a[1], out a[2]);
      Assert.Equal(a[2], new templatereadtagwithparameter(c).executeUdp("x[[p]]y", "[[", "]]", out g, out b[0], out b[1]));
      new tl_utildesarmaurl(c).execute("http://h:81/a.b", out a[0], out a[1], out p, out a[2], out a[3]);
      Assert.Equal(a[3], new tl_utildesarmaurl(c).executeUdp("http://h:81/a.b", out b[0], out b[1], out q, out b[2]));
      // Both fetches run inside the using block, against the same page on server.Port; the status
      // outputs e and d are not compared.
      using ( PageServer server = new PageServer("page") )
      {
         new tl_utilurlget(c).execute("http://127.0.0.1:" + server.Port + "/page.html", out e, out a[0]);
         Assert.Equal(a[0], new tl_utilurlget(c).executeUdp("http://127.0.0.1:" + server.Port + "/page.html", out d));
      }
      // Both forms read the temporary file written with "text" above, before it is deleted.
      new tl_utilloadfile(c).execute(file, out a[0]);
      Assert.Equal(a[0], new tl_utilloadfile(c).executeUdp(file));
      File.Delete(file);
      SdtTemplateSector t;
      new tscreate(c).execute("N", out t);
      // The right side uses a literal "H" in place of Workingin, so the sector from execute must
      // also have Workingin equal to "H".
      Assert.Equal(t.gxTpr_Name + t.gxTpr_Workingin, new tscreate(c).executeUdp("N").gxTpr_Name + "H");
      SdtTemplateLine line;
      new templategetworkingline(c).execute(s, out line);
      // Assert.Same requires both forms to hand back the very same line object of s, not copies of
      // it.
      Assert.Same(line, new templategetworkingline(c).executeUdp(s));
      // Both copies are reset because templategetnamedblocks takes the text by ref.
      a[0] = b[0] = "a%%x{X}x%%b";
      IGxCollection blocks;
      new templategetnamedblocks(c).execute(ref a[0], out blocks);
      // Only the Value of the first named block is compared.
      Assert.Equal(((SdtTemplateTag)blocks.Item(1)).gxTpr_Value, ((SdtTemplateTag)new templategetnamedblocks(c).executeUdp(ref b[0]).Item(1)).gxTpr_Value);
      new templatereplacesectorgridsimple(c).execute(o, html, null, true, s.gxTpr_Grid, s.gxTpr_Dynamictagsgrid, out a[0]);
      Assert.Equal(a[0], new templatereplacesectorgridsimple(c).executeUdp(o, html, null, true, s.gxTpr_Grid, s.gxTpr_Dynamictagsgrid));
      new templatereplacesectorgridtable(c).execute(o, html, null, 2, true, s.gxTpr_Grid, s.gxTpr_Dynamictagsgrid, out a[0]);
      Assert.Equal(a[0], new templatereplacesectorgridtable(c).executeUdp(o, html, null, 2, true, s.gxTpr_Grid, s.gxTpr_Dynamictagsgrid));
      // Both copies are reset again; after the calls, both the returned flag and the rewritten
      // template must match.
      a[0] = b[0] = html;
      new templatereplacesectorcontent(c).execute(o, ref a[0], null, s, out f);
      Assert.Equal(f, new templatereplacesectorcontent(c).executeUdp(o, ref b[0], null, s));
      Assert.Equal(a[0], b[0]);
   }

   [Fact]
   public void SubmitWorksInTheBackgroundAndHandsBackWhatWasPassed()
   {
      SdtTemplateSector sector;
      new tscreate().execute("S", out sector);
      new tsaddtag().executeSubmit(ref sector, "A", " 1 ");
      Stopwatch watch = Stopwatch.StartNew();
      // This polls every 10 ms, for up to 5 seconds, until the background call has added a tag to
      // the header; if no tag ever appears, the assertion below fails.
      while ( sector.gxTpr_Header.gxTpr_Tags.Count == 0 && watch.ElapsedMilliseconds < 5000 )
      {
         Thread.Sleep(10);
      }
      // The value was passed as " 1 " and is read back as "1".
      Assert.Equal("1", ((SdtTemplateTag)sector.gxTpr_Header.gxTpr_Tags.Item(1)).gxTpr_Value);
      string html = "no tag";
      new templatereplacetag().executeSubmit(TemplateTests.Options(), ref html, "W", "ab");
      // Right after the submit, html still holds what was passed, so executeSubmit did not write
      // back through the ref argument.
      Assert.Equal("no tag", html);
   }
}
