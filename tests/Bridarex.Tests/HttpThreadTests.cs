/*
 * Runs HttpThread's full and ranged downloads of one seed dat through the fixture's proxy.
 * Finished starts a request with a callback that sets an event, then waits up to ten seconds for
 * it. Each outcome, failures included, must therefore still call the callback.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Bridarex;
using Xunit;

namespace Bridarex.Tests {
	[Collection("boards")]
	public class HttpThreadTests {
		private const string datUrl = "http://hayabusa.vip2ch.com/news4vip/dat/1700000100.dat";
		private readonly byte[] dat;
		private readonly int firstLineLength;

		public HttpThreadTests(BoardFixture fixture) {
			this.dat = File.ReadAllBytes(Path.Combine(fixture.DataPath, "hayabusa.vip2ch.com/news4vip/dat/1700000100.dat"));
			// This offset lies just past the first line feed, so a resume from it asks for the
			// second line onward. With no line feed, IndexOf gives -1 and the offset becomes 0.
			this.firstLineLength = Array.IndexOf(this.dat, (byte)'\n') + 1;
		}

		private static HttpThread Finished(Action<HttpThread> request, string url = datUrl) {
			ManualResetEvent done = new ManualResetEvent(false);
			HttpThread httpThread = new HttpThread(url, null, thread => done.Set());
			request(httpThread);
			Assert.True(done.WaitOne(10000), "no complete");
			return httpThread;
		}

		[Fact]
		public void WholeFileComesWithItsLengthAndDate() {
			HttpThread httpThread = Finished(thread => thread.requestHtml());
			Assert.Equal(this.dat, httpThread.contents);
			Assert.Equal(this.dat.Length, httpThread.contentLength);
			Assert.Equal(HttpStatusCode.OK, httpThread.statusCode);
			Assert.True(httpThread.lastModified > DateTime.Now.AddHours(-1));
		}

		[Fact]
		public void ResumeGetsOnlyTheNewBytes() {
			// With a date long before the file's, the server sends the remaining bytes as a 206.
			HttpThread httpThread = Finished(thread => thread.requestHtmlResume(this.firstLineLength, new DateTime(2000, 1, 1)));
			Assert.Equal(HttpStatusCode.PartialContent, httpThread.statusCode);
			Assert.True(httpThread.resume);
			Assert.Equal(this.dat.Length - this.firstLineLength, httpThread.contentLength);
			Assert.Equal(new ArraySegment<byte>(this.dat, this.firstLineLength, this.dat.Length - this.firstLineLength), httpThread.contents);
		}

		[Fact]
		public void ResumeOfAnUnchangedFileIsNotModified() {
			// A date in the future means the file is unchanged, so the answer is 304 and no
			// resume.
			HttpThread httpThread = Finished(thread => thread.requestHtmlResume(this.firstLineLength, DateTime.Now.AddDays(1)));
			Assert.Equal(HttpStatusCode.NotModified, httpThread.statusCode);
			Assert.False(httpThread.resume);
		}

		[Fact]
		public void ResumePastTheEndIsRefused() {
			HttpThread httpThread = Finished(thread => thread.requestHtmlResume(this.dat.Length + 1, new DateTime(2000, 1, 1)));
			Assert.Equal(HttpStatusCode.RequestedRangeNotSatisfiable, httpThread.statusCode);
			Assert.Empty(httpThread.contents);
		}

		[Fact]
		public void FailedRequestsStillComplete() {
			// The plain request and the ranged request must both report the server's 404.
			string missingUrl = "http://hayabusa.vip2ch.com/news4vip/dat/1.dat";
			Assert.Equal(HttpStatusCode.NotFound, Finished(thread => thread.requestHtml(), missingUrl).statusCode);
			Assert.Equal(HttpStatusCode.NotFound, Finished(thread => thread.requestHtmlResume(10, new DateTime(2000, 1, 1)), missingUrl).statusCode);

			// Starting and stopping a listener yields a free port that nothing listens on. The
			// connection therefore fails, the status stays default, and the callback still fires.
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", closedPort);
			try {
				HttpThread httpThread = Finished(thread => thread.requestHtmlResume(this.firstLineLength, new DateTime(2000, 1, 1)));
				Assert.Equal(default(HttpStatusCode), httpThread.statusCode);
				Assert.False(httpThread.resume);
			}
			finally {
				// The proxy is process-wide, so the fixture's proxy must be put back.
				WebRequest.DefaultWebProxy = proxy;
			}
		}

		[Fact]
		public void ResumeThatMissesALineFeedReportsNoBody() {
			// Starting one byte into the second line, the server still answers 206, but the body
			// is dropped and resume stays false.
			HttpThread httpThread = Finished(thread => thread.requestHtmlResume(this.firstLineLength + 1, new DateTime(2000, 1, 1)));
			Assert.Equal(HttpStatusCode.PartialContent, httpThread.statusCode);
			Assert.False(httpThread.resume);
			Assert.Empty(httpThread.contents);
		}
	}
}
