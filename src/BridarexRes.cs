/*
 * Builds a reply window for one thread: a poster pane and an ascii art pane sit in a DockPanel
 * whose layout is restored from a config file on load and saved on closing. On load it scans the
 * art folder's subfolders, merges what it finds with the saved dataset XML and binds the art
 * pane's category and file grids. Checking categories filters the file list, selecting a file
 * previews its text and thumbnail, and pasting appends that text to the message and marks the
 * reply as art. Posting reformats the message, sends it to the thread address fixed at
 * construction and closes the form, which writes the layout and dataset back.
 */
namespace Bridarex {
	using System;
	using System.IO;
	using System.Data;
	using System.Text;
	using System.Drawing;
	using System.Xml.XPath;
	using System.Windows.Forms;
	using System.ComponentModel;
	using WeifenLuo.WinFormsUI.Docking;

	public class BridarexRes : Form {
		/// <summary>
		/// These paths are relative, so they resolve against the process's current directory, not
		/// the executable's folder.
		/// </summary>
		private const string dockingConfigFile       = @"config/VipppleRes.config";
		private const string asciiArtDirectoryPath   = @"plugin/asciiart/";
		private const string asciiArtXMLFileName     = @"asciiart.xml";

		private DeserializeDockContent deserializeDockContent;
		private PosterForm             posterForm             = new PosterForm();
		private AsciiArtForm           asciiArtForm           = new AsciiArtForm();
		private VipUri                 vipUri;
		/// <summary>
		/// Row last shown in the preview; pasting raises its PasteCount, which is kept because the
		/// dataset is written out on closing.
		/// </summary>
		private VipDataSet.AsciiArtFileTableRow selectedAsciiArtFile;
		/// <summary>
		/// Set by the first paste and never cleared while the form lives, so any later post is
		/// formatted as art.
		/// </summary>
		private bool                   isAsciiArt = false;
		private IContainer components;
		internal ToolStripContainer resToolStripContainer;
		internal StatusStrip resStatus;
		internal MenuStrip resMenu;
		internal VipToolStrip resTool;
		internal DockPanel dockPanel;
		private VipDataSet vipDataSet1;

		/// <summary>
		/// The thread row must not be null; its Host, SubjectKey and ThreadKey fix the post target
		/// for the form's whole life.
		/// </summary>
		public BridarexRes(VipDataSet.SubjectTableRow selectedThread) {
			this.InitializeComponent();
			this.vipUri = new VipUri(selectedThread.Host, selectedThread.SubjectKey, selectedThread.ThreadKey);
			this.deserializeDockContent = new DeserializeDockContent(this.getContentFromPersistString);
		}

		private void BridarexRes_Load(object sender, EventArgs e) {
			this.posterForm.postToolStripButton.Click                                   += new EventHandler(this.postToolStripButton_Click);
			this.asciiArtForm.asciiArtCategoryDataGridView.CellContentClick              += new DataGridViewCellEventHandler(this.categoryDataGridView_CellContentClick);
			this.asciiArtForm.asciiArtCategoryDataGridView.CellValueChanged              += new DataGridViewCellEventHandler(this.categoryDataGridView_CellValueChanged);
			this.asciiArtForm.asciiArtFileDataGridView.SelectionChanged                  += new EventHandler(this.fileDataGridView_SelectionChanged);
			this.asciiArtForm.asciiArtPasteToolStripButton.Click                         += new EventHandler(asciiArtPasteToolStripButton_Click);
			// Layout stays suspended while panes are restored, and the finally block resumes it
			// even if LoadFromXml throws on an unknown pane.
			this.dockPanel.SuspendLayout(true);
			try {
				string path = Path.GetFullPath(BridarexRes.dockingConfigFile);
				if(File.Exists(path)) {
					// LoadFromXml calls getContentFromPersistString once per saved pane to get the
					// existing form instance.
					this.dockPanel.LoadFromXml(path, this.deserializeDockContent);
				}
				else {
					// With no saved layout, the default puts the art pane on the right and the
					// poster as the document.
					this.asciiArtForm.Show(this.dockPanel, DockState.DockRight);
					this.posterForm.Show(this.dockPanel, DockState.Document);
				}
			}
			finally {
				this.dockPanel.ResumeLayout(true, true);
			}
			// Runs after the panes are shown because it binds their grids and fills the preview.
			this.readAsciiArtXml();
		}

