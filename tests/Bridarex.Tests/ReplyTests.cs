/*
 * Posts replies through the BridarexRes window against the fixture server and reads the results
 * back from the board files in the fixture's data folder. Also checks the reply window's ascii-art
 * index and its first-run files. The constructor deletes the logs, the reply config and the art
 * index, so each test starts with nothing saved. File.Delete ignores a missing file but throws if
 * its folder is missing, which is why the first-run test restores both folders in a finally block.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bridarex;
using Xunit;

namespace Bridarex.Tests {
	[Collection("boards")]
	public class ReplyTests {
		private static readonly Encoding shiftJis = Encoding.GetEncoding("Shift_JIS");
		private readonly BoardFixture fixture;

		public ReplyTests(BoardFixture fixture) {
			this.fixture = fixture;
			if(Directory.Exists("log")) {
				Directory.Delete("log", true);
			}
			File.Delete("config/VipppleRes.config");
			File.Delete("plugin/asciiart/asciiart.xml");
		}

		private string BoardFile(string path) {
			// Read as Shift_JIS from the server's data copy, where posts land.
			return File.ReadAllText(Path.Combine(this.fixture.DataPath, "hayabusa.vip2ch.com/news4vip/" + path), shiftJis);
		}

		/// <summary>
		/// Opens the board and the thread's tab, then the reply window from the tab's Res button.
		/// </summary>
		private static BridarexRes OpenReply(BridarexApp app, int row) {
			BoardTests.OpenThread(app, row).resToolStripButton.PerformClick();
			// Single throws unless exactly one reply window is open, so every test closes the
			// window it opens.
			BridarexRes res = Application.OpenForms.OfType<BridarexRes>().Single();
			Application.DoEvents();
			return res;
		}

		[Fact]
		public void PostWithNameSageAndArtArrivesAsOneDatLine() {
			using(BridarexApp app = BoardTests.ShownApp()) {
				// Row 1 is 1700000200.dat, which holds two lines before the post.
				BridarexRes res = OpenReply(app, 1);
				Assert.Equal("GartatiaRes", res.Text);
				PosterForm poster = BoardTests.Field<PosterForm>(res, "posterForm");
				AsciiArtForm art = BoardTests.Field<AsciiArtForm>(res, "asciiArtForm");
				poster.nameToolStripComboBox.Text = "テスト";
				poster.sageToolStripButton.Checked = true;
				poster.messageTextBox.Text = "AA:\r\n";
				// Pasting art appends it after "AA:". Line breaks become <br>, leading spaces
				// become &nbsp;, and the message field opens with a space.
				art.asciiArtPasteToolStripButton.PerformClick();
				poster.postToolStripButton.PerformClick();
				// A successful post closes the window and saves the reply config.
				Assert.True(res.IsDisposed);
				Assert.True(File.Exists("config/VipppleRes.config"));

				string[] lines = BoardFile("dat/1700000200.dat").TrimEnd('\n').Split('\n');
				Assert.Equal(3, lines.Length);
				string[] fields = lines[2].Split(new string[] { "<>" }, System.StringSplitOptions.None);
				Assert.Equal("テスト", fields[0]);
				Assert.Equal("sage", fields[1]);
				Assert.Matches(@"^\d{4}/\d\d/\d\d\(.\) \d\d:\d\d:\d\d\.\d\d ID:[0-9A-Za-z]{8}$", fields[2]);
				Assert.StartsWith(" AA:<br>&nbsp;&nbsp;∧_∧<br>&nbsp;( ´∀`)<br>", fields[3]);
				string[] subject = BoardFile("subject.txt").TrimEnd('\n').Split('\n');
				// The board's subject line now shows three res.
				Assert.Equal("1700000200.dat<>リンク貼るスレ (3)", subject[1]);
			}
		}

		[Fact]
		public void EmptyMessagePostsNothing() {
			string before = BoardFile("dat/1700000300.dat");
			using(BridarexApp app = BoardTests.ShownApp()) {
				BridarexRes res = OpenReply(app, 0);
				BoardTests.Field<PosterForm>(res, "posterForm").postToolStripButton.PerformClick();
				// An empty message leaves the window open. The dat is compared only after the app
				// is disposed.
				Assert.False(res.IsDisposed);
				res.Close();
			}
			Assert.Equal(before, BoardFile("dat/1700000300.dat"));
		}

		[Fact]
		public void FirstRunWithoutArtOrConfigFoldersOpensAndSaves() {
			Directory.Move("plugin/asciiart", "asciiart.kept");
			Directory.Move("config", "config.kept");
			try {
				using(BridarexRes res = new BridarexRes(NewsRow())) {
					res.Show();
					// With no art folder, a selection change and a paste must not fail and must
					// leave the message empty. Closing the window recreates both files.
					BoardTests.Call(res, "fileDataGridView_SelectionChanged", null, null);
					BoardTests.Field<AsciiArtForm>(res, "asciiArtForm").asciiArtPasteToolStripButton.PerformClick();
					Assert.Equal(string.Empty, BoardTests.Field<PosterForm>(res, "posterForm").messageTextBox.Text);
					res.Close();
				}
				Assert.True(File.Exists("config/VipppleRes.config"));
				Assert.True(File.Exists("plugin/asciiart/asciiart.xml"));
			}
			finally {
				// The created folders are deleted first because Directory.Move fails when its
				// target exists.
				foreach(string folder in new string[] { "plugin/asciiart", "config" }) {
					if(Directory.Exists(folder)) {
						Directory.Delete(folder, true);
					}
				}
				Directory.Move("asciiart.kept", "plugin/asciiart");
				Directory.Move("config.kept", "config");
			}
		}

		private static VipDataSet.SubjectTableRow NewsRow() {
			// A detached row with host, board and thread keys is enough to open the reply window
			// without the main one.
			VipDataSet.SubjectTableRow row = new VipDataSet().SubjectTable.NewSubjectTableRow();
			row.Host = "hayabusa.vip2ch.com";
			row.SubjectKey = "news4vip";
			row.ThreadKey = "1700000100.dat";
			return row;
		}

		[Fact]
		public void ArtIndexFiltersByCategoryAndKeepsPasteCounts() {
			// An extra category folder with one text file joins the seeded mona category.
			Directory.CreateDirectory("plugin/asciiart/extra");
			File.WriteAllText("plugin/asciiart/extra/extra.txt", "extra", shiftJis);
			VipDataSet.SubjectTableRow row = NewsRow();
			try {
				using(BridarexRes res = new BridarexRes(row)) {
					res.Show();
					VipDataSet set = BoardTests.Field<VipDataSet>(res, "vipDataSet1");
					Assert.Equal(2, set.AsciiArtCategoryTable.Count);
					Assert.Equal(1, set.AsciiArtCategoryTable.Select("CategoryName='mona'").Cast<VipDataSet.AsciiArtCategoryTableRow>().Single().FileCount);
					Assert.Equal(2, set.AsciiArtFileTable.DefaultView.Count);

					// Unchecking mona and calling the handler narrows the file view to extra.txt.
					set.AsciiArtCategoryTable.Select("CategoryName='mona'").Cast<VipDataSet.AsciiArtCategoryTableRow>().Single().Check = false;
					BoardTests.Call(res, "categoryDataGridView_CellValueChanged", null, null);
					Assert.Equal(1, set.AsciiArtFileTable.DefaultView.Count);
					Assert.Equal("extra.txt", set.AsciiArtFileTable.DefaultView[0]["TextFileName"]);

					BoardTests.Field<AsciiArtForm>(res, "asciiArtForm").asciiArtPasteToolStripButton.PerformClick();
					Assert.Equal("extra", BoardTests.Field<PosterForm>(res, "posterForm").messageTextBox.Text);
					res.Close();
				}
				// A second window shows the paste count kept from the first.
				using(BridarexRes res = new BridarexRes(row)) {
					res.Show();
					VipDataSet set = BoardTests.Field<VipDataSet>(res, "vipDataSet1");
					Assert.Equal(2, set.AsciiArtFileTable.Count);
					Assert.Equal(1, set.AsciiArtFileTable.Select("TextFileName='extra.txt'").Cast<VipDataSet.AsciiArtFileTableRow>().Single().PasteCount);
					res.Close();
				}
			}
			finally {
				Directory.Delete("plugin/asciiart/extra", true);
			}
		}
	}
}
