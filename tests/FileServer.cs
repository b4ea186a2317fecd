/*
 * Serves byte arrays from the Files dictionary over HTTP on the loopback address, keyed by URL
 * path such as /pkg.zip, and answers 404 for any other path. The constructor picks a free port,
 * builds Root from it, then starts the HttpListener and a background thread. That thread handles
 * one request at a time until Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MelneVo.Tests
{
    /// <summary>
    /// A static file server on this machine: serves the given paths, 404 for any other.
    /// </summary>
    public class FileServer : IDisposable
    {
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly string Root;
        private readonly HttpListener listener = new HttpListener();

        public FileServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // Binding to port 0 lets the system pick a free port; the probe is stopped so the
            // HttpListener can take that port.
            Root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext throws once the listener is closed, and catching that ends the
                    // loop and the thread.
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                byte[] body;
                // Only the path is matched, so a query string such as ?client=test does not change
                // which file is served.
                if (Files.TryGetValue(context.Request.Url.AbsolutePath, out body))
                {
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
