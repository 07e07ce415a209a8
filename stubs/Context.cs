// Stand-in for the GeneXus .NET runtime (GeneXus.Application), written from this project's calls:
// the context every procedure runs in. Inside a request it serves HttpContext.Current.
using System;
using System.Collections.Generic;
using System.Web;
using GeneXus.Data.NTier;

namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      string wjLoc { get; set; }
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext callerContext );
      void CloseConnections( );
      IGxDataStore GetDataStore( string name );
      void AddDataStore( IGxDataStore dataStore );
      bool isAjaxRequest( );
      string GetPhysicalPath( );
      string GetCookie( string name );
      short SetCookie( string name, string value, string path, DateTime expires, string domain, int secure );
      void Redirect( string url );
   }

   public class GxContext : IGxContext
   {
      private Dictionary<string, IGxDataStore> dataStores = new Dictionary<string, IGxDataStore>(StringComparer.OrdinalIgnoreCase);
      private Dictionary<string, string> cookies = new Dictionary<string, string>();

      public short Gx_err { get; set; }

      public string wjLoc { get; set; } = "";

      /// <summary>
      /// No page here draws with a theme, so the name is not kept.
      /// </summary>
      public void SetDefaultTheme( string theme )
      {
      }

      /// <summary>
      /// A submitted copy of a procedure gets stores of its own on the caller's databases.
      /// </summary>
      public void SetSubmitInitialConfig( IGxContext callerContext )
      {
         IGxDataStore callerStore = callerContext.GetDataStore("Default");
         if ( callerStore != null )
         {
            AddDataStore(new GxDataStore(callerStore.Name, callerStore.ConnectionString));
         }
      }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore dataStore in dataStores.Values )
         {
            dataStore.Close();
         }
      }

      public IGxDataStore GetDataStore( string name )
      {
         IGxDataStore dataStore;
         dataStores.TryGetValue(name, out dataStore);
         return dataStore;
      }

      public void AddDataStore( IGxDataStore dataStore )
      {
         dataStores[dataStore.Name] = dataStore;
      }

      public bool isAjaxRequest( )
      {
         HttpContext httpContext = HttpContext.Current;
         return httpContext != null && httpContext.Request.Headers["X-Requested-With"] == "XMLHttpRequest";
      }

      public string GetPhysicalPath( )
      {
         return HttpContext.Current != null ? HttpRuntime.AppDomainAppPath : AppDomain.CurrentDomain.BaseDirectory;
      }

      public string GetCookie( string name )
      {
         string value;
         if ( cookies.TryGetValue(name, out value) )
         {
            return value;
         }
         HttpCookie cookie = HttpContext.Current != null ? HttpContext.Current.Request.Cookies[name] : null;
         return cookie != null ? cookie.Value : "";
      }

      public short SetCookie( string name, string value, string path, DateTime expires, string domain, int secure )
      {
         cookies[name] = value;
         if ( HttpContext.Current != null )
         {
            HttpCookie cookie = new HttpCookie(name, value);
            cookie.Path = string.IsNullOrEmpty(path) ? "/" : path;
            if ( expires != DateTime.MinValue )
            {
               cookie.Expires = expires;
            }
            if ( !string.IsNullOrEmpty(domain) )
            {
               cookie.Domain = domain;
            }
            cookie.Secure = secure != 0;
            cookie.HttpOnly = true;
            HttpContext.Current.Response.Cookies.Add(cookie);
         }
         return 0;
      }

      public void Redirect( string url )
      {
         if ( HttpContext.Current != null )
         {
            HttpContext.Current.Response.Redirect(url, false);
         }
      }
   }
}
