/*
 * Defines the program's WinForms windows in code: a dockable base class, several dockable panels
 * (a subject history list, image collection tabs, favorites and an ASCII art browser), two
 * borderless popups for HTML and for a picture, and a helper that answers browser security-manager
 * questions. Each window's constructor runs its InitializeComponent, which creates the child
 * controls, suspends layout, docks and sizes them, and then resumes layout so they fill the client
 * area. Each Dispose override disposes the container held in that class's own components field
 * before calling the base Dispose, so the chain reaches DockBase and DockContent.
 */
using System;


using System.Web;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using System.Security.Cryptography;

namespace Bridarex {
    /// <summary>
    /// Base for the dockable panels; deriving from the docking library's DockContent lets
    /// subclasses be hosted as dock panels.
    /// </summary>
    public class DockBase : DockContent {
        private global::System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases; subclasses declare their own components
        /// field, which hides this one.
        /// </summary>
        void InitializeComponent() {
            this.components = new global::System.ComponentModel.Container();
        }


        public DockBase() {
            InitializeComponent();
        }
    }



    /// <summary>
    /// Dock panel holding one details-view list with two column headers that fills the window.
    /// </summary>
    public class SubjectHistoryForm : DockBase {
        private global::System.ComponentModel.IContainer components;
        internal global::System.Windows.Forms.ListView subjectHistoryListView;
        internal global::System.Windows.Forms.ColumnHeader subjectColumnHeader;
        internal global::System.Windows.Forms.ColumnHeader subjectUrlColumnHeader;

