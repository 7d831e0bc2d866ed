/*
 * Checks how VipUri builds URLs and log paths. The assembly attribute stops xUnit from running
 * test classes in parallel, since they share the process-wide proxy and the working folders.
 */
using Bridarex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bridarex.Tests {
	public class UriTests {
		[Fact]
		public void VipUriPassesItsOwnCheck() {
			VipUri.test();
		}

		[Fact]
		public void VipUriBuildsBoardUrlsAndLogPaths() {
			VipUri uri = new VipUri("hayabusa.vip2ch.com", "news4vip", "1176550116.dat");
			Assert.Equal("http://hayabusa.vip2ch.com/news4vip/subject.txt", uri.subjectTextUrl);
			Assert.Equal("http://hayabusa.vip2ch.com/news4vip/dat/1176550116.dat", uri.threadUrl);
			Assert.Equal("http://hayabusa.vip2ch.com/test/bbs.cgi", uri.resPostUrl);
			// The ".dat" extension is stripped.
			Assert.Equal("1176550116", uri.threadKeyWithoutExtension);
			Assert.Equal("log/hayabusa.vip2ch.com/news4vip/1176550116.dat", uri.datPath);
		}
	}
}
