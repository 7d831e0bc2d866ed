/*
 * Downloads the board menu page, turns its bold section headings and their links into menu tree
 * nodes, and saves the page as a local menu file. update starts the download; progress and
 * complete arrive from the download thread and hop to the UI thread through Invoke before touching
 * the window. loadFile builds the same tree from the saved file without downloading, and sections
 * with no links are dropped.
 */
namespace Bridarex {
	using System;
	using System.IO;
	using System.Web;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml.XPath;
	using System.Text.RegularExpressions;
	using System.Collections;

	public class VipMenu : VipHttp {
		private BridarexApp bridarexApp;
		public VipMenu(BridarexApp app) {
			this.bridarexApp = app;
		}

		public void update() {
			HttpThread menuThread = new HttpThread(VipUri.menuUrl, new HttpThread.HttpDelegate(this.progress), new HttpThread.HttpDelegate(this.complete));
			menuThread.requestHtml();
		}

		public void progress(HttpThread httpThread) {
			if(this.bridarexApp.InvokeRequired) {
				// Invoke is synchronous: the UI-thread call does the update, and the second check
				// is false back on the worker thread, so nothing runs twice.
				this.bridarexApp.Invoke(new Progress(this.progress), new object[] { httpThread });
			}
			if(!this.bridarexApp.InvokeRequired) {
				if(httpThread.contentLength > 0) {
					// For example 512 of 2048 bytes received gives 25 percent; with no known
					// length only the URL is shown.
					int percent = httpThread.receivedContentLength * 100 / httpThread.contentLength;
					this.bridarexApp.setAppProgressBar(percent);
				}
				this.bridarexApp.setAppStatusLabel(httpThread.url);
			}
		}

		public void complete(HttpThread httpThread) {
			// A failed download leaves the tree and the saved menu as they are.
			if(httpThread.statusCode != System.Net.HttpStatusCode.OK) {
				return;
			}
			if(this.bridarexApp.InvokeRequired) {
				// The tree is built on the UI thread while this worker call waits for Invoke to
				// return.
				this.bridarexApp.Invoke(new Complete(this.complete), new object[] { httpThread });
			}
			if(!this.bridarexApp.InvokeRequired) {
				this.loadMemory(httpThread);
				this.bridarexApp.setAppProgressBar(0);
			}
			if(this.bridarexApp.InvokeRequired) {
				// Saving then runs on the worker thread after the tree is loaded; when complete is
				// entered on the UI thread, this step does not run.
				this.saveFile(httpThread);
			}
		}

		private static Regex sectionRegex = new Regex(@"\<BR\>\<BR\>\<B\>(?<1>.*)\</B\>\<BR\>", RegexOptions.IgnoreCase);
		private static Regex subjectRegex = new Regex(@"\<A HREF=(?<1>[^ ]*).*\>(?<2>.*)\</A\>(?:\<br\>)?", RegexOptions.IgnoreCase);

		public void loadStream(StreamReader reader) {
			ArrayList sectionNodes = new ArrayList();
			TreeNode currentSectionNode = null;
			string currentLine;
			while((currentLine = reader.ReadLine()) != null) {
				Match sectionMatch = sectionRegex.Match(currentLine);
				if(sectionMatch.Success) {
					string text = sectionMatch.Groups[1].Value;
					// Image index 0 marks section nodes and index 1 marks link nodes.
					currentSectionNode = new TreeNode(text, 0, 0);
					sectionNodes.Add(currentSectionNode);
				}
				Match subjectMatch = subjectRegex.Match(currentLine);
				if(subjectMatch.Success) {
					VipUri uri = new VipUri(subjectMatch.Groups[1].Value);
					// Links whose VipUri reports them as foreign are left out, and links that come
					// before any section heading are dropped.
					if(!uri.isForeign) {
						TreeNode subjectNode = new TreeNode(subjectMatch.Groups[2].Value, 1, 1);
						// The raw href is kept in Tag for later use by the tree's owner.
						subjectNode.Tag = subjectMatch.Groups[1].Value;
						if(currentSectionNode != null) {
							currentSectionNode.Nodes.Add(subjectNode);
						}
					}
				}
			}
			// The index advances only when a section is kept, because RemoveAt shifts the next one
			// into the same slot.
			for(int i = 0; i < sectionNodes.Count;) {
				TreeNode sectionNode = (TreeNode)sectionNodes[i];
				if(sectionNode.Nodes.Count == 0) {
					sectionNodes.RemoveAt(i);
				}
				else {
					i++;
				}
			}
			this.bridarexApp.addMenuTree((TreeNode[])sectionNodes.ToArray(typeof(TreeNode)));
		}

		public void loadMemory(HttpThread httpThread) {
			using(MemoryStream memoryStream = new MemoryStream(httpThread.contents)) {
				this.loadStream(new StreamReader(memoryStream, System.Text.Encoding.GetEncoding("Shift_JIS")));
			}
		}

		public void loadFile() {
			if(!File.Exists(VipUri.menuPath)) {
				return;
			}
			using(StreamReader reader = new StreamReader(VipUri.menuPath, System.Text.Encoding.GetEncoding("Shift_JIS"))) {
				this.loadStream(reader);
			}
		}

		public void saveFile(HttpThread httpThread) {
			Directory.CreateDirectory(Path.GetDirectoryName(VipUri.menuPath));
			using(MemoryStream memoryStream = new MemoryStream(httpThread.contents)) {
				using(StreamReader inputStream = new StreamReader(memoryStream, System.Text.Encoding.GetEncoding("Shift_JIS"))) {
					using(FileStream outputFileStream = new FileStream(VipUri.menuPath, FileMode.Create)) {
						// Lines are copied one by one in Shift_JIS, so line endings are rewritten
						// with the writer's newline and any old menu file is replaced.
						using(StreamWriter outputStream = new StreamWriter(outputFileStream, System.Text.Encoding.GetEncoding("Shift_JIS"))) {
							string currentLine;
							while((currentLine = inputStream.ReadLine()) != null) {
								outputStream.WriteLine(currentLine);
							}
						}
					}
				}
			}
		}
	}
}
