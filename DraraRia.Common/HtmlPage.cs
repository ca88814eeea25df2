/*
 * Fetches a web page as text in a given code page, and URL-encodes text in a given code page.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace DraraRia.Common
{
	/// <summary>
	/// 网页的读取和网址编码。
	/// </summary>
	public class HtmlPage
	{
		/// <summary>
		/// 以 GET 方式读取网页，按指定代码页解码（经过 WebRequest 的默认代理）；失败时抛出异常
		/// </summary>
		public static string GetPageContextByGet(string url, int codePage)
		{
			HttpWebRequest nowRequest = (HttpWebRequest)WebRequest.Create(url);
			nowRequest.Method = "GET";
			// Timeout is in milliseconds, so this is 60 seconds.
			nowRequest.Timeout = 60000;
			nowRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
			using (HttpWebResponse nowResponse = (HttpWebResponse)nowRequest.GetResponse())
			using (Stream nowStream = nowResponse.GetResponseStream())
			using (StreamReader nowReader = new StreamReader(nowStream, Encoding.GetEncoding(codePage)))
			{
				return nowReader.ReadToEnd();
			}
		}

		/// <summary>
		/// 按指定代码页对文字做网址编码
		/// </summary>
		public static string GetFormatCodeText(string text, int codePage)
		{
			// Non-ASCII characters become percent-encoded bytes of that code page, not UTF-8.
			return HttpUtility.UrlEncode(text, Encoding.GetEncoding(codePage));
		}
	}
}
