// Stand-in for the web host (IIS; Debian's xsp4 does not start on Mono 6.8). Not a web server of its own: it
// listens with HttpListener and hands each request to System.Web's HttpRuntime, which does all the rest.
// Run with mono, MONO_PATH set to this program's folder: WebServer.exe <site folder> <port>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

public class Host : MarshalByRefObject
{
    public static void Main(string[] args)
    {
        var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Path.GetFullPath(args[0]));
        host.Serve(int.Parse(args[1]));
    }

    public void Serve(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("Web host stand-in on http://127.0.0.1:" + port + "/");
        while (true)
        {
            var context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(state => HttpRuntime.ProcessRequest(new Worker(context)));
        }
    }
}

class Worker : SimpleWorkerRequest
{
    readonly HttpListenerContext context;
    readonly byte[] body;

    public Worker(HttpListenerContext context) : base("", context.Request.Url.Query.TrimStart('?'), null)
    {
        this.context = context;
        var buffer = new MemoryStream();
        // The whole body is read into memory before the request is handed on, where IIS can stream
        // it.
        context.Request.InputStream.CopyTo(buffer);
        body = buffer.ToArray();
    }

    public override string GetHttpVerbName() { return context.Request.HttpMethod; }
    public override string GetFilePath() { return context.Request.Url.AbsolutePath; }
    public override string GetUriPath() { return context.Request.Url.AbsolutePath; }
    public override string GetRawUrl() { return context.Request.RawUrl; }
    /// <summary>
    /// Path info is always empty, so /a.aspx/b is taken as a file path of its own, where IIS passes
    /// /b as path info.
    /// </summary>
    public override string GetPathInfo() { return ""; }
    public override string GetFilePathTranslated() { return Path.Combine(HttpRuntime.AppDomainAppPath, GetFilePath().TrimStart('/')); }
    public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
    public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
    public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }

    public override string[][] GetUnknownRequestHeaders()
    {
        return context.Request.Headers.AllKeys.Where(name => GetKnownRequestHeaderIndex(name) < 0)
            .Select(name => new[] { name, context.Request.Headers[name] }).ToArray();
    }

    public override byte[] GetPreloadedEntityBody() { return body; }
    public override bool IsEntireEntityBodyIsPreloaded() { return true; }

    public override void SendStatus(int statusCode, string statusDescription)
    {
        context.Response.StatusCode = statusCode;
        context.Response.StatusDescription = statusDescription;
    }

    public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }

    public override void SendUnknownResponseHeader(string name, string value)
    {
        if (name == "Content-Type") context.Response.ContentType = value;
        else if (name == "Content-Length") context.Response.ContentLength64 = long.Parse(value);
        else context.Response.AppendHeader(name, value);
    }

    public override void SendResponseFromMemory(byte[] data, int length) { context.Response.OutputStream.Write(data, 0, length); }

    public override void SendResponseFromFile(string filename, long offset, long length)
    {
        var bytes = File.ReadAllBytes(filename);
        context.Response.OutputStream.Write(bytes, (int)offset, length < 0 ? bytes.Length - (int)offset : (int)length);
    }

    public override void EndOfRequest() { context.Response.Close(); }
}
