/*
 * Template filling is run against a temporary include folder that the test writes its files into
 * first. The tests cover nested master pages, relative and full-path includes, the error text for
 * missing files, and includes fetched over HTTP from a local PageServer. When a fetch fails, the
 * configured fail text replaces the tag.
 */
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

public class FileTests : IDisposable
{
   /// <summary>
   /// Ends with "/" because files are written as folder plus name, and the same string becomes the
   /// include base that error messages repeat.
   /// </summary>
   private string folder = Path.Combine(Path.GetTempPath(), "filetests-" + Guid.NewGuid().ToString("N")) + "/";
   private SdtTemplateOptions options = TemplateTests.Options();

   public FileTests()
   {
      Directory.CreateDirectory(folder);
      options.gxTpr_Includefolderbase = folder;
   }

   public void Dispose()
   {
      Directory.Delete(folder, true);
   }

   /// <summary>
   /// files alternates name and contents; each pair is written before filling.
   /// </summary>
   private string Fill(string html, params string[] files)
   {
      for ( int i = 0; i < files.Length; i += 2 )
      {
         File.WriteAllText(folder + files[i], files[i + 1]);
      }
      return GridTests.Fill(new GxContext(), options, html);
   }

   [Fact]
   public void MasterPagesAndIncludesAreExpanded()
   {
      string html = "%%MASTERPAGE inner.html%%<p>%%INCLUDE part.html%%|%%INCLUDE FULLPATH " + folder + "full.html%%</p>";
      // Trace: inner.html takes outer.html as its own master page, so the page sits in the div
      // inside html; part.html includes in.html inside brackets, and the FULLPATH include ignores
      // the base folder.
      Assert.Equal("<html><div><p>[in]|full</p></div></html>", Fill(html, "inner.html", "%%MASTERPAGE outer.html%%<div>%%MASTERPAGE_CONTENT%%</div>", "outer.html", "<html>%%MASTERPAGE_CONTENT%%</html>", "part.html", "[%%INCLUDE in.html%%]", "in.html", "in", "full.html", "full"));
   }

   [Fact]
   public void MissingFilesGiveTheErrorText()
   {
      Assert.Equal("*** MASTERPAGE ERROR: " + folder + "none.html NOT FOUND ***" + Environment.NewLine + "<p>*** INCLUDE ERROR " + folder + "gone.html NOT FOUND ***</p>", Fill("%%MASTERPAGE none.html%%<p>%%INCLUDE gone.html%%</p>"));
   }

   [Fact]
   public void UrlIncludeIsFetchedOrGivesTheFailText()
   {
      using ( PageServer server = new PageServer("<b>from server</b>") )
      {
         Assert.Equal("<p><b>from server</b></p>", Fill("<p>%%INCLUDE URL http://127.0.0.1:" + server.Port + "/page.html%%</p>"));
      }
      // By now the server is disposed; a fresh free port has no listener, so the fetch fails and
      // the fail text stands in for the tag.
      options.gxTpr_Includeurlcontentonfail = "down";
      Assert.Equal("<p>down</p>", Fill("<p>%%INCLUDE URL http://127.0.0.1:" + PageServer.FreePort() + "/page.html%%</p>"));
   }
}
