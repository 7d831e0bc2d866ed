/*
 * Drives the main docking window. On load it attaches handlers to the tool windows it owns, loads
 * or builds the board menu, and either restores the dock layout from an XML file or lays out a
 * default arrangement; on closing it saves that layout again. Choices made in the menu tree, the
 * history list and the thread grid are passed to VipSubject and VipThread, each of which is given
 * this form as its first argument. The public members below expose the menu tree, the status bar,
 * the SubjectTable of vipDataSet1 and the thread browsers to that outside code. Status-text
 * changes in a thread browser drive hover popups for boards, threads, replies and images, and
 * clicks on in-page links scroll or colour replies instead of navigating. Minimising hides the
 * window behind the tray icon.
 */
using System.Data;
using System.Text;
using System.Windows.Forms;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using System.Collections.Generic;
using mshtml;

namespace Bridarex
{
    public partial class BridarexApp : Form
    {
        /// <summary>
        /// Relative path, so Path.GetFullPath resolves it against the current working directory.
        /// The same file is read in BridarexApp_Load and written in BridarexApp_FormClosing.
        /// </summary>
        private static string dockingConfigFile = @"config/VipppleApp.config";
        /// <summary>
        /// Handed to DockPanel.LoadFromXml, which calls it once for each saved content string to
        /// get the window to place. It is created in the constructor, so it exists before Load
        /// runs.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DeserializeDockContent deserializeDockContent;

        /// <summary>
        /// Position in the five-colour list used by threadBrowser_NewWindow. It runs 0 to 4, wraps
        /// back to 0, and is shared by every thread browser, so successive highlights rotate
        /// colours across all tabs.
        /// </summary>
        private int colorIndex;
        /// <summary>
        /// Last status text handled by threadBrowser_StatusTextChanged, shared by all thread
        /// browsers, so a repeated event with identical text is ignored before any popup work.
        /// </summary>
        private string previousStatusString;

        // メニュー
        private MenuForm menuForm = new MenuForm();
        // お気に入り
        private FavoriteForm favoriteForm = new FavoriteForm();
        // 画像集
        private ImageCollectionForm imageCollectionForm = new ImageCollectionForm();
        // こんな板も見ています
        private SubjectHistoryForm subjectHistoryForm = new SubjectHistoryForm();
        // 総合
        private SubjectForm subjectForm = new SubjectForm();
        // 書き込むスレ
        private RegistThreadForm registThreadForm = new RegistThreadForm();
        // HTML ポップアップ
        private PopupHtmlForm popupHtmlForm = new PopupHtmlForm();
        // 画像ポップアップ
        private PopupImageForm popupImageForm = new PopupImageForm();

        /// <summary>
        /// Builds the designer controls first, then the layout callback. Both must be in place
        /// before the Load event uses them.
        /// </summary>
        public BridarexApp()
        {
            this.InitializeComponent();

            this.deserializeDockContent = new DeserializeDockContent(this.getContentFromPersistString);
        }

        /// <summary>
        /// Order matters here: handlers are attached first, then the menu tree is filled, and only
        /// then is the dock layout restored or built. The tool windows are separate forms created
        /// by field initialisers, so their events are wired here in code rather than in the
        /// designer.
        /// </summary>
        private void BridarexApp_Load(object sender, EventArgs e)
        {

            this.menuForm.menuTree.DoubleClick += new EventHandler(this.menuTree_DoubleClick);

            this.subjectHistoryForm.subjectHistoryListView.DoubleClick += new EventHandler(this.subjectHistoryListView_DoubleClick);
            this.subjectHistoryForm.subjectHistoryListView.ColumnClick += new ColumnClickEventHandler(this.subjectHistoryListView_ColumnClick);


            this.subjectForm.subjectFilterStripComboBox.TextUpdate += new EventHandler(this.subjectFilterStripComboBox_TextUpdate);
            this.subjectForm.subjectFilterStripComboBox.KeyDown += new KeyEventHandler(this.subjectFilterStripComboBox_KeyDown);
            this.subjectForm.subjectGrid.DoubleClick += new EventHandler(this.subjectGrid_DoubleClick);

            // The VipMenu gets this form, which gives it access to public members such as
            // addMenuTree.
            VipMenu vipMenu = new VipMenu(this);

            // When the menu file at VipUri.menuPath is present it is loaded. Otherwise update is
            // called to build the menu.
            if (File.Exists(VipUri.menuPath))
            {
                vipMenu.loadFile();
            }
            else
            {
                vipMenu.update();
            }

            // Layout is suspended around the restore. It is resumed in the finally block, so the
            // panel lays itself out even if LoadFromXml throws.
            this.dockPanel.SuspendLayout(true);

            try
            {

                string path = Path.GetFullPath(dockingConfigFile);

                if (File.Exists(path))
                {
                    // For each content entry in the file, LoadFromXml asks
                    // getContentFromPersistString for the window to place.
                    this.dockPanel.LoadFromXml(path, this.deserializeDockContent);
                }
                else
                {
                    // Default layout when no saved file exists. The window docked at the top
                    // anchors a pane that the history and subject windows join as tabs. The
                    // favourites window docked left anchors a second pane that the image
                    // collection joins.
                    this.registThreadForm.Show(this.dockPanel, DockState.DockTop);
                    this.subjectHistoryForm.Show(this.registThreadForm.Pane, this.registThreadForm);
                    this.subjectForm.Show(this.subjectHistoryForm.Pane, this.subjectHistoryForm);
                    this.favoriteForm.Show(this.dockPanel, DockState.DockLeft);
                    this.imageCollectionForm.Show(this.favoriteForm.Pane, this.favoriteForm);
                    // Splits a new pane off the image collection's pane, aligned to its top and
                    // given half of its size (0.50).
                    this.menuForm.Show(this.imageCollectionForm.Pane, DockAlignment.Top, 0.50);
                }
            }
            finally
            {
                this.dockPanel.ResumeLayout(true, true);
            }
        }

        /// <summary>
        /// Each open document window is closed before the layout is written. DocumentsToArray gives
        /// a snapshot, so closing windows does not disturb the loop.
        /// </summary>
        private void BridarexApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            IDockContent[] documents = this.dockPanel.DocumentsToArray();

            foreach (IDockContent dockContent in documents)
            {
                dockContent.DockHandler.Close();
            }

            // The config directory is created first, because SaveAsXml needs it to exist.
            // CreateDirectory does nothing when the directory is already there.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dockingConfigFile)));
            this.dockPanel.SaveAsXml(Path.GetFullPath(dockingConfigFile));
        }

