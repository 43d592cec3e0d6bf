/*
 * Serves the stubs/sites folder over HTTP on a free loopback port with python3 -m http.server. The
 * server starts once, on the first read of Url, and is killed when the test process exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FantaFormazione.Tests
{
    /// <summary>The web sites' stand-in (stubs/sites) served by python3 -m http.server for the whole test run.</summary>
    static class Sites
    {
        static readonly Lazy<string> url = new Lazy<string>(Start);
        public static string Url { get { return url.Value; } }

        static string Start()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "sites"))) dir = Path.GetDirectoryName(dir);
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            // The listener only finds a free port; it is closed so the server can bind that port.
            l.Stop();
            var p = Process.Start(new ProcessStartInfo("python3", "-m http.server --bind 127.0.0.1 --directory stubs/sites " + port)
            {
                WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { p.Kill(); } catch { } };
            // Up to 100 tries, 100 ms apart (about ten seconds), for the server to accept a
            // connection. After that the URL is returned anyway.
            for (int i = 0; i < 100; i++)
            {
                try { using (var c = new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            return "http://127.0.0.1:" + port;
        }
    }
}
