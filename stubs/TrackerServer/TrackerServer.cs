// Stand-in for the tracker server at www.tracker.example (no such service here): on 127.0.0.1,
// reached as the program's HTTP proxy (http_proxy), it answers the tracker's request with the
// notice that a notices file (one "id|version|title|message" a line) holds for the name and
// version, or with an empty body.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;

public class TrackerServer
{
	private readonly TcpListener listener;
	private readonly string noticesFile;

	public TrackerServer(int port, string noticesFile)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		this.noticesFile = noticesFile;
	}

	/// <summary>
	/// Arguments: the port and the notices file.
	/// </summary>
	public static void Main(string[] args)
	{
		new TrackerServer(int.Parse(args[0]), args[1]).Start();
		Console.WriteLine("Tracker server on http://127.0.0.1:" + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	public void Start()
	{
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Stop();
	}

	/// <summary>
	/// One request a connection, in proxy form or origin form; Stop ends the loop.
	/// </summary>
	private void Serve()
	{
		try {
			while (true) {
				using (var client = listener.AcceptTcpClient()) {
					var stream = client.GetStream();
					var reader = new StreamReader(stream);
					var target = reader.ReadLine().Split(' ')[1];
					while (!string.IsNullOrEmpty(reader.ReadLine())) {
					}
					var query = HttpUtility.ParseQueryString(new Uri(new Uri("http://localhost"), target).Query);
					var notice = File.ReadLines(noticesFile).Select(l => l.Split('|', 4)).FirstOrDefault(f => f.Length == 4 && f[0] == query["id"] && f[1] == query["version"]);
					var body = Encoding.UTF8.GetBytes(notice == null ? string.Empty : "<tracker><tracker_error_title>" + SecurityElement.Escape(notice[2]) + "</tracker_error_title><tracker_error_message>" + SecurityElement.Escape(notice[3]) + "</tracker_error_message></tracker>");
					var head = query["id"] == null || query["version"] == null ? "400 Bad Request" : "200 OK";
					stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + head + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
					stream.Write(body);
				}
			}
		} catch (SocketException) {
		}
	}
}
