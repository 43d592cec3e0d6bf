// Stand-in for the FantaFormazione cloud server that RDCloud talks to: requests are <STX>...<ETX> over
// TCP, answers likewise. It keeps each backup (FFBACKUP$phone$BACKUP$file$lines) per phone number and
// file in its backup folder and gives it back on RESTORE; the other requests are answered from the
// files of its data folder. Nothing is answered that isn't stored or read from there.
// Usage: CloudServer.exe [port (2330)] [data folder (data beside the exe)] [backup folder (~/.fantaformazione-cloud)]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CloudServer
{
	public class Server
	{
		const string Stx = "<STX>", Etx = "<ETX>";
		static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");
		readonly TcpListener listener;
		readonly string data, backups;

		public Server(int port, string dataFolder, string backupFolder)
		{
			data = dataFolder;
			backups = backupFolder;
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public static int Main(string[] args)
		{
			string exeDir = AppDomain.CurrentDomain.BaseDirectory;
			var s = new Server(args.Length > 0 ? int.Parse(args[0]) : 2330,
				args.Length > 1 ? args[1] : Path.Combine(exeDir, "data"),
				args.Length > 2 ? args[2] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fantaformazione-cloud"));
			s.Start();
			Console.WriteLine("cloud server on 127.0.0.1:" + ((IPEndPoint)s.listener.LocalEndpoint).Port);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				while (true)
				{
					TcpClient c;
					try { c = listener.AcceptTcpClient(); } catch (SocketException) { return; } catch (ObjectDisposedException) { return; }
					new Thread(() => Serve(c)) { IsBackground = true }.Start();
				}
			}) { IsBackground = true }.Start();
		}

		public void Stop() { listener.Stop(); }

		void Serve(TcpClient c)
		{
			using (c)
			using (var stream = c.GetStream())
			{
				var pending = new StringBuilder();
				var buf = new byte[65536];
				int n;
				try
				{
					while ((n = stream.Read(buf, 0, buf.Length)) > 0)
					{
						pending.Append(Encoding.UTF8.GetString(buf, 0, n));
						string text = pending.ToString();
						int end;
						while ((end = text.IndexOf(Etx, StringComparison.Ordinal)) >= 0)
						{
							int start = text.IndexOf(Stx, StringComparison.Ordinal);
							string request = start >= 0 && start < end ? text.Substring(start + Stx.Length, end - start - Stx.Length) : "";
							byte[] answer = Latin1.GetBytes(Stx + Answer(request) + Etx);
							stream.Write(answer, 0, answer.Length);
							text = text.Substring(end + Etx.Length);
						}
						pending.Clear().Append(text);
					}
				}
				catch (IOException) { }
			}
		}

		/// <summary>The answer to one request, without its STX and ETX.</summary>
		public string Answer(string request)
		{
			string[] f = request.Split('$');
			switch (f[0])
			{
				case "ELENCOGIOCATORI":
				case "ANTICIPO":
				case "INFOTUTTO":
				case "VOTIUFFICIOSI":
				case "VOTIUFFICIALI":
					return Read(Path.Combine(data, f[0] + ".txt"));
				case "INFOINCONTRO":
					return f.Length > 1 ? Read(Path.Combine(data, "INFOINCONTRO", Safe(f[1]) + ".txt")) : "";
				case "FFBACKUP":
					if (f.Length < 4) return "";
					string file = Path.Combine(backups, Safe(f[1]), Safe(f[3]));
					if (f[2] == "BACKUP" && f.Length > 4)
					{
						Directory.CreateDirectory(Path.GetDirectoryName(file));
						File.WriteAllText(file, string.Join("$", f, 4, f.Length - 4), Encoding.UTF8);
						return "OK";
					}
					return f[2] == "RESTORE" ? Read(file) : "";
				default:
					return "";
			}
		}

		static string Read(string path) { return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : ""; }

		// a phone number or a file name, never a path
		static string Safe(string name) { return string.IsNullOrEmpty(name) || name == "." || name == ".." ? "_" : string.Join("_", name.Split(Path.GetInvalidFileNameChars())); }
	}
}