		private void postToolStripButton_Click(object sender, EventArgs e) {
			string name    = this.posterForm.nameToolStripComboBox.Text;
			string mail    = this.posterForm.mailToolStripComboBox.Text;
			string message = this.posterForm.messageTextBox.Text;

			// An empty message posts nothing and leaves the window open.
			if(message == string.Empty) {
				return;
			}

			// sageボタンがチェックされていたら、mailはsageにする
			if(this.posterForm.sageToolStripButton.Checked) {
				mail = "sage";
			}

			// 2ch互換の書き込みに整形する。
			ChaosWriter chaosWriter = new ChaosWriter();
			message = chaosWriter.convertMessage(message, this.isAsciiArt);

			// postデータを作成、送信する。
			VipResPost resPost = new VipResPost();
			// Closing right after posting triggers BridarexRes_FormClosing, which saves the layout
			// and the art dataset.
			resPost.Post(this.vipUri, name, mail, message);

			// 投稿ウィンドウを閉じる。
			this.Close();
		}

		/// <summary>
		/// Only the two pane types are known; any other saved string throws, which ends the layout
		/// load in BridarexRes_Load.
		/// </summary>
		private IDockContent getContentFromPersistString(string persistString) {
			if(persistString == typeof(PosterForm).ToString()) {
				return this.posterForm;
			}
			else if(persistString == typeof(AsciiArtForm).ToString()) {
				return this.asciiArtForm;
			}
			else {
				throw new Exception();
			}
		}

		private void BridarexRes_FormClosing(object sender, FormClosingEventArgs e) {
			// The config folder is made first so SaveAsXml has a directory to write into on a
			// first run.
			Directory.CreateDirectory(Path.GetDirectoryName(BridarexRes.dockingConfigFile));
			this.dockPanel.SaveAsXml(Path.GetFullPath(BridarexRes.dockingConfigFile));
			this.writeAsciiArtXML();
		}

		/// <summary>
		/// Tries png, jpg, gif and bmp in that order and returns only the file name, for example
		/// "neko.jpg" when both neko.jpg and neko.gif exist; fileDataGridView_SelectionChanged
		/// joins it with CategoryPath later, and an empty string means no thumbnail.
		/// </summary>
		private string getThumbnailPath(string asciiArtCategoryDirectoryPath, string asciiArtTextFileNameWithoutExtension) {
			string asciiArtThumbnailPathWithoutExtension = Path.Combine(asciiArtCategoryDirectoryPath, asciiArtTextFileNameWithoutExtension);
			if(File.Exists(asciiArtThumbnailPathWithoutExtension + ".png")) {
				return asciiArtTextFileNameWithoutExtension + ".png";
			}
			if(File.Exists(asciiArtThumbnailPathWithoutExtension + ".jpg")) {
				return asciiArtTextFileNameWithoutExtension + ".jpg";
			}
			if(File.Exists(asciiArtThumbnailPathWithoutExtension + ".gif")) {
				return asciiArtTextFileNameWithoutExtension + ".gif";
			}
			if(File.Exists(asciiArtThumbnailPathWithoutExtension + ".bmp")) {
				return asciiArtTextFileNameWithoutExtension + ".bmp";
			}
			return string.Empty;
		}

		/// <summary>
		/// Doubles single quotes so a name can sit inside a quoted DataTable filter literal, for
		/// example "it's" becomes "it''s".
		/// </summary>
		private static string escapeFilterValue(string value) {
			if(value == null) {
				return value;
			}
			return value.Replace("'", "''");
		}

