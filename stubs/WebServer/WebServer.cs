// Stand-in of the maker's web servers (media, version, licence): listens on 127.0.0.1 only and answers
// a GET or a POST of http://HOST/PATH, sent to it as a proxy, with the file www/HOST/PATH (404 when there
// is none). The setting http_proxy=http://127.0.0.1:PORT points the game's requests at it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class WebServer
{
	readonly TcpListener listener;
	readonly string root;

	public WebServer(int port, string root)
	{
		this.root = Path.GetFullPath(root);
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(Accept);
	}

	public void Stop() => listener.Stop();

	async Task Accept()
	{
		while (true)
		{
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); }
			catch (Exception) { return; }
			_ = Task.Run(() => Answer(client));
		}
	}

	void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			var reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
			string host = string.Empty, line;
			while (!string.IsNullOrEmpty(line = reader.ReadLine()))
				if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
			string target = request.Length > 1 ? request[1] : "/";
			if (!target.StartsWith("/")) { var uri = new Uri(target); host = uri.Host; target = uri.AbsolutePath; }
			else target = target.Split('?')[0];
			string file = Path.GetFullPath(Path.Combine(root, host, Uri.UnescapeDataString(target).TrimStart('/')));
			bool found = file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file);
			byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
			byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
				"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
		}
	}

	// WebServer PORT [ROOT]: serves until it is stopped.
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8931;
		string root = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "../../../../www");
		new WebServer(port, root);
		Console.Error.WriteLine("WebServer on 127.0.0.1:" + port + ", serving " + Path.GetFullPath(root));
		Task.Delay(-1).Wait();
	}
}
