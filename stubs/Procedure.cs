// Stand-in for the GeneXus .NET runtime (GeneXus.Procedure), written from this project's calls:
// the base classes of the generated procedures and of the web page.
using System;
using System.Globalization;
using System.Threading;
using System.Web;
using GeneXus.Application;

namespace GeneXus.Procedure
{
   public class GXProcedure
   {
      protected IGxContext context ;
      protected bool IsMain ;

      public virtual void initialize( )
      {
      }

      public virtual void cleanup( )
      {
      }

      protected void exitApplication( )
      {
      }

      /// <summary>
      /// Wraps a callback so that it runs under the culture of the thread that queued it.
      /// </summary>
      protected WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = Thread.CurrentThread.CurrentCulture;
         CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
         return delegate( object state )
         {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            callback(state);
         };
      }
   }

   /// <summary>
   /// A page: ASP.NET makes it with its parameterless constructor and hands it each request.
   /// </summary>
   public abstract class GXWebProcedure : GXProcedure, IHttpHandler
   {
      private string[] webParms ;
      private int nextParm ;

      public bool IsReusable
      {
         get { return false; }
      }

      public void ProcessRequest( HttpContext httpContext )
      {
         string query = httpContext.Request.Url.Query;
         webParms = query.Length > 1 ? query.Substring(1).Split(',') : new string[0];
         nextParm = 0;
         webExecute();
      }

      public abstract void webExecute( );

      /// <summary>
      /// The next comma-separated parameter of the query string, "" when there is none.
      /// </summary>
      protected string GetNextPar( )
      {
         if ( webParms == null || nextParm >= webParms.Length )
         {
            return "";
         }
         return HttpUtility.UrlDecode(webParms[nextParm++]);
      }
   }
}
