/*
 * Provides the WinForms pieces around a thread viewer: a tool strip and button, a splash form
 * shown while the main form is built, a list-view column comparer, and VipThread, which fills a
 * browser pane with a thread's posts. VipThread.update picks a fresh page or an append to the
 * rendered one, looks up a resume record in resume.xml, and starts an HTTP request. The request
 * calls back progress and complete; when called off the UI thread they convert the received bytes
 * there, then re-enter themselves through Invoke to write to the browser on the UI thread. After
 * that UI pass, complete records the new resume total, and the worker-thread pass appends the
 * downloaded text to the local dat file.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms.VisualStyles;

using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Win32;
using Bridarex;
using System.Collections.Generic;
using mshtml;

namespace Bridarex
{
	public class VipToolStripButton : System.Windows.Forms.ToolStripButton
	{
		private System.ComponentModel.IContainer components;

		public VipToolStripButton()
		{
			//
			// この呼び出しはデザイナで必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// Adding the button to the container makes the container's disposal dispose it too.
		/// </summary>
		public VipToolStripButton(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			//
			// この呼び出しはデザイナで必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Re-exposes the base item's owning strip as public; `new` hides the inherited member
		/// rather than overriding it, so it only applies when called through this type.
		/// </summary>
		new public System.Windows.Forms.ToolStrip Parent
		{
			get
			{
				return base.Parent;
			}
		}

		/// <summary>
		/// The designer container is released only on explicit disposal, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

	}

	public class VipToolStrip : System.Windows.Forms.ToolStrip
	{
		/// <summary>
		/// Win32 mouse-activation message and two of its reply codes: activate and discard the
		/// click, or activate and pass it on.
		/// </summary>
		private const int WM_MOUSEACTIVATE = 0x0021;
		private const int MA_ACTIVATE = 1;
		private const int MA_ACTIVATEANDEAT = 2;

		public VipToolStrip()
		{
		}
		public VipToolStrip(System.ComponentModel.IContainer container)
		{
			// Adding to the container ties this strip's disposal to it.
			container.Add(this);
		}

		/// <summary>
		/// While true, a click on the strip of an inactive window activates the window and also
		/// reaches the clicked button.
		/// </summary>
		public bool EnableClickThrough { get; set; }

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			// The base handler runs first so its chosen reply can be inspected; only an "activate
			// and discard" reply is turned into a plain activate, leaving other replies untouched.
			if (this.EnableClickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
			{
				m.Result = (IntPtr)MA_ACTIVATE;
			}
		}
	}

	public class VipThread : VipHttp
	{
		/// <summary>
		/// Owner form whose helper methods do every read and write on the browser pane.
		/// </summary>
		private BridarexApp bridarexApp;
		private VipUri vipUri;
		private VipBrowser threadBrowser;
		/// <summary>
		/// Set only when resume.xml holds exactly one row for this thread and its dat file exists;
		/// non-null turns the request into a resumed one.
		/// </summary>
		private VipDataSet.ResumeTableRow resumeTableRow;
		private VipDataSet resumeDataSet = new VipDataSet();

		/// <summary>
		/// Posts already shown in the pane when update ran; zero means the page is rebuilt from
		/// scratch, anything else means new posts are appended at the bottom.
		/// </summary>
		private int resCountIn;

		/// <summary>
		/// Kept across calls so counts and the latest converted output carry from update through
		/// progress to complete.
		/// </summary>
		private DatToHtml converter = new DatToHtml();
		public VipThread(BridarexApp app, VipUri aUri, VipBrowser aThreadBrowser)
		{
			bridarexApp = app;
			vipUri = aUri;
			threadBrowser = aThreadBrowser;
		}
		public void update()
		{
			resCountIn = bridarexApp.resCountInThreadBrowser(threadBrowser);
			if (resCountIn != 0)
			{
				// Seeding both counts lets the converter number new posts after the ones already
				// shown.
				converter.resCount = resCountIn;
				converter.fileResCount = resCountIn;
			}
			if (resCountIn == 0)
			{
				bridarexApp.navigateAboutBlankThreadBrowser(threadBrowser);
			}
			if (resCountIn != 0)
			{
				// An existing page drops its "new" marker element before new posts are appended.
				bridarexApp.removeElementByIdThreadBrowser(threadBrowser, "new");
			}
			string resumePath = vipUri.subjectDirPath + "/resume.xml";
			if (System.IO.File.Exists(resumePath))
			{
				resumeDataSet.ReadXml(resumePath);
				// The filter picks the row whose fileName equals this thread's key.
				string expression = "fileName='" + vipUri.threadKey + "'";
				VipDataSet.ResumeTableRow[] result = (VipDataSet.ResumeTableRow[])resumeDataSet.ResumeTable.Select(expression);
				if (result.Length == 1 && System.IO.File.Exists(vipUri.datPath))
				{
					resumeTableRow = result[0];
				}
			}
			if (resCountIn == 0)
			{
				// レスしたばかりの場合、ヘッダを書きこまないと上のレスが埋まってしまう
				bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.header);
			}
			if (resCountIn == 0 && resumeTableRow != null)
			{
				// レスしたばかりの場合、ファイルを読みこまない
				converter.convertFile(vipUri.datPath);
				bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.res);
			}
			// progress and complete are handed to the request as its callbacks.
			HttpThread httpThread = new HttpThread(vipUri.threadUrl, new HttpThread.HttpDelegate(this.progress), new HttpThread.HttpDelegate(this.complete));
			if (resumeTableRow != null)
			{
				httpThread.requestHtmlResume(resumeTableRow.ContentLength, resumeTableRow.LastModified);
			}
			else
			{
				httpThread.requestHtml();
			}
		}
		/// <summary>
		/// When called off the UI thread the chunk is converted there, then Invoke reruns this
		/// method on the UI thread; after Invoke returns, InvokeRequired is still true, so the
		/// second block runs only in the UI-thread call.
		/// </summary>
		public void progress(HttpThread httpThread)
		{
			if (bridarexApp.InvokeRequired)
			{
				converter.convertMemory(httpThread.contents);
				bridarexApp.Invoke(new Progress(this.progress), httpThread);
			}
			if (!bridarexApp.InvokeRequired)
			{
				if (resCountIn == 0)
				{
					bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.res);
				}
				else
				{
					bridarexApp.writeDocumentBottomThreadBrowser(threadBrowser, converter.res);
				}
				// Guarding on a positive length avoids dividing by zero; e.g. 2500 of 10000 bytes
				// received gives 25.
				if (httpThread.contentLength > 0)
				{
					int progressValue = httpThread.receivedContentLength * 100 / httpThread.contentLength;
					bridarexApp.setAppProgressBar(progressValue);
				}
				bridarexApp.setAppStatusLabel(httpThread.url);
			}
		}

		public void complete(HttpThread httpThread)
		{
			// A failed request, an error reply or none, leaves the page, the logs and the subject
			// row as they are; the answers a whole or resumed download expects go on below.
			if (httpThread.statusCode != System.Net.HttpStatusCode.OK && httpThread.statusCode != System.Net.HttpStatusCode.PartialContent
				&& httpThread.statusCode != System.Net.HttpStatusCode.NotModified && httpThread.statusCode != System.Net.HttpStatusCode.RequestedRangeNotSatisfiable)
			{
				return;
			}
			if (bridarexApp.InvokeRequired)
			{
				// A stored resume row with a reply that is neither resumed nor 304 means the local
				// dat can't be extended, so it is deleted and nothing is shown or saved.
				if (resumeTableRow != null && !httpThread.resume && httpThread.statusCode != System.Net.HttpStatusCode.NotModified)
				{
					// もしかして実はレジューム対応しないかも？
					System.IO.File.Delete(vipUri.datPath);
					return;
				}
				converter.convertMemory(httpThread.contents);
				bridarexApp.Invoke(new Complete(this.complete), httpThread);
			}
			if (!bridarexApp.InvokeRequired)
			{
				if (resCountIn == 0)
				{
					bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.res);
				}
				else
				{
					bridarexApp.writeDocumentBottomThreadBrowser(threadBrowser, converter.res);
				}
				HtmlElement elementById = threadBrowser.Document.GetElementById("title");
				// The title is written once, only when the page has no element with id "title"
				// yet.
				if (elementById == null)
				{
					bridarexApp.writeDocumentTopThreadBrowser(threadBrowser, converter.title);
				}
				if (resCountIn == 0)
				{
					bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.footer);
				}
				bridarexApp.writeDocumentCompleteThreadBrowser(threadBrowser);
				bridarexApp.setAppProgressBar(0);
				byte[] status = null;
				// The resource is saved into a byte array and stored as the subject row's State.
				using (MemoryStream memoryStream = new MemoryStream())
				{
					Properties.Resources.txtfiles51_1.Save(memoryStream);
					status = memoryStream.ToArray();
				}
				VipDataSet.SubjectTableRow subjectTableRow = bridarexApp.selectSubjectTableRow(vipUri.threadKey);
				if (subjectTableRow != null)
				{
					subjectTableRow.State = status;
					subjectTableRow.ResCount = converter.resCount;
					subjectTableRow.ConvertResCount = converter.resCount;
					subjectTableRow.NewResCount = converter.memoryResCount;
					subjectTableRow.LastDownload = System.DateTime.Now;
					subjectTableRow.LastModified = httpThread.lastModified;
					subjectTableRow.StateType = "ActiveWithLog";
					bridarexApp.writeXMLToSubjectTable(vipUri.subjectXmlPath);
				}
			}
			// A 304 brings no new bytes, so both the resume record and the dat file are left
			// unchanged on either thread.
			if (httpThread.statusCode == System.Net.HttpStatusCode.NotModified)
			{
				return;
			}
			if (!bridarexApp.InvokeRequired)
			{
				string resumePath = vipUri.subjectDirPath + "/resume.xml";
				if (resumeTableRow == null)
				{
					resumeTableRow = resumeDataSet.ResumeTable.NewResumeTableRow();
					resumeDataSet.ResumeTable.AddResumeTableRow(resumeTableRow);
					resumeTableRow.FileName = vipUri.threadKey;
				}
				if (resumeTableRow.IsContentLengthNull())
				{
					resumeTableRow.ContentLength = 0;
				}
				// The stored length accumulates over downloads, e.g. 5000 stored plus 1200
				// received gives 6200, the value handed to requestHtmlResume next time.
				resumeTableRow.ContentLength = resumeTableRow.ContentLength + httpThread.contentLength;
				resumeTableRow.LastModified = httpThread.lastModified;
				System.IO.Directory.CreateDirectory(vipUri.subjectDirPath);
				resumeDataSet.WriteXml(resumePath);
			}
			// This runs on the worker thread after Invoke has returned, so the resume record is
			// already written before the data is appended.
			if (bridarexApp.InvokeRequired)
			{
				saveFile(httpThread);
			}
		}
		/// <summary>
		/// Renders the cached dat file as a complete page; if no file exists, nothing is written.
		/// </summary>
		public void loadFile()
		{
			if (!System.IO.File.Exists(vipUri.datPath))
			{
				return;
			}
			bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.header);
			converter.convertFile(vipUri.datPath);
			bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.title);
			bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.res);
			bridarexApp.writeDocumentThreadBrowser(threadBrowser, converter.footer);
		}
		/// <summary>
		/// Appends line by line in Shift_JIS, so line endings become the writer's newline and a
		/// last unterminated line gains one.
		/// </summary>
		public void saveFile(HttpThread httpThread)
		{
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(vipUri.datPath));
			using (MemoryStream memoryStream = new MemoryStream(httpThread.contents))
			{
				using (StreamReader streamReader = new StreamReader(memoryStream, Encoding.GetEncoding("Shift_JIS")))
				{
					using (FileStream fileStream = new FileStream(vipUri.datPath, System.IO.FileMode.Append))
					{
						using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("Shift_JIS")))
						{
							string value;
							while ((value = streamReader.ReadLine()) != null)
							{
								streamWriter.WriteLine(value);
							}
						}
					}
				}
			}
		}
	}

	public class SplashForm : Form
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		private PictureBox pictureBox;
		private ProgressBar progressBar;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(467, 171);
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar.Location = new System.Drawing.Point(0, 153);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(467, 18);
			this.progressBar.TabIndex = 1;
			// 
			// SplashForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(467, 171);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.pictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashForm";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SplashForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public SplashForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		private delegate DialogResult _StartSplash();

		/// <summary>
		/// Created once and reused by later splash calls.
		/// </summary>
		private static SplashForm _form;

		/// <summary>
		/// The splash runs on a pool thread while BridarexApp is built on this one; WaitOne blocks
		/// until the splash dialog closes.
		/// </summary>
		public static BridarexApp startSplash()
		{
			// スプラッシュを表示する時に重い処理を実行する場合はUIの描画と処理が並行して行えるようにします。
			_StartSplash method = new _StartSplash(_startSplash);
			// スプラッシュを別スレッドで表示します。
			IAsyncResult result = method.BeginInvoke(null, null);
			// 重い処理を実行します
			BridarexApp bridarexApp = new BridarexApp();
			// スプラッシュの終了を待ちます。
			result.AsyncWaitHandle.WaitOne();
			// スプラッシュを閉じます。
			method.EndInvoke(result);
			return bridarexApp;
		}
		private static DialogResult _startSplash()
		{
			// スプラッシュ表示
			if (_form == null) _form = new SplashForm();
			// Blocks on the splash thread until DialogResult is set by the timer.
			DialogResult result = _form.ShowDialog();
			// 終わってから戻します。
			return result;
		}

		private void SplashForm_Load(object sender, EventArgs e)
		{
			// A Windows Forms timer ticks on the splash thread's message loop, so the handler can
			// touch the progress bar directly.
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Tick += new EventHandler(this.timer_Tick);
			t.Interval = 150;
			t.Start();
		}
		//タイマーのTickイベントのハンドラ
		public void timer_Tick(object sender, System.EventArgs e)
		{
			//プログレスバーをすすめる
			this.progressBar.Value += 10;
			//プログレスバーがいっぱいになったらタイマー停止
			if (this.progressBar.Value == 100)
			{
				System.Windows.Forms.Timer t = (System.Windows.Forms.Timer)sender;
				t.Stop();

				// Setting DialogResult closes the modal dialog and lets startSplash stop waiting.
				this.DialogResult = DialogResult.OK;

			}
		}
	}

	/// <summary>
	/// Sorts list-view items by the text of one sub-item column, ascending unless order says
	/// descending.
	/// </summary>
	public class ListViewItemStringComparer : IComparer
	{
		public int column;
		public SortOrder order = SortOrder.Ascending;
		public ListViewItemStringComparer(int col)
		{
			column = col;
		}
		/// <summary>
		/// column must be a valid sub-item index for both items; e.g. "a" against "b" gives a
		/// negative result, which the descending order flips to positive.
		/// </summary>
		public int Compare(object left, object right)
		{
			ListViewItem lvi_left = (ListViewItem)left;
			ListViewItem lvi_right = (ListViewItem)right;
			int result = string.Compare(lvi_left.SubItems[column].Text, lvi_right.SubItems[column].Text);
			if (order == SortOrder.Descending)
			{
				result *= -1;
			}
			return result;
		}
	}
}