        /// <summary>
        /// Hides the tray icon once the form is gone, so it is not left in the notification area.
        /// </summary>
        private void BridarexApp_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.appNotify.Visible = false;
        }

        /// <summary>
        /// Maps a saved persist string back to a window. Each of the six single-instance tool
        /// windows is matched by its full type name, and the existing field instance is returned,
        /// so restoring never creates a second copy.
        /// </summary>
        private IDockContent getContentFromPersistString(string persistString)
        {
            if (persistString == typeof(MenuForm).ToString())
            {
                return this.menuForm;
            }

            if (persistString == typeof(FavoriteForm).ToString())
            {
                return this.favoriteForm;
            }

            if (persistString == typeof(ImageCollectionForm).ToString())
            {
                return this.imageCollectionForm;
            }

            if (persistString == typeof(SubjectHistoryForm).ToString())
            {
                return this.subjectHistoryForm;
            }

            if (persistString == typeof(SubjectForm).ToString())
            {
                return this.subjectForm;
            }

            if (persistString == typeof(RegistThreadForm).ToString())
            {
                return this.registThreadForm;
            }

            // Any other string is split on commas. Only a string with no comma that equals
            // ThreadForm's type name yields a new ThreadForm. For example, the bare type name
            // gives one part and a new form, while the type name followed by ",x" gives two parts
            // and null.
            string[] parsedStrings = persistString.Split(new char[] { ',' });

            if (parsedStrings.Length != 1)
            {
                return null;
            }

            if (parsedStrings[0] != typeof(ThreadForm).ToString())
            {
                return null;
            }

            return new ThreadForm();
        }

        /// <summary>
        /// Catches the minimise system command, hides the form and shows the tray icon. Returning
        /// without calling base.WndProc stops the normal minimise from happening.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_MINIMIZE = 0xF020;

            // The low four bits of WParam are used by the system, so they are masked off before
            // comparing. For example, 0xF022 & 0xFFF0 gives 0xF020, which is SC_MINIMIZE.
            if (m.Msg == WM_SYSCOMMAND &&
                ((int)m.WParam & 0xFFF0) == SC_MINIMIZE)
            {
                this.Hide();
                this.appNotify.Visible = true;
                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Undoes the minimise-to-tray step: hides the icon, shows the form, sets it back to Normal
        /// (it may still be marked minimised) and brings it to the front.
        /// </summary>
        private void appNotify_DoubleClick(object sender, EventArgs e)
        {
            this.appNotify.Visible = false;

            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        public void setAppStatusLabel(string value)
        {
            this.appStatusLabel.Text = value;
        }
        /// <summary>
        /// The value must lie within the progress bar's Minimum and Maximum. The designer sets
        /// neither, so the defaults of 0 to 100 apply, and ProgressBar throws
        /// ArgumentOutOfRangeException for anything outside that range.
        /// </summary>
        public void setAppProgressBar(int value)
        {
            this.appProgressBar.Value = value;
        }
        /// <summary>
        /// The nodes are added at the root of the menu tree, after any root nodes already present.
        /// </summary>
        public void addMenuTree(TreeNode[] treeNodes)
        {
            this.menuForm.menuTree.Nodes.AddRange(treeNodes);
        }

        /// <summary>
        /// Searches each root node in turn and returns the first match, or null when nothing
        /// matches or the tree is empty.
        /// </summary>
        public TreeNode findMenuTreeBySubjectKey(string subjectKey)
        {
            TreeNode targetNode = null;

            // ツリービューのノードを走査する。
            foreach (TreeNode node in this.menuForm.menuTree.Nodes)
            {
                targetNode = this.findMenuTreeBySubjectKey(node, subjectKey);

                if (targetNode != null)
                {
                    break;
                }
            }

            return targetNode;
        }

        /// <summary>
        /// Depth-first search. The children are checked before the node itself, so a matching
        /// descendant is returned in preference to a matching ancestor. The Tag must be null or a
        /// string, because the cast below throws for any other type.
        /// </summary>
        public TreeNode findMenuTreeBySubjectKey(TreeNode targetNode, string subjectKey)
        {

            // 子ノードを走査する。
            IEnumerator e = targetNode.Nodes.GetEnumerator();

            while (e.MoveNext())
            {
                TreeNode node = (TreeNode)e.Current;

                TreeNode foundNode = this.findMenuTreeBySubjectKey(node, subjectKey);

                if (foundNode != null)
                {
                    return foundNode;
                }
            }

            // タグが null の場合。
            if (targetNode.Tag == null)
            {
                return null;
            }

            // タグが空文字列の場合。
            if (((string)targetNode.Tag) == string.Empty)
            {
                return null;
            }

            // 検索対象の板キーを構築する。
            VipUri targetUri = new VipUri((string)targetNode.Tag);

            if (!targetUri.isNullSubjectKey && targetUri.subjectKey == subjectKey)
            {
                return targetNode;
            }

            return null;
        }

        /// <summary>
        /// Only nodes that carry a Tag are acted on; untagged nodes are ignored.
        /// </summary>
        private void menuTree_DoubleClick(object sender, EventArgs e)
        {
            /*
             * 板キーのチェック
             */
            if (this.menuForm.menuTree.SelectedNode.Tag != null)
            {
                // The node's Tag is used as the board address for the VipSubject, which is given
                // this form and then updated.
                VipSubject vipSubject = new VipSubject(this, new VipUri((string)this.menuForm.menuTree.SelectedNode.Tag));
                vipSubject.update();

                // Column 0 holds the node text and column 1 the Tag address.
                // subjectHistoryListView_DoubleClick reads the address back from SubItems[1].
                ListViewItem item = new ListViewItem(new string[] { this.menuForm.menuTree.SelectedNode.Text, (string)this.menuForm.menuTree.SelectedNode.Tag });
                this.addSubjectHistoryListView(item);
            }
        }

        public void addSubjectHistoryListView(ListViewItem item)
        {
            // The whole text must match, so a board whose name is a prefix of an existing entry is
            // still added. The search needs a start index, which an empty list does not have.
            ListViewItem addedItem = (this.subjectHistoryForm.subjectHistoryListView.Items.Count == 0) ? null : this.subjectHistoryForm.subjectHistoryListView.FindItemWithText(item.Text, true, 0, false);

            // The new item is added only when the search found nothing, so each name appears once
            // in the history. BeginUpdate and EndUpdate wrap the insertion.
            if (addedItem == null)
            {
                this.subjectHistoryForm.subjectHistoryListView.BeginUpdate();
                this.subjectHistoryForm.subjectHistoryListView.Items.Add(item);
                this.subjectHistoryForm.subjectHistoryListView.EndUpdate();
            }
        }

        /// <summary>
        /// Every selected history row is handled in selection order. Each row's address in column 1
        /// builds a VipUri, and a VipSubject is updated for it, so selecting several rows runs
        /// several updates one after another.
        /// </summary>
        private void subjectHistoryListView_DoubleClick(object sender, EventArgs e)
        {


            // コレクションの先頭から順に列挙する。
            IEnumerator enumerator = this.subjectHistoryForm.subjectHistoryListView.SelectedItems.GetEnumerator();

            while (enumerator.MoveNext())
            {
                ListViewItem item = (ListViewItem)enumerator.Current;

                VipSubject vipSubject = new VipSubject(this, new VipUri(item.SubItems[1].Text));
                vipSubject.update();
            }
        }

        /// <summary>
        /// The cast assumes the current sorter is a ListViewItemStringComparer or null. Clicking
        /// column 0 twice runs the else branch first, creating an ascending comparer (assigning
        /// ListViewItemSorter makes the ListView sort). The second click toggles that comparer to
        /// descending and calls Sort.
        /// </summary>
        private void subjectHistoryListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // リストビューの並び順を取得する。
            ListViewItemStringComparer comparer = (ListViewItemStringComparer)this.subjectHistoryForm.subjectHistoryListView.ListViewItemSorter;

            // 比較クラスの列 と ユーザが選択した列が等しい場合。
            if (comparer != null && comparer.column == e.Column)
            {
                // 比較クラスの並び順が昇順の場合。
                if (comparer.order == SortOrder.Ascending)
                {
                    // 比較クラスを降順に設定する。
                    comparer.order = SortOrder.Descending;
                }
                // 比較クラスの並び順が降順の場合。
                else
                {
                    // 比較クラスを昇順に設定する。
                    comparer.order = SortOrder.Ascending;
                }

                // リストビューのリストビューの並び順にしたがって、アイテムを並び替えます。
                this.subjectHistoryForm.subjectHistoryListView.Sort();
            }
            // 比較クラスの列 と ユーザが選択した列が異なる場合。
            else
            {
                // 比較クラスを新しく作成する。
                // ・列 は ユーザが選択した列
                // ・並び順 は 昇順
                this.subjectHistoryForm.subjectHistoryListView.ListViewItemSorter = new ListViewItemStringComparer(e.Column);
            }
        }

        /// <summary>
        /// Loads a board's saved thread list into the live SubjectTable. A missing file leaves the
        /// table as it is. ReadXml adds the file's rows to whatever rows are already in the table.
        /// </summary>
        public void readXMLToSubjectTable(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }

            this.vipDataSet1.SubjectTable.ReadXml(path);

            // The resource is saved to bytes once, outside the loop, and the same array is then
            // assigned to every row's State column.
            byte[] pngBytes = null;

            using (MemoryStream ms = new MemoryStream())
            {
                Bridarex.Properties.Resources.dustemp51_0.Save(ms);
                pngBytes = ms.ToArray();
            }

            foreach (VipDataSet.SubjectTableRow row in this.vipDataSet1.SubjectTable.Rows)
            {
                row.State = pngBytes;
            }

            // AcceptChanges marks the loaded rows and the State changes as unchanged, so later
            // change tracking starts from this state.
            this.vipDataSet1.SubjectTable.AcceptChanges();
        }

        /// <summary>
        /// Saves a copy of the table rather than the live table. Merging into a fresh VipDataSet
        /// means the deletions and the State and StateType changes below never reach the grid's
        /// rows.
        /// </summary>
        public void writeXMLToSubjectTable(string path)
        {
            VipDataSet tempSet = new VipDataSet();
            tempSet.Merge(this.vipDataSet1);

            for (int i = tempSet.SubjectTable.Count - 1; i >= 0; i--)
            {
                VipDataSet.SubjectTableRow row = tempSet.SubjectTable[i];

                // A row is kept only if its thread file exists next to the XML. Delete removes an
                // added row at once and marks a loaded one, so the rows are walked from the end.
                if (!File.Exists(Path.GetDirectoryName(path) + @"/" + row.ThreadKey))
                {
                    row.Delete();
                }
                else
                {
                    // Kept rows are written without the State bytes, and StateType is set to the
                    // literal "DeadLink".
                    row.State = null;
                    row.StateType = "DeadLink";
                }
            }

            // Accepting the changes drops the deleted rows from the copy before it is written.
            tempSet.SubjectTable.AcceptChanges();
            tempSet.SubjectTable.WriteXml(path);
        }

        /// <summary>
        /// Looks up one row by thread key in the live table. It returns null when no row matches,
        /// and also when more than one row matches.
        /// </summary>
        public VipDataSet.SubjectTableRow selectSubjectTableRow(string threadKey)
        {
            // スレッドを照合する。
            string filter =  "threadKey='" + (threadKey ?? string.Empty).Replace("'", "''") + "'";

            VipDataSet.SubjectTableRow[] rows = (VipDataSet.SubjectTableRow[])(this.vipDataSet1.SubjectTable.Select(filter));

            if (rows.Length != 1)
            {
                return null;
            }

            return rows[0];
        }

        /// <summary>
        /// The returned row is detached and does not belong to the table until it is passed to
        /// addSubjectTableRow, so the two calls are made in that order.
        /// </summary>
        public VipDataSet.SubjectTableRow newSubjectTableRow()
        {
            return this.vipDataSet1.SubjectTable.NewSubjectTableRow();
        }

        public void addSubjectTableRow(VipDataSet.SubjectTableRow value)
        {
            this.vipDataSet1.SubjectTable.AddSubjectTableRow(value);
        }

        private void subjectFilterStripComboBox_TextUpdate(object sender, EventArgs e)
        {
            // Empty text clears RowFilter, so every row of the table shows again.
            if (this.subjectForm.subjectFilterStripComboBox.Text == string.Empty)
            {
                this.vipDataSet1.SubjectTable.DefaultView.RowFilter = string.Empty;
            }
            else
            {
                // Quotes in the typed text are doubled for the filter expression, and the Like
                // pattern's own characters [ ] * % are bracketed so they match themselves.
                this.vipDataSet1.SubjectTable.DefaultView.RowFilter = string.Format("Title Like '%{0}%'", System.Text.RegularExpressions.Regex.Replace(this.subjectForm.subjectFilterStripComboBox.Text.Replace("'", "''"), @"[\[\]*%]", "[$0]"));
            }
        }

        /// <summary>
        /// Enter only stores the typed text in the combo box's dropdown history; the filtering
        /// itself already happened in the TextUpdate handler. Empty text is not stored, and text
        /// already in the list is not added twice.
        /// </summary>
        private void subjectFilterStripComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // リターンキーが押下された場合。
            if (e.KeyCode == Keys.Return)
            {
                string filterText = this.subjectForm.subjectFilterStripComboBox.Text;
                if (filterText != string.Empty && !this.subjectForm.subjectFilterStripComboBox.Items.Contains(filterText))
                {
                    this.subjectForm.subjectFilterStripComboBox.Items.Add(
                        this.subjectForm.subjectFilterStripComboBox.Text);
                }
            }
        }

        /// <summary>
        /// Empties the table and detaches the grid before the table is refilled. subjectGridEndEdit
        /// attaches it again, so callers use Begin, then fill, then End.
        /// </summary>
        public void subjectGridBeginEdit()
        {
            this.vipDataSet1.SubjectTable.Clear();
            this.subjectForm.subjectGrid.DataSource = null;
        }

        public void subjectGridEndEdit()
        {
            // The grid is bound to DefaultView rather than to the table, so the RowFilter set by
            // the filter box applies to what it shows.
            this.subjectForm.subjectGrid.DataSource = this.vipDataSet1.SubjectTable.DefaultView;

            // データグリッドビュー の列を設定する。
            this.subjectForm.subjectGrid.Columns["Number"].ReadOnly = true;
            // Each column is looked up by name. The DataGridView indexer returns null for an
            // unknown name, so each of these names must be a column of SubjectTable. Check is the
            // only column left editable.
            this.subjectForm.subjectGrid.Columns["Check"].ReadOnly = false;
            this.subjectForm.subjectGrid.Columns["State"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["Title"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["ResCount"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["ConvertResCount"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["NewResCount"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["Rate"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["LastDownload"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["LastModified"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["Since"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["Host"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["SubjectKey"].ReadOnly = true;
            this.subjectForm.subjectGrid.Columns["ThreadKey"].ReadOnly = true;
            // データグリッドビュー の行と列のサイズを調整する。
            this.subjectForm.subjectGrid.AutoResizeColumns();
            this.subjectForm.subjectGrid.AutoResizeRows();
        }

        /// <summary>
        /// Opens or reuses a thread tab for the current grid row, then loads the thread into it.
        /// </summary>
        private void subjectGrid_DoubleClick(object sender, EventArgs e)
        {


            // The current row comes from the grid's binding manager for its DataSource. Because
            // the source is DefaultView, Current is a DataRowView wrapping the typed row.
            BindingManagerBase bindingManagerBase = this.subjectForm.subjectGrid.BindingContext[this.subjectForm.subjectGrid.DataSource, this.subjectForm.subjectGrid.DataMember];

            DataRowView selectedview = (DataRowView)bindingManagerBase.Current;
            VipDataSet.SubjectTableRow selectedrow = (VipDataSet.SubjectTableRow)selectedview.Row;

            /*
             * セレクトされたスレフォームをサーチする
             */
            ThreadForm selectedThreadForm = null;

            // An existing tab is reused when its TabText equals the row's Title. Threads are
            // matched by title text alone.
            foreach (IDockContent document in this.dockPanel.DocumentsToArray())
            {
                ThreadForm threadForm = document as ThreadForm;

                if (threadForm != null)
                {
                    if (threadForm.TabText == selectedrow.Title)
                    {
                        selectedThreadForm = threadForm;
                        break;
                    }
                }
            }

            /*
             * スレッドフォームを開く
             */
            if (selectedThreadForm == null)
            {
                selectedThreadForm = new ThreadForm();
                // A new tab is shown as a document first, then handlers are attached to it and its
                // title is set. InitializeThreadForm runs only for tabs created here.
                selectedThreadForm.Show(this.dockPanel, DockState.Document);

                this.InitializeThreadForm(selectedThreadForm);
                selectedThreadForm.TabText = selectedrow.Title;
            }

            /*
             * スレッドフォームを更新する
             */
            selectedThreadForm.threadBrowser.selectedThread = selectedrow;

            // The thread's address is built from the row's host, board key and thread key, and
            // VipThread loads it into the tab's browser.
            VipUri vipUri = new VipUri(selectedrow.Host, selectedrow.SubjectKey, selectedrow.ThreadKey);

            VipThread vipThread = new VipThread(this, vipUri, selectedThreadForm.threadBrowser);
            vipThread.update();
        }


        /// <summary>
        /// Fills the HTML popup and sizes it to its content. It starts at a provisional 1024 by 768
        /// (1024 * 3 / 4), loads a blank page, writes the template with __RES__ replaced by the
        /// given HTML, measures the page1 element, then places the popup next to the cursor.
        /// </summary>
        private void showHtmlPopup(string value)
        {


            // マウスポインタの位置を取得する。
            Point cursor = Cursor.Position;

            // ポップアップの位置（Ｘ座標と Ｙ座標）を決める。
            int tempLeft = cursor.X + 5;
            int tempTop = cursor.Y + 5;

            // ポップアップの幅と高さ。
            popupHtmlForm.Width = 1024;
            popupHtmlForm.Height = popupHtmlForm.Width * 3 / 4;

            popupHtmlForm.popupBrowser.Navigate("about:blank");

            // Application.DoEvents is called until the blank page becomes editable. Because it
            // processes pending messages, other handlers, including another StatusTextChanged, can
            // run during this wait.
            while (!popupHtmlForm.popupBrowser.CanEdit)
            {
                Application.DoEvents();
            }

            DatToHtml converter = new DatToHtml();
            string tempHtml = converter.popup.Replace("__RES__", value);

            popupHtmlForm.popupBrowser.Document.Write(tempHtml);


            HtmlElement page1Element = popupHtmlForm.popupBrowser.Document.GetElementById("page1");
            HtmlElement page2Element = popupHtmlForm.popupBrowser.Document.GetElementById("page2");

            IHTMLElement page1IHTMLElement = page1Element.DomElement as IHTMLElement;
            IHTMLElement container1IHTMLElement = page2Element.DomElement as IHTMLElement;

            // If either element is missing from the written template, the method returns before
            // the popup is shown.
            if (page1IHTMLElement == null)
            {
                return;
            }

            if (container1IHTMLElement == null)
            {
                return;
            }

            // The size is the measured size plus 20, capped at 800 by 600. For example, content
            // 300 by 150 gives 320 by 170; content 900 wide gives 800.
            int width = Math.Min(page1IHTMLElement.offsetWidth + 20, 800);
            int height = Math.Min(page1IHTMLElement.offsetHeight + 20, 600);


            // Scroll bars are turned on only when either dimension reached its cap, that is, only
            // when the content was cut off.
            popupHtmlForm.popupBrowser.ScrollBarsEnabled = width == 800 || height == 600;


            popupHtmlForm.Width = width;
            popupHtmlForm.Height = height;

            // 可視状態。
            popupHtmlForm.ShowInTaskbar = false;
            // The popup is shown without activation and raised to the top at 5 pixels right of and
            // below the cursor, so focus stays in the thread browser.
            User32Dll.ShowWindow(popupHtmlForm.Handle, ShowWindowCommand.SW_SHOWNOACTIVATE);
            User32Dll.SetWindowPos(
                popupHtmlForm.Handle, HwndInsertAfter.HWND_TOP,
                tempLeft, tempTop, popupHtmlForm.Width, popupHtmlForm.Height,
                SWP.NOACTIVATE);
        }

        private void hideHtmlPopup()
        {
            // 隠れた状態。
            popupHtmlForm.Hide();
        }

        /// <summary>
        /// Shows the image popup for an address. The old picture is cleared and the new one loads
        /// asynchronously, so the popup appears at once at its current size and the picture fills
        /// in when loading finishes.
        /// </summary>
        private void showImagePopup(string value)
        {
            popupImageForm.pictureBox.Image = null;
            popupImageForm.pictureBox.LoadAsync(value);

            // マウスポインタの位置を取得する。
            Point cursor = Cursor.Position;

            // ポップアップの位置（Ｘ座標と Ｙ座標）を決める。
            int tempLeft = cursor.X + 5;
            int tempTop = cursor.Y + 5;

            // 可視状態。
            popupImageForm.ShowInTaskbar = false;
            User32Dll.ShowWindow(popupImageForm.Handle, ShowWindowCommand.SW_SHOWNOACTIVATE);
            User32Dll.SetWindowPos(
                popupImageForm.Handle, HwndInsertAfter.HWND_TOP,
                tempLeft, tempTop, popupImageForm.Width, popupImageForm.Height,
                SWP.NOACTIVATE);
        }

        private void showImagePopup(Image value)
        {
            // The capture shown before is released once it is replaced.
            Image previous = popupImageForm.pictureBox.Image;
            popupImageForm.pictureBox.Image = value;
            // The previous != value check keeps the image that was just assigned from being
            // disposed when the same image is passed again.
            if (previous != null && previous != value)
            {
                previous.Dispose();
            }

            // マウスポインタの位置を取得する。
            Point cursor = Cursor.Position;

            // ポップアップの位置（Ｘ座標と Ｙ座標）を決める。
            int tempLeft = cursor.X + 5;
            int tempTop = cursor.Y + 5;

            // 可視状態。
            popupImageForm.ShowInTaskbar = false;
            User32Dll.ShowWindow(popupImageForm.Handle, ShowWindowCommand.SW_SHOWNOACTIVATE);
            User32Dll.SetWindowPos(
                popupImageForm.Handle, HwndInsertAfter.HWND_TOP,
                tempLeft, tempTop, popupImageForm.Width, popupImageForm.Height,
                SWP.NOACTIVATE);
        }

        private void hideImagePopup()
        {
            // 隠れた状態。
            popupImageForm.Hide();
        
        }

        /// <summary>
        /// Builds a one-line HTML description of the board, its category and its address from the
        /// menu tree. It returns an empty string when the board key is not in the tree.
        /// </summary>
        private string getSubjectInfoString(VipUri vipUri)
        {
            TreeNode node = this.findMenuTreeBySubjectKey(vipUri.subjectKey);

            if (node == null)
            {
                return string.Empty;
            }

            string boardName = node.Text;
            string boardUrl = (string)node.Tag;

            // The category is the board node's parent. A board at the root has no parent, so the
            // category is left empty.
            TreeNode catNode = node.Parent;

            string catName = string.Empty;

            if (catNode != null)
            {
                catName = catNode.Text;
            }

            // Each part is HTML-encoded, and the result has the form <div>category [board
            // (address)]</div>.
            return string.Format("<div>{0} [{1} ({2})]</div>",
                System.Net.WebUtility.HtmlEncode(catName),
                System.Net.WebUtility.HtmlEncode(boardName),
                System.Net.WebUtility.HtmlEncode(boardUrl));
        }

        /// <summary>
        /// Describes a thread by title and key. Each call reads the board's whole XML file into a
        /// new VipDataSet and does not use the live table. It returns an empty string when the file
        /// is missing or the key does not match exactly one row.
        /// </summary>
        private string getThreadInfoString(VipUri vipUri)
        {
            // 板データでない場合。
            if (!File.Exists(vipUri.subjectXmlPath))
            {
                return string.Empty;
            }

            VipDataSet tempSet = new VipDataSet();
            tempSet.ReadXml(vipUri.subjectXmlPath);

            string filter = "threadKey='" + (vipUri.threadKey ?? string.Empty).Replace("'", "''") + "'";
            VipDataSet.SubjectTableRow[] rows = (VipDataSet.SubjectTableRow[])(tempSet.SubjectTable.Select(filter));
            VipDataSet.SubjectTableRow row = rows.Length == 1 ? rows[0] : null;

            if (row == null)
            {
                return string.Empty;
            }

            return string.Format("<div>{0} ({1})</div>",
                System.Net.WebUtility.HtmlEncode(row.Title),
                System.Net.WebUtility.HtmlEncode(row.ThreadKey));
        }

        /// <summary>
        /// Returns the HTML for a range of replies from the thread's local file, read as Shift_JIS.
        /// Line i of the file is treated as reply i. int.Parse throws on non-numeric bounds, and
        /// callers catch that and show it in a message box.
        /// </summary>
        private string getResInfoString(VipUri vipUri)
        {
            if (!File.Exists(vipUri.datPath))
            {
                return string.Empty;
            }

            string resInfoString = string.Empty;

            // スレッドファイルを開きます。
            using (StreamReader reader = new StreamReader(vipUri.datPath, Encoding.GetEncoding("Shift_JIS")))
            {
                // HTML ポップアップに表示する レス番号 の開始を、
                // 開始レス番号とします。
                int begin = int.Parse(vipUri.resNumberBegin);

                // 終了レス番号を、終了 レス番号 または
                // 開始レス番号+10 の小さい方とします。
                int end = int.Parse(vipUri.resNumberEnd);
                end = Math.Min(begin + 10, end);

                StringBuilder builder = new StringBuilder();

                DatToHtml converter = new DatToHtml();

                // Every line from 1 up to end is read so the reader reaches the start of the
                // range. Only lines from begin onward are converted.
                for (int i = 1; i <= end; i++)
                {
                    string line = reader.ReadLine();

                    if (begin <= i && i <= end)
                    {
                        builder.Append(converter.convertLine(i, line));
                    }
                }

                resInfoString = builder.ToString();
            }

            return resInfoString;
        }

        /// <summary>
        /// The queue is reset to an empty string, which is not null, before navigating. Writes made
        /// until the blank page becomes editable are appended to it, and
        /// threadBrowser_DocumentCompleted replays them.
        /// </summary>
        public void navigateAboutBlankThreadBrowser(VipBrowser threadBrowser)
        {
            threadBrowser.htmlStack = string.Empty;
            threadBrowser.Navigate("about:blank");
        }

        /// <summary>
        /// Writes straight to the document once it is editable. Until then the HTML is appended to
        /// htmlStack, so earlier writes keep their order.
        /// </summary>
        public void writeDocumentThreadBrowser(VipBrowser threadBrowser, string html)
        {
            // 書き込みが可能な状態の場合。
            if (threadBrowser.CanEdit)
            {
                threadBrowser.Document.Write(html);
            }
            // 「about:blank」で画面を上書きする前の場合。
            else
            {
                threadBrowser.htmlStack += html;
            }
        }

        /// <summary>
        /// Inserts HTML directly after the element with id top, and does nothing when that element
        /// is missing. Each call inserts at the same place, so later inserts appear above earlier
        /// ones.
        /// </summary>
        public void writeDocumentTopThreadBrowser(VipBrowser threadBrowser, string html)
        {
            HtmlElement topElement = threadBrowser.Document.GetElementById ( "top" );
            if (topElement == null)
            {
                return;
            }

            IHTMLElement _IHTMLElement = topElement.DomElement as IHTMLElement;

            if (_IHTMLElement == null)
            {
                return;
            }

            _IHTMLElement.insertAdjacentHTML("afterEnd", html);
        }

        /// <summary>
        /// Inserts HTML directly before the element with id bottom, and does nothing when that
        /// element is missing. Successive calls therefore keep their order, each one landing after
        /// the previous.
        /// </summary>
        public void writeDocumentBottomThreadBrowser(VipBrowser threadBrowser, string html)
        {
            HtmlElement bottomElement = threadBrowser.Document.GetElementById ( "bottom" );
            if (bottomElement == null)
            {
                return;
            }

            IHTMLElement _IHTMLElement = bottomElement.DomElement as IHTMLElement;

            if (_IHTMLElement == null)
            {
                return;
            }

            _IHTMLElement.insertAdjacentHTML("beforeBegin", html);
        }

        /// <summary>
        /// Counts div elements whose id starts with res:. Other divs and divs without an id are
        /// skipped, and a browser with no document gives 0.
        /// </summary>
        public int resCountInThreadBrowser(VipBrowser threadBrowser)
        {
            if (threadBrowser.Document == null)
            {
                return 0;
            }

            int resCount = 0;

            HtmlElementCollection divCollection = threadBrowser.Document.GetElementsByTagName("div");

            foreach (HtmlElement divElement in divCollection)
            {
                if (divElement == null)
                {
                    continue;
                }

                if (divElement.Id == null)
                {
                    continue;
                }

                if (divElement.Id.IndexOf("res:") != 0)
                {
                    continue;
                }

                resCount++;
            }

            return resCount;
        }

        /// <summary>
        /// The flag is set before the editability check. If the page cannot yet be edited,
        /// threadBrowser_DocumentCompleted sees the flag later and does the hookup and scrolling
        /// then; if it can, they are done here.
        /// </summary>
        public void writeDocumentCompleteThreadBrowser(VipBrowser threadBrowser)
        {
            threadBrowser.documentWriteComplete = true;
            if (!threadBrowser.CanEdit)
            {
                return;
            }

            this.registEventToElementThreadBrowser(threadBrowser);
            this.scrollIntoViewByIdThreadBrowser(threadBrowser, "new");
        }

        /// <summary>
        /// Removes the element with the given id together with its children, and does nothing if it
        /// is not found.
        /// </summary>
        public void removeElementByIdThreadBrowser(VipBrowser threadBrowser, string id)
        {
            HtmlElement _HtmlElement = threadBrowser.Document.GetElementById(id);

            if (_HtmlElement == null)
            {
                return;
            }

            IHTMLDOMNode _IHTMLDOMNode = _HtmlElement.DomElement as IHTMLDOMNode;

            if (_IHTMLDOMNode == null)
            {
                return;
            }

            _IHTMLDOMNode.removeNode(true);
        }

        /// <summary>
        /// A new LinkAnalyzer classifies each anchor's href. Only anchors classed as
        /// ForeignDirectImageUrl get the mouse-enter handler. Anchors without an href, or whose DOM
        /// object is not an anchor, are skipped.
        /// </summary>
        public void registEventToElementThreadBrowser(VipBrowser threadBrowser)
        {
            // ページを走査し、
            // 直リンク画像と判定されたアンカーに、
            // マウスオーバー時の処理を登録する。

            HtmlElementEventHandler directImageEvent = new HtmlElementEventHandler(this.threadBrowserAnchorElement_MouseEnter);
            // アンカー要素のコレクションを取得する。
            HtmlElementCollection anchorCollection = threadBrowser.Document.GetElementsByTagName("a");

            // アンカー要素を走査する。
            foreach (HtmlElement anchorElement in anchorCollection)
            {
                // 文書オブジェクトを取得する。
                IHTMLAnchorElement anchorIHTMLElement = anchorElement.DomElement as IHTMLAnchorElement;

                // 取得に失敗した場合。
                if (anchorIHTMLElement == null)
                {
                    continue;
                }

                // アンカー要素の HREF 属性が存在しなかった場合。
                if (anchorIHTMLElement.href == null)
                {
                    continue;
                }

                LinkAnalyzer linkAnalyzer = new LinkAnalyzer();
                LinkAnalyzerResult linkAnalyzerResult = linkAnalyzer.analyze(anchorIHTMLElement.href);

                // 直リンク画像に類似する文字列の場合。
                if (linkAnalyzerResult.resultType == LinkAnalyzerResultType.ForeignDirectImageUrl)
                {
                    // 既にイベントが登録されていたら、解体してから登録する。
                    anchorElement.MouseEnter -= directImageEvent;
                    anchorElement.MouseEnter += directImageEvent;
                }
            }
        }

        /// <summary>
        /// Colours every reply that has an anchor whose text equals resID. The element three levels
        /// above the anchor is taken as the whole reply, and its Style is replaced outright, so any
        /// other inline style on it is lost.
        /// </summary>
        public void coloringElementByResIDThreadBrowser(VipBrowser threadBrowser, string resID, Color color)
        {
            // 子引用要素コレクションを取得し、
            // 子引用要素を走査する。
            HtmlElementCollection anchorCollection = threadBrowser.Document.GetElementsByTagName("a");
            foreach (HtmlElement anchorElement in anchorCollection)
            {

                if (anchorElement == null)
                {
                    continue;
                }

                // アンカーの文字列が ID と一致しない場合。
                if (anchorElement.InnerText != resID)
                {
                    continue;
                }

                // レス全体が書かれている要素を取得する。
                HtmlElement webBrowserElement = anchorElement.Parent.Parent.Parent;

                // マウスオーバーの文字列を、鮮やかに変える。
                webBrowserElement.Style = string.Format("color: #{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
            }
        }

        /// <summary>
        /// ScrollIntoView(true) aligns the element's top with the top of the view. An id that is
        /// not found leaves the scroll position unchanged.
        /// </summary>
        public void scrollIntoViewByIdThreadBrowser(VipBrowser threadBrowser, string id)
        {
            HtmlElement webBrowserElement = threadBrowser.Document.GetElementById(id);

            // 要素が見つからない場合。
            if (webBrowserElement == null)
            {
                return;
            }

            webBrowserElement.ScrollIntoView(true);
        }

        /// <summary>
        /// Shows the image popup when the pointer enters a direct-image link. The href is
        /// classified again before showing, and any exception ends in a message box rather than
        /// escaping the event.
        /// </summary>
        private void threadBrowserAnchorElement_MouseEnter(object sender, HtmlElementEventArgs e)
        {

            try
            {
                HtmlElement webBrowserElement = sender as HtmlElement;

                if (webBrowserElement == null)
                {
                    return;
                }

                IHTMLAnchorElement webBrowserElementAsIHTMLElement = webBrowserElement.DomElement as IHTMLAnchorElement;

                if (webBrowserElementAsIHTMLElement == null)
                {
                    return;
                }

                if (webBrowserElementAsIHTMLElement.href == null)
                {
                    return;
                }

                if (webBrowserElementAsIHTMLElement.href == string.Empty)
                {
                    return;
                }


                LinkAnalyzer analyzer = new LinkAnalyzer();
                LinkAnalyzerResult result = analyzer.analyze(webBrowserElementAsIHTMLElement.href);

                if (result.resultType != LinkAnalyzerResultType.ForeignDirectImageUrl)
                {
                    return;
                }
                this.showImagePopup(webBrowserElementAsIHTMLElement.href);

                HtmlElement webBrowserElementParent = webBrowserElement.Parent;
                if (webBrowserElementParent == null)
                {
                    return;
                }

                // アンカーの親がレスではない場合は処理を終える。
                if (webBrowserElementParent.Id == null)
                {
                    return;
                }

                // The parent's id is compared in lower case, so MES:12 also matches. The number
                // after the prefix then selects the id: element, so mes:12 leads to id:12.
                if (webBrowserElementParent.Id.ToLower().IndexOf("mes:") != 0)
                {
                    return;
                }

                string resNumber = webBrowserElementParent.Id.ToLower();
                resNumber = resNumber.Replace("mes:", string.Empty);

                HtmlElement resIDElement = webBrowserElement.Document.GetElementById("id:" + resNumber);

                if (resIDElement == null)
                {
                    return;
                }

                // The reply number and the inner HTML of its id element are only written to the
                // console.
                Console.WriteLine(resNumber);
                Console.WriteLine(resIDElement.InnerHtml);

            }
            catch (Exception _Exception)
            {
                MessageBox.Show(_Exception.ToString());
            }

        }

        /// <summary>
        /// Acts only once the blank page has loaded; the AbsolutePath of about:blank is blank. Any
        /// queued HTML is written once, and htmlStack is set to null before the write. Events are
        /// then attached and the view scrolled to new, but only if
        /// writeDocumentCompleteThreadBrowser has already set its flag.
        /// </summary>
        private void threadBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                VipBrowser threadBrowser = sender as VipBrowser;

                if (threadBrowser == null)
                {
                    return;
                }

                if (threadBrowser.Url == null)
                {
                    return;
                }

                // ナビゲートしたページが、「about:blank」ではない場合。
                if (threadBrowser.Url.AbsolutePath != "blank")
                {
                    return;
                }

                if (threadBrowser.htmlStack != null)
                {
                    string stack = threadBrowser.htmlStack;
                    threadBrowser.htmlStack = null;
                    threadBrowser.Document.Write(stack);
                }

                if (threadBrowser.documentWriteComplete)
                {
                    this.registEventToElementThreadBrowser(threadBrowser);

                    this.scrollIntoViewByIdThreadBrowser(threadBrowser, "new");
                }
            }
            catch (Exception _Exception)
            {
                MessageBox.Show(_Exception.ToString());
            }
        }

        /// <summary>
        /// Drives the hover popups from the browser's status text. Unchanged text is ignored, the
        /// status bar always mirrors the text, and popups are handled only while the browser's Url
        /// is null and a thread is selected.
        /// </summary>
        private void threadBrowser_StatusTextChanged(object sender, EventArgs e)
        {


            try
            {
                VipBrowser threadBrowser = sender as VipBrowser;

                if (threadBrowser == null)
                {
                    return;
                }

                if (this.previousStatusString == threadBrowser.StatusText)
                {
                    return;
                }
                this.previousStatusString = threadBrowser.StatusText;

                this.appStatusLabel.Text = threadBrowser.StatusText;

                if (threadBrowser.Url != null)
                {
                    return;
                }

                if (threadBrowser.selectedThread == null)
                {
                    return;
                }

                LinkAnalyzer analyzer = new LinkAnalyzer();

                // Empty status text, meaning the pointer is on no link, hides both popups.
                if (threadBrowser.StatusText.Length == 0)
                {
                    this.hideHtmlPopup();
                    this.hideImagePopup();
                }

                // アドレスを参照して処理を行う。
                else
                {

                    LinkAnalyzerResult result = analyzer.analyze(threadBrowser.StatusText);

                    if (result.resultType == LinkAnalyzerResultType.AboutBlankUrl)
                    {
                        // HTML ポップアップに表示する レス番号 の開始を、
                        // 開始レス番号とします。
                        int begin = int.Parse(result.aboutBlankUrlResNumberBegin);

                        // 終了レス番号を、終了 レス番号 または
                        // 開始レス番号+10 の小さい方とします。
                        int end = int.Parse(result.aboutBlankUrlResNumberEnd);
                        // For example, begin 5 and end 30 gives end 15, so at most eleven replies
                        // of the current thread appear in the popup.
                        end = Math.Min(begin + 10, end);

                        VipUri vipUriTmp = new VipUri(
                            threadBrowser.selectedThread.Host, threadBrowser.selectedThread.SubjectKey, threadBrowser.selectedThread.ThreadKey,
                            begin.ToString(), end.ToString());


                        this.showHtmlPopup(this.getResInfoString(vipUriTmp));
                    }
                    else if (result.resultType == LinkAnalyzerResultType.SubjectUrl)
                    {
                        string popupString = this.getSubjectInfoString(result.vipUri);

                        this.showHtmlPopup(popupString);
                    }
                    else if (result.resultType == LinkAnalyzerResultType.ThreadUrl)
                    {
                        string popupString = string.Empty;

                        string subjectUrlString = this.getSubjectInfoString(result.vipUri);

                        popupString += subjectUrlString;

                        string threadUrlString = this.getThreadInfoString(result.vipUri);

                        // A newline goes between the parts only when both sides have text and the
                        // text so far does not already end with a newline. The replies are
                        // preceded by two newlines.
                        if (popupString != string.Empty && !(popupString.EndsWith("\n")) && threadUrlString != string.Empty)
                        {
                            popupString += "\n";
                        }

                        popupString += threadUrlString;

                        // For a thread link, only reply 1 of that thread is shown, along with the
                        // board and thread lines.
                        VipUri vipUri = new VipUri(result.vipUri.host, result.vipUri.subjectKey, result.vipUri.threadKey, "1", "1");

                        string resUrlString = this.getResInfoString(vipUri);

                        if (popupString != string.Empty && !(popupString.EndsWith("\n")) && resUrlString != string.Empty)
                        {
                            popupString += "\n\n";
                        }

                        popupString += resUrlString;

                        this.showHtmlPopup(popupString);
                    }
                    else if (result.resultType == LinkAnalyzerResultType.ResUrl)
                    {
                        string popupString = string.Empty;

                        string subjectUrlString = this.getSubjectInfoString(result.vipUri);

                        popupString += subjectUrlString;

                        string threadUrlString = this.getThreadInfoString(result.vipUri);

                        if (popupString != string.Empty && !(popupString.EndsWith("\n")) && threadUrlString != string.Empty)
                        {
                            popupString += "\n";
                        }

                        popupString += threadUrlString;

                        string resUrlString = this.getResInfoString(result.vipUri);

                        if (popupString != string.Empty && !(popupString.EndsWith("\n")) && resUrlString != string.Empty)
                        {
                            popupString += "\n\n";
                        }

                        popupString += resUrlString;

                        this.showHtmlPopup(popupString);
                    }
                    else if (result.resultType == LinkAnalyzerResultType.ForeignUrl)
                    {
                        // ＣＴＲＬキーが押されていない場合。
                        if ((Control.ModifierKeys & Keys.Control) == 0)
                        {
                            return;
                        }

                        // マウスボタンが押されている場合。
                        if (Control.MouseButtons != 0)
                        {
                            return;
                        }

                        WebCapture web = new WebCapture();
                        web.capture(threadBrowser.StatusText, this.Handle, c => {
                            this.showImagePopup (c.captureImage);
                        } );
                    }
                }
            }
            catch (Exception _Exception)
            {
                MessageBox.Show(_Exception.ToString());
            }
        }

        /// <summary>
        /// WebBrowserNavigatingEventArgs derives from CancelEventArgs, so the same handler can
        /// cancel both in-page navigation and new-window requests.
        /// </summary>
        private void threadBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            this.threadBrowser_NewWindow(sender, e);
        }

        /// <summary>
        /// The link is taken from StatusText, the address under the pointer, because
        /// CancelEventArgs carries no address. Only the reply-range and HTML-id links are handled
        /// and cancelled; every other link goes ahead normally.
        /// </summary>
        private void threadBrowser_NewWindow(object sender, CancelEventArgs e)
        {
            try
            {
                VipBrowser threadBrowser = sender as VipBrowser;

                if (threadBrowser == null)
                {
                    return;
                }

                if (threadBrowser.Url != null)
                {
                    return;
                }

                if (threadBrowser.selectedThread == null)
                {
                    return;
                }

                LinkAnalyzer analyzer = new LinkAnalyzer();

                // アドレスを参照して処理を行う。
                LinkAnalyzerResult result = analyzer.analyze(threadBrowser.StatusText);

                // 「about:≪レス番号◆begin≫-≪レス番号◆end≫」。
                if (result.resultType == LinkAnalyzerResultType.AboutBlankUrl)
                {
                    // Scrolls to the element whose id is the starting reply number, and cancels
                    // the navigation so the page stays put.
                    this.scrollIntoViewByIdThreadBrowser(threadBrowser, result.aboutBlankUrlResNumberBegin);
                    e.Cancel = true;
                }

                // 「about:blank#≪HTML の ID◆id≫」。
                else if (result.resultType == LinkAnalyzerResultType.HtmlID)
                {
                    string[] colorList = new string[]
                    {
                        "mediumslateblue",
                        "tomato",
                        "indigo",
                        "orange",
                        "sienna",
                    };

                    // The colour for this click is taken at the current index, which then
                    // advances. The sixth click returns to the first colour.
                    this.coloringElementByResIDThreadBrowser(threadBrowser, result.htmlIDString, ColorTranslator.FromHtml(colorList[this.colorIndex]));
                    this.colorIndex++;

                    if (this.colorIndex == colorList.Length)
                    {
                        this.colorIndex = 0;
                    }

                    e.Cancel = true;
                }

            }
            catch (Exception _Exception)
            {
                MessageBox.Show(_Exception.ToString());
            }
        }

        /// <summary>
        /// Attaches every handler a thread tab needs. It is called once per new tab; a second call
        /// would attach each handler again, so each event would fire it twice.
        /// </summary>
        private void InitializeThreadForm(ThreadForm threadForm)
        {
            threadForm.threadBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.threadBrowser_DocumentCompleted);
            threadForm.threadBrowser.StatusTextChanged += new EventHandler(this.threadBrowser_StatusTextChanged);
            threadForm.threadBrowser.Navigating += new WebBrowserNavigatingEventHandler(this.threadBrowser_Navigating);
            threadForm.threadBrowser.NewWindow += new CancelEventHandler(this.threadBrowser_NewWindow);
            threadForm.threadUpdateToolStripButton.Click += new EventHandler(threadUpdateToolStripButton_Click);
            threadForm.resToolStripButton.Click += new EventHandler(resToolStripButton_Click);
            threadForm.scrollTopBrowserToolStripButton.Click += new EventHandler(scrollTopBrowserToolStripButton_Click);
            threadForm.scrollBottomBrowserToolStripButton.Click += new EventHandler(scrollBottomBrowserToolStripButton_Click);
            threadForm.scrollNewBrowserToolStripButton.Click += new EventHandler(scrollNewBrowserToolStripButton_Click);
            threadForm.autoReloadToolStripButton.Click += new EventHandler(autoReloadToolStripButton_Click);
        }

        private void threadUpdateToolStripButton_Click(object sender, EventArgs e)
        {
            // The tab is found by walking up from the button: its tool strip, then three more
            // Parent levels to the ThreadForm. The casts throw if the tab's control nesting
            // changes.
            VipToolStripButton button = (VipToolStripButton)sender;
            VipToolStrip strip = (VipToolStrip)button.Parent;
            ThreadForm threadForm = (ThreadForm)strip.Parent.Parent.Parent;
            VipBrowser threadBrowser = threadForm.threadBrowser;

            if (threadBrowser.selectedThread == null)
            {
                return;
            }

            // The thread is reloaded from the selected row's host, board key and thread key, in
            // the same way as opening it from the grid.
            VipUri vipUri = new VipUri(threadBrowser.selectedThread.Host, threadBrowser.selectedThread.SubjectKey, threadBrowser.selectedThread.ThreadKey);
            VipThread vipThread = new VipThread(this, vipUri, threadForm.threadBrowser);
            vipThread.update();
        }

        /// <summary>
        /// Opens a BridarexRes window for the selected thread, without blocking the thread tab.
        /// </summary>
        private void resToolStripButton_Click(object sender, EventArgs e)
        {
            VipToolStripButton button = (VipToolStripButton)sender;
            VipToolStrip strip = (VipToolStrip)button.Parent;
            ThreadForm threadForm = (ThreadForm)strip.Parent.Parent.Parent;
            VipBrowser threadBrowser = threadForm.threadBrowser;

            if (threadBrowser.selectedThread == null)
            {
                return;
            }

            BridarexRes form = new BridarexRes(threadBrowser.selectedThread);
            form.Show();
        }

        /// <summary>
        /// Scrolls the tab's browser to the top anchor, and does nothing until a thread has been
        /// selected.
        /// </summary>
        private void scrollTopBrowserToolStripButton_Click(object sender, EventArgs e)
        {
            VipToolStripButton button = (VipToolStripButton)sender;
            VipToolStrip strip = (VipToolStrip)button.Parent;
            ThreadForm threadForm = (ThreadForm)strip.Parent.Parent.Parent;
            VipBrowser threadBrowser = threadForm.threadBrowser;

            if (threadBrowser.selectedThread == null)
            {
                return;
            }

            this.scrollIntoViewByIdThreadBrowser(threadBrowser, "top");
        }

        /// <summary>
        /// Scrolls the tab's browser to the bottom anchor, and does nothing until a thread has been
        /// selected.
        /// </summary>
        private void scrollBottomBrowserToolStripButton_Click(object sender, EventArgs e)
        {
            VipToolStripButton button = (VipToolStripButton)sender;
            VipToolStrip strip = (VipToolStrip)button.Parent;
            ThreadForm threadForm = (ThreadForm)strip.Parent.Parent.Parent;
            VipBrowser threadBrowser = threadForm.threadBrowser;

            if (threadBrowser.selectedThread == null)
            {
                return;
            }

            this.scrollIntoViewByIdThreadBrowser(threadBrowser, "bottom");
        }

        /// <summary>
        /// Scrolls the tab's browser to the new anchor, where threadBrowser_DocumentCompleted also
        /// scrolls after a load.
        /// </summary>
        private void scrollNewBrowserToolStripButton_Click(object sender, EventArgs e)
        {
            VipToolStripButton button = (VipToolStripButton)sender;
            VipToolStrip strip = (VipToolStrip)button.Parent;
            ThreadForm threadForm = (ThreadForm)strip.Parent.Parent.Parent;
            VipBrowser threadBrowser = threadForm.threadBrowser;

            if (threadBrowser.selectedThread == null)
            {
                return;
            }

            this.scrollIntoViewByIdThreadBrowser(threadBrowser, "new");
        }

        private void autoReloadToolStripButton_Click(object sender, EventArgs e)
        {
            VipToolStripButton button = (VipToolStripButton)sender;

            if (button.Checked)
            {
                // Each checked button owns its own 15-second timer, held in the tab's container so
                // that closing the tab disposes and stops it. The button and the timer both hold
                // the same pair, so either one can reach the other.
                Timer timer = new Timer(button.Container);
                // The interval of 15000 milliseconds is the fifteen seconds between reloads.
                timer.Interval = 15000;
                timer.Tick += new EventHandler(autoReloadTimer_Tick);
                timer.Start();

                button.Tag = new KeyValuePair<VipToolStripButton, Timer>(button, timer);
                timer.Tag = button.Tag;
            }
            else
            {
                // Unchecking relies on the checked branch having stored the button-timer pair in
                // Tag. The timer is stopped and the link from the button is cleared.
                Timer timer = ((KeyValuePair<VipToolStripButton, Timer>)button.Tag).Value;

                timer.Stop();

                button.Tag = null;
            }
        }

        /// <summary>
        /// Each tick reloads the tab's thread, just as the update button does. The button is
        /// recovered from the pair in the timer's Tag, and ticks while no thread is selected do
        /// nothing.
        /// </summary>
        private void autoReloadTimer_Tick(object sender, EventArgs e)
        {
            Timer timer = (Timer)sender;
            VipToolStripButton toolStripButton = ((KeyValuePair<VipToolStripButton, Timer>)timer.Tag).Key;
            VipToolStrip toolStrip = (VipToolStrip)toolStripButton.Parent;
            ThreadForm threadForm = (ThreadForm)toolStrip.Parent.Parent.Parent;
            VipBrowser threadBrowser = threadForm.threadBrowser;

            if (threadBrowser.selectedThread == null)
            {
                return;
            }

            VipUri vipUri = new VipUri(threadBrowser.selectedThread.Host, threadBrowser.selectedThread.SubjectKey, threadBrowser.selectedThread.ThreadKey);
            VipThread vipThread = new VipThread(this, vipUri, threadForm.threadBrowser);
            vipThread.update();
        }
    }
}
