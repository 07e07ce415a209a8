// Stand-in for the GeneXus .NET runtime (GeneXus.Utils), written from this project's calls:
// a file on disk.
namespace GeneXus.Utils
{
   /// <summary>
   /// A file named by Source, relative to the base folder unless it is rooted.
   /// </summary>
   public class GxFile
   {
      private string baseFolder ;

      public GxFile( string baseFolder )
      {
         this.baseFolder = baseFolder ?? "";
      }

      public string Source { get; set; }

      public bool Exists( )
      {
         return System.IO.File.Exists(System.IO.Path.Combine(baseFolder, Source ?? ""));
      }
   }
}
