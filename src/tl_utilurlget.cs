/*
 * Fetches a URL with an HTTP GET and returns the client's error code and, on success, the response
 * body as text. executePrivate splits the URL with tl_utildesarmaurl into protocol, host, port and
 * path. It then sets up the GxHttpClient created in initialize, choosing the port and secure mode
 * from the protocol, and sends the request. The content stays empty when the error code is
 * nonzero.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.GenericDataStores;
using GeneXus.Data.NTier;
using GeneXus.Http.Client;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   public class tl_utilurlget : GXProcedure
   {
      public tl_utilurlget( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusXEv2");
      }

      public tl_utilurlget( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// errCode and content are reset before the call, so a failed request returns content as "".
      /// </summary>
      public void execute( string aP0_Url ,
                           out short aP1_errCode ,
                           out string aP2_content )
      {
         this.AV16Url = aP0_Url;
         this.AV10errCode = 0 ;
         this.AV9content = "" ;
         initialize();
         executePrivate();
         aP1_errCode=this.AV10errCode;
         aP2_content=this.AV9content;
      }

      public string executeUdp( string aP0_Url ,
                                out short aP1_errCode )
      {
         this.AV16Url = aP0_Url;
         this.AV10errCode = 0 ;
         this.AV9content = "" ;
         initialize();
         executePrivate();
         aP1_errCode=this.AV10errCode;
         aP2_content=this.AV9content;
         return AV9content ;
      }

      /// <summary>
      /// Runs the request on a thread pool worker with its own context. The out values are read
      /// from this instance, not from the worker, right after queueing.
      /// </summary>
      public void executeSubmit( string aP0_Url ,
                                 out short aP1_errCode ,
                                 out string aP2_content )
      {
         tl_utilurlget objtl_utilurlget;
         objtl_utilurlget = new tl_utilurlget();
         objtl_utilurlget.AV16Url = aP0_Url;
         objtl_utilurlget.AV10errCode = 0 ;
         objtl_utilurlget.AV9content = "" ;
         objtl_utilurlget.context.SetSubmitInitialConfig(context);
         objtl_utilurlget.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objtl_utilurlget);
         aP1_errCode=this.AV10errCode;
         aP2_content=this.AV9content;
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((tl_utilurlget)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Only the protocol, host, port and path parts are used to build the request below.
         new tl_utildesarmaurl(context ).execute( AV16Url, out  AV15protocolo, out  AV12host, out  AV14port, out  AV8contenido, out  AV11extension) ;
         AV13httpClient.Host = AV12host;
         // Only a protocol equal to "https" enables Secure. Any other value, including an empty
         // one, takes the plain branch.
         if ( StringUtil.StrCmp(AV15protocolo, "https") == 0 )
         {
            AV13httpClient.Secure = 1;
            // A parsed port of 0 is treated as none given, so the scheme default is used. Example:
            // https with port 0 gives 443, and http with port 8080 keeps 8080.
            if ( AV14port == 0 )
            {
               AV13httpClient.Port = 443;
            }
            else
            {
               AV13httpClient.Port = AV14port;
            }
         }
         else
         {
            if ( AV14port == 0 )
            {
               AV13httpClient.Port = 80;
            }
            else
            {
               AV13httpClient.Port = AV14port;
            }
         }
         // AV8contenido is the path passed to Execute; the GET goes to the host and port set
         // above.
         AV13httpClient.Execute("GET", AV8contenido);
         AV10errCode = AV13httpClient.ErrCode;
         // The body is read only when ErrCode is 0; otherwise content keeps its initial "".
         if ( AV10errCode == 0 )
         {
            AV9content = AV13httpClient.ToString();
         }
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         AV15protocolo = "";
         AV12host = "";
         AV8contenido = "";
         AV11extension = "";
         // A new client is created on each run, so host, port and Secure settings do not carry
         // over between calls.
         AV13httpClient = new GxHttpClient( context);
         context.Gx_err = 0;
      }

      private short AV10errCode ;
      private int AV14port ;
      private string AV15protocolo ;
      private string AV12host ;
      private string AV8contenido ;
      private string AV11extension ;
      private string AV9content ;
      private string AV16Url ;
      private short aP1_errCode ;
      private string aP2_content ;
      private GxHttpClient AV13httpClient ;
   }

}