        public SubjectHistoryForm() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.subjectHistoryListView = new global::System.Windows.Forms.ListView();
            this.subjectColumnHeader = new global::System.Windows.Forms.ColumnHeader();
            this.subjectUrlColumnHeader = new global::System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            //
            // subjectHistoryListView
            //
            this.subjectHistoryListView.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
            this.subjectColumnHeader,
            this.subjectUrlColumnHeader});
            this.subjectHistoryListView.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.subjectHistoryListView.Location = new global::System.Drawing.Point(0, 0);
            this.subjectHistoryListView.Name = "subjectHistoryListView";
            this.subjectHistoryListView.Size = new global::System.Drawing.Size(292, 273);
            this.subjectHistoryListView.TabIndex = 0;
            this.subjectHistoryListView.UseCompatibleStateImageBehavior = false;
            this.subjectHistoryListView.View = global::System.Windows.Forms.View.Details;
            //
            // subjectHistoryForm
            //
            this.ClientSize = new global::System.Drawing.Size(292, 273);
            this.Controls.Add(this.subjectHistoryListView);
            this.Name = "SubjectHistoryForm";
            this.TabText = "SubjectHistory";
            this.Text = "SubjectHistory";
            this.ResumeLayout(false);

        }
    }


    /// <summary>
    /// Borderless window filled by a browser control; the browser is built with the components
    /// container, so disposing the form also disposes it.
    /// </summary>
    public class PopupHtmlForm : System.Windows.Forms.Form {
        private global::System.ComponentModel.IContainer components;
        internal VipBrowser popupBrowser;

        public PopupHtmlForm() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.components = new global::System.ComponentModel.Container();
            this.popupBrowser = new VipBrowser(components);
            this.SuspendLayout();
            //
            // popupBrowser
            //
            this.popupBrowser.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.popupBrowser.Location = new global::System.Drawing.Point(0, 0);
            this.popupBrowser.MinimumSize = new global::System.Drawing.Size(20, 20);
            this.popupBrowser.Name = "popupBrowser";
            this.popupBrowser.selectedThread = null;
            this.popupBrowser.Size = new global::System.Drawing.Size(292, 273);
            this.popupBrowser.TabIndex = 0;
            this.popupBrowser.Url = new global::System.Uri("", global::System.UriKind.Relative);
            //
            // popupHtmlForm
            //
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(292, 273);
            this.Controls.Add(this.popupBrowser);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopupHtmlForm";
            this.Text = "PopupHtmlForm";
            this.ResumeLayout(false);

        }
    }


    /// <summary>
    /// Borderless window filled by a single picture.
    /// </summary>
    public class PopupImageForm : System.Windows.Forms.Form {
        /// <summary>
        /// Zoom scales the picture to the window while keeping its aspect ratio.
        /// </summary>
        internal global::System.Windows.Forms.PictureBox pictureBox;

        public PopupImageForm() {
            InitializeComponent();
        }

        void InitializeComponent() {
            this.pictureBox = new global::System.Windows.Forms.PictureBox();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // pictureBox
            //
            this.pictureBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new global::System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new global::System.Drawing.Size(292, 273);
            this.pictureBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            //
            // popupImageForm
            //
            this.ClientSize = new global::System.Drawing.Size(292, 273);
            this.Controls.Add(this.pictureBox);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PopupImageForm";
            this.Text = "PopupImageForm";
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }


    /// <summary>
    /// Holds handlers shaped like IInternetSecurityManager's MapUrlToZone and ProcessUrlAction.
    /// </summary>
    class InternetSecurityPresenter {
        // IInternetSecurityManager



        public InternetSecurityPresenter() {

        }

        #region IInternetSecurityManager
        /// <summary>
        /// Returning INET_E_DEFAULT_ACTION leaves zone mapping to the default manager; pdwZone is
        /// set only because an out parameter must be assigned.
        /// </summary>
        public int internetSecurityManagerHelper_MapUrlToZone(
                    string pwszUrl, out int pdwZone, int dwFlags) {
            pdwZone = 0;
            return InternetSecurityManagerHelper.INET_E_DEFAULT_ACTION;
        }
        /// <summary>
        /// Decides Java and ActiveX actions by URL prefix and defers every other action to the
        /// default handling.
        /// </summary>
        public int internetSecurityManagerHelper_ProcessUrlAction(string pwszUrl,
                    int dwAction,
                    out byte pPolicy, int cbPolicy,
                    byte pContext, int cbContext,
                    int dwFlags,
                    int dwReserved) {
            pPolicy = 0;
            if (0x1c00 <= dwAction && dwAction <= 0x1cff) {
                // URLACTION_JAVA_MIN-URLACTION_JAVA_MAX
                if (pwszUrl.IndexOf("about:") == 0) {
                    pPolicy = 3; // URLPOLICY_DISALLOW
                } else if (pwszUrl.IndexOf("http://www.youtube.com/") == 0) {
                    pPolicy = 0; // URLPOLICY_ALLOW
                } else {
                    pPolicy = 3; // URLPOLICY_DISALLOW
                }
                // A result of 0 tells the caller to use the policy byte written above rather than
                // its default.
                return 0;
            } else if (0x1200 <= dwAction && dwAction <= 0x13ff) {
                // URLACTION_ACTIVEX_MIN-URLACTION_ACTIVEX_MAX
                if (pwszUrl.IndexOf("about:") == 0) {
                    pPolicy = 3; // URLPOLICY_DISALLOW
                } else if (pwszUrl.IndexOf("http://www.youtube.com/") == 0) {
                    pPolicy = 0; // URLPOLICY_ALLOW
                } else {
                    pPolicy = 3; // URLPOLICY_DISALLOW
                }
                return 0;
            }
            return InternetSecurityManagerHelper.INET_E_DEFAULT_ACTION;
        }

        #endregion
    }


    /// <summary>
    /// Dock panel with a flat-button tab control under a top toolbar that starts hidden.
    /// </summary>
    public class ImageCollectionForm : DockBase {
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.ToolStripContainer imageCollectionToolStripContainer;
        private global::System.Windows.Forms.TabControl imageCollectionTab;
        private global::System.Windows.Forms.ToolStrip imageCollectionTool;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.imageCollectionToolStripContainer = new global::System.Windows.Forms.ToolStripContainer();
            this.imageCollectionTab = new global::System.Windows.Forms.TabControl();
            this.imageCollectionTool = new VipToolStrip();
            this.imageCollectionToolStripContainer.ContentPanel.SuspendLayout();
            this.imageCollectionToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.imageCollectionToolStripContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // imageCollectionToolStripContainer
            //
            // 
            // imageCollectionToolStripContainer.ContentPanel
            // 
            this.imageCollectionToolStripContainer.ContentPanel.Controls.Add(this.imageCollectionTab);
            this.imageCollectionToolStripContainer.ContentPanel.Size = new global::System.Drawing.Size(292, 248);
            this.imageCollectionToolStripContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.imageCollectionToolStripContainer.LeftToolStripPanelVisible = false;
            this.imageCollectionToolStripContainer.Location = new global::System.Drawing.Point(0, 0);
            this.imageCollectionToolStripContainer.Name = "imageCollectionToolStripContainer";
            this.imageCollectionToolStripContainer.RightToolStripPanelVisible = false;
            this.imageCollectionToolStripContainer.Size = new global::System.Drawing.Size(292, 273);
            this.imageCollectionToolStripContainer.TabIndex = 0;
            this.imageCollectionToolStripContainer.Text = "toolStripContainer1";
            // 
            // imageCollectionToolStripContainer.TopToolStripPanel
            // 
            this.imageCollectionToolStripContainer.TopToolStripPanel.Controls.Add(this.imageCollectionTool);
            // 
            // imageCollectionTab
            // 
            this.imageCollectionTab.Appearance = global::System.Windows.Forms.TabAppearance.FlatButtons;
            this.imageCollectionTab.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.imageCollectionTab.Location = new global::System.Drawing.Point(0, 0);
            this.imageCollectionTab.Name = "imageCollectionTab";
            this.imageCollectionTab.SelectedIndex = 0;
            this.imageCollectionTab.Size = new global::System.Drawing.Size(292, 248);
            this.imageCollectionTab.TabIndex = 0;
            // 
            // imageCollectionTool
            // 
            this.imageCollectionTool.Dock = global::System.Windows.Forms.DockStyle.None;
            this.imageCollectionTool.Location = new global::System.Drawing.Point(3, 0);
            this.imageCollectionTool.Name = "imageCollectionTool";
            this.imageCollectionTool.Size = new global::System.Drawing.Size(41, 25);
            this.imageCollectionTool.TabIndex = 1;
            this.imageCollectionTool.Visible = false;
            //
            // imageCollectionForm
            //
            this.ClientSize = new global::System.Drawing.Size(292, 273);
            this.Controls.Add(this.imageCollectionToolStripContainer);
            this.Name = "ImageCollectionForm";
            this.TabText = "ImageCollection";
            this.Text = "ImageCollection";
            this.imageCollectionToolStripContainer.ContentPanel.ResumeLayout(false);
            this.imageCollectionToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.imageCollectionToolStripContainer.TopToolStripPanel.PerformLayout();
            this.imageCollectionToolStripContainer.ResumeLayout(false);
            this.imageCollectionToolStripContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        public ImageCollectionForm() {
            this.InitializeComponent();
        }
    }

    /// <summary>
    /// Empty dock panel that only sets its size and captions.
    /// </summary>
    public class FavoriteForm : DockBase {
        private global::System.ComponentModel.IContainer components;

        public FavoriteForm() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            this.SuspendLayout();
            //
            // favoriteForm
            //
            this.ClientSize = new global::System.Drawing.Size(292, 273);
            this.Name = "FavoriteForm";
            this.TabText = "Favorite";
            this.Text = "Favorite";
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Dock panel with a Paste toolbar above a horizontal split: category and file grids on top,
    /// tabs with a text box and a zoomed thumbnail below.
    /// </summary>
    public class AsciiArtForm : DockBase {
        private global::System.ComponentModel.IContainer components;
        internal global::System.Windows.Forms.ToolStripContainer asciiArtToolStripContainer;
        internal VipToolStrip asciiArtToolStrip;
        internal global::System.Windows.Forms.SplitContainer splitContainer1;
        internal VipToolStripButton asciiArtPasteToolStripButton;
        internal global::System.Windows.Forms.TabControl asciiArtTabControl;
        internal global::System.Windows.Forms.TabPage asciiArtTextTabPage;
        internal global::System.Windows.Forms.TabPage asciiArtThumbnailTabPage;
        internal global::System.Windows.Forms.TextBox asciiArtTextBox;
        internal global::System.Windows.Forms.PictureBox asciiArtThumbnailPictureBox;
        internal global::System.Windows.Forms.SplitContainer splitContainer2;
        internal global::System.Windows.Forms.DataGridView asciiArtCategoryDataGridView;
        internal global::System.Windows.Forms.DataGridView asciiArtFileDataGridView;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SuspendLayout and BeginInit call here is matched by a ResumeLayout or EndInit call
        /// at the end, so the nested layout runs once after all properties are set; the Paste icon
        /// is read from this form's resources under the button's name.
        /// </summary>
        void InitializeComponent() {
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(AsciiArtForm));
            this.asciiArtToolStripContainer = new global::System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new global::System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new global::System.Windows.Forms.SplitContainer();
            this.asciiArtCategoryDataGridView = new global::System.Windows.Forms.DataGridView();
            this.asciiArtFileDataGridView = new global::System.Windows.Forms.DataGridView();
            this.asciiArtTabControl = new global::System.Windows.Forms.TabControl();
            this.asciiArtTextTabPage = new global::System.Windows.Forms.TabPage();
            this.asciiArtTextBox = new global::System.Windows.Forms.TextBox();
            this.asciiArtThumbnailTabPage = new global::System.Windows.Forms.TabPage();
            this.asciiArtThumbnailPictureBox = new global::System.Windows.Forms.PictureBox();
            this.asciiArtToolStrip = new VipToolStrip();
            this.asciiArtPasteToolStripButton = new VipToolStripButton();
            this.asciiArtToolStripContainer.ContentPanel.SuspendLayout();
            this.asciiArtToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.asciiArtToolStripContainer.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.asciiArtCategoryDataGridView)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.asciiArtFileDataGridView)).BeginInit();
            this.asciiArtTabControl.SuspendLayout();
            this.asciiArtTextTabPage.SuspendLayout();
            this.asciiArtThumbnailTabPage.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.asciiArtThumbnailPictureBox)).BeginInit();
            this.asciiArtToolStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // asciiArtToolStripContainer
            //
            // 
            // asciiArtToolStripContainer.BottomToolStripPanel
            // 
            this.asciiArtToolStripContainer.BottomToolStripPanelVisible = false;
            this.asciiArtToolStripContainer.ContentPanel.Controls.Add(this.splitContainer1);
            this.asciiArtToolStripContainer.ContentPanel.Size = new global::System.Drawing.Size(292, 248);
            this.asciiArtToolStripContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.asciiArtToolStripContainer.LeftToolStripPanelVisible = false;
            this.asciiArtToolStripContainer.Location = new global::System.Drawing.Point(0, 0);
            this.asciiArtToolStripContainer.Name = "asciiArtToolStripContainer";
            this.asciiArtToolStripContainer.RightToolStripPanelVisible = false;
            this.asciiArtToolStripContainer.Size = new global::System.Drawing.Size(292, 273);
            this.asciiArtToolStripContainer.TabIndex = 0;
            this.asciiArtToolStripContainer.Text = "toolStripContainer1";
            // 
            // asciiArtToolStripContainer.TopToolStripPanel
            // 
            this.asciiArtToolStripContainer.TopToolStripPanel.Controls.Add(this.asciiArtToolStrip);
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new global::System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer1.Panel1
            //
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.asciiArtTabControl);
            this.splitContainer1.Size = new global::System.Drawing.Size(292, 248);
            this.splitContainer1.SplitterDistance = 97;
            this.splitContainer1.TabIndex = 0;
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new global::System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer2.Panel1
            //
            this.splitContainer2.Panel1.Controls.Add(this.asciiArtCategoryDataGridView);
            //
            // splitContainer2.Panel2
            //
            this.splitContainer2.Panel2.Controls.Add(this.asciiArtFileDataGridView);
            this.splitContainer2.Size = new global::System.Drawing.Size(292, 97);
            this.splitContainer2.SplitterDistance = 47;
            this.splitContainer2.TabIndex = 0;
            //
            // asciiArtCategoryDataGridView
            //
            this.asciiArtCategoryDataGridView.AllowUserToAddRows = false;
            this.asciiArtCategoryDataGridView.AllowUserToDeleteRows = false;
            this.asciiArtCategoryDataGridView.AllowUserToOrderColumns = true;
            this.asciiArtCategoryDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.Color.FromArgb(((global::System.Int32)(((global::System.Byte)(192)))), ((global::System.Int32)(((global::System.Byte)(192)))), ((global::System.Int32)(((global::System.Byte)(255)))));
            this.asciiArtCategoryDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.asciiArtCategoryDataGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.asciiArtCategoryDataGridView.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.asciiArtCategoryDataGridView.Location = new global::System.Drawing.Point(0, 0);
            this.asciiArtCategoryDataGridView.Name = "asciiArtCategoryDataGridView";
            this.asciiArtCategoryDataGridView.RowHeadersVisible = false;
            this.asciiArtCategoryDataGridView.RowTemplate.Height = 21;
            this.asciiArtCategoryDataGridView.Size = new global::System.Drawing.Size(292, 47);
            this.asciiArtCategoryDataGridView.TabIndex = 0;
            //
            // asciiArtFileDataGridView
            //
            this.asciiArtFileDataGridView.AllowUserToAddRows = false;
            this.asciiArtFileDataGridView.AllowUserToDeleteRows = false;
            this.asciiArtFileDataGridView.AllowUserToOrderColumns = true;
            this.asciiArtFileDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.Color.FromArgb(((global::System.Int32)(((global::System.Byte)(192)))), ((global::System.Int32)(((global::System.Byte)(192)))), ((global::System.Int32)(((global::System.Byte)(255)))));
            this.asciiArtFileDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.asciiArtFileDataGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.asciiArtFileDataGridView.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.asciiArtFileDataGridView.Location = new global::System.Drawing.Point(0, 0);
            this.asciiArtFileDataGridView.Name = "asciiArtFileDataGridView";
            this.asciiArtFileDataGridView.ReadOnly = true;
            this.asciiArtFileDataGridView.RowHeadersVisible = false;
            this.asciiArtFileDataGridView.RowTemplate.Height = 21;
            this.asciiArtFileDataGridView.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.asciiArtFileDataGridView.Size = new global::System.Drawing.Size(292, 46);
            this.asciiArtFileDataGridView.TabIndex = 0;
            //
            // asciiArtTabControl
            //
            this.asciiArtTabControl.Appearance = global::System.Windows.Forms.TabAppearance.FlatButtons;
            this.asciiArtTabControl.Controls.Add(this.asciiArtTextTabPage);
            this.asciiArtTabControl.Controls.Add(this.asciiArtThumbnailTabPage);
            this.asciiArtTabControl.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.asciiArtTabControl.Location = new global::System.Drawing.Point(0, 0);
            this.asciiArtTabControl.Name = "asciiArtTabControl";
            this.asciiArtTabControl.SelectedIndex = 0;
            this.asciiArtTabControl.Size = new global::System.Drawing.Size(292, 147);
            this.asciiArtTabControl.TabIndex = 0;
            //
            // asciiArtTextTabPage
            //
            this.asciiArtTextTabPage.Controls.Add(this.asciiArtTextBox);
            this.asciiArtTextTabPage.Location = new global::System.Drawing.Point(4, 24);
            this.asciiArtTextTabPage.Name = "asciiArtTextTabPage";
            this.asciiArtTextTabPage.Padding = new global::System.Windows.Forms.Padding(3);
            this.asciiArtTextTabPage.Size = new global::System.Drawing.Size(284, 119);
            this.asciiArtTextTabPage.TabIndex = 0;
            this.asciiArtTextTabPage.Text = "Text";
            this.asciiArtTextTabPage.UseVisualStyleBackColor = true;
            //
            // asciiArtTextBox
            //
            this.asciiArtTextBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.asciiArtTextBox.Location = new global::System.Drawing.Point(3, 3);
            this.asciiArtTextBox.Multiline = true;
            this.asciiArtTextBox.Name = "asciiArtTextBox";
            this.asciiArtTextBox.Size = new global::System.Drawing.Size(278, 113);
            this.asciiArtTextBox.TabIndex = 0;
            //
            // asciiArtThumbnailTabPage
            //
            this.asciiArtThumbnailTabPage.Controls.Add(this.asciiArtThumbnailPictureBox);
            this.asciiArtThumbnailTabPage.Location = new global::System.Drawing.Point(4, 24);
            this.asciiArtThumbnailTabPage.Name = "asciiArtThumbnailTabPage";
            this.asciiArtThumbnailTabPage.Padding = new global::System.Windows.Forms.Padding(3);
            this.asciiArtThumbnailTabPage.Size = new global::System.Drawing.Size(284, 119);
            this.asciiArtThumbnailTabPage.TabIndex = 1;
            this.asciiArtThumbnailTabPage.Text = "Thumbnail";
            this.asciiArtThumbnailTabPage.UseVisualStyleBackColor = true;
            //
            // asciiArtThumbnailPictureBox
            //
            this.asciiArtThumbnailPictureBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.asciiArtThumbnailPictureBox.Location = new global::System.Drawing.Point(3, 3);
            this.asciiArtThumbnailPictureBox.Name = "asciiArtThumbnailPictureBox";
            this.asciiArtThumbnailPictureBox.Size = new global::System.Drawing.Size(278, 113);
            this.asciiArtThumbnailPictureBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.asciiArtThumbnailPictureBox.TabIndex = 0;
            this.asciiArtThumbnailPictureBox.TabStop = false;
            //
            // asciiArtToolStrip
            //
            this.asciiArtToolStrip.Dock = global::System.Windows.Forms.DockStyle.None;
            this.asciiArtToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.asciiArtPasteToolStripButton});
            this.asciiArtToolStrip.Location = new global::System.Drawing.Point(3, 0);
            this.asciiArtToolStrip.Name = "asciiArtToolStrip";
            this.asciiArtToolStrip.Size = new global::System.Drawing.Size(33, 25);
            this.asciiArtToolStrip.TabIndex = 0;
            //
            // asciiArtPasteToolStripButton
            //
            this.asciiArtPasteToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.asciiArtPasteToolStripButton.Image = ((global::System.Drawing.Image)(resources.GetObject("asciiArtPasteToolStripButton.Image")));
            this.asciiArtPasteToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.asciiArtPasteToolStripButton.Name = "asciiArtPasteToolStripButton";
            this.asciiArtPasteToolStripButton.Size = new global::System.Drawing.Size(23, 22);
            this.asciiArtPasteToolStripButton.Text = "Paste";
            //
            // asciiArtForm
            //
            this.ClientSize = new global::System.Drawing.Size(292, 273);
            this.Controls.Add(this.asciiArtToolStripContainer);
            this.Name = "AsciiArtForm";
            this.TabText = "AsciiArt";
            this.Text = "AsciiArt";
            this.asciiArtToolStripContainer.ContentPanel.ResumeLayout(false);
            this.asciiArtToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.asciiArtToolStripContainer.TopToolStripPanel.PerformLayout();
            this.asciiArtToolStripContainer.ResumeLayout(false);
            this.asciiArtToolStripContainer.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.asciiArtCategoryDataGridView)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.asciiArtFileDataGridView)).EndInit();
            this.asciiArtTabControl.ResumeLayout(false);
            this.asciiArtTextTabPage.ResumeLayout(false);
            this.asciiArtTextTabPage.PerformLayout();
            this.asciiArtThumbnailTabPage.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.asciiArtThumbnailPictureBox)).EndInit();
            this.asciiArtToolStrip.ResumeLayout(false);
            this.asciiArtToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        public AsciiArtForm() {
            InitializeComponent();
        }
    }


}
