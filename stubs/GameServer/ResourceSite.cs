// Stand-in for the game's resource web site (the client's ResourceSite): answers forceup, versionInfo and serverlist
// (under any path prefix) so the boot passes, and takes crash/exception reports (REPORT_SITE) without keeping them.
using System;
using System.Net;
using System.Text;
using System.Threading;

sealed class ResourceSite
{
    readonly HttpListener m_listener = new HttpListener();
    readonly int m_tcpPort, m_version;

    public ResourceSite(int port, int tcpPort, int version)
    {
        m_tcpPort = tcpPort;
        m_version = version;
        m_listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        m_listener.Start();
        new Thread(Serve) { IsBackground = true, Name = "ResourceSite" }.Start();
    }

    public void Stop() => m_listener.Close();

    void Serve()
    {
        while (m_listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = m_listener.GetContext(); }
            catch (Exception) { return; }   // stopped
            string path = ctx.Request.Url.AbsolutePath;
            string body = Answer(ctx.Request.HttpMethod, path);
            Console.WriteLine($"http {ctx.Request.HttpMethod} {path} -> {(body == null ? "404" : "200")}");
            byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
            ctx.Response.StatusCode = body == null ? 404 : 200;
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }

    string Answer(string method, string path)
    {
        if (method == "POST" && (path.EndsWith("/clientcrash") || path.EndsWith("/clientexception"))) return "";
        if (method != "GET") return null;
        // "<version>;<download site>" has fewer than 3 fields: no forced update
        if (path.Contains("/forceup/")) return "1;none";
        // one patch line "<name>:<id>" whose id is the client's own version: nothing to download
        if (path.EndsWith("/versionInfo")) return $"standin:{m_version}\n";
        // port+address+name+identifier+status(1 = low load)+group
        if (path.EndsWith("/serverlist")) return $"{m_tcpPort}+127.0.0.1+Local+local1+1+0";
        return null;
    }
}
