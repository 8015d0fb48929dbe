// Stand-in for the crash-report and pay-log servers the game posts to: a small HTTP receiver on
// 127.0.0.1 at a given port (System.Net.HttpListener). It answers every request with 200 "ok" and
// keeps each request body per path, in memory and, when a folder is given, as files in it.
// Used by the host and the tests; the game reaches it when REPORT_SERVER_BASE names its address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Services
{
    public sealed class ReportServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, List<string>> bodies = new Dictionary<string, List<string>>();
        private readonly string folder;
        private Thread thread;
        private int saved;

        /// <param name="port">port on 127.0.0.1; 0 picks a free one</param>
        /// <param name="folder">where to write each body as a file too; null keeps them in memory only</param>
        public ReportServer(int port, string folder = null)
        {
            Port = port > 0 ? port : FreePort();
            this.folder = folder;
            listener.Prefixes.Add(BaseUrl + "/");
        }

        public int Port { get; private set; }

        /// <summary>http://127.0.0.1:PORT, the value for REPORT_SERVER_BASE.</summary>
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

        public ReportServer Start()
        {
            if (folder != null) Directory.CreateDirectory(folder);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "ReportServer:" + Port };
            thread.Start();
            return this;
        }

        public void Stop()
        {
            if (!listener.IsListening) return;
            listener.Stop();
            listener.Close();
            if (thread != null) thread.Join(2000);
        }

        public void Dispose() { Stop(); }

        /// <summary>The bodies received at a path such as "/crash/report", oldest first.</summary>
        public List<string> Bodies(string path)
        {
            lock (bodies)
            {
                List<string> list;
                return bodies.TryGetValue(path, out list) ? new List<string>(list) : new List<string>();
            }
        }

        /// <summary>Waits until the path holds at least count bodies; false if the time runs out.</summary>
        public bool WaitFor(string path, int count, int timeoutMs)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (bodies)
            {
                while (true)
                {
                    List<string> list;
                    if (bodies.TryGetValue(path, out list) && list.Count >= count) return true;
                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return false;
                    Monitor.Wait(bodies, left);
                }
            }
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }   // stopped
                try { Handle(context); }
                catch (Exception) { /* a broken request only loses itself */ }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string body;
            var encoding = context.Request.ContentEncoding ?? Encoding.UTF8;
            using (var reader = new StreamReader(context.Request.InputStream, encoding))
                body = reader.ReadToEnd();

            lock (bodies)
            {
                List<string> list;
                if (!bodies.TryGetValue(path, out list)) bodies[path] = list = new List<string>();
                list.Add(body);
                if (folder != null)
                {
                    string name = path.Trim('/').Replace('/', '_');
                    File.WriteAllText(Path.Combine(folder, (name.Length > 0 ? name : "root") + "_" + (++saved).ToString("D4") + ".txt"), body);
                }
                Monitor.PulseAll(bodies);
            }

            byte[] answer = Encoding.UTF8.GetBytes("ok");
            context.Response.StatusCode = 200;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
    }
}
