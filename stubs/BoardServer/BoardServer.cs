// Stand-in for the 2ch-style board servers that Gartatia reads (menu.vip2ch.com and the boards'
// hosts), which cannot be reached here. It listens on a loopback port and is reached as the
// program's HTTP proxy, so every request names its host: GET answers from <data>/<host>/<path> with
// Last-Modified, If-Modified-Since and byte ranges, as the boards do for subject.txt and dat files;
// POST /test/bbs.cgi appends the reply to the thread's dat and counts it in subject.txt.
// Usage: mono BoardServer.exe PORT DATA_FOLDER
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace BoardServer {
	public class Server {
		private static readonly Encoding shiftJis = Encoding.GetEncoding("Shift_JIS");
		private readonly TcpListener listener;
		private readonly string dataPath;

		public Server(int port, string dataPath) {
			this.listener = new TcpListener(IPAddress.Loopback, port);
			this.dataPath = Path.GetFullPath(dataPath);
		}

		public int Port {
			get { return ((IPEndPoint)this.listener.LocalEndpoint).Port; }
		}

		public static void Main(string[] args) {
			Server server = new Server(int.Parse(args[0]), args[1]);
			server.listener.Start();
			Console.WriteLine("board server on 127.0.0.1:" + server.Port + " serving " + server.dataPath);
			server.Serve();
		}

		/// <summary>
		/// Starts listening and serves on a background thread.
		/// </summary>
		public void Start() {
			this.listener.Start();
			new Thread(this.Serve) { IsBackground = true }.Start();
		}

		private void Serve() {
			while(true) {
				// Every answer carries Connection: close and the client is disposed after one
				// request, so no connection is kept alive as HTTP/1.1 servers normally allow.
				using(TcpClient client = this.listener.AcceptTcpClient()) {
					try {
						this.Handle(client);
					}
					catch(IOException) {
					}
				}
			}
		}

		private void Handle(TcpClient client) {
			NetworkStream stream = client.GetStream();
			string[] requestLine = ReadLine(stream).Split(' ');
			NameValueCollection headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
			string line;
			while((line = ReadLine(stream)) != string.Empty) {
				int colon = line.IndexOf(':');
				headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
			}
			// Only a Content-Length body is read. A chunked request body, which HTTP permits, is
			// treated as empty.
			byte[] body = new byte[int.Parse(headers["Content-Length"] ?? "0")];
			for(int read = 0; read < body.Length; ) {
				read += stream.Read(body, read, body.Length - read);
			}
			Uri url = requestLine[1].StartsWith("http://") ? new Uri(requestLine[1]) : new Uri("http://" + headers["Host"] + requestLine[1]);
			if(requestLine[0] == "POST" && url.AbsolutePath == "/test/bbs.cgi") {
				string address = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
				Send(stream, "200 OK", null, shiftJis.GetBytes(this.Post(url.Host, Encoding.ASCII.GetString(body), address)), "text/html; charset=Shift_JIS");
				return;
			}
			this.Get(stream, Path.Combine(this.dataPath, url.Host + url.AbsolutePath), headers);
		}

		private void Get(NetworkStream stream, string path, NameValueCollection headers) {
			if(!File.Exists(path)) {
				Send(stream, "404 Not Found", null, new byte[0], "text/plain");
				return;
			}
			byte[] contents = File.ReadAllBytes(path);
			DateTime modified = File.GetLastWriteTimeUtc(path);
			modified = modified.AddTicks(-(modified.Ticks % TimeSpan.TicksPerSecond));
			string lastModified = "Last-Modified: " + modified.ToString("r");
			DateTime since;
			if(headers["If-Modified-Since"] != null && DateTime.TryParse(headers["If-Modified-Since"], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out since) && modified <= since) {
				Send(stream, "304 Not Modified", lastModified, null, null);
				return;
			}
			// Only the open-ended form bytes=N- is honoured. Any other Range, such as bytes=0-99
			// or several ranges, is ignored and the whole file comes back with 200, which HTTP
			// allows a server to do.
			Match range = Regex.Match(headers["Range"] ?? string.Empty, @"^bytes=(\d+)-$");
			if(range.Success) {
				int from = int.Parse(range.Groups[1].Value);
				if(from >= contents.Length) {
					Send(stream, "416 Requested Range Not Satisfiable", "Content-Range: bytes */" + contents.Length, new byte[0], "text/plain");
					return;
				}
				byte[] part = new byte[contents.Length - from];
				Array.Copy(contents, from, part, 0, part.Length);
				Send(stream, "206 Partial Content", lastModified + "\r\nContent-Range: bytes " + from + "-" + (contents.Length - 1) + "/" + contents.Length, part, "text/plain");
				return;
			}
			Send(stream, "200 OK", lastModified, contents, path.EndsWith(".html") ? "text/html" : "text/plain");
		}

		/// <summary>
		/// Appends one res to the thread and moves its subject line to the top unless the mail is
		/// sage. Returns the page the board answers with.
		/// </summary>
		private string Post(string host, string body, string address) {
			NameValueCollection form = HttpUtility.ParseQueryString(body, shiftJis);
			string board = form["bbs"] ?? string.Empty;
			string key = form["key"] ?? string.Empty;
			string message = form["MESSAGE"] ?? string.Empty;
			string boardPath = Path.Combine(Path.Combine(this.dataPath, host), board);
			string datPath = Path.Combine(Path.Combine(boardPath, "dat"), key + ".dat");
			if(message == string.Empty || !File.Exists(datPath)) {
				return "<html><head><title>ＥＲＲＯＲ！</title></head><body>ＥＲＲＯＲ：書き込めませんでした。</body></html>";
			}
			DateTime now = DateTime.Now;
			string date = now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "(" + "日月火水木金土"[(int)now.DayOfWeek] + ") " + now.ToString("HH:mm:ss.ff", CultureInfo.InvariantCulture);
			string mail = form["mail"] ?? string.Empty;
			message = Regex.Replace(Escape(message).Replace("\r\n", "\n").Replace("\n", "<br>"), @"&gt;&gt;([0-9]+)",
				"<a href=\"../test/read.cgi/" + board + "/" + key + "/$1\" target=\"_blank\">&gt;&gt;$1</a>");
			File.AppendAllText(datPath, Escape(form["FROM"] ?? string.Empty) + "<>" + Escape(mail) + "<>" + date + " ID:" + Id(address, now) + "<> " + message + " <>\n", shiftJis);

			string subjectPath = Path.Combine(boardPath, "subject.txt");
			int count = File.ReadAllLines(datPath, shiftJis).Length;
			StringBuilder subject = new StringBuilder();
			string moved = null;
			foreach(string subjectLine in File.ReadAllLines(subjectPath, shiftJis)) {
				if(subjectLine.StartsWith(key + ".dat<>")) {
					moved = Regex.Replace(subjectLine, @"\([0-9]+\)$", "(" + count + ")") + "\n";
					if(mail == "sage") {
						subject.Append(moved);
					}
				}
				else {
					subject.Append(subjectLine + "\n");
				}
			}
			File.WriteAllText(subjectPath, (mail == "sage" ? string.Empty : moved) + subject, shiftJis);
			return "<html><head><title>書きこみました。</title></head><body>書きこみが終わりました。</body></html>";
		}

		private static string Escape(string text) {
			return text.Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		/// <summary>
		/// Eight letters and digits from the poster's address and the day.
		/// </summary>
		private static string Id(string address, DateTime now) {
			using(SHA1 sha1 = SHA1.Create()) {
				string hash = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(address + now.ToString("yyyyMMdd"))));
				return Regex.Replace(hash, "[^0-9A-Za-z]", string.Empty).Substring(0, 8);
			}
		}

		private static string ReadLine(NetworkStream stream) {
			StringBuilder line = new StringBuilder();
			int c;
			while((c = stream.ReadByte()) != -1 && c != '\n') {
				if(c != '\r') {
					line.Append((char)c);
				}
			}
			return line.ToString();
		}

		private static void Send(NetworkStream stream, string status, string headers, byte[] body, string contentType) {
			StringBuilder head = new StringBuilder("HTTP/1.1 " + status + "\r\nConnection: close\r\n");
			if(headers != null) {
				head.Append(headers + "\r\n");
			}
			if(body != null) {
				head.Append("Content-Type: " + contentType + "\r\nContent-Length: " + body.Length + "\r\n");
			}
			byte[] bytes = Encoding.ASCII.GetBytes(head + "\r\n");
			stream.Write(bytes, 0, bytes.Length);
			if(body != null) {
				stream.Write(body, 0, body.Length);
			}
		}
	}
}
