/*
 * Downloads a board's thread list and merges it into the application's subject table. update
 * starts an HttpThread with progress and complete as callbacks, and both marshal onto the UI
 * thread through Invoke. On an OK response, each line is parsed into a row that is either created
 * or updated, given its rank, state image, creation time and post rate, and the table is then
 * written to XML. The raw text is saved to disk as well. loadFile rebuilds the table from that
 * saved text.
 */
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace Bridarex {
	/// <summary>
	/// 板を表すクラス
	/// </summary>
	public class VipSubject : VipHttp {
		private BridarexApp bridarexApp;
		private VipUri vipUri;
		/// <summary>
		/// The title group is greedy, so the count comes from the last "(digits)":
		/// "123.dat&lt;&gt;abc (1) (45)" gives title "abc (1) " and count 45.
		/// </summary>
		private static Regex regex = new Regex(@"(?<1>[0-9]*.dat)\<\>(?<2>.*)\((?<3>[0-9]*)\)", RegexOptions.IgnoreCase);

		/// <summary>
		/// 特定の板を初期化する
		/// </summary>
		/// <param name="app">BridarexApp</param>
		/// <param name="aVipUri">板のVipUri</param>
		public VipSubject(BridarexApp app, VipUri aVipUri) {
			bridarexApp = app;
			vipUri = aVipUri;
		}


		/// <summary>
		/// 板を最新の状態に更新する
		/// </summary>
		public void update() {
			HttpThread http = new HttpThread(vipUri.subjectTextUrl, new HttpThread.HttpDelegate(this.progress), new HttpThread.HttpDelegate(this.complete));
			http.requestHtml();
		}

		public void progress(Bridarex.HttpThread httpThread) {
			// Off the UI thread, Invoke re-runs this method on the UI thread. After it returns,
			// the test below is false, so the worker thread touches no controls.
			if (bridarexApp.InvokeRequired) {
				bridarexApp.Invoke(new Progress(progress), new object[] { httpThread });
			}
			if (!bridarexApp.InvokeRequired) {
				int progressInt;
				// Multiplying before dividing keeps the percentage exact: 500 of 2000 bytes gives
				// 25, not 0. An unknown length of zero or less skips the bar but still shows the
				// URL.
				if (httpThread.contentLength > 0) {
					progressInt = httpThread.receivedContentLength * 100 / httpThread.contentLength;
					bridarexApp.setAppProgressBar(progressInt);
				}
				bridarexApp.setAppStatusLabel(httpThread.url);
			}
		}

		public void complete(Bridarex.HttpThread httpThread) {
			// A failed download leaves the grid and the saved subject.txt as they are.
			if (httpThread.statusCode != System.Net.HttpStatusCode.OK) {
				return;
			}
			if (bridarexApp.InvokeRequired) {
				// The worker thread hands the table load to the UI thread and waits for it to
				// finish.
				bridarexApp.Invoke(new Complete(this.complete), new object[] { httpThread });
			}
			if (!bridarexApp.InvokeRequired) {
				this.loadMemory(httpThread);
				bridarexApp.setAppProgressBar(0);
			}
			// saveFile runs only in the call made off the UI thread, after the Invoke above has
			// returned. A call that starts on the UI thread loads the list but does not save the
			// file.
			if (bridarexApp.InvokeRequired) {
				this.saveFile(httpThread);
			}
		}

		/// <summary>
		/// StreamReaderから板を読み込む
		/// </summary>
		/// <param name="reader">StreamReader</param>
		public void loadStream(StreamReader reader) {
			// state marks rows first seen in this list and stateWithLog marks rows already in the
			// table. Each resource is serialized to bytes once per call for the State column.
			Byte[] state = null;
			Byte[] stateWithLog = null;
			using (MemoryStream memStream = new MemoryStream()) {
				Properties.Resources.txtfiles51_0.Save(memStream);
				state = memStream.ToArray();
			}
			using (MemoryStream memStream = new MemoryStream()) {
				Properties.Resources.txtfiles51_1.Save(memStream);
				stateWithLog = memStream.ToArray();
			}


			bridarexApp.subjectGridBeginEdit();
			// The previous table is loaded first, so existing threads are found by their key and
			// updated instead of duplicated.
			bridarexApp.readXMLToSubjectTable(vipUri.subjectXmlPath);
			// The finally block writes the XML and ends grid editing even if a line throws, for
			// example from Int32.Parse.
			try {
				// The counter advances on every line, matched or not, so Number is the 1-based
				// line position in the list.
				int number = 1;
				string line;
				while ((line = reader.ReadLine()) != null) {
					Match match = regex.Match(line);
					if (match.Success) {
						VipDataSet.SubjectTableRow subjectTableRow = bridarexApp.selectSubjectTableRow(match.Groups[1].Value);
						if (subjectTableRow == null) {
							subjectTableRow = bridarexApp.newSubjectTableRow();
							bridarexApp.addSubjectTableRow(subjectTableRow);
							subjectTableRow.Number = number;
							subjectTableRow.State = state;
							subjectTableRow.Title = match.Groups[2].Value;
							subjectTableRow.ResCount = Int32.Parse(match.Groups[3].Value);
							subjectTableRow.Host = vipUri.host;
							subjectTableRow.SubjectKey = vipUri.subjectKey;
							subjectTableRow.ThreadKey = match.Groups[1].Value;
							subjectTableRow.StateType = "ActiveNoLog";
						}
						else {
							subjectTableRow.Number = number;
							subjectTableRow.State = stateWithLog;
							subjectTableRow.ResCount = Int32.Parse(match.Groups[3].Value);
							subjectTableRow.StateType = "ActiveWidthLog";
						}

						Int32 threadCreateSecond;
						// The key's digits are seconds since the Unix epoch shifted by nine hours,
						// so key "3600.dat" is ten hours after that shifted start. A key too large
						// for Int32 leaves Since and Rate unchanged.
						string threadKey = subjectTableRow.ThreadKey.Replace(".dat", String.Empty);
						if (Int32.TryParse(threadKey, out threadCreateSecond)) {
							DateTime threadCreateDateTime = new DateTime(1970, 1, 1, 9, 0, 0);
							threadCreateDateTime = threadCreateDateTime.AddSeconds(threadCreateSecond);
							subjectTableRow.Since = threadCreateDateTime;
							TimeSpan sinceSpan = DateTime.Now - threadCreateDateTime;
							// This guard prevents division by zero. The rate is posts per hour
							// rounded to one decimal: 120 posts over 48 hours gives 2.5.
							if (sinceSpan.TotalHours != 0) {
								subjectTableRow.Rate = subjectTableRow.ResCount / (decimal)sinceSpan.TotalHours;
								subjectTableRow.Rate = decimal.Round(subjectTableRow.Rate, 1);
							}
						}
					} // if(Regex)
					number++;
				} // while 
			}
			finally {
				// The directory must exist before the XML file can be written into it.
				Directory.CreateDirectory(vipUri.subjectDirPath);
				bridarexApp.writeXMLToSubjectTable(vipUri.subjectXmlPath);
				bridarexApp.subjectGridEndEdit();
			}
		}

		public void loadMemory(HttpThread httpThread) {
			MemoryStream memoryStream = new MemoryStream(httpThread.contents);
			loadStream(new StreamReader(memoryStream, Encoding.GetEncoding("Shift_JIS")));
		}

		public void loadFile() {
			// With no saved list, the table stays as it is.
			if (!File.Exists(vipUri.subjectTxtPath)) {
				return;
			}
			using (StreamReader reader = new StreamReader(vipUri.subjectTxtPath, Encoding.GetEncoding("Shift_JIS"))) {
				loadStream(reader);
			}
		}

		public void saveFile(HttpThread httpThread) {
			// FileMode.Create overwrites any earlier list. Lines are copied one by one, so line
			// endings become the writer's default newline.
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(vipUri.subjectTxtPath));
			using (MemoryStream memoryStream = new MemoryStream(httpThread.contents)) {
				using (StreamReader reader = new StreamReader(memoryStream, Encoding.GetEncoding("Shift_JIS"))) {
					using (FileStream fileStream = new System.IO.FileStream(vipUri.subjectTxtPath, System.IO.FileMode.Create)) {
						using (StreamWriter writer = new StreamWriter(fileStream, Encoding.GetEncoding("Shift_JIS"))) {
							string line;
							while ((line = reader.ReadLine()) != null) {
								writer.WriteLine(line);
							}
						}
					}
				}
			}

		}
	}
}
