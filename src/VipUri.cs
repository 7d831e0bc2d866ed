/*
 * Splits URLs of boards on hosts ending in 2ch.net, vip2ch.com or bbspink.com into host, board
 * key, thread key and an optional response range, and also builds URLs from those parts. The
 * string constructor parses with a chain of regular expressions. The component constructors go
 * through initialize, which checks the host and composes the URL. Both fill the same private
 * fields, where null means absent, and the public getters throw on null, so callers test the
 * isNull properties first. Derived properties turn the parts into download and posting URLs and
 * into relative paths under log/.
 */
using System;
using System.Text.RegularExpressions;

namespace Bridarex
{
	/// <summary>
	/// isForeign starts true and is cleared only after a host passes chHostRegex. A VipUri for any
	/// other site therefore keeps only its url and its Uri host.
	/// </summary>
	public class VipUri
	{
		public static string menuUrl = "http://menu.vip2ch.com/bbsmenu.html";

		// URL文字列
		private string _url;

		// 2chのホスト名
		private string _host;

		// 個別版のパス
		private string _subjectKey;

		// スレッド一覧のパス
		private string _threadKey;

		// スレッドのレス番号：始点
		private string _resNumberBegin;
		// スレッドのレス番号：終点
		private string _resNumberEnd;

		// 2chでないURLかどうか
		private bool _isForeign = true;

		// ベースとなるパス
		public static string menuPath = "log/menu.html";

		// 2chのホスト名
		private static Regex chHostRegex = new Regex(@"^(?:(.*2ch\.net)|(.*vip2ch\.com)|(.*bbspink\.com))$", RegexOptions.IgnoreCase);
		// レス番号を指定したスレッドのURL：DATファイル参照形式
		private static Regex resNumberDatRegex = new Regex(@"^http://(?<1>[^/]+)/(?<2>[^/]+)/dat/(?<3>[^/]+)/(?<4>[0-9]+)(?:-(?<5>[0-9]+))?$", RegexOptions.IgnoreCase);
		// レス番号を指定したスレッドのURL：read.cgi参照形式
		private static Regex resNumberReadCgiRegex = new Regex(@"^http://(?<1>[^/]+)/test/read.cgi/(?<2>[^/]+)/(?<3>[^/]+)/(?<4>[0-9]+)(?:-(?<5>[0-9]+))?$", RegexOptions.IgnoreCase);
		// スレッドのURL：DATファイル参照形式
		private static Regex threadDatRegex = new Regex(@"^http://(?<1>[^/]+)/(?<2>[^/]+)/dat/(?<3>[^/]+)(?:/l[0-9]*)?$", RegexOptions.IgnoreCase);
		// スレッドのURL：read.cgi参照形式
		private static Regex threadReadCgiRegex = new Regex(@"^http://(?<1>[^/]+)/test/read.cgi/(?<2>[^/]+)/(?<3>[^/]+)/(?:l[0-9]*)?$", RegexOptions.IgnoreCase);
		// 個別版のURL
		private static Regex subjectRegex = new Regex(@"^http://(?<1>[^/]+)/(?<2>[^/]+)/(?<3>[^/]*)$", RegexOptions.IgnoreCase);
		// 2chホストのURL
		private static Regex hostRegex = new Regex(@"^http://(?<1>[^/]+)/(?<2>[^/]*)$", RegexOptions.IgnoreCase);

