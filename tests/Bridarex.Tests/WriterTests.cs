/*
 * Checks ChaosWriter.convertMessage, whose second argument switches art spacing on.
 */
using Bridarex;
using Xunit;

namespace Bridarex.Tests {
	public class WriterTests {
		[Fact]
		public void CharactersShiftJisLacksBecomeReferences() {
			// Hangul U+D55C becomes 54620, and the emoji's surrogate pair becomes a single
			// reference, 128512.
			Assert.Equal("a&#54620;b&#128512;", new ChaosWriter().convertMessage("a한b😀", false));
		}

		[Fact]
		public void AsciiArtKeepsItsSpacing() {
			Assert.Equal("&nbsp;a &nbsp;b\r\n&nbsp;&nbsp;c", new ChaosWriter().convertMessage(" a  b\r\n  c", true));
		}

		[Fact]
		public void PlainTextIsLeftAsItIs() {
			Assert.Equal(" あ  b\r\n c", new ChaosWriter().convertMessage(" あ  b\r\n c", false));
		}
	}
}
