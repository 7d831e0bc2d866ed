/*
 * Checks how DatToHtml turns dat lines, whose fields are split on "<>", into res html. Also checks
 * how numbering carries on from a converted file into memory buffers.
 */
using System.IO;
using System.Text;
using Bridarex;
using Xunit;

namespace Bridarex.Tests {
	public class DatToHtmlTests {
		private static Encoding shiftJis = Encoding.GetEncoding("Shift_JIS");

		[Fact]
		public void DatLineBecomesResWithTheShippedSkins() {
			DatToHtml converter = new DatToHtml();
			// The fields are name, mail, date with ID, message and title. The ID and the URL
			// become links, and the mail is shown in brackets.
			string html = converter.convertLine(1, "名無し<>sage<>2007/04/15(日) 12:34:56.78 ID:AbCd1234<> see http://example.org/x <>スレタイ");
			Assert.Contains("id=\"res:1\"", html);
			Assert.Contains("名無し", html);
			Assert.Contains("[sage]", html);
			Assert.Contains("2007/04/15(日) 12:34:56.78", html);
			Assert.Contains("<a href=\"id:AbCd1234\">AbCd1234</a>", html);
			Assert.Contains("<a href=\"http://example.org/x\">http://example.org/x</a>", html);
			Assert.Contains("<h1 id=\"title\">スレタイ</h1>", converter.title);
			Assert.Contains("id=\"top\"", converter.header);
			Assert.Contains("id=\"bottom\"", converter.footer);
		}

		[Fact]
		public void MemoryNumbersOnFromTheFileAndWaitsForAWholeLine() {
			File.WriteAllText("datToHtml.dat", "a<>b<>c<>one<>t\na<>b<>c<>two<>\n", shiftJis);
			DatToHtml converter = new DatToHtml();
			converter.convertFile("datToHtml.dat");
			Assert.Contains("id=\"res:2\"", converter.res);

			converter.convertMemory(shiftJis.GetBytes("a<>b<>c<>three<>\na<>b<>c<>fo"));
			string first = converter.res;
			Assert.Contains("id=\"res:3\"", first);
			Assert.DoesNotContain("res:4", first);

			// Each call gets the whole received buffer. Its two complete lines become res 3 and 4,
			// so memoryResCount is 2, while the first call's unfinished line got no number.
			converter.convertMemory(shiftJis.GetBytes("a<>b<>c<>three<>\na<>b<>c<>four<>\n"));
			string second = converter.res;
			Assert.Contains("id=\"res:4\"", second);
			Assert.Contains("four", second);
			Assert.Equal(4, converter.resCount);
			Assert.Equal(2, converter.memoryResCount);
		}
	}
}