		/// <summary>
		/// new Uri throws on a string that is not an absolute URI. For a 2ch host the patterns are
		/// tried from most to least specific, and the first match wins. They accept only the http
		/// scheme and fixed path shapes. A 2ch URL that fits none of them, such as a read.cgi
		/// thread URL without its trailing slash, still clears isForeign but leaves host and every
		/// key null.
		/// </summary>
		public VipUri(string aUrl)
		{
			this._url = aUrl;

			// 2chのURLかどうか調べる
			Uri uri = new Uri(url);
			// Only the host is tested here, and the pattern is anchored at the end. Anything
			// ending in one of the three domains passes, including sub-domains such as
			// wwwww.2ch.net.
			Match match = chHostRegex.Match(uri.Host);
			if (match.Success)
			{
				// 2chのURLだった
				// さらにレス番号指定が付いているか調べる
				// 2chのURLはDAT形式とread.cgi形式の2種類ある
				if ((match = resNumberDatRegex.Match(url)).Success)
				{
					int numBegin;
					int numEnd;
					bool numBeginFlag;
					bool numEndFlag;
					_host = match.Groups[1].Value;
					_subjectKey = match.Groups[2].Value;
					_threadKey = match.Groups[3].Value;
					// The end defaults to the start, so a single number such as /5 becomes the
					// range 5-5.
					string resNumberEnd = match.Groups[4].Value; // 始点番号
					if (match.Groups[5].Value != String.Empty)
					{
						resNumberEnd = match.Groups[5].Value; // 終点番号
					}
					// Group 4 always holds digits, so TryParse fails only when a number overflows
					// int. The fallbacks below then copy the other end, so one parsed number still
					// gives a one-response range.
					numBeginFlag = int.TryParse(match.Groups[4].Value, out numBegin);
					numEndFlag = int.TryParse(resNumberEnd, out numEnd);
					// If both numbers overflow, the response fields stay null and isNullRes
					// reports true.
					if (numBeginFlag || numEndFlag)
					{
						if (numBeginFlag == false) // 数値の取得に失敗しているようだが
						{
							numBegin = numEnd;
						}
						if (numEndFlag == false) // 数値の取得に失敗しているようだが
						{
							numEnd = numBegin;
						}
						// Min and Max put the range in order, and ToString drops leading zeros.
						// For example, /10-5 gives begin 5 and end 10, and /007 gives 7 for both
						// ends.
						_resNumberBegin = Math.Min(numBegin, numEnd).ToString();
						_resNumberEnd = Math.Max(numBegin, numEnd).ToString();
					}
				}
				else if ((match = resNumberReadCgiRegex.Match(url)).Success)
				{
					int numBegin;
					int numEnd;
					bool numBeginFlag;
					bool numEndFlag;
					_host = match.Groups[1].Value;
					_subjectKey = match.Groups[2].Value;
					// read.cgi URLs carry the bare thread number, so adding the extension makes
					// the key match the DAT form. For example, 1176425987 becomes 1176425987.dat,
					// which datPath and threadUrl then use as the file name.
					_threadKey = match.Groups[3].Value + ".dat"; // 拡張子「.dat」を付けている
					string resNumberEnd = match.Groups[4].Value; // 始点番号
					if (match.Groups[5].Value != String.Empty)
					{
						resNumberEnd = match.Groups[5].Value; // 終点番号
					}
					numBeginFlag = int.TryParse(match.Groups[4].Value, out numBegin);
					numEndFlag = int.TryParse(resNumberEnd, out numEnd);
					if (numBeginFlag || numEndFlag)
					{
						if (numBeginFlag == false) // 数値の取得に失敗しているようだが
						{
							numBegin = numEnd;
						}
						if (numEndFlag == false) // 数値の取得に失敗しているようだが
						{
							numEnd = numBegin;
						}
						_resNumberBegin = Math.Min(numBegin, numEnd).ToString();
						_resNumberEnd = Math.Max(numBegin, numEnd).ToString();
					}
				}
				// 指定のスレッドを全表示
				else if ((match = threadDatRegex.Match(url)).Success)
				{
					// The DAT form keeps the key exactly as written, so a last segment without
					// .dat yields a key without the extension. A trailing l-number such as /l10 is
					// accepted and dropped.
					_host = match.Groups[1].Value;
					_subjectKey = match.Groups[2].Value;
					_threadKey = match.Groups[3].Value;
				}
				else if ((match = threadReadCgiRegex.Match(url)).Success)
				{
					// This matches only with the trailing slash, optionally followed by an
					// l-number such as l50, which is discarded.
					_host = match.Groups[1].Value;
					_subjectKey = match.Groups[2].Value;
					_threadKey = match.Groups[3].Value + ".dat"; // 拡張子「.dat」を付けている
				}
				// 指定の個別版
				else if ((match = subjectRegex.Match(url)).Success)
				{
					// There are exactly two path segments after the host, and the second may be
					// empty or any file name. Both /news4vip/ and /news4vip/subject.txt give board
					// news4vip, and the file name is discarded.
					_host = match.Groups[1].Value;
					_subjectKey = match.Groups[2].Value;
				}
				else if ((match = hostRegex.Match(url)).Success)
				{
					// A single path segment, such as bbsmenu.html on menu.2ch.net, yields only the
					// host.
					_host = match.Groups[1].Value;
				}
				// 2chのURLであることを確認しました！
				this._isForeign = false;
			}
			else
			{
				// 2chのURLじゃなかった
				_host = uri.Host;
			}
		}

