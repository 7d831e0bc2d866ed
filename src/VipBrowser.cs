/*
 * A WebBrowser that sets up its custom security handling on the first navigation and resets
 * documentWriteComplete on every navigation. CanEdit reports whether the page is loaded enough and
 * idle. The selected thread is held as a copy in a private one-table store, so the browser keeps
 * its own row apart from the table it came from.
 */
namespace Bridarex {
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	public class VipBrowser : WebBrowser {
		public string                          htmlStack;
		public bool                            documentWriteComplete;

		private InternetSecurityManagerHelper internetSecurityManagerHelper;
		private InternetSecurityPresenter      internetSecurityPresenter;

		private VipDataSet.SubjectTableDataTable _subjectTable  = new VipDataSet.SubjectTableDataTable();
		private VipDataSet.SubjectTableRow       _selectedThread = null;

		private IContainer components;

		public VipBrowser() {
			this.InitializeComponent();
		}

		public VipBrowser(IContainer container) {
			container.Add(this);
			this.InitializeComponent();
		}

		#region internetSecurity

		protected override void OnNavigating(WebBrowserNavigatingEventArgs e) {
			base.OnNavigating(e);
			this.initializeSecurity();
			this.documentWriteComplete = false;
		}

		/// <summary>
		/// Runs once per browser: the helper is attached and both zone-mapping and URL-action
		/// events go to one presenter, and later calls find the helper set and do nothing.
		/// </summary>
		public void initializeSecurity() {
			if(this.internetSecurityManagerHelper == null) {
				this.internetSecurityManagerHelper  = new InternetSecurityManagerHelper();
				this.internetSecurityPresenter      = new InternetSecurityPresenter();
				this.internetSecurityManagerHelper.Attach(this);
				this.internetSecurityManagerHelper.MapUrlToZone += new MapUrlToZoneEventHandler(this.internetSecurityPresenter.internetSecurityManagerHelper_MapUrlToZone);
				this.internetSecurityManagerHelper.ProcessUrlAction += new ProcessUrlActionEventHandler(this.internetSecurityPresenter.internetSecurityManagerHelper_ProcessUrlAction);
			}
		}
		#endregion internetSecurity

		public bool CanEdit {
			get {
				// True when the page is Complete or Interactive and no navigation is busy.
				return(
				this.ReadyState == WebBrowserReadyState.Complete || this.ReadyState == WebBrowserReadyState.Interactive) && !this.IsBusy;
			}
		}

		#region SelectedThread

		public VipDataSet.SubjectTableRow selectedThread {
			get {
				return this._selectedThread;
			}
			set {
				if(value == null) {
					this._selectedThread = null;
					return;
				}

				// Each non-null assignment adds another row to the private table, and the getter
				// returns that copy, not the row passed in.
				this._selectedThread = this._subjectTable.NewSubjectTableRow();
				this._subjectTable.AddSubjectTableRow(this._selectedThread);

				foreach(DataColumn column in this._subjectTable.Columns) {
					// Auto-increment columns are skipped so the private table numbers its own
					// rows; the source row must share this table's column order.
					if(!column.AutoIncrement) {
						this._selectedThread[column.Ordinal] = value[column.Ordinal];
					}
				}
			}
		}
		#endregion SelectedThread
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
	}
}
