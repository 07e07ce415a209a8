// Stand-in for the GeneXus .NET runtime (GeneXus.Http.Server, GeneXus.Http.Client), written from
// this project's calls: the response of the current request, and an HTTP client on System.Net.
using System;
using System.IO;
using System.Net;
using System.Web;
using GeneXus.Application;

namespace GeneXus.Http.Server
{
   /// <summary>
   /// The response of the request that the context serves.
   /// </summary>
   public class GxHttpResponse
   {
      public GxHttpResponse( IGxContext context )
      {
      }

      public void AppendHeader( string name, string value )
      {
         HttpContext.Current.Response.AppendHeader(name, value);
      }

      public void AddString( string s )
      {
         HttpContext.Current.Response.Write(s);
      }
   }
}

namespace GeneXus.Http.Client
{
   public class GxHttpClient
   {
      private string body = "";

      public GxHttpClient( IGxContext context )
      {
      }

      public string Host { get; set; }

      public int Port { get; set; }

      /// <summary>
      /// 1 sends the request over https.
      /// </summary>
      public int Secure { get; set; }

      /// <summary>
      /// 0 after a 2xx answer; the status code after another answer, 1 when there was no answer.
      /// </summary>
      public short ErrCode { get; private set; }

      public void Execute( string method, string path )
      {
         body = "";
         ErrCode = 0;
         UriBuilder uri = new UriBuilder(Secure == 1 ? "https" : "http", Host, Port);
         string[] pathAndQuery = (path ?? "").Split(new char[] {'?'}, 2);
         uri.Path = pathAndQuery[0];
         uri.Query = pathAndQuery.Length > 1 ? pathAndQuery[1] : "";
         HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri.Uri);
         request.Method = method;
         try
         {
            using ( HttpWebResponse response = (HttpWebResponse)request.GetResponse() )
            {
               body = new StreamReader(response.GetResponseStream()).ReadToEnd();
            }
         }
         catch ( WebException e )
         {
            HttpWebResponse response = e.Response as HttpWebResponse;
            ErrCode = response != null ? (short)response.StatusCode : (short)1;
            if ( response != null )
            {
               body = new StreamReader(response.GetResponseStream()).ReadToEnd();
               response.Close();
            }
         }
      }

      /// <summary>
      /// The body of the last answer.
      /// </summary>
      public override string ToString( )
      {
         return body;
      }
   }
}
