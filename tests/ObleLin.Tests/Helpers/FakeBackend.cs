/*
 * Serves HTTP on a loopback port chosen at construction and answers every request, whatever its
 * path or method, with Status and Body as they stand at that moment. Before answering, it stores
 * the request's method, query, content type and body in the Last fields. The serving loop runs on
 * the thread pool; tests set the answer before a call and read the Last fields once the call
 * returns. Dispose closes the listener, which makes the waiting GetContext throw and ends the
 * loop.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ObleLin.Tests.Helpers
{
    /// <summary>
    /// An HttpListener on 127.0.0.1 that records the last request and answers with the status and
    /// body the test sets.
    /// </summary>
    public sealed class FakeBackend : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public int Status = 200;
        public string Body = "{}";
        /// <summary>
        /// Overwritten on each request, so they describe only the most recent one.
        /// </summary>
        public string LastMethod, LastQuery, LastContentType, LastBody;

        public FakeBackend()
        {
            Url = string.Format("http://127.0.0.1:{0}/", FreePort());
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(() => Serve());
        }

        public string Url { get; }

        public static int FreePort()
        {
            // Binding to port 0 makes the system pick an unused port; the probe is stopped again
            // so the caller can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                LastMethod = context.Request.HttpMethod;
                // The leading "?" is removed, so tests compare against a bare "a=b&c=d" string.
                LastQuery = context.Request.Url.Query.TrimStart('?');
                LastContentType = context.Request.ContentType;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    LastBody = reader.ReadToEnd();
                var bytes = Encoding.UTF8.GetBytes(Body);
                context.Response.StatusCode = Status;
                // The length is set before writing so the client knows where the body ends; Close
                // then completes the response.
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
