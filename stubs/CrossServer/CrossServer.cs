/*
 * Stand-in for the cross-promotion server: listens on 127.0.0.1 as the HTTP proxy that the game is
 * pointed at (http_proxy=http://127.0.0.1:PORT), answers the banner request with
 * "<image URL>|<link>" and serves that image, a blank placeholder PNG.
 * Arguments: [PORT (8085)] [LINK].
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public static class CrossServer
{
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
		string link = args.Length > 1 ? args[1] : "market://details?id=com.example.promoted";
		byte[] image = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "banner.png"));
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("Promotion server on 127.0.0.1:" + port);
		Serve(listener, url => url.AbsolutePath.EndsWith(".png")
			? image
			: Encoding.UTF8.GetBytes("http://" + url.Authority + "/cross/banner.png|" + link));
	}

	/// <summary>Answers each GET, one at a time, with what reply gives for its URL, printing the
	/// URL; a proxy request names the whole URL, a direct one only the path.</summary>
	public static void Serve(TcpListener listener, Func<Uri, byte[]> reply)
	{
		while (true)
		{
			using (TcpClient client = listener.AcceptTcpClient())
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
				string host = "localhost", line;
				while (!string.IsNullOrEmpty(line = reader.ReadLine()))
				{
					if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
				}
				if (request.Length < 2) continue;
				Uri url = new Uri(new Uri("http://" + host), request[1]);
				Console.WriteLine("GET " + url);
				byte[] body = reply(url);
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
			}
		}
	}
}