		/// <summary>
		/// Existing rows keep their PasteCount and Check values; only files and categories not yet
		/// in the tables get new rows, and rows whose files are gone from disk stay.
		/// </summary>
		private void readAsciiArtXml() {
			string path = BridarexRes.asciiArtDirectoryPath + BridarexRes.asciiArtXMLFileName;
			if(File.Exists(path)) {
				this.vipDataSet1.ReadXml(path);
			}

			// Each subfolder is a category and its name is the path with the art directory prefix
			// cut off. On a first run the folder is made, empty.
			Directory.CreateDirectory(BridarexRes.asciiArtDirectoryPath);
			foreach(string asciiArtCategoryDirectoryPath in Directory.GetDirectories(BridarexRes.asciiArtDirectoryPath)) {
				string asciiArtCategoryName = asciiArtCategoryDirectoryPath.Substring(BridarexRes.asciiArtDirectoryPath.Length);
				// Counts every text file on disk, including ones already in the table, but the
				// count is stored only when the category row is new.
				int asciiArtTextFileCount = 0;
				foreach(string asciiArtTextFilePath in Directory.GetFiles(asciiArtCategoryDirectoryPath, "*.txt")) {
					string asciiArtTextFileName = Path.GetFileName(asciiArtTextFilePath);
					string asciiArtTextFileNameWithoutExtension = Path.GetFileNameWithoutExtension(asciiArtTextFileName);
					string select = "CategoryName='" + BridarexRes.escapeFilterValue(asciiArtCategoryName) + "' AND TextFileName='" + BridarexRes.escapeFilterValue(asciiArtTextFileName) + "'";
					// Looking up by category and file name keeps a rescan from adding the same
					// file twice.
					VipDataSet.AsciiArtFileTableRow[] asciiArtTextFileRows = (VipDataSet.AsciiArtFileTableRow[])this.vipDataSet1.AsciiArtFileTable.Select(select);
					if(asciiArtTextFileRows.Length == 0) {
						VipDataSet.AsciiArtFileTableRow asciiArtTextFileRow = this.vipDataSet1.AsciiArtFileTable.NewAsciiArtFileTableRow();
						this.vipDataSet1.AsciiArtFileTable.AddAsciiArtFileTableRow(asciiArtTextFileRow);
						asciiArtTextFileRow.CategoryName = asciiArtCategoryName;
						asciiArtTextFileRow.CategoryPath = asciiArtCategoryDirectoryPath;
						asciiArtTextFileRow.TextFileName = asciiArtTextFileName;
						// The thumbnail name is fixed when the row is first made, so a picture
						// added later is not picked up for an existing row.
						asciiArtTextFileRow.ThumbnailFileName = this.getThumbnailPath(asciiArtTextFileRow.CategoryPath, asciiArtTextFileNameWithoutExtension);
						asciiArtTextFileRow.PasteCount = 0;
					}
					asciiArtTextFileCount++;
				}
				string where = "CategoryName='" + BridarexRes.escapeFilterValue(asciiArtCategoryName) + "'";
				VipDataSet.AsciiArtCategoryTableRow[] asciiArtCategoryRows = (VipDataSet.AsciiArtCategoryTableRow[])this.vipDataSet1.AsciiArtCategoryTable.Select(where);
				if(asciiArtCategoryRows.Length == 0) {
					VipDataSet.AsciiArtCategoryTableRow asciiArtCategoryRow = this.vipDataSet1.AsciiArtCategoryTable.NewAsciiArtCategoryTableRow();
					// New categories start checked so their files appear in the filtered list at
					// once.
					asciiArtCategoryRow.Check = true;
					asciiArtCategoryRow.CategoryName = asciiArtCategoryName;
					asciiArtCategoryRow.CategoryPath = asciiArtCategoryDirectoryPath;
					asciiArtCategoryRow.FileCount = asciiArtTextFileCount;
					this.vipDataSet1.AsciiArtCategoryTable.AddAsciiArtCategoryTableRow(asciiArtCategoryRow);
				}
			}
			this.asciiArtForm.asciiArtCategoryDataGridView.DataSource = this.vipDataSet1.AsciiArtCategoryTable.DefaultView;
			// Only the Check column can be edited; the other category columns are shown read-only.
			this.asciiArtForm.asciiArtCategoryDataGridView.Columns["Check"].ReadOnly        = false;
			this.asciiArtForm.asciiArtCategoryDataGridView.Columns["CategoryName"].ReadOnly = true;
			this.asciiArtForm.asciiArtCategoryDataGridView.Columns["CategoryPath"].ReadOnly = true;
			this.asciiArtForm.asciiArtCategoryDataGridView.Columns["FileCount"].ReadOnly    = true;
			this.asciiArtForm.asciiArtFileDataGridView.DataSource     = this.vipDataSet1.AsciiArtFileTable.DefaultView;

			// Both handlers ignore their arguments, so calling them with nulls applies the
			// category filter and the first preview right after binding.
			this.categoryDataGridView_CellValueChanged(null, null);
			this.fileDataGridView_SelectionChanged(null, null);
		}

