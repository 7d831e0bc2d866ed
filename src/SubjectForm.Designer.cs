namespace Bridarex
{
    partial class SubjectForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.ToolStripContainer subjectToolStripContainer;
        internal VipToolStrip subjectTool;
        internal System.Windows.Forms.ToolStripComboBox subjectFilterStripComboBox;
        internal System.Windows.Forms.DataGridView subjectGrid;
        internal System.Windows.Forms.DataGridViewImageColumn stateColumn;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.subjectToolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.subjectGrid = new System.Windows.Forms.DataGridView();
            this.stateColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.subjectTool = new Bridarex.VipToolStrip();
            this.subjectFilterStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.subjectToolStripContainer.ContentPanel.SuspendLayout();
            this.subjectToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.subjectToolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subjectGrid)).BeginInit();
            this.subjectTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // subjectToolStripContainer
            // 
            this.subjectToolStripContainer.BottomToolStripPanelVisible = false;
            // 
            // subjectToolStripContainer.ContentPanel
            // 
            this.subjectToolStripContainer.ContentPanel.Controls.Add(this.subjectGrid);
            this.subjectToolStripContainer.ContentPanel.Size = new System.Drawing.Size(292, 248);
            this.subjectToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subjectToolStripContainer.LeftToolStripPanelVisible = false;
            this.subjectToolStripContainer.Location = new System.Drawing.Point(0, 0);
            this.subjectToolStripContainer.Name = "subjectToolStripContainer";
            this.subjectToolStripContainer.RightToolStripPanelVisible = false;
            this.subjectToolStripContainer.Size = new System.Drawing.Size(292, 273);
            this.subjectToolStripContainer.TabIndex = 0;
            this.subjectToolStripContainer.Text = "toolStripContainer1";
            // 
            // subjectToolStripContainer.TopToolStripPanel
            // 
            this.subjectToolStripContainer.TopToolStripPanel.Controls.Add(this.subjectTool);
            // 
            // subjectGrid
            // 
            this.subjectGrid.AllowUserToAddRows = false;
            this.subjectGrid.AllowUserToDeleteRows = false;
            this.subjectGrid.AllowUserToOrderColumns = true;
            this.subjectGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.subjectGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.subjectGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.subjectGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.stateColumn});
            this.subjectGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subjectGrid.Location = new System.Drawing.Point(0, 0);
            this.subjectGrid.Name = "subjectGrid";
            this.subjectGrid.RowHeadersVisible = false;
            this.subjectGrid.RowTemplate.Height = 21;
            this.subjectGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.subjectGrid.Size = new System.Drawing.Size(292, 248);
            this.subjectGrid.TabIndex = 0;
            // 
            // stateColumn
            // 
            this.stateColumn.DataPropertyName = "State";
            this.stateColumn.HeaderText = "State";
            this.stateColumn.Name = "State";
            this.stateColumn.ReadOnly = true;
            // 
            // subjectTool
            // 
            this.subjectTool.Dock = System.Windows.Forms.DockStyle.None;
            this.subjectTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.subjectFilterStripComboBox});
            this.subjectTool.Location = new System.Drawing.Point(3, 0);
            this.subjectTool.Name = "subjectTool";
            this.subjectTool.Size = new System.Drawing.Size(133, 25);
            this.subjectTool.TabIndex = 0;
            // 
            // subjectFilterStripComboBox
            // 
            this.subjectFilterStripComboBox.Name = "subjectFilterStripComboBox";
            this.subjectFilterStripComboBox.Size = new System.Drawing.Size(121, 25);
            // 
            // SubjectForm
            // 
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.subjectToolStripContainer);
            this.Name = "SubjectForm";
            this.TabText = "Subject";
            this.Text = "Subject";
            this.subjectToolStripContainer.ContentPanel.ResumeLayout(false);
            this.subjectToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.subjectToolStripContainer.TopToolStripPanel.PerformLayout();
            this.subjectToolStripContainer.ResumeLayout(false);
            this.subjectToolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subjectGrid)).EndInit();
            this.subjectTool.ResumeLayout(false);
            this.subjectTool.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
