namespace Bridarex
{
    partial class BridarexApp
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BridarexApp));
            this.appToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.appStatus = new System.Windows.Forms.StatusStrip();
            this.appProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.appStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.appMenu = new System.Windows.Forms.MenuStrip();
            this.fileFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newDocumentNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDocumentOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveDocumentSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveDocumentWithNameAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.appQuitXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoUToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cutTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pastePToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subjectBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.threadTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customizeCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpIndexIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpSearchSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.versionAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appTool = new Bridarex.VipToolStrip();
            this.appNotify = new System.Windows.Forms.NotifyIcon(this.components);
            this.vipDataSet1 = new Bridarex.VipDataSet();
            this.appToolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.appToolStripContainer.ContentPanel.SuspendLayout();
            this.appToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.appToolStripContainer.SuspendLayout();
            this.appStatus.SuspendLayout();
            this.appMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vipDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // appToolStripContainer
            // 
            // 
            // appToolStripContainer.BottomToolStripPanel
            // 
            this.appToolStripContainer.BottomToolStripPanel.Controls.Add(this.appStatus);
            // 
            // appToolStripContainer.ContentPanel
            // 
            this.appToolStripContainer.ContentPanel.Controls.Add(this.dockPanel);
            this.appToolStripContainer.ContentPanel.Size = new System.Drawing.Size(800, 593);
            this.appToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appToolStripContainer.LeftToolStripPanelVisible = false;
            this.appToolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.appToolStripContainer.Name = "appToolStripContainer";
            this.appToolStripContainer.RightToolStripPanelVisible = false;
            this.appToolStripContainer.Size = new System.Drawing.Size(800, 639);
            this.appToolStripContainer.TabIndex = 1;
            this.appToolStripContainer.Text = "toolStripContainer1";
            // 
            // appToolStripContainer.TopToolStripPanel
            // 
            this.appToolStripContainer.TopToolStripPanel.Controls.Add(this.appMenu);
            this.appToolStripContainer.TopToolStripPanel.Controls.Add(this.appTool);
            // 
            // appStatus
            // 
            this.appStatus.Dock = System.Windows.Forms.DockStyle.None;
            this.appStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appProgressBar,
            this.appStatusLabel});
            this.appStatus.Location = new System.Drawing.Point(0, 0);
            this.appStatus.Name = "appStatus";
            this.appStatus.Size = new System.Drawing.Size(800, 22);
            this.appStatus.TabIndex = 0;
            // 
            // appProgressBar
            // 
            this.appProgressBar.Name = "appProgressBar";
            this.appProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // appStatusLabel
            // 
            this.appStatusLabel.Name = "appStatusLabel";
            this.appStatusLabel.Size = new System.Drawing.Size(683, 17);
            this.appStatusLabel.Spring = true;
            this.appStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(128)));
            this.dockPanel.Location = new System.Drawing.Point(0, 0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(800, 593);
            this.dockPanel.TabIndex = 0;
            this.dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.VS2005Theme();
            // 
            // appMenu
            // 
            this.appMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.appMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileFToolStripMenuItem,
            this.editEToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.searchSToolStripMenuItem,
            this.subjectBToolStripMenuItem,
            this.threadTToolStripMenuItem,
            this.toolOToolStripMenuItem,
            this.helpHToolStripMenuItem});
            this.appMenu.Location = new System.Drawing.Point(0, 0);
            this.appMenu.Name = "appMenu";
            this.appMenu.Size = new System.Drawing.Size(800, 24);
            this.appMenu.TabIndex = 0;
            this.appMenu.Text = "menuStrip1";
            // 
            // fileFToolStripMenuItem
            // 
            this.fileFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newDocumentNToolStripMenuItem,
            this.openDocumentOToolStripMenuItem,
            this.toolStripSeparator,
            this.saveDocumentSToolStripMenuItem,
            this.saveDocumentWithNameAToolStripMenuItem,
            this.toolStripSeparator1,
            this.printPToolStripMenuItem,
            this.printPreviewVToolStripMenuItem,
            this.toolStripSeparator2,
            this.appQuitXToolStripMenuItem});
            this.fileFToolStripMenuItem.Name = "fileFToolStripMenuItem";
            this.fileFToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.fileFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // newDocumentNToolStripMenuItem
            // 
            this.newDocumentNToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newDocumentNToolStripMenuItem.Image")));
            this.newDocumentNToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newDocumentNToolStripMenuItem.Name = "newDocumentNToolStripMenuItem";
            this.newDocumentNToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newDocumentNToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.newDocumentNToolStripMenuItem.Text = "新規作成(&N)";
            // 
            // openDocumentOToolStripMenuItem
            // 
            this.openDocumentOToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openDocumentOToolStripMenuItem.Image")));
            this.openDocumentOToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openDocumentOToolStripMenuItem.Name = "openDocumentOToolStripMenuItem";
            this.openDocumentOToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openDocumentOToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.openDocumentOToolStripMenuItem.Text = "開く(&O)";
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(181, 6);
            // 
            // saveDocumentSToolStripMenuItem
            // 
            this.saveDocumentSToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveDocumentSToolStripMenuItem.Image")));
            this.saveDocumentSToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveDocumentSToolStripMenuItem.Name = "saveDocumentSToolStripMenuItem";
            this.saveDocumentSToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveDocumentSToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.saveDocumentSToolStripMenuItem.Text = "上書き保存(&S)";
            // 
            // saveDocumentWithNameAToolStripMenuItem
            // 
            this.saveDocumentWithNameAToolStripMenuItem.Name = "saveDocumentWithNameAToolStripMenuItem";
            this.saveDocumentWithNameAToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.saveDocumentWithNameAToolStripMenuItem.Text = "名前を付けて保存(&A)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // printPToolStripMenuItem
            // 
            this.printPToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPToolStripMenuItem.Image")));
            this.printPToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printPToolStripMenuItem.Name = "printPToolStripMenuItem";
            this.printPToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printPToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.printPToolStripMenuItem.Text = "印刷(&P)";
            // 
            // printPreviewVToolStripMenuItem
            // 
            this.printPreviewVToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewVToolStripMenuItem.Image")));
            this.printPreviewVToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printPreviewVToolStripMenuItem.Name = "printPreviewVToolStripMenuItem";
            this.printPreviewVToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.printPreviewVToolStripMenuItem.Text = "印刷プレビュー(&V)";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(181, 6);
            // 
            // appQuitXToolStripMenuItem
            // 
            this.appQuitXToolStripMenuItem.Name = "appQuitXToolStripMenuItem";
            this.appQuitXToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.appQuitXToolStripMenuItem.Text = "終了(&X)";
            // 
            // editEToolStripMenuItem
            // 
            this.editEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoUToolStripMenuItem,
            this.redoRToolStripMenuItem,
            this.toolStripSeparator3,
            this.cutTToolStripMenuItem,
            this.copyCToolStripMenuItem,
            this.pastePToolStripMenuItem,
            this.toolStripSeparator4,
            this.selectAllAToolStripMenuItem});
            this.editEToolStripMenuItem.Name = "editEToolStripMenuItem";
            this.editEToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.editEToolStripMenuItem.Text = "編集(&E)";
            // 
            // undoUToolStripMenuItem
            // 
            this.undoUToolStripMenuItem.Name = "undoUToolStripMenuItem";
            this.undoUToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoUToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.undoUToolStripMenuItem.Text = "元に戻す(&U)";
            // 
            // redoRToolStripMenuItem
            // 
            this.redoRToolStripMenuItem.Name = "redoRToolStripMenuItem";
            this.redoRToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.redoRToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.redoRToolStripMenuItem.Text = "やり直し(&R)";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(168, 6);
            // 
            // cutTToolStripMenuItem
            // 
            this.cutTToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cutTToolStripMenuItem.Image")));
            this.cutTToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cutTToolStripMenuItem.Name = "cutTToolStripMenuItem";
            this.cutTToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.cutTToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.cutTToolStripMenuItem.Text = "切り取り(&T)";
            // 
            // copyCToolStripMenuItem
            // 
            this.copyCToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyCToolStripMenuItem.Image")));
            this.copyCToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyCToolStripMenuItem.Name = "copyCToolStripMenuItem";
            this.copyCToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyCToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.copyCToolStripMenuItem.Text = "コピー(&C)";
            // 
            // pastePToolStripMenuItem
            // 
            this.pastePToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pastePToolStripMenuItem.Image")));
            this.pastePToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pastePToolStripMenuItem.Name = "pastePToolStripMenuItem";
            this.pastePToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pastePToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.pastePToolStripMenuItem.Text = "貼り付け(&P)";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(168, 6);
            // 
            // selectAllAToolStripMenuItem
            // 
            this.selectAllAToolStripMenuItem.Name = "selectAllAToolStripMenuItem";
            this.selectAllAToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.selectAllAToolStripMenuItem.Text = "すべて選択(&A)";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.viewToolStripMenuItem.Text = "表示(&V)";
            // 
            // searchSToolStripMenuItem
            // 
            this.searchSToolStripMenuItem.Name = "searchSToolStripMenuItem";
            this.searchSToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.searchSToolStripMenuItem.Text = "検索(&S)";
            // 
            // subjectBToolStripMenuItem
            // 
            this.subjectBToolStripMenuItem.Name = "subjectBToolStripMenuItem";
            this.subjectBToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.subjectBToolStripMenuItem.Text = "板(&B)";
            // 
            // threadTToolStripMenuItem
            // 
            this.threadTToolStripMenuItem.Name = "threadTToolStripMenuItem";
            this.threadTToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.threadTToolStripMenuItem.Text = "スレッド(&T)";
            // 
            // toolOToolStripMenuItem
            // 
            this.toolOToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customizeCToolStripMenuItem,
            this.optionOToolStripMenuItem});
            this.toolOToolStripMenuItem.Name = "toolOToolStripMenuItem";
            this.toolOToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.toolOToolStripMenuItem.Text = "ツール(&O)";
            // 
            // customizeCToolStripMenuItem
            // 
            this.customizeCToolStripMenuItem.Name = "customizeCToolStripMenuItem";
            this.customizeCToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.customizeCToolStripMenuItem.Text = "カスタマイズ(&C)";
            // 
            // optionOToolStripMenuItem
            // 
            this.optionOToolStripMenuItem.Name = "optionOToolStripMenuItem";
            this.optionOToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.optionOToolStripMenuItem.Text = "オプション(&O)";
            // 
            // helpHToolStripMenuItem
            // 
            this.helpHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentsCToolStripMenuItem,
            this.helpIndexIToolStripMenuItem,
            this.helpSearchSToolStripMenuItem,
            this.toolStripSeparator5,
            this.versionAToolStripMenuItem});
            this.helpHToolStripMenuItem.Name = "helpHToolStripMenuItem";
            this.helpHToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.helpHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // helpContentsCToolStripMenuItem
            // 
            this.helpContentsCToolStripMenuItem.Name = "helpContentsCToolStripMenuItem";
            this.helpContentsCToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.helpContentsCToolStripMenuItem.Text = "内容(&C)";
            // 
            // helpIndexIToolStripMenuItem
            // 
            this.helpIndexIToolStripMenuItem.Name = "helpIndexIToolStripMenuItem";
            this.helpIndexIToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.helpIndexIToolStripMenuItem.Text = "インデックス(&I)";
            // 
            // helpSearchSToolStripMenuItem
            // 
            this.helpSearchSToolStripMenuItem.Name = "helpSearchSToolStripMenuItem";
            this.helpSearchSToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.helpSearchSToolStripMenuItem.Text = "検索(&S)";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(163, 6);
            // 
            // versionAToolStripMenuItem
            // 
            this.versionAToolStripMenuItem.Name = "versionAToolStripMenuItem";
            this.versionAToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.versionAToolStripMenuItem.Text = "バージョン情報(&A)...";
            // 
            // appTool
            // 
            this.appTool.Dock = System.Windows.Forms.DockStyle.None;
            this.appTool.Location = new System.Drawing.Point(3, 24);
            this.appTool.Name = "appTool";
            this.appTool.Size = new System.Drawing.Size(109, 25);
            this.appTool.TabIndex = 1;
            this.appTool.Visible = false;
            // 
            // appNotify
            // 
            this.appNotify.Icon = ((System.Drawing.Icon)(resources.GetObject("appNotify.Icon")));
            this.appNotify.Text = "Gartatia";
            this.appNotify.DoubleClick += new System.EventHandler(this.appNotify_DoubleClick);
            // 
            // vipDataSet1
            // 
            this.vipDataSet1.DataSetName = "VipDataSet";
            this.vipDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // BridarexApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 639);
            this.Controls.Add(this.appToolStripContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.appMenu;
            this.Name = "BridarexApp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gartatia";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BridarexApp_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BridarexApp_FormClosing);
            this.Load += new System.EventHandler(this.BridarexApp_Load);
            this.appToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.appToolStripContainer.BottomToolStripPanel.PerformLayout();
            this.appToolStripContainer.ContentPanel.ResumeLayout(false);
            this.appToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.appToolStripContainer.TopToolStripPanel.PerformLayout();
            this.appToolStripContainer.ResumeLayout(false);
            this.appToolStripContainer.PerformLayout();
            this.appStatus.ResumeLayout(false);
            this.appStatus.PerformLayout();
            this.appMenu.ResumeLayout(false);
            this.appMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vipDataSet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.ToolStripContainer appToolStripContainer;
        internal System.Windows.Forms.StatusStrip appStatus;
        internal System.Windows.Forms.MenuStrip appMenu;
        internal WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        internal System.Windows.Forms.ToolStripProgressBar appProgressBar;
        internal System.Windows.Forms.ToolStripStatusLabel appStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem fileFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newDocumentNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDocumentOToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveDocumentSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveDocumentWithNameAToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem printPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewVToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem appQuitXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoUToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redoRToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem cutTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pastePToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem selectAllAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customizeCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpContentsCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpIndexIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpSearchSToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem versionAToolStripMenuItem;
        internal VipToolStrip appTool;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        internal System.Windows.Forms.NotifyIcon appNotify;
        private System.Windows.Forms.ToolStripMenuItem searchSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem subjectBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem threadTToolStripMenuItem;
        internal VipDataSet vipDataSet1;
    }
}
