/*
 * Accepts TCP connections on a loopback port picked by the system, reads each request's header
 * lines up to the blank line, and answers with a fixed 407 response that also closes the
 * connection. One background loop serves clients one at a time until Stop makes AcceptTcpClient
 * throw.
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
    /// A proxy on 127.0.0.1 that answers every request with 407, as one does whose login fails.
    /// </summary>
    public sealed class RefusingProxy : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public RefusingProxy()
        {
            listener.Start();
            Task.Run(() => Serve());
        }

        public string Url
        {
            // The port is read from the bound endpoint, since the listener asked for port 0.
            get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        void Serve()
        {
            var answer = Encoding.ASCII.GetBytes("HTTP/1.1 407 Proxy Authentication Required\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
            while (true)
            {
                try
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var reader = new StreamReader(stream);
                        // Reads up to the blank line that ends the headers, or to the end of the
                        // stream, where ReadLine gives null; any request body is left unread.
                        while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                        stream.Write(answer, 0, answer.Length);
                    }
                }
                catch (Exception)
                {
                    // Any failure, including one on a single connection, ends the loop for good.
                    return;
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
