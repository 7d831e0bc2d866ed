namespace Bridarex
{
    partial class PosterForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.ToolStripContainer posterToolStripContainer;
        internal VipToolStrip posterTool;
        internal System.Windows.Forms.ToolStripLabel toolStripLabel1;
        internal System.Windows.Forms.ToolStripComboBox nameToolStripComboBox;
        internal System.Windows.Forms.ToolStripLabel toolStripLabel2;
        internal System.Windows.Forms.ToolStripComboBox mailToolStripComboBox;

        internal System.Windows.Forms.TabControl posterTabControl;
        internal System.Windows.Forms.TabPage messageTabPage;
        internal System.Windows.Forms.TabPage previewTabPage;
        internal VipToolStripButton sageToolStripButton;
        internal VipToolStripButton postToolStripButton;
        internal System.Windows.Forms.TextBox messageTextBox;
        internal Bridarex.VipBrowser previewBrowser;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PosterForm));
            this.posterToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.posterTabControl = new System.Windows.Forms.TabControl();
            this.messageTabPage = new System.Windows.Forms.TabPage();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.previewTabPage = new System.Windows.Forms.TabPage();
            this.posterTool = new Bridarex.VipToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.nameToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.mailToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.sageToolStripButton = new Bridarex.VipToolStripButton();
            this.postToolStripButton = new Bridarex.VipToolStripButton();
            this.previewBrowser = new Bridarex.VipBrowser(this.components);
            this.posterToolStripContainer.ContentPanel.SuspendLayout();
            this.posterToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.posterToolStripContainer.SuspendLayout();
            this.posterTabControl.SuspendLayout();
            this.messageTabPage.SuspendLayout();
            this.previewTabPage.SuspendLayout();
            this.posterTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // posterToolStripContainer
            // 
            this.posterToolStripContainer.BottomToolStripPanelVisible = false;
            // 
            // posterToolStripContainer.ContentPanel
            // 
            this.posterToolStripContainer.ContentPanel.Controls.Add(this.posterTabControl);
            this.posterToolStripContainer.ContentPanel.Size = new System.Drawing.Size(365, 256);
            this.posterToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.posterToolStripContainer.LeftToolStripPanelVisible = false;
            this.posterToolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.posterToolStripContainer.Name = "posterToolStripContainer";
            this.posterToolStripContainer.RightToolStripPanelVisible = false;
            this.posterToolStripContainer.Size = new System.Drawing.Size(365, 281);
            this.posterToolStripContainer.TabIndex = 0;
            this.posterToolStripContainer.Text = "toolStripContainer1";
            // 
            // posterToolStripContainer.TopToolStripPanel
            // 
            this.posterToolStripContainer.TopToolStripPanel.Controls.Add(this.posterTool);
            // 
            // posterTabControl
            // 
            this.posterTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.posterTabControl.Controls.Add(this.messageTabPage);
            this.posterTabControl.Controls.Add(this.previewTabPage);
            this.posterTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.posterTabControl.Location = new System.Drawing.Point(0, 0);
            this.posterTabControl.Name = "posterTabControl";
            this.posterTabControl.SelectedIndex = 0;
            this.posterTabControl.Size = new System.Drawing.Size(365, 256);
            this.posterTabControl.TabIndex = 0;
            // 
            // messageTabPage
            // 
            this.messageTabPage.Controls.Add(this.messageTextBox);
            this.messageTabPage.Location = new System.Drawing.Point(4, 24);
            this.messageTabPage.Name = "messageTabPage";
            this.messageTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.messageTabPage.Size = new System.Drawing.Size(357, 228);
            this.messageTabPage.TabIndex = 0;
            this.messageTabPage.Text = "Message";
            this.messageTabPage.UseVisualStyleBackColor = true;
            // 
            // messageTextBox
            // 
            this.messageTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageTextBox.Location = new System.Drawing.Point(3, 3);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.Size = new System.Drawing.Size(351, 222);
            this.messageTextBox.TabIndex = 0;
            // 
            // previewTabPage
            // 
            this.previewTabPage.Controls.Add(this.previewBrowser);
            this.previewTabPage.Location = new System.Drawing.Point(4, 24);
            this.previewTabPage.Name = "previewTabPage";
            this.previewTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.previewTabPage.Size = new System.Drawing.Size(357, 228);
            this.previewTabPage.TabIndex = 1;
            this.previewTabPage.Text = "Preview";
            this.previewTabPage.UseVisualStyleBackColor = true;
            // 
            // posterTool
            // 
            this.posterTool.Dock = System.Windows.Forms.DockStyle.None;
            this.posterTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.nameToolStripComboBox,
            this.toolStripLabel2,
            this.mailToolStripComboBox,
            this.sageToolStripButton,
            this.postToolStripButton});
            this.posterTool.Location = new System.Drawing.Point(3, 0);
            this.posterTool.Name = "posterTool";
            this.posterTool.Size = new System.Drawing.Size(362, 25);
            this.posterTool.TabIndex = 0;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(34, 22);
            this.toolStripLabel1.Text = "Name";
            // 
            // nameToolStripComboBox
            // 
            this.nameToolStripComboBox.Name = "nameToolStripComboBox";
            this.nameToolStripComboBox.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(26, 22);
            this.toolStripLabel2.Text = "Mail";
            // 
            // mailToolStripComboBox
            // 
            this.mailToolStripComboBox.Name = "mailToolStripComboBox";
            this.mailToolStripComboBox.Size = new System.Drawing.Size(121, 25);
            // 
            // sageToolStripButton
            // 
            this.sageToolStripButton.CheckOnClick = true;
            this.sageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sageToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("sageToolStripButton.Image")));
            this.sageToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sageToolStripButton.Name = "sageToolStripButton";
            this.sageToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.sageToolStripButton.Text = "sage";
            // 
            // postToolStripButton
            // 
            this.postToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.postToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("postToolStripButton.Image")));
            this.postToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.postToolStripButton.Name = "postToolStripButton";
            this.postToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.postToolStripButton.Text = "Post";
            // 
            // previewBrowser
            // 
            this.previewBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewBrowser.Location = new System.Drawing.Point(3, 3);
            this.previewBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.previewBrowser.Name = "previewBrowser";
            this.previewBrowser.Size = new System.Drawing.Size(351, 222);
            this.previewBrowser.TabIndex = 0;
            // 
            // PosterForm
            // 
            this.ClientSize = new System.Drawing.Size(365, 281);
            this.Controls.Add(this.posterToolStripContainer);
            this.Name = "PosterForm";
            this.TabText = "Poster";
            this.Text = "Poster";
            this.posterToolStripContainer.ContentPanel.ResumeLayout(false);
            this.posterToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.posterToolStripContainer.TopToolStripPanel.PerformLayout();
            this.posterToolStripContainer.ResumeLayout(false);
            this.posterToolStripContainer.PerformLayout();
            this.posterTabControl.ResumeLayout(false);
            this.messageTabPage.ResumeLayout(false);
            this.messageTabPage.PerformLayout();
            this.previewTabPage.ResumeLayout(false);
            this.posterTool.ResumeLayout(false);
            this.posterTool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
