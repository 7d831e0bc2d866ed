namespace Bridarex
{
    partial class MenuForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal VipToolStrip menuTool;
        internal System.Windows.Forms.ImageList menuImageList;
        internal System.Windows.Forms.ToolStripContainer menuToolStripContainer;
        internal System.Windows.Forms.TreeView menuTree;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuForm));
            this.menuToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.menuTree = new System.Windows.Forms.TreeView();
            this.menuImageList = new System.Windows.Forms.ImageList(this.components);
            this.menuTool = new Bridarex.VipToolStrip();
            this.menuToolStripContainer.ContentPanel.SuspendLayout();
            this.menuToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.menuToolStripContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuToolStripContainer
            // 
            this.menuToolStripContainer.BottomToolStripPanelVisible = false;
            // 
            // menuToolStripContainer.ContentPanel
            // 
            this.menuToolStripContainer.ContentPanel.Controls.Add(this.menuTree);
            this.menuToolStripContainer.ContentPanel.Size = new System.Drawing.Size(292, 273);
            this.menuToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuToolStripContainer.LeftToolStripPanelVisible = false;
            this.menuToolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.menuToolStripContainer.Name = "menuToolStripContainer";
            this.menuToolStripContainer.RightToolStripPanelVisible = false;
            this.menuToolStripContainer.Size = new System.Drawing.Size(292, 273);
            this.menuToolStripContainer.TabIndex = 0;
            this.menuToolStripContainer.Text = "toolStripContainer1";
            // 
            // menuToolStripContainer.TopToolStripPanel
            // 
            this.menuToolStripContainer.TopToolStripPanel.Controls.Add(this.menuTool);
            // 
            // menuTree
            // 
            this.menuTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuTree.ImageIndex = 0;
            this.menuTree.ImageList = this.menuImageList;
            this.menuTree.Location = new System.Drawing.Point(0, 0);
            this.menuTree.Name = "menuTree";
            this.menuTree.SelectedImageIndex = 0;
            this.menuTree.ShowLines = false;
            this.menuTree.ShowPlusMinus = false;
            this.menuTree.ShowRootLines = false;
            this.menuTree.Size = new System.Drawing.Size(292, 273);
            this.menuTree.TabIndex = 0;
            // 
            // menuImageList
            // 
            this.menuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("menuImageList.ImageStream")));
            this.menuImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.menuImageList.Images.SetKeyName(0, "brief51_5.ico");
            this.menuImageList.Images.SetKeyName(1, "mailer51_5.ico");
            // 
            // menuTool
            // 
            this.menuTool.Dock = System.Windows.Forms.DockStyle.None;
            this.menuTool.Location = new System.Drawing.Point(3, 0);
            this.menuTool.Name = "menuTool";
            this.menuTool.Size = new System.Drawing.Size(109, 25);
            this.menuTool.TabIndex = 0;
            this.menuTool.Visible = false;
            // 
            // MenuForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.menuToolStripContainer);
            this.Name = "MenuForm";
            this.TabText = "Menu";
            this.Text = "Menu";
            this.menuToolStripContainer.ContentPanel.ResumeLayout(false);
            this.menuToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.menuToolStripContainer.TopToolStripPanel.PerformLayout();
            this.menuToolStripContainer.ResumeLayout(false);
            this.menuToolStripContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
