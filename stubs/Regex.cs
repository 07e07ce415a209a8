// Stand-in for the GeneXus .NET runtime (GeneXus.Utils), written from this project's calls:
// regular expressions, handed on to System.Text.RegularExpressions.
using System.Text.RegularExpressions;

namespace GeneXus.Utils
{
   public class GxRegex
   {
      public static bool IsMatch( string input, string pattern )
      {
         return Regex.IsMatch(input ?? "", pattern);
      }

      public static string Replace( string input, string pattern, string replacement )
      {
         return Regex.Replace(input ?? "", pattern, replacement);
      }

      /// <summary>
      /// Every match of pattern in input, as GxRegexMatch items.
      /// </summary>
      public static GxUnknownObjectCollection Matches( string input, string pattern )
      {
         GxUnknownObjectCollection matches = new GxUnknownObjectCollection();
         foreach ( Match m in Regex.Matches(input ?? "", pattern) )
         {
            matches.Add(new GxRegexMatch(m), 0);
         }
         return matches;
      }
   }

   public class GxRegexMatch
   {
      public GxRegexMatch( )
      {
         Groups = new GxSimpleCollection();
      }

      public GxRegexMatch( Match m )
      {
         Groups = new GxSimpleCollection();
         for ( int i = 1; i < m.Groups.Count; i++ )
         {
            Groups.Add(m.Groups[i].Value, 0);
         }
      }

      /// <summary>
      /// The capture groups, from the first; the whole match is not among them.
      /// </summary>
      public GxSimpleCollection Groups { get; private set; }
   }
}
