/*
 * Turns lines of a record format whose fields are separated by "<>" into HTML, by filling
 * placeholders in skin templates. The templates are read once from Shift_JIS files into static
 * fields shared by every instance. Lines come either from a file (convertFile) or from a byte
 * buffer that grows across repeated calls (convertMemory). Both append to one builder, and both
 * number each line from a single running counter. The res property hands out only the text
 * appended since its previous read. The title property works only after some converted line has
 * carried a fifth field.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Bridarex {
	/// <summary>
	/// danとスレファイル(DatFile)をhtmlに変換
	/// </summary>
	class DatToHtml {
		// 1:なまえ
		// 2:メール
		// 3:日付・時間ID
		// 4:本文
		// 5:タイトル
		private static Regex lineRegex = new Regex(@"^(?<1>.*?)\<\>(?<2>.*?)\<\>(?<3>.*?)\<\>(?<4>.*?)\<\>(?:(?<5>.*?)(?:\<\>)?)$", RegexOptions.IgnoreCase);
		// 1:日付
		// 2:ID
		// 3:その他
		private static Regex dateIDRegex = new Regex(@"(?<1>[0-9]{4}/[0-9]{2}/[0-9]{2}[^ ]+ [0-9]{2}:[0-9]{2}:[0-9]{2}(?:\.[0-9]{2})?) (?:ID:(?<2>[0-9a-zA-Z+/]{8,9}))?(?<3> .*)*", RegexOptions.IgnoreCase);
		// 1:url全体
		// 2:httpの後ろ
		private static Regex repHttpRegex = new Regex(@"(?<1>h?ttp(?<2>s?://[^/][-_.!~*\'()a-zA-Z0-9;\/?:\@&=+\$,%#]+))", RegexOptions.IgnoreCase);

		/// <summary>
		/// These paths are relative, so they are resolved against the current working directory
		/// when the skins are first loaded.
		/// </summary>
		private const string headerSkinFilePath = "plugin/dattohtml/header.html";
		private const string resSkinFilePath = "plugin/dattohtml/res.html";
		private const string footerSkinFilePath = "plugin/dattohtml/footer.html";
		private const string titleSkinFilePath = "plugin/dattohtml/title.html";
		private const string popupSkinFilePath = "plugin/dattohtml/popup.html";
		/// <summary>
		/// Static fields, so all instances share one copy of the skins.
		/// </summary>
		private static string headerSkin;
		private static string resSkin;
		private static string footerSkin;
		private static string titleSkin;
		private static string popupSkin;

		private string _rowTitle;
		private StringBuilder _res = new StringBuilder();
		/// <summary>
		/// Offset in _res up to which text has already been returned by the res property.
		/// </summary>
		private Int32 _startWriteIndex;
		/// <summary>
		/// This counts every line read from either source, including empty or unmatched lines that
		/// produce no HTML, so res numbers stay aligned with line positions.
		/// </summary>
		public Int32 resCount;
		public Int32 fileResCount;
		public Int32 memoryResCount;

		/// <summary>
		/// Byte offset in the convertMemory buffer where the next unread line starts. Because it
		/// persists between calls, each later buffer is expected to begin with the bytes already
		/// seen.
		/// </summary>
		private Int32 _readIndex;
		private bool _newWritten;

		public DatToHtml() {
			loadSkinFile();
		}

		private void loadSkinFile() {
			// Only headerSkin is tested, because a completed earlier call has set all five skins.
			if (headerSkin != null) {
				return;
			}
			using (System.IO.StreamReader streamReader = new System.IO.StreamReader(headerSkinFilePath, Encoding.GetEncoding("Shift_JIS"))) {
				headerSkin = "<!--gartatia-->\n" + streamReader.ReadToEnd();
			}
			using (System.IO.StreamReader streamReader = new System.IO.StreamReader(resSkinFilePath, Encoding.GetEncoding("Shift_JIS"))) {
				resSkin = streamReader.ReadToEnd();
			}
			using (System.IO.StreamReader streamReader = new System.IO.StreamReader(footerSkinFilePath, Encoding.GetEncoding("Shift_JIS"))) {
				footerSkin = streamReader.ReadToEnd();
			}
			using (System.IO.StreamReader streamReader = new System.IO.StreamReader(titleSkinFilePath, Encoding.GetEncoding("Shift_JIS"))) {
				titleSkin = streamReader.ReadToEnd();
			}
			using (System.IO.StreamReader streamReader = new System.IO.StreamReader(popupSkinFilePath, Encoding.GetEncoding("Shift_JIS"))) {
				popupSkin = streamReader.ReadToEnd();
			}
		}

		public string header {
			get {
				string result = headerSkin;
				// The stylesheet and script paths are turned into absolute paths based on the
				// working directory.
				result = result.Replace("__CSSFILE__", System.IO.Path.GetFullPath("config/css/フォントサイズ12pt.css"));
				result = result.Replace("__JSFILE__", System.IO.Path.GetFullPath("config/js/prototype.js"));
				return result;
			}
		}

		public string footer {
			get {
				return footerSkin;
			}
		}

		public string title {
			get {
				if (_rowTitle == null) {
					// Thrown when no converted line has yet supplied a non-empty fifth field.
					throw new Exception();
				}
				string result = titleSkin;
				result = result.Replace("__TITLE__", _rowTitle);
				return result;
			}
		}

		public string res {
			get {
				// For example, with 500 characters in _res and the index at 200, this returns
				// characters 200 to 499 and moves the index to 500. The next read then returns an
				// empty string unless more text is appended first.
				string result = _res.ToString(_startWriteIndex, _res.Length - _startWriteIndex);
				_startWriteIndex = _res.Length;
				return result;
			}
		}

		public string popup {
			get {
				string result = popupSkin;
				result = result.Replace("__CSSFILE__", System.IO.Path.GetFullPath("config/css/フォントサイズ12pt.css"));
				result = result.Replace("__JSFILE__", System.IO.Path.GetFullPath("config/js/prototype.js"));
				return result;
			}
		}

		/// <summary>
		/// Returns an empty string for a null, empty or non-matching line. Callers still count that
		/// line.
		/// </summary>
		public string convertLine(int resNumber, string line) {
			if (line == null || line == String.Empty) {
				return String.Empty;
			}
			Match match = lineRegex.Match(line);
			if (match.Success) {
				System.Text.StringBuilder result = new System.Text.StringBuilder(resSkin);

				if (match.Groups[5].Value != String.Empty) {
					// Only a non-empty fifth field replaces the title, so later lines without one
					// keep the earlier title.
					_rowTitle = match.Groups[5].Value;
				}
				var body = match.Groups[4].Value;
				// とりあえず単純にリンク化しておく
				body = repHttpRegex.Replace(body, "<a href=\"http$2\">$1</a>");


				// StringBuilder.Replace replaces every occurrence of a token in the template, not
				// just the first.
				result = result.Replace("__NUMBER__", resNumber.ToString());
				result = result.Replace("__NAME__", match.Groups[1].Value);
				result = result.Replace("__MAIL__", match.Groups[2].Value);
				result = result.Replace("__MES__", body);
				// A date field matches when it holds a four-digit year, month and day, then at
				// least one non-space character, a space, and hh:mm:ss with optional hundredths,
				// followed by a space. An optional "ID:" with eight or nine characters comes next,
				// then any remaining text.
				Match dateIDMatch = dateIDRegex.Match(match.Groups[3].Value);
				if (dateIDMatch.Success) {
					result = result.Replace("__DATE__", dateIDMatch.Groups[1].Value);
					result = result.Replace("__ID__", dateIDMatch.Groups[2].Value);
					result = result.Replace("__ATT__", dateIDMatch.Groups[3].Value);
				}
				else {
					// When the date field does not match that shape, the whole field is shown as
					// the date and the ID and extra text are left blank.
					result = result.Replace("__DATE__", match.Groups[3].Value);
					result = result.Replace("__ID__", String.Empty);
					result = result.Replace("__ATT__", String.Empty);
				}

				return result.ToString();
			}
			else {
				return String.Empty;
			}
		}

		public void convertFile(string filePath) {
			// A missing file is skipped silently and leaves the counters unchanged.
			if (!System.IO.File.Exists(filePath)) {
				return;
			}
			using (System.IO.StreamReader reader = new System.IO.StreamReader(filePath, Encoding.GetEncoding("Shift_JIS"))) {
				string line;
				while ((line = reader.ReadLine()) != null) {
					// Numbers are 1-based and continue from any lines converted earlier, from
					// either source.
					_res.Append(convertLine(resCount + 1, line));
					resCount++;
					fileResCount++;
				}
			}
		}

		public void convertMemory(byte[] buf) {
			// The "new" anchor is written once, ahead of the first text taken from memory, marking
			// where that content begins.
			if (!_newWritten) {
				_res.Append("        <a id=\"new\" name=\"new\"></a>\n");
				_newWritten = true;
			}
			Encoding enc = Encoding.GetEncoding("Shift_JIS");
			int endIndex = _readIndex;
			do {
				for (; endIndex < buf.Length && buf[endIndex] != '\n'; endIndex++) ;
				// Only lines ending in '\n' are converted. For buf "a\nbc", "a\n" is converted and
				// _readIndex becomes 2, while "bc" waits for a later call that has its newline.
				if (endIndex < buf.Length && buf[endIndex] == '\n') {
					endIndex++;
					// Splitting on byte 0x0A is safe for Shift_JIS, whose second bytes never take
					// that value. The kept '\n' does not disturb lineRegex, because $ matches just
					// before a final newline.
					string line = enc.GetString(buf, _readIndex, endIndex - _readIndex);
					_readIndex = endIndex;
					_res.Append(convertLine(resCount + 1, line));
					resCount++;
					memoryResCount++;
				}
			} while (endIndex < buf.Length);
		}
	}
}
