// Stand-in for the studio's feed host: a small HTTP server on this machine that serves the files of
// its folder (www/ beside this file, copied next to the program) by path, whatever host a request
// names. The game reaches it with no change to its URLs: the http_proxy setting points at it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns
{
	public sealed class FeedHost : IDisposable
	{
		readonly TcpListener listener;
		/// <summary>The folder served; it may be changed while the host runs.</summary>
		public string Folder;
		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		/// <summary>Serves folder on 127.0.0.1:port (0: any free port).</summary>
		public FeedHost(string folder, int port)
		{
			Folder = folder;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}
		public static string DefaultFolder { get { return Path.Combine(AppContext.BaseDirectory, "FeedHost", "www"); } }

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient c = listener.AcceptTcpClient();
					new Thread(() => Serve(c)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream s = client.GetStream())
			{
				StreamReader r = new StreamReader(s, Encoding.ASCII);
				string request = r.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(r.ReadLine())) { }
				string[] parts = request.Split(' ');
				string target = parts.Length > 1 ? parts[1] : "/";
				Uri abs;
				string path = Uri.TryCreate(target, UriKind.Absolute, out abs) ? abs.AbsolutePath : target.Split('?')[0];
				string folder = Path.GetFullPath(Folder);
				string file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/')));
				byte[] body;
				string status;
				if (parts[0] == "GET" && file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file))
				{ body = File.ReadAllBytes(file); status = "200 OK"; }
				else { body = Encoding.ASCII.GetBytes("not found"); status = "404 Not Found"; }
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + (status[0] == '2' ? "text/xml" : "text/plain")
					+ "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				s.Write(head, 0, head.Length);
				s.Write(body, 0, body.Length);
			}
		}

		public void Dispose() { listener.Stop(); }
	}
}
