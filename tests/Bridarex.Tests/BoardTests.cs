/*
 * Drives the main window as a user would. A shown app is built from a copied menu file, the
 * board's subject list is loaded and awaited by polling for its saved subject.txt, and private
 * fields and handlers are reached by reflection. The tests share the "boards" fixture, whose proxy
 * answers every web request, and the constructor wipes the log folder so no test sees another's
 * saved files.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Bridarex;
using Xunit;

namespace Bridarex.Tests {
	[Collection("boards")]
	public class BoardTests {
		/// <summary>
		/// Served from the seed data through the fixture's proxy, not fetched from the network.
		/// </summary>
		private const string boardUrl = "http://hayabusa.vip2ch.com/news4vip/";

		public BoardTests(BoardFixture fixture) {
			// OpenBoard returns once subject.txt exists, so a file left by an earlier test would
			// end its wait before any download.
			if(Directory.Exists("log")) {
				Directory.Delete("log", true);
			}
		}

		/// <summary>
		/// The main window as the program shows it, its menu read from a saved menu file.
		/// </summary>
		internal static BridarexApp ShownApp() {
			// File.Copy creates no folders, and it throws if a file is already at VipUri.menuPath.
			Directory.CreateDirectory("log");
			File.Copy("boards/menu.vip2ch.com/bbsmenu.html", VipUri.menuPath);
			BridarexApp app = new BridarexApp();
			app.Show();
			return app;
		}

		/// <summary>
		/// Loads the board into the grid, as a double-click on it in Menu does, and waits for its
		/// subject.txt to be saved.
		/// </summary>
		internal static VipUri OpenBoard(BridarexApp app) {
			VipUri uri = new VipUri(boardUrl);
			// update returns before the download ends, so WaitFor pumps messages until subject.txt
			// is saved; meanwhile work posted back to the window can run.
			new VipSubject(app, uri).update();
			BoardFixture.WaitFor(() => File.Exists(uri.subjectTxtPath));
			return uri;
		}

		/// <summary>
		/// Opens the board, then the thread of the given grid row in its tab.
		/// </summary>
		internal static ThreadForm OpenThread(BridarexApp app, int row) {
			OpenBoard(app);
			SubjectForm subjectForm = Field<SubjectForm>(app, "subjectForm");
			// Moving the binding position selects the row that the double-click handler then
			// opens; in the seed data row 2 is 1700000100.dat.
			subjectForm.subjectGrid.BindingContext[subjectForm.subjectGrid.DataSource].Position = row;
			Call(app, "subjectGrid_DoubleClick", null, null);
			return (ThreadForm)app.dockPanel.DocumentsToArray()[0];
		}

		/// <summary>
		/// Both helpers find non-public instance members by name. A renamed member makes the lookup
		/// return null, and the test then fails with a NullReferenceException.
		/// </summary>
		internal static T Field<T>(object target, string name) {
			return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		internal static void Call(object target, string name, params object[] arguments) {
			target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
		}

		[Fact]
		public void StartDownloadsTheMenuWithBoardsOnly() {
			Directory.CreateDirectory("log");
			// An empty menu file lets the window start. Deleting it after Show makes the wait end
			// only when VipMenu saves a fresh download.
			File.WriteAllText(VipUri.menuPath, string.Empty);
			using(BridarexApp app = new BridarexApp()) {
				app.Show();
				File.Delete(VipUri.menuPath);
				new VipMenu(app).update();
				BoardFixture.WaitFor(() => File.Exists(VipUri.menuPath));
				TreeNode board = app.findMenuTreeBySubjectKey("news4vip");
				Assert.Equal("ニュー速VIP", board.Text);
				Assert.Equal("ニュース", board.Parent.Text);
				// The news category holds one board and the tree has two roots, so menu entries
				// that aren't boards are dropped.
				Assert.Equal(1, board.Parent.Nodes.Count);
				Assert.Equal(2, Field<MenuForm>(app, "menuForm").menuTree.Nodes.Count);
			}
		}

		[Fact]
		public void BoardFillsTheGridAndKeepsOnlyRowsWithLogs() {
			using(BridarexApp app = ShownApp()) {
				VipUri uri = OpenBoard(app);
				VipDataSet.SubjectTableRow row = app.selectSubjectTableRow("1700000100.dat");
				Assert.Equal("はじめてのスレ ", row.Title);
				Assert.Equal(3, row.ResCount);
				Assert.Equal("ActiveNoLog", row.StateType);
				Assert.NotNull(row.State);
				Assert.Equal(3, app.vipDataSet1.SubjectTable.Count);
				Assert.DoesNotContain("1700000100.dat", File.ReadAllText(uri.subjectXmlPath));

				// An empty dat file counts as a log. subject.txt is deleted so that the next
				// OpenBoard really waits for a download.
				File.WriteAllText(uri.subjectDirPath + "1700000100.dat", "");
				app.writeXMLToSubjectTable(uri.subjectXmlPath);
				File.Delete(uri.subjectTxtPath);
				OpenBoard(app);
				Assert.Equal("ActiveWidthLog", app.selectSubjectTableRow("1700000100.dat").StateType);
				Assert.Equal("ActiveNoLog", app.selectSubjectTableRow("1700000200.dat").StateType);

				// Once the dat is gone, the rewritten XML drops the row again while the table
				// keeps all three rows.
				File.Delete(uri.subjectDirPath + "1700000100.dat");
				app.writeXMLToSubjectTable(uri.subjectXmlPath);
				Assert.DoesNotContain("1700000100.dat", File.ReadAllText(uri.subjectXmlPath));
				Assert.Equal(3, app.vipDataSet1.SubjectTable.Count);
			}
		}

		[Fact]
		public void FilterAndHistoryFollowTheUser() {
			using(BridarexApp app = ShownApp()) {
				MenuForm menuForm = Field<MenuForm>(app, "menuForm");
				menuForm.menuTree.SelectedNode = app.findMenuTreeBySubjectKey("news4vip");
				Call(app, "menuTree_DoubleClick", null, null);
				// Opening the same board twice leaves one history entry.
				Call(app, "menuTree_DoubleClick", null, null);
				SubjectHistoryForm historyForm = Field<SubjectHistoryForm>(app, "subjectHistoryForm");
				ListView history = historyForm.subjectHistoryListView;
				Assert.Equal(1, history.Items.Count);
				Assert.Equal(boardUrl, history.Items[0].SubItems[1].Text);
				// The rows arrive with the download, so they are awaited.
				BoardFixture.WaitFor(() => app.vipDataSet1.SubjectTable.Count == 3 && File.Exists(new VipUri(boardUrl).subjectTxtPath));

				SubjectForm subjectForm = Field<SubjectForm>(app, "subjectForm");
				subjectForm.subjectFilterStripComboBox.Text = "スレ";
				Call(app, "subjectFilterStripComboBox_TextUpdate", null, null);
				Assert.Equal(2, subjectForm.subjectGrid.Rows.Count);
				// Bracket and wildcard characters must match nothing rather than throw.
				subjectForm.subjectFilterStripComboBox.Text = "[*%";
				Call(app, "subjectFilterStripComboBox_TextUpdate", null, null);
				Assert.Equal(0, subjectForm.subjectGrid.Rows.Count);
				subjectForm.subjectFilterStripComboBox.Text = "スレ";
				Call(app, "subjectFilterStripComboBox_TextUpdate", null, null);
				// Pressing Return twice on the same text stores it only once.
				Call(app, "subjectFilterStripComboBox_KeyDown", null, new KeyEventArgs(Keys.Return));
				Call(app, "subjectFilterStripComboBox_KeyDown", null, new KeyEventArgs(Keys.Return));
				Assert.Equal(1, subjectForm.subjectFilterStripComboBox.Items.Count);
				subjectForm.subjectFilterStripComboBox.Text = string.Empty;
				Call(app, "subjectFilterStripComboBox_TextUpdate", null, null);
				Assert.Equal(3, subjectForm.subjectGrid.Rows.Count);

				historyForm.Show();
				history.Items.Add(new ListViewItem(new string[] { "パー速VIP", "http://ex14.vip2ch.com/part4vip/" }));
				// Column 1 holds URLs. One click sorts them ascending, so the ex14 host comes
				// before hayabusa, and the next click reverses the order.
				Call(app, "subjectHistoryListView_ColumnClick", history, new ColumnClickEventArgs(1));
				Assert.Equal("パー速VIP", history.Items[0].Text);
				Call(app, "subjectHistoryListView_ColumnClick", history, new ColumnClickEventArgs(1));
				Assert.Equal("ニュー速VIP", history.Items[0].Text);
			}
		}

		[Fact]
		public void GridRowOpensAThreadTabAndConvertsItsDat() {
			using(BridarexApp app = ShownApp()) {
				ThreadForm threadForm = OpenThread(app, 2);
				Assert.Equal("はじめてのスレ ", threadForm.TabText);
				Assert.Equal("1700000100.dat", threadForm.threadBrowser.selectedThread.ThreadKey);
				// Conversion follows the download, so the html is awaited until res 3 appears.
				BoardFixture.WaitFor(() => threadForm.threadBrowser.htmlStack.Contains("id=\"res:3\""));
				Assert.Contains("<!--gartatia-->", threadForm.threadBrowser.htmlStack);
				Assert.Contains("どうも", threadForm.threadBrowser.htmlStack);
			}
		}

		[Fact]
		public void AutoReloadStopsWhenItsTabCloses() {
			using(BridarexApp app = ShownApp()) {
				ThreadForm threadForm = OpenThread(app, 2);
				threadForm.autoReloadToolStripButton.PerformClick();
				// The button's Tag pairs it with its reload Timer.
				Timer timer = ((System.Collections.Generic.KeyValuePair<VipToolStripButton, Timer>)threadForm.autoReloadToolStripButton.Tag).Value;
				Assert.True(timer.Enabled);
				threadForm.DockHandler.Close();
				Assert.False(timer.Enabled);
			}
		}
	}
}
