/*
 * PageServer serves one page from an HttpListener on a free loopback port, handling requests on a
 * background thread until it is disposed. The tests check that tl_utildesarmaurl splits a URL into
 * protocol, host, port, path and extension. They also check that tl_utilurlget returns code 0 with
 * the body on success, the HTTP status with empty content on an error, and a non-zero code with
 * empty content when nothing listens.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GeneXus.Programs;
using Xunit;

/// <summary>
/// A server on 127.0.0.1 that answers /page.html with its body and any other path with 404.
/// </summary>
sealed class PageServer : IDisposable
{
   private HttpListener listener = new HttpListener();

   public PageServer(string body)
   {
      Port = FreePort();
      // The listener is started on the port just probed, so Port is valid once the constructor
      // returns.
      listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
      listener.Start();
      // A background thread does not keep the test process alive; Close in Dispose makes
      // GetContext throw, and the empty catch ends the loop.
      new Thread(delegate()
      {
         try
         {
            while ( true )
            {
               HttpListenerContext request = listener.GetContext();
               bool found = request.Request.Url.AbsolutePath == "/page.html";
               byte[] data = Encoding.UTF8.GetBytes(found ? body : "missing");
               request.Response.StatusCode = found ? 200 : 404;
               request.Response.OutputStream.Write(data, 0, data.Length);
               request.Response.Close();
            }
         }
         catch ( Exception )
         {
         }
      }) { IsBackground = true }.Start();
   }

   public int Port { get; private set; }

   /// <summary>
   /// A port that nothing listens on.
   /// </summary>
   public static int FreePort()
   {
      // Binding port 0 lets the system pick an unused port; the probe stops right away, so the
      // port is left unbound.
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      return port;
   }

   public void Dispose()
   {
      listener.Close();
   }
}

public class UrlTests
{
   /// <summary>
   /// Default ports come from the protocol, 80 or 443; an empty path becomes "/"; the input is
   /// trimmed; a colon inside the path is not a port; the extension is empty when a query follows.
   /// </summary>
   [Theory]
   [InlineData("http://127.0.0.1:8080/a/b.html", "http", "127.0.0.1", 8080, "/a/b.html", "html")]
   [InlineData(" https://host/x?y=1 ", "https", "host", 443, "/x?y=1", "")]
   [InlineData("http://host", "http", "host", 80, "/", "")]
   [InlineData("http://host/a:b.html", "http", "host", 80, "/a:b.html", "html")]
   [InlineData("https://host:8443", "https", "host", 8443, "/", "")]
   [InlineData("host/p.aspx", "", "host", 80, "/p.aspx", "aspx")]
   public void SplitsUrl(string url, string protocol, string host, int port, string path, string extension)
   {
      string[] got = new string[4];
      int gotPort;
      new tl_utildesarmaurl().execute(url, out got[0], out got[1], out gotPort, out got[2], out got[3]);
      Assert.Equal(new object[] {protocol, host, port, path, extension}, new object[] {got[0], got[1], gotPort, got[2], got[3]});
   }

   [Fact]
   public void GetsBodyOrErrorCode()
   {
      short code;
      string content;
      using ( PageServer server = new PageServer("<p>served</p>") )
      {
         new tl_utilurlget().execute("http://127.0.0.1:" + server.Port + "/page.html", out code, out content);
         Assert.Equal("0 <p>served</p>", code + " " + content);
         new tl_utilurlget().execute("http://127.0.0.1:" + server.Port + "/other", out code, out content);
         // The server sends "missing" with the 404, yet the content comes back empty.
         Assert.Equal("404 ", code + " " + content);
      }
      new tl_utilurlget().execute("http://127.0.0.1:" + PageServer.FreePort() + "/page.html", out code, out content);
      Assert.NotEqual(0, code);
      Assert.Equal("", content);
   }
}
