/*
 * Starts the main window without a layout config and with an empty menu file, and expects six dock
 * contents. Closing must save a layout naming MenuForm, which the next start restores to the same
 * six contents.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Bridarex;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Bridarex.Tests {
	public class StartTests {
		[Fact]
		public void MainWindowShowsItsPanesAndKeepsTheLayout() {
			File.Delete("config/VipppleApp.config");
			Directory.CreateDirectory("log");
			File.WriteAllText("log/menu.html", "");
			using(BridarexApp app = new BridarexApp()) {
				app.Show();
				Application.DoEvents();
				Assert.Equal("Gartatia", app.Text);
				Assert.Equal(6, app.dockPanel.Contents.Count);
				app.Close();
			}
			Assert.Contains("MenuForm", File.ReadAllText("config/VipppleApp.config"));
			using(BridarexApp app = new BridarexApp()) {
				app.Show();
				Application.DoEvents();
				Assert.Equal(6, app.dockPanel.Contents.Count);
				app.Close();
			}
		}
	}
}