		/// <summary>
		/// Empty strings count as absent, so passing String.Empty as the thread key gives a board
		/// URL.
		/// </summary>
		public VipUri(string aHost, string aSubjectKey, string aThreadKey)
		{
			this.initialize(aHost, aSubjectKey, aThreadKey, String.Empty, String.Empty);
		}

		/// <summary>
		/// Begin and end are stored exactly as given. The string constructor, by contrast, parses
		/// and orders them.
		/// </summary>
		public VipUri(string aHost, string aSubjectKey, string aThreadKey, string aResNumberBegin, string aResNumberEnd)
		{
			this.initialize(aHost, aSubjectKey, aThreadKey, aResNumberBegin, aResNumberEnd);
		}

		public void initialize(string aHost, string aSubjectKey, string aThreadKey, string aResNumberBegin, string aResNumberEnd)
		{
			this._host = aHost;
			// Reading the host property rather than the field makes a null aHost throw here. A
			// host outside the three domains throws a plain Exception after _host has already been
			// overwritten.
			Match match = chHostRegex.Match(host);
			if (match.Success == false)
			{
				throw new Exception();
			}
			// ここから2chであることが確認された
			this._isForeign = false;
			// Null and empty are treated alike: either one leaves the field at its current value.
			if (aSubjectKey != null && aSubjectKey != String.Empty)
			{
				this._subjectKey = aSubjectKey;
			}
			if (aThreadKey != null && aThreadKey != String.Empty)
			{
				this._threadKey = aThreadKey;
			}
			if (aResNumberBegin != null && aResNumberBegin != String.Empty)
			{
				this._resNumberBegin = aResNumberBegin;
			}
			if (aResNumberEnd != null && aResNumberEnd != String.Empty)
			{
				this._resNumberEnd = aResNumberEnd;
			}
			// ここからpublic変数からURLを作る作業
			// _hostが存在しないならこれはあり得ない状況
			if (this._host == null)
			{
				throw new Exception();
			}
			if (this._subjectKey == null)
			{
				this._url = "http://" + this.host + "/";
				return;
			}
			if (this._threadKey == null)
			{
				this._url = "http://" + this.host + "/" + this.subjectKey + "/subject.txt";
				return;
			}
			// A range needs both ends. With only one end set, the URL stops at the dat file,
			// although that one field is kept.
			if (this._resNumberBegin == null || this._resNumberEnd == null)
			{
				this._url = "http://" + this.host + "/" + this.subjectKey + "/dat/" + this.threadKey;
				return;
			}
			this._url = "http://" + this.host + "/" + this.subjectKey + "/dat/" + this.threadKey + "/" + this.resNumberBegin + "-" + this.resNumberEnd;
		}

		public bool isNullHost
		{
			get
			{
				return this._host == null;
			}
		}

		public bool isNullSubjectKey
		{
			get
			{
				return this._subjectKey == null;
			}
		}

		public bool isNullThreadKey
		{
			get
			{
				return this._threadKey == null;
			}
		}

