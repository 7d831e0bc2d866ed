/*
 * Checks how LinkAnalyzer.analyze sorts a link string into a LinkAnalyzerResultType. Also checks
 * which parts it pulls out for res-number, ID and about:blank anchor links.
 */
using Bridarex;
using Xunit;

namespace Bridarex.Tests {
	public class LinkTests {
		/// <summary>
		/// The image extension matches in upper case, and empty or null input gives Indefinite, not
		/// an error.
		/// </summary>
		[Theory]
		[InlineData("http://hayabusa.vip2ch.com/news4vip/", LinkAnalyzerResultType.SubjectUrl)]
		[InlineData("http://hayabusa.vip2ch.com/test/read.cgi/news4vip/1176550116/", LinkAnalyzerResultType.ThreadUrl)]
		[InlineData("http://hayabusa.vip2ch.com/test/read.cgi/news4vip/1176550116/5", LinkAnalyzerResultType.ResUrl)]
		[InlineData("http://menu.vip2ch.com/bbsmenu.html", LinkAnalyzerResultType.MenuUrl)]
		[InlineData("http://bbs.example/", LinkAnalyzerResultType.ForeignUrl)]
		[InlineData("http://img.example/a/b.JPG", LinkAnalyzerResultType.ForeignDirectImageUrl)]
		[InlineData("http://www.pic.to/abc/", LinkAnalyzerResultType.ForeignIndirectImageUrl)]
		[InlineData("mailto:sage", LinkAnalyzerResultType.Indefinite)]
		[InlineData("", LinkAnalyzerResultType.Indefinite)]
		[InlineData(null, LinkAnalyzerResultType.Indefinite)]
		public void UrlsAreToldApart(string url, LinkAnalyzerResultType expected) {
			Assert.Equal(expected, new LinkAnalyzer().analyze(url).resultType);
		}

		[Fact]
		public void ResNumberAndIdLinksCarryTheirValues() {
			LinkAnalyzer analyzer = new LinkAnalyzer();
			// no: links report MenuUrl, with the number parsed to 12.
			LinkAnalyzerResult menu = analyzer.analyze("no:12");
			Assert.Equal(LinkAnalyzerResultType.MenuUrl, menu.resultType);
			Assert.Equal(12, menu.htmlMenuNumber);
			// The ID keeps its + and / characters.
			LinkAnalyzerResult id = analyzer.analyze("id:AbCd12+/");
			Assert.Equal(LinkAnalyzerResultType.HtmlID, id.resultType);
			Assert.Equal("AbCd12+/", id.htmlIDString);
		}

		[Fact]
		public void AnchorRangeComesBackInOrder() {
			// A range written high-low comes back low-high: 10-5 gives begin 5 and end 10. The
			// thread key gains ".dat".
			LinkAnalyzerResult result = new LinkAnalyzer().analyze("about:blank../test/read.cgi/news4vip/1176550116/10-5");
			Assert.Equal(LinkAnalyzerResultType.AboutBlankUrl, result.resultType);
			Assert.Equal("news4vip", result.aboutBlankUrlSubjectKey);
			Assert.Equal("1176550116.dat", result.aboutBlankUrlThreadKey);
			Assert.Equal("5", result.aboutBlankUrlResNumberBegin);
			Assert.Equal("10", result.aboutBlankUrlResNumberEnd);
		}
	}
}
