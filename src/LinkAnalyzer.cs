/*
 * Classifies a clicked link string by trying a fixed series of patterns, where the first match
 * decides. Empty and mailto values come first, then "no:" menu numbers, "id:" HTML IDs, relative
 * about: read.cgi links, image URLs found by file extension, and image uploader hosts. Anything
 * else is parsed as a VipUri to tell a res, thread, board or menu link from a foreign one. The
 * returned LinkAnalyzerResult always carries the input url, plus only the fields belonging to the
 * kind that matched.
 */
using System;
using System.Text.RegularExpressions;

namespace Bridarex{
	/// <summary>
	/// リンク解析の結果として返されるクラス
	/// </summary>
	public class LinkAnalyzerResult{
		/// <summary>
		/// 解析結果の種類
		/// </summary>
		public LinkAnalyzerResultType resultType;
		/// <summary>
		/// 解析されたリンクのurlそのもの
		/// </summary>
		public string url;
		/// <summary>
		/// HTMLでの表示用番号の場合の表示番号
		/// </summary>
		public int htmlMenuNumber;
		/// <summary>
		/// HTMLでの表示用IDの場合のIDの文字列
		/// </summary>
		public string htmlIDString;
		/// <summary>
		/// <verb>about:test</verb>で判定された場合の板名
		/// </summary>
		public string aboutBlankUrlSubjectKey;
		/// <summary>
		/// <verb>about:test</verb>で判定された場合のスレッド名
		/// </summary>
		public string aboutBlankUrlThreadKey;
		/// <summary>
		/// <verb>about:test</verb>で判定された場合の取得する最初のレス番号
		/// </summary>
		public string aboutBlankUrlResNumberBegin;
		/// <summary>
		/// <verb>about:test</verb>で判定された場合の取得する最後のレス番号
		/// </summary>
		public string aboutBlankUrlResNumberEnd;
		/// <summary>
		/// VipUriクラスのインスタンス
		/// </summary>
		public VipUri vipUri;
	}

	/// <summary>
	/// クリックその他によって発生したurl等の値に対して解析を行うクラス
	/// </summary>
	/// <example>
	/// Vipple型リンク<verb>bridarex:subject:channel:ex14:/channel/</verb>を解析する
	/// <code>
	/// LinkAnalyzer linkAnalyzer = new LinkAnalyzer();
	/// LinkAnalyzerResult result = linkAnalyzer.analyze("bridarex:subject:channel:ex14:/channel/");
	/// if (result.resultType == LinkAnalyzerResultType.ResUrl) {
	/// &#160;&#160;&#160;&#160;Console.WriteLine("Resの表示です。");
	/// }
	/// else if(result.resultType == LinkAnalyzerResultType.ThreadUrl) {
	/// &#160;&#160;&#160;&#160;Console.WriteLine("Threadの表示です。");
	/// }
	/// else if(result.resultType == LinkAnalyzerResultType.SubjectUrl) {
	/// &#160;&#160;&#160;&#160;Console.WriteLine("Subjectの表示です。");
	/// }
	/// else {
	/// &#160;&#160;&#160;&#160;Console.WriteLine("その他の表示です。");
	/// }
	/// </code>
	/// </example>
	/// <example>
	/// 他サイトのurlを解析する
	/// <code>
	/// LinkAnalyzer linkAnalyzer = new LinkAnalyzer();
	/// LinkAnalyzerResult result = linkAnalyzer.analyze("http://bbs.example/");
	/// if (result.resultType == LinkAnalyzerResultType.ForeignUrl) {
	/// &#160;&#160;&#160;&#160;Console.WriteLine("他サイトによる表示です。");
	/// }
	/// 
	/// > 他サイトによる表示です。
	/// </code>
	/// </example>
	public class LinkAnalyzer {
		/// <summary>
		/// Anchored at both ends, so the whole value must be "no:" followed by digits, in any
		/// letter case.
		/// </summary>
		private static Regex htmlMenuRegex = new Regex(@"^no:(?<1>[0-9]+)$", RegexOptions.IgnoreCase);
		private static Regex htmlIDRegex = new Regex(@"^id:(?<1>[0-9a-zA-Z+/]{8,9})$", RegexOptions.IgnoreCase);
		/// <summary>
		/// Not anchored, so the pattern may appear anywhere in the value. For example,
		/// "about:blank../test/read.cgi/news/123/5-10" gives board "news", thread "123" and the
		/// range 5 to 10.
		/// </summary>
		private static Regex aboutBlankUrlRegex = new Regex(@"about:(?:blank)?\.\./test/read\.cgi/(?<1>[^/]+)/(?<2>[^/]+)/(?<3>[0-9]+)(?:-(?<4>[0-9]+))?", RegexOptions.IgnoreCase);
		/// <summary>
		/// Because of ^http, both http and https URLs ending in one of these image extensions
		/// match.
		/// </summary>
		private static Regex foreignDirectImageUrlRegex = new Regex(@"^http.*/(?:[^/]*)\.(?:bmp|jpg|jpeg|gif|png)$", RegexOptions.IgnoreCase);
		/// <summary>
		/// Requires one of the listed host names inside the host part, followed by a '/'.
		/// </summary>
		private static Regex foreignIndirectImageUrlRegex = new Regex(@"^https?://[^/]*(?:pic.to|pita.st|new.cx|imepita.jp|bbsp.net|updoga.com|puru.ru|gban.jp)[^/]*/", RegexOptions.IgnoreCase);