		private void writeAsciiArtXML() {
			Directory.CreateDirectory(BridarexRes.asciiArtDirectoryPath);
			string path = BridarexRes.asciiArtDirectoryPath + BridarexRes.asciiArtXMLFileName;
			// WriteXml replaces the previous file each time the form closes.
			this.vipDataSet1.WriteXml(path);
		}

		private void categoryDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {
			// ここで現在のセルの値と表示している値を比較し、異なっていたらコミットしてCellValueChangedイベントを発生させる
			if(e.ColumnIndex == 0 && this.vipDataSet1.AsciiArtCategoryTable[e.RowIndex][e.ColumnIndex] !=
				this.asciiArtForm.asciiArtCategoryDataGridView[e.ColumnIndex, e.RowIndex].EditedFormattedValue) {
				// Committing the checkbox makes categoryDataGridView_CellValueChanged run, so the
				// file list is refiltered on the click itself.
				this.asciiArtForm.asciiArtCategoryDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		/// <summary>
		/// Joins every checked category with OR, for example "CategoryName='animals' OR
		/// CategoryName='faces'"; with none checked the filter becomes null, which shows every
		/// file.
		/// </summary>
		private void categoryDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			StringBuilder filter = new StringBuilder();
			for(int i = 0; i < this.vipDataSet1.AsciiArtCategoryTable.Count; i++) {
				VipDataSet.AsciiArtCategoryTableRow asciiArtCategoryRow = this.vipDataSet1.AsciiArtCategoryTable[i];
				if(asciiArtCategoryRow.Check == true) {
					if(filter.Length != 0) {
						filter.Append(" OR ");
					}
					filter.Append(string.Format("CategoryName='{0}'", BridarexRes.escapeFilterValue(asciiArtCategoryRow.CategoryName)));
				}
			}
			string filterString = filter.ToString();
			if(filterString == string.Empty) {
				filterString = null;
			}
			this.vipDataSet1.AsciiArtFileTable.DefaultView.RowFilter = filterString;
		}

		private void fileDataGridView_SelectionChanged(object sender, EventArgs e) {
			// The binding manager for the grid's source tracks the current row of the filtered
			// view, which is the selected file.
			BindingManagerBase bindingManagerBase = this.asciiArtForm.asciiArtFileDataGridView.BindingContext[this.asciiArtForm.asciiArtFileDataGridView.DataSource, this.asciiArtForm.asciiArtFileDataGridView.DataMember];
			// With no file listed there is no current row, and the previous preview stays.
			if(bindingManagerBase.Position < 0) {
				return;
			}
			DataRowView selectedRow = (DataRowView)bindingManagerBase.Current;
			this.selectedAsciiArtFile = (VipDataSet.AsciiArtFileTableRow)selectedRow.Row;
			string selectedTextPath = Path.Combine(this.selectedAsciiArtFile.CategoryPath, this.selectedAsciiArtFile.TextFileName);
			// A missing text file leaves the old preview, though selectedAsciiArtFile already
			// points at the new row.
			if(!File.Exists(selectedTextPath)) {
				return;
			}
			// Art files are read as Shift_JIS text.
			using (StreamReader reader = new StreamReader(selectedTextPath, Encoding.GetEncoding("Shift_JIS"))) {
				string selectedText = reader.ReadToEnd();
				this.asciiArtForm.asciiArtTextBox.Text = selectedText;
			}
			if(!this.selectedAsciiArtFile.IsThumbnailFileNameNull() && this.selectedAsciiArtFile.ThumbnailFileName != string.Empty) {
				string selectedThumbnailPath = Path.Combine(this.selectedAsciiArtFile.CategoryPath, this.selectedAsciiArtFile.ThumbnailFileName);
				this.asciiArtForm.asciiArtThumbnailPictureBox.Load(selectedThumbnailPath);
			} else {
				this.asciiArtForm.asciiArtThumbnailPictureBox.Image = null;
			}
		}

		private void asciiArtPasteToolStripButton_Click(object sender, EventArgs e) {
			// The art is appended after the existing message text, not inserted at the caret.
			this.posterForm.messageTextBox.Text += this.asciiArtForm.asciiArtTextBox.Text;
			if(this.selectedAsciiArtFile != null) {
				this.selectedAsciiArtFile.PasteCount++;
			}
			this.isAsciiArt = true;
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BridarexRes));
			this.resToolStripContainer = new System.Windows.Forms.ToolStripContainer();
			this.resStatus = new System.Windows.Forms.StatusStrip();
			this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.resMenu = new System.Windows.Forms.MenuStrip();
			this.resTool = new Bridarex.VipToolStrip();
			this.vipDataSet1 = new Bridarex.VipDataSet();
			this.resToolStripContainer.BottomToolStripPanel.SuspendLayout();
			this.resToolStripContainer.ContentPanel.SuspendLayout();
			this.resToolStripContainer.TopToolStripPanel.SuspendLayout();
			this.resToolStripContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vipDataSet1)).BeginInit();
			this.SuspendLayout();
			// 
			// resToolStripContainer
			// 
			// 
			// resToolStripContainer.BottomToolStripPanel
			// 
			this.resToolStripContainer.BottomToolStripPanel.Controls.Add(this.resStatus);
			// 
			// resToolStripContainer.ContentPanel
			// 
			this.resToolStripContainer.ContentPanel.Controls.Add(this.dockPanel);
			this.resToolStripContainer.ContentPanel.Size = new System.Drawing.Size(761, 605);
			this.resToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resToolStripContainer.LeftToolStripPanelVisible = false;
			this.resToolStripContainer.Location = new System.Drawing.Point(0, 0);
			this.resToolStripContainer.Name = "resToolStripContainer";
			this.resToolStripContainer.RightToolStripPanelVisible = false;
			this.resToolStripContainer.Size = new System.Drawing.Size(761, 676);
			this.resToolStripContainer.TabIndex = 0;
			this.resToolStripContainer.Text = "toolStripContainer1";
			// 
			// resToolStripContainer.TopToolStripPanel
			// 
			this.resToolStripContainer.TopToolStripPanel.Controls.Add(this.resMenu);
			this.resToolStripContainer.TopToolStripPanel.Controls.Add(this.resTool);
			// 
			// resStatus
			// 
			this.resStatus.Dock = System.Windows.Forms.DockStyle.None;
			this.resStatus.Location = new System.Drawing.Point(0, 0);
			this.resStatus.Name = "resStatus";
			this.resStatus.Size = new System.Drawing.Size(761, 22);
			this.resStatus.TabIndex = 0;
			// 
			// dockPanel
			// 
			this.dockPanel.ActiveAutoHideContent = null;
			this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
			this.dockPanel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(128)));
			this.dockPanel.Location = new System.Drawing.Point(0, 0);
			this.dockPanel.Name = "dockPanel";
			this.dockPanel.Size = new System.Drawing.Size(761, 605);
			this.dockPanel.TabIndex = 0;
			this.dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.VS2005Theme();
			// 
			// resMenu
			// 
			this.resMenu.Dock = System.Windows.Forms.DockStyle.None;
			this.resMenu.Location = new System.Drawing.Point(0, 0);
			this.resMenu.Name = "resMenu";
			this.resMenu.Size = new System.Drawing.Size(761, 24);
			this.resMenu.TabIndex = 0;
			this.resMenu.Text = "menuStrip1";
			// 
			// resTool
			// 
			this.resTool.Dock = System.Windows.Forms.DockStyle.None;
			this.resTool.Location = new System.Drawing.Point(3, 24);
			this.resTool.Name = "resTool";
			this.resTool.Size = new System.Drawing.Size(109, 25);
			this.resTool.TabIndex = 1;
			// 
			// vipDataSet1
			// 
			this.vipDataSet1.DataSetName = "VipDataSet";
			this.vipDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// BridarexRes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(761, 676);
			this.Controls.Add(this.resToolStripContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.resMenu;
			this.Name = "BridarexRes";
			this.Text = "GartatiaRes";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BridarexRes_FormClosing);
			this.Load += new System.EventHandler(this.BridarexRes_Load);
			this.resToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
			this.resToolStripContainer.BottomToolStripPanel.PerformLayout();
			this.resToolStripContainer.ContentPanel.ResumeLayout(false);
			this.resToolStripContainer.TopToolStripPanel.ResumeLayout(false);
			this.resToolStripContainer.TopToolStripPanel.PerformLayout();
			this.resToolStripContainer.ResumeLayout(false);
			this.resToolStripContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.vipDataSet1)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