		/// <summary>
		/// After the string constructor, both ends are set or neither is. Only initialize can leave
		/// exactly one end set.
		/// </summary>
		public bool isNullRes
		{
			get
			{
				return this._resNumberBegin == null || this._resNumberEnd == null;
			}
		}

		public bool isForeign
		{
			get
			{
				return this._isForeign;
			}
		}

		public string url
		{
			get
			{
				return this._url;
			}
		}

		/// <summary>
		/// These getters throw a plain Exception instead of returning null. The URL and path
		/// properties below read through them, so they throw in the same way when a part they need
		/// is missing.
		/// </summary>
		public string host
		{
			get
			{
				if (this._host == null)
				{
					throw new Exception();
				}
				return this._host;
			}
		}

		public string subjectKey
		{
			get
			{
				if (this._subjectKey == null)
				{
					throw new Exception();
				}
				return this._subjectKey;
			}
		}

		public string threadKey
		{
			get
			{
				if (this._threadKey == null)
				{
					throw new Exception();
				}
				return this._threadKey;
			}
		}

		public string resNumberBegin
		{
			get
			{
				if (this._resNumberBegin == null)
				{
					throw new Exception();
				}
				return this._resNumberBegin;
			}
		}

		public string resNumberEnd
		{
			get
			{
				if (this._resNumberEnd == null)
				{
					throw new Exception();
				}
				return this._resNumberEnd;
			}
		}

		/// <summary>
		/// Replace removes every .dat in the key, so 1176550116.dat gives 1176550116. It throws
		/// when there is no thread key.
		/// </summary>
		public string threadKeyWithoutExtension
		{
			get
			{
				return this.threadKey.Replace(".dat", String.Empty);
			}
		}

		/// <summary>
		/// This is built from the parts rather than from url, so it gives the board list even for
		/// an instance parsed from a thread URL.
		/// </summary>
		public string subjectTextUrl
		{
			get
			{
				return "http://" + host + "/" + subjectKey + "/subject.txt";
			}
		}

		public string threadUrl
		{
			get
			{
				return "http://" + host + "/" + subjectKey + "/dat/" + threadKey;
			}
		}

		/// <summary>
		/// For board news4vip and key 1176550116.dat, this gives
		/// about:blank../test/read.cgi/news4vip/1176550116/. The host is not part of the result.
		/// </summary>
		public string aboutBlankThreadUrl
		{
			get
			{
				return "about:blank../test/read.cgi/" + subjectKey + "/" + threadKeyWithoutExtension + "/";
			}
		}

		/// <summary>
		/// Posting goes to one script per host, and resPostReferer supplies the board page that
		/// accompanies it.
		/// </summary>
		public string resPostUrl
		{
			get
			{
				return "http://" + host + "/test/bbs.cgi";
			}
		}

		public string resPostReferer
		{
			get
			{
				return "http://" + host + "/" + subjectKey + "/";
			}
		}

		/// <summary>
		/// These relative paths mirror the remote layout under log/host/board/. datPath keeps the
		/// key's extension, giving for example log/wwwww.2ch.net/news4vip/1176550116.dat.
		/// </summary>
		public string subjectDirPath
		{
			get
			{
				return "log/" + host + "/" + subjectKey + "/";
			}
		}

		public string subjectTxtPath
		{
			get
			{
				return "log/" + host + "/" + subjectKey + "/subject.txt";
			}
		}

		public string subjectXmlPath
		{
			get
			{
				return "log/" + host + "/" + subjectKey + "/subject.xml";
			}
		}

		public string datPath
		{
			get
			{
				return "log/" + host + "/" + subjectKey + "/" + threadKey;
			}
		}