		/// <summary>
		/// urlを解析する
		/// </summary>
		/// <param name="url">解析したいurl等の値</param>
		public LinkAnalyzerResult analyze(string url) {
			LinkAnalyzerResult result = new LinkAnalyzerResult();
			// The url is stored before any check, so even an Indefinite result carries the
			// original value.
			result.url = url;
			if (url == null || url == String.Empty) {
				result.resultType = LinkAnalyzerResultType.Indefinite;
				return result;
			}

			// mailtoスキーマ
			if (url.ToLower().IndexOf("mailto") == 0) {
				result.resultType = LinkAnalyzerResultType.Indefinite;
				return result;
			}


			Match match;
			// HTMLでの表示用番号
			if ((match = htmlMenuRegex.Match(url)).Success) {
				// The pattern guarantees digits, so TryParse fails only past the Int32 range:
				// "no:99999999999" becomes Indefinite.
				if (Int32.TryParse(match.Groups[1].Value, out result.htmlMenuNumber)) {
					result.resultType = LinkAnalyzerResultType.MenuUrl;
				}
				else {
					result.resultType = LinkAnalyzerResultType.Indefinite;
					return result;
				}
			}
			// HTMLでの表示用ID
			else if ((match = htmlIDRegex.Match(url)).Success) {
				result.resultType = LinkAnalyzerResultType.HtmlID;
				result.htmlIDString = match.Groups[1].Value;
			}
			// about:test... URL
			else if ((match = aboutBlankUrlRegex.Match(url)).Success) {
				result.resultType = LinkAnalyzerResultType.AboutBlankUrl;
				result.aboutBlankUrlSubjectKey = match.Groups[1].Value;
				// ".dat" is appended so the key has the same form as the thread keys read from
				// subject text in VipSubject.
				result.aboutBlankUrlThreadKey = match.Groups[2].Value + ".dat";
				String beginStr = match.Groups[3].Value;
				// A single number without "-M" makes a range of one res.
				String endStr = beginStr;
				if (match.Groups[4].Value != String.Empty) {
					endStr = match.Groups[4].Value;
				}
				int beginInt;
				bool beginOk = Int32.TryParse(match.Groups[3].Value, out beginInt);
				int endInt;
				bool endOk = Int32.TryParse(endStr, out endInt);
				// If only one bound parses, it is used for both. Min and Max put reversed ranges
				// in order, so "9-3" becomes 3 to 9.
				if (beginOk || endOk) {
					if (!beginOk) {
						beginInt = endInt;
					}
					if (!endOk) {
						endInt = beginInt;
					}
					result.aboutBlankUrlResNumberBegin = Math.Min(beginInt, endInt).ToString();
					result.aboutBlankUrlResNumberEnd = Math.Max(beginInt, endInt).ToString();
				}
				else {
					// Both bounds failing is possible only on Int32 overflow, because the pattern
					// allows digits only.
					result.resultType = LinkAnalyzerResultType.Indefinite;
					return result;
				}
			}
			// 他サイトにアップロードされた画像ファイル
			else if ((match = foreignDirectImageUrlRegex.Match(url)).Success) {
				result.resultType = LinkAnalyzerResultType.ForeignDirectImageUrl;
			}
			// 他サイトにアップロードされた画像ファイルの為のあぷ小ど
			else if ((match = foreignIndirectImageUrlRegex.Match(url)).Success) {
				result.resultType = LinkAnalyzerResultType.ForeignIndirectImageUrl;
			}
			// 上記以外は、普通のurlの解析
			else {
				try {
					result.vipUri = new VipUri(url);
				}
				catch (Exception) {
					// A value VipUri cannot parse returns with resultType left at its default.
					return result;
				}
				// The priority is res, then thread, then board, then menu. The menu test is an
				// exact string comparison with VipUri.menuUrl, and if nothing matches, resultType
				// keeps its default.
				if (result.vipUri.isForeign == false) {
					if (result.vipUri.isNullRes == false) {
						result.resultType = LinkAnalyzerResultType.ResUrl;
					}
					else if (result.vipUri.isNullThreadKey == false) {
						result.resultType = LinkAnalyzerResultType.ThreadUrl;
					}
					else if (result.vipUri.isNullSubjectKey == false) {
						result.resultType = LinkAnalyzerResultType.SubjectUrl;
					}
					else if (url == VipUri.menuUrl) {
						result.resultType = LinkAnalyzerResultType.MenuUrl;
					}
				}
				else {
					result.resultType = LinkAnalyzerResultType.ForeignUrl;
				}
			}
			return result;
		}
	}
}
