/*
 * Each test gets a fresh temporary folder and a rebuilt SQLite database. xUnit creates a new
 * instance per test, so the constructor runs before every test and Dispose after it. The
 * constructor drops and recreates the Parametros and Templates tables from src/schema.sql. It then
 * seeds parameter rows and one template row whose path names a file in that folder. The tests read
 * these rows back through getparametro, gettemplate, utilloadtemplate and replacestaticdata.
 */
using System;
using System.Configuration;
using System.IO;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using Mono.Data.Sqlite;
using Xunit;

// One class: every test here rebuilds the database that the connection string Default names.
public class DataTests : IDisposable
{
   /// <summary>
   /// A random name under the temp path, so each test instance writes its own folder.
   /// </summary>
   private string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

   public DataTests( )
   {
      string dir = AppDomain.CurrentDomain.BaseDirectory;
      // Walks up from the output directory until it reaches the directory that holds
      // src/schema.sql, so the tests run from any build folder beneath it.
      while ( !File.Exists(Path.Combine(dir, "src", "schema.sql")) )
      {
         dir = Path.GetDirectoryName(dir);
      }
      Directory.CreateDirectory(folder);
      // The tag is written literally, and the first test expects it back unchanged, so loading a
      // template does not replace tags.
      File.WriteAllText(Path.Combine(folder, "index.html"), "<a href=\"%%UrlDelSitio%%\">");
      using ( SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["Default"].ConnectionString) )
      {
         connection.Open();
         // The tables are dropped before the schema script runs, so rows left by an earlier test
         // are gone and the script creates them anew.
         Run(connection, "DROP TABLE IF EXISTS Parametros; DROP TABLE IF EXISTS Templates; " + File.ReadAllText(Path.Combine(dir, "src", "schema.sql")));
         // Two rows share the name UrlDelSitio; the higher ParId, 9, is inserted first, so the
         // expected "nuevo" value cannot come from insertion order.
         Run(connection, "INSERT INTO Parametros VALUES (?, ?, ?)", 9, "UrlDelSitio", "http://127.0.0.1/nuevo/");
         Run(connection, "INSERT INTO Parametros VALUES (?, ?, ?)", 4, "UrlDelSitio", "http://127.0.0.1/viejo/");
         // The template folder is stored with a trailing slash; the first test expects index.html
         // to be read from here.
         Run(connection, "INSERT INTO Parametros VALUES (?, ?, ?)", 5, "PathPlantillas", folder + "/");
         // The value is text; the first test turns it into the template id with short.Parse.
         Run(connection, "INSERT INTO Parametros VALUES (?, ?, ?)", 6, "TEMPLATE_INDEX", "3");
         Run(connection, "INSERT INTO Templates VALUES (?, ?, ?, ?)", 3, "Index", "Inicio del sitio", "index.html");
      }
   }

   public void Dispose( )
   {
      Directory.Delete(folder, true);
   }

   /// <summary>
   /// Binds each value as a positional parameter in the order given, matching the ? placeholders;
   /// with no values the SQL, even several statements, runs as written.
   /// </summary>
   private static void Run( SqliteConnection connection, string sql, params object[] values )
   {
      using ( SqliteCommand command = new SqliteCommand(sql, connection) )
      {
         foreach ( object value in values )
         {
            command.Parameters.Add(new SqliteParameter { Value = value });
         }
         command.ExecuteNonQuery();
      }
   }

   [Fact]
   public void LoadsIndexTemplateAsThePageDoes()
   {
      // This test passes an explicit context, so it loads the data stores before the calls and
      // closes the connections afterwards.
      IGxContext context = new GxContext();
      DataStoreUtil.LoadDataStores(context);
      string id, html;
      SdtSDTTemplate template;
      // Chain as a page runs it: TEMPLATE_INDEX gives "3", id 3 gives the template with path
      // index.html, and that path gives the file's contents.
      new getparametro(context).execute("TEMPLATE_INDEX", out id);
      new gettemplate(context).execute(short.Parse(id), out template);
      new utilloadtemplate(context).execute(template.gxTpr_Templatepath, out html);
      context.CloseConnections();
      Assert.Equal("<a href=\"%%UrlDelSitio%%\">", html);
   }

   [Fact]
   public void ParameterIsTheRowOfHighestParIdOrEmpty()
   {
      string value, missing;
      new getparametro().execute("UrlDelSitio", out value);
      // An unknown name yields an empty string, not null.
      new getparametro().execute("Falta", out missing);
      Assert.Equal("http://127.0.0.1/nuevo/", value);
      Assert.Equal("", missing);
   }

   [Fact]
   public void TemplateIsReadByIdOrEmpty()
   {
      SdtSDTTemplate template, missing;
      new gettemplate().execute(3, out template);
      // No template has id 8; the result is an object with zero and empty fields, not null.
      new gettemplate().execute(8, out missing);
      Assert.Equal(new object[] {(short)3, "Index", "Inicio del sitio", "index.html"}, new object[] {template.gxTpr_Templateid, template.gxTpr_Templatenombre, template.gxTpr_Templatedescripcion, template.gxTpr_Templatepath});
      Assert.Equal(new object[] {(short)0, "", "", ""}, new object[] {missing.gxTpr_Templateid, missing.gxTpr_Templatenombre, missing.gxTpr_Templatedescripcion, missing.gxTpr_Templatepath});
   }

   [Fact]
   public void StaticDataSectorHoldsUrlDelSitio()
   {
      // Passed as null by ref; replacestaticdata supplies the sector.
      SdtTemplateSector sector = null;
      new replacestaticdata().execute(ref sector);
      // The collection is indexed from 1, so Item(1) is its only tag.
      SdtTemplateTag tag = (SdtTemplateTag)sector.gxTpr_Header.gxTpr_Tags.Item(1);
      Assert.Equal(1, sector.gxTpr_Header.gxTpr_Tags.Count);
      Assert.Equal("UrlDelSitio=http://127.0.0.1/nuevo/", tag.gxTpr_Name + "=" + tag.gxTpr_Value);
   }
}
