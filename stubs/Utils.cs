// Stand-in for the GeneXus .NET runtime (GeneXus.Utils), written from this project's calls:
// string, number and URL helpers. Positions are 1-based, as in GeneXus.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GeneXus.Utils
{
   public class StringUtil
   {
      public static string Trim( string s )
      {
         return s == null ? "" : s.Trim(' ');
      }

      public static string RTrim( string s )
      {
         return s == null ? "" : s.TrimEnd(' ');
      }

      public static string Upper( string s )
      {
         return s == null ? "" : s.ToUpper();
      }

      public static int Len( string s )
      {
         return s == null ? 0 : s.Length;
      }

      /// <summary>
      /// The part of s from position from (1-based), at most len characters, clipped at the end.
      /// </summary>
      public static string Substring( string s, int from, int len )
      {
         if ( s == null || len <= 0 || from > s.Length )
         {
            return "";
         }
         if ( from < 1 )
         {
            len += from - 1;
            from = 1;
         }
         return len <= 0 ? "" : s.Substring(from - 1, Math.Min(len, s.Length - from + 1));
      }

      /// <summary>
      /// The 1-based position of sub in s at or after from, or 0 when it is not there or is empty.
      /// </summary>
      public static int StringSearch( string s, string sub, int from )
      {
         if ( string.IsNullOrEmpty(s) || string.IsNullOrEmpty(sub) || from > s.Length )
         {
            return 0;
         }
         return s.IndexOf(sub, Math.Max(from, 1) - 1, StringComparison.Ordinal) + 1;
      }

      /// <summary>
      /// The 1-based position of the last sub in s that starts at or before from (-1: the end).
      /// </summary>
      public static int StringSearchRev( string s, string sub, int from )
      {
         if ( string.IsNullOrEmpty(s) || string.IsNullOrEmpty(sub) )
         {
            return 0;
         }
         int start = ( from < 1 || from > s.Length ) ? s.Length - 1 : from - 1;
         return s.LastIndexOf(sub, start, StringComparison.Ordinal) + 1;
      }

      public static string StringReplace( string s, string oldValue, string newValue )
      {
         if ( string.IsNullOrEmpty(s) || string.IsNullOrEmpty(oldValue) )
         {
            return s ?? "";
         }
         return s.Replace(oldValue, newValue ?? "");
      }

      /// <summary>
      /// Compares two strings ordinally, trailing blanks left out.
      /// </summary>
      public static int StrCmp( string a, string b )
      {
         return Math.Sign(string.CompareOrdinal(RTrim(a), RTrim(b)));
      }

      public static string Chr( int code )
      {
         return ((char)code).ToString();
      }

      public static string NewLine( )
      {
         return Environment.NewLine;
      }

      public static string PadL( string s, int len, string fill )
      {
         return (s ?? "").PadLeft(len, fill[0]);
      }

      public static string PadR( string s, int len, string fill )
      {
         return (s ?? "").PadRight(len, fill[0]);
      }

      /// <summary>
      /// The number right-aligned in len characters with dec decimals.
      /// </summary>
      public static string Str( decimal n, int len, int dec )
      {
         return Math.Round(n, dec).ToString("F" + dec, CultureInfo.InvariantCulture).PadLeft(len);
      }
   }

   public class NumberUtil
   {
      /// <summary>
      /// The number at the start of s (blanks skipped), 0 when there is none.
      /// </summary>
      public static decimal Val( string s, string decimalPoint )
      {
         Match m = Regex.Match(s ?? "", @"^\s*[-+]?(\d+(" + Regex.Escape(decimalPoint) + @"\d*)?|" + Regex.Escape(decimalPoint) + @"\d+)");
         if ( !m.Success )
         {
            return 0;
         }
         NumberFormatInfo format = new NumberFormatInfo();
         format.NumberDecimalSeparator = decimalPoint;
         return decimal.Parse(m.Value.Trim(), NumberStyles.Number, format);
      }
   }

   public class GXUtil
   {
      public static string UrlEncode( string s )
      {
         return Uri.EscapeDataString(s ?? "");
      }

      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }
}
