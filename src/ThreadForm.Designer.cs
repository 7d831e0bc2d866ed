namespace Bridarex
{
    partial class ThreadForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.ToolStripContainer threadToolStripContainer;
        internal VipToolStrip threadTool;
        internal VipToolStripButton threadUpdateToolStripButton;
        internal VipToolStripButton resToolStripButton;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal VipToolStripButton scrollTopBrowserToolStripButton;
        internal VipToolStripButton scrollBottomBrowserToolStripButton;
        internal VipToolStripButton scrollNewBrowserToolStripButton;
        internal VipBrowser threadBrowser;
        internal System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal VipToolStripButton autoReloadToolStripButton;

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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThreadForm));
            this.threadToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.threadBrowser = new Bridarex.VipBrowser(this.components);
            this.threadTool = new Bridarex.VipToolStrip(this.components);
            this.threadUpdateToolStripButton = new Bridarex.VipToolStripButton(this.components);
            this.resToolStripButton = new Bridarex.VipToolStripButton(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.scrollTopBrowserToolStripButton = new Bridarex.VipToolStripButton(this.components);
            this.scrollBottomBrowserToolStripButton = new Bridarex.VipToolStripButton(this.components);
            this.scrollNewBrowserToolStripButton = new Bridarex.VipToolStripButton(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.autoReloadToolStripButton = new Bridarex.VipToolStripButton(this.components);
            this.threadToolStripContainer.ContentPanel.SuspendLayout();
            this.threadToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.threadToolStripContainer.SuspendLayout();
            this.threadTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // threadToolStripContainer
            // 
            this.threadToolStripContainer.BottomToolStripPanelVisible = false;
            // 
            // threadToolStripContainer.ContentPanel
            // 
            this.threadToolStripContainer.ContentPanel.Controls.Add(this.threadBrowser);
            this.threadToolStripContainer.ContentPanel.Size = new System.Drawing.Size(292, 248);
            this.threadToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.threadToolStripContainer.LeftToolStripPanelVisible = false;
            this.threadToolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.threadToolStripContainer.Name = "threadToolStripContainer";
            this.threadToolStripContainer.RightToolStripPanelVisible = false;
            this.threadToolStripContainer.Size = new System.Drawing.Size(292, 273);
            this.threadToolStripContainer.TabIndex = 0;
            this.threadToolStripContainer.Text = "toolStripContainer1";
            // 
            // threadToolStripContainer.TopToolStripPanel
            // 
            this.threadToolStripContainer.TopToolStripPanel.Controls.Add(this.threadTool);
            // 
            // threadBrowser
            // 
            this.threadBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.threadBrowser.Location = new System.Drawing.Point(0, 0);
            this.threadBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.threadBrowser.Name = "threadBrowser";
            this.threadBrowser.selectedThread = null;
            this.threadBrowser.Size = new System.Drawing.Size(292, 248);
            this.threadBrowser.TabIndex = 0;
            // 
            // threadTool
            // 
            this.threadTool.Dock = System.Windows.Forms.DockStyle.None;
            this.threadTool.EnableClickThrough = true;
            this.threadTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.threadUpdateToolStripButton,
            this.resToolStripButton,
            this.toolStripSeparator1,
            this.scrollTopBrowserToolStripButton,
            this.scrollBottomBrowserToolStripButton,
            this.scrollNewBrowserToolStripButton,
            this.toolStripSeparator2,
            this.autoReloadToolStripButton});
            this.threadTool.Location = new System.Drawing.Point(3, 0);
            this.threadTool.Name = "threadTool";
            this.threadTool.Size = new System.Drawing.Size(191, 25);
            this.threadTool.TabIndex = 0;
            // 
            // threadUpdateToolStripButton
            // 
            this.threadUpdateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.threadUpdateToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("threadUpdateToolStripButton.Image")));
            this.threadUpdateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.threadUpdateToolStripButton.Name = "threadUpdateToolStripButton";
            this.threadUpdateToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.threadUpdateToolStripButton.Text = "Update";
            // 
            // resToolStripButton
            // 
            this.resToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("resToolStripButton.Image")));
            this.resToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.resToolStripButton.Name = "resToolStripButton";
            this.resToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.resToolStripButton.Text = "Res";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // scrollTopBrowserToolStripButton
            // 
            this.scrollTopBrowserToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.scrollTopBrowserToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("scrollTopBrowserToolStripButton.Image")));
            this.scrollTopBrowserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.scrollTopBrowserToolStripButton.Name = "scrollTopBrowserToolStripButton";
            this.scrollTopBrowserToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.scrollTopBrowserToolStripButton.Text = "ScrollTop";
            // 
            // scrollBottomBrowserToolStripButton
            // 
            this.scrollBottomBrowserToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.scrollBottomBrowserToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("scrollBottomBrowserToolStripButton.Image")));
            this.scrollBottomBrowserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.scrollBottomBrowserToolStripButton.Name = "scrollBottomBrowserToolStripButton";
            this.scrollBottomBrowserToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.scrollBottomBrowserToolStripButton.Text = "ScrollBottom";
            // 
            // scrollNewBrowserToolStripButton
            // 
            this.scrollNewBrowserToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.scrollNewBrowserToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("scrollNewBrowserToolStripButton.Image")));
            this.scrollNewBrowserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.scrollNewBrowserToolStripButton.Name = "scrollNewBrowserToolStripButton";
            this.scrollNewBrowserToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.scrollNewBrowserToolStripButton.Text = "ScrollNew";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // autoReloadToolStripButton
            // 
            this.autoReloadToolStripButton.CheckOnClick = true;
            this.autoReloadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.autoReloadToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("autoReloadToolStripButton.Image")));
            this.autoReloadToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.autoReloadToolStripButton.Name = "autoReloadToolStripButton";
            this.autoReloadToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.autoReloadToolStripButton.Text = "AutoReload";
            // 
            // ThreadForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.threadToolStripContainer);
            this.Name = "ThreadForm";
            this.TabText = "Thread";
            this.Text = "Thread";
            this.threadToolStripContainer.ContentPanel.ResumeLayout(false);
            this.threadToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.threadToolStripContainer.TopToolStripPanel.PerformLayout();
            this.threadToolStripContainer.ResumeLayout(false);
            this.threadToolStripContainer.PerformLayout();
            this.threadTool.ResumeLayout(false);
            this.threadTool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
