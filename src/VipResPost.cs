/*
 * Builds a url-encoded form from the thread keys, a Unix-time stamp and the poster's fields, each
 * encoded in Shift_JIS. It then posts the form with a Monazilla user agent and the referer that
 * VipUri supplies.
 */
namespace Bridarex {
	using System;
	using System.IO;
	using System.Net;
	using System.Text;
	using System.Web;

	/// <summary>
	/// Posts a reply to a thread through the board's bbs.cgi.
	/// </summary>
	public class VipResPost {
		/// <summary>
		/// Sends the Shift_JIS form and returns once the board has answered.
		/// </summary>
		public void Post(VipUri vipUri, string name, string mail, string message) {
			Encoding shiftJis = Encoding.GetEncoding("Shift_JIS");
			long time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			string form = "bbs=" + HttpUtility.UrlEncode(vipUri.subjectKey, shiftJis)
				+ "&key=" + HttpUtility.UrlEncode(vipUri.threadKeyWithoutExtension, shiftJis)
				+ "&time=" + time
				+ "&FROM=" + HttpUtility.UrlEncode(name, shiftJis)
				+ "&mail=" + HttpUtility.UrlEncode(mail, shiftJis)
				+ "&MESSAGE=" + HttpUtility.UrlEncode(message, shiftJis)
				+ "&submit=" + HttpUtility.UrlEncode("書き込む", shiftJis);
			// UrlEncode writes every non-ASCII byte as a percent escape, so the form is pure ASCII
			// and this conversion loses nothing.
			byte[] body = Encoding.ASCII.GetBytes(form);

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(vipUri.resPostUrl);
			request.Method = "POST";
			request.UserAgent = "Monazilla/1.00";
			request.Referer = vipUri.resPostReferer;
			request.ContentType = "application/x-www-form-urlencoded";
			request.ContentLength = body.Length;
			using(Stream stream = request.GetRequestStream()) {
				stream.Write(body, 0, body.Length);
			}
			// GetResponse throws WebException on an error status. Otherwise the answer is read to
			// the end and discarded, so the method returns whenever the board sends a success
			// status, whatever its page says.
			using(HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using(StreamReader reader = new StreamReader(response.GetResponseStream(), shiftJis)) {
				reader.ReadToEnd();
			}
		}
	}
}
