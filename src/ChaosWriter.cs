namespace Bridarex {
	using System;
	using System.Text;

	/// <summary>
	/// Shapes a message for a 2ch-style board, which takes posts in Shift_JIS.
	/// </summary>
	public class ChaosWriter {
		private static Encoding shiftJis = Encoding.GetEncoding("Shift_JIS");

		/// <summary>
		/// A character Shift_JIS cannot hold becomes the reference &amp;#N; (N its code point). For
		/// ascii art, a half-width space at the start of a line or right after another half-width
		/// space becomes &amp;nbsp;, since the board folds runs of spaces.
		/// </summary>
		public string convertMessage(string message, bool isAsciiArt) {
			StringBuilder result = new StringBuilder();
			for(int i = 0; i < message.Length; i++) {
				char c = message[i];
				if(isAsciiArt && c == ' ' && (i == 0 || message[i - 1] == '\n' || message[i - 1] == ' ')) {
					result.Append("&nbsp;");
					continue;
				}
				// Shift_JIS holds no character outside the basic plane.
				if(char.IsSurrogatePair(message, i)) {
					result.Append("&#" + char.ConvertToUtf32(message, i) + ";");
					i++;
				}
				else if(shiftJis.GetString(shiftJis.GetBytes(new char[] { c })) == c.ToString()) {
					result.Append(c);
				}
				else {
					result.Append("&#" + (int)c + ";");
				}
			}
			return result.ToString();
		}
	}
}