		// テスト用
		public static void test()
		{
			// Each case parses a URL and throws a plain Exception at the first property that
			// differs, so a normal return means every case passed. The cases cover a host-only
			// page, a board page, subject.txt, read.cgi and DAT thread URLs with and without an
			// l-number, and the ranges 5, 5-10 and 10-5.
			VipUri vu = new VipUri("http://menu.2ch.net/bbsmenu.html");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey == false)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey == false)
			{
				throw new Exception();
			}
			if (vu.isNullRes == false)
			{
				throw new Exception();
			}
			if (vu.host != "menu.2ch.net")
			{
				throw new Exception();
			}
			vu = new VipUri("http://wwwww.2ch.net/news4vip/");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey == false)
			{
				throw new Exception();
			}
			if (vu.isNullRes == false)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			vu = new VipUri("http://wwwww.2ch.net/news4vip/subject.txt");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey == false)
			{
				throw new Exception();
			}
			if (vu.isNullRes == false)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			vu = new VipUri("http://wwwww.2ch.net/test/read.cgi/news4vip/1176425987/");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey)
			{
				throw new Exception();
			}
			if (vu.isNullRes == false)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			if (vu.threadKey != "1176425987.dat")
			{
				throw new Exception();
			}
			// l50 is read as a display suffix, not a response range, so isNullRes must stay true.
			vu = new VipUri("http://wwwww.2ch.net/test/read.cgi/news4vip/1176473223/l50");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey)
			{
				throw new Exception();
			}
			if (vu.isNullRes == false)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			if (vu.threadKey != "1176473223.dat")
			{
				throw new Exception();
			}
			vu = new VipUri("http://wwwww.2ch.net/news4vip/dat/1176550116.dat");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey)
			{
				throw new Exception();
			}
			if (vu.isNullRes == false)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			if (vu.threadKey != "1176550116.dat")
			{
				throw new Exception();
			}
			// The /l10 suffix is dropped, so no range is recorded.
			vu = new VipUri("http://wwwww.2ch.net/news4vip/dat/1176550116.dat/l10");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey)
			{
				throw new Exception();
			}
			if (vu.isNullRes == false)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			if (vu.threadKey != "1176550116.dat")
			{
				throw new Exception();
			}
			vu = new VipUri("http://wwwww.2ch.net/test/read.cgi/news4vip/1176550116/5");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey)
			{
				throw new Exception();
			}
			if (vu.isNullRes)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			if (vu.threadKey != "1176550116.dat")
			{
				throw new Exception();
			}
			if (vu.resNumberBegin != "5")
			{
				throw new Exception();
			}
			if (vu.resNumberEnd != "5")
			{
				throw new Exception();
			}
			vu = new VipUri("http://wwwww.2ch.net/test/read.cgi/news4vip/1176550116/5-10");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey)
			{
				throw new Exception();
			}
			if (vu.isNullRes)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			if (vu.threadKey != "1176550116.dat")
			{
				throw new Exception();
			}
			if (vu.resNumberBegin != "5")
			{
				throw new Exception();
			}
			if (vu.resNumberEnd != "10")
			{
				throw new Exception();
			}
			// The reversed range must come out ordered as 5-10.
			vu = new VipUri("http://wwwww.2ch.net/test/read.cgi/news4vip/1176550116/10-5");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey)
			{
				throw new Exception();
			}
			if (vu.isNullRes)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
			if (vu.threadKey != "1176550116.dat")
			{
				throw new Exception();
			}
			if (vu.resNumberBegin != "5")
			{
				throw new Exception();
			}
			if (vu.resNumberEnd != "10")
			{
				throw new Exception();
			}
			vu = new VipUri("http://wwwww.2ch.net/news4vip/subject.txt");
			if (vu.isForeign)
			{
				throw new Exception();
			}
			if (vu.isNullHost)
			{
				throw new Exception();
			}
			if (vu.isNullSubjectKey)
			{
				throw new Exception();
			}
			if (vu.isNullThreadKey == false)
			{
				throw new Exception();
			}
			if (vu.isNullRes == false)
			{
				throw new Exception();
			}
			if (vu.host != "wwwww.2ch.net")
			{
				throw new Exception();
			}
			if (vu.subjectKey != "news4vip")
			{
				throw new Exception();
			}
		}
	}
}
