/*
 * Checks InternetSecurityPresenter's answers to the browser's URL action and zone queries. The
 * Java and ActiveX action ranges get a policy chosen by URL, and any other query gets
 * INET_E_DEFAULT_ACTION so the browser decides.
 */
using Bridarex;
using Xunit;

namespace Bridarex.Tests {
	public class SecurityTests {
		private const int INET_E_DEFAULT_ACTION = unchecked((int)0x800C0011);

		[Theory]
		[InlineData(0x1c00, "about:blank", 3)]
		[InlineData(0x1cff, "http://www.youtube.com/watch?v=1", 0)]
		[InlineData(0x1200, "http://other.example/", 3)]
		[InlineData(0x13ff, "about:blank", 3)]
		[InlineData(0x1300, "http://www.youtube.com/v/1", 0)]
		public void JavaAndActiveXGetAnExplicitPolicy(int action, string url, byte policy) {
			byte result;
			// 0 is S_OK. At the first and last action of each range, youtube.com URLs get policy
			// 0, while about:blank and other hosts get 3.
			Assert.Equal(0, new InternetSecurityPresenter().internetSecurityManagerHelper_ProcessUrlAction(url, action, out result, 1, 0, 0, 0, 0));
			Assert.Equal(policy, result);
		}

		[Fact]
		public void OtherActionsAndZonesAreLeftToTheBrowser() {
			InternetSecurityPresenter presenter = new InternetSecurityPresenter();
			byte policy;
			Assert.Equal(INET_E_DEFAULT_ACTION, presenter.internetSecurityManagerHelper_ProcessUrlAction("http://www.youtube.com/", 0x1000, out policy, 1, 0, 0, 0, 0));
			Assert.Equal(INET_E_DEFAULT_ACTION, presenter.internetSecurityManagerHelper_ProcessUrlAction("http://other.example/", 0x1400, out policy, 1, 0, 0, 0, 0));
			int zone;
			// Zone mapping is deferred even for youtube.com.
			Assert.Equal(INET_E_DEFAULT_ACTION, presenter.internetSecurityManagerHelper_MapUrlToZone("http://www.youtube.com/", out zone, 0));
		}
	}
}
