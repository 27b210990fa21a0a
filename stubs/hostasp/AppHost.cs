// Stand-in for the outside library hostasp (not served here): hosts an ASP.NET application
// in-process. HostAndSetup creates the application's AppDomain over the web folder through
// System.Web's ApplicationHost (the folder's bin/ must hold this assembly), and an HttpListener on
// localhost inside that domain hands each request to HttpRuntime.ProcessRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace hostasp
{
    public class AppHost : MarshalByRefObject
    {
        private HttpListener listener;
        private string virtualDir;

        /// <summary>
        /// Hosts the application T of physicalPath under virtualDir on http://localhost:port/.
        /// </summary>
        public static AppHost HostAndSetup<T>(string virtualDir, string physicalPath, int port) where T : HttpApplication
        {
            AppHost host = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), virtualDir, Path.GetFullPath(physicalPath));
            host.Start(virtualDir, port);
            return host;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Start(string virtualDir, int port)
        {
            this.virtualDir = virtualDir.EndsWith("/") ? virtualDir : virtualDir + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://localhost:{0}{1}", port, this.virtualDir));
            listener.Start();
            new Thread(Annehmen) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops serving; the port is free again.
        /// </summary>
        public void Close()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        private void Annehmen()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = l.GetContext();
                }
                catch
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => HttpRuntime.ProcessRequest(new ListenerWorkerRequest(ctx, virtualDir)));
            }
        }
    }

    /// <summary>
    /// One request of the HttpListener as System.Web's HttpWorkerRequest.
    /// </summary>
    internal class ListenerWorkerRequest : HttpWorkerRequest
    {
        private readonly HttpListenerContext ctx;
        private readonly string appPath;
        private readonly MemoryStream antwort = new MemoryStream();
        private readonly byte[] body;
        private bool headersGesendet;

        public ListenerWorkerRequest(HttpListenerContext ctx, string virtualDir)
        {
            this.ctx = ctx;
            appPath = virtualDir.Length > 1 ? virtualDir.TrimEnd('/') : "/";
            using (MemoryStream ms = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
        }

        public override string GetUriPath() { return ctx.Request.Url.AbsolutePath; }
        public override string GetQueryString() { return ctx.Request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return ctx.Request.RawUrl; }
        public override string GetHttpVerbName() { return ctx.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + ctx.Request.ProtocolVersion; }
        public override string GetRemoteAddress() { return ctx.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return ctx.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return ctx.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return ctx.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return ctx.Request.Url.Host; }
        public override string GetAppPath() { return appPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetFilePathTranslated() { return MapPath(GetFilePath()); }
        public override string GetPathInfo() { return ""; }
        public override bool IsSecure() { return false; }

        public override string MapPath(string virtualPath)
        {
            string rel = virtualPath.StartsWith(appPath) ? virtualPath.Substring(appPath.Length) : virtualPath;
            return Path.Combine(HttpRuntime.AppDomainAppPath, rel.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index)
        {
            return ctx.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return ctx.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> liste = new List<string[]>();
            foreach (string name in ctx.Request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0)
                    liste.Add(new[] { name, ctx.Request.Headers[name] });
            return liste.ToArray();
        }

        public override string GetServerVariable(string name)
        {
            switch (name)
            {
                case "HTTPS": return "off";
                case "SERVER_SOFTWARE": return "hostasp";
                default: return null;
            }
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            ctx.Response.StatusCode = statusCode;
            ctx.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (headersGesendet)
                return;
            if (name == "Content-Length")
                return;
            if (name == "Content-Type")
                ctx.Response.ContentType = value;
            else if (name == "Location")
                ctx.Response.RedirectLocation = value;
            else
                ctx.Response.AddHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            antwort.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream fs = File.OpenRead(filename))
                SendResponseFromStream(fs, offset, length);
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            using (FileStream fs = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read))
                SendResponseFromStream(fs, offset, length);
        }

        private void SendResponseFromStream(Stream s, long offset, long length)
        {
            s.Seek(offset, SeekOrigin.Begin);
            byte[] buffer = new byte[length < 0 ? s.Length - offset : length];
            int n = s.Read(buffer, 0, buffer.Length);
            antwort.Write(buffer, 0, n);
        }

        public override void FlushResponse(bool finalFlush)
        {
            if (!finalFlush)
                return;
            headersGesendet = true;
            ctx.Response.ContentLength64 = antwort.Length;
            antwort.WriteTo(ctx.Response.OutputStream);
        }

        public override void EndOfRequest()
        {
            try
            {
                ctx.Response.OutputStream.Close();
            }
            catch
            {
            }
        }

        public override void CloseConnection()
        {
        }
    }
}
