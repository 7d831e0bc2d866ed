using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Bridarex.Tests {
	/// <summary>
	/// The stand-in board server on a free loopback port, serving a fresh copy of its seed data, and
	/// set as the proxy of every web request, as http_proxy does for the program.
	/// </summary>
	public class BoardFixture : IDisposable {
		public readonly string DataPath = Path.GetFullPath("boards");
		public readonly int Port;

		public BoardFixture() {
			if(Directory.Exists(this.DataPath)) {
				Directory.Delete(this.DataPath, true);
			}
			foreach(string file in Directory.GetFiles("data", "*", SearchOption.AllDirectories)) {
				string target = Path.Combine(this.DataPath, file.Substring("data/".Length));
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			BoardServer.Server server = new BoardServer.Server(0, this.DataPath);
			server.Start();
			this.Port = server.Port;
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", this.Port);
		}

		public void Dispose() {
			WebRequest.DefaultWebProxy = null;
		}

		/// <summary>
		/// Pumps the message loop until the condition holds, as the program's window would while a
		/// download runs.
		/// </summary>
		public static void WaitFor(Func<bool> condition) {
			DateTime limit = DateTime.Now.AddSeconds(20);
			while(!condition()) {
				Assert.True(DateTime.Now < limit, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
	}

	[CollectionDefinition("boards")]
	public class BoardCollection : ICollectionFixture<BoardFixture> {
	}
}
