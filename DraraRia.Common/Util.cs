/*
 * Small static helpers for SQL string quoting, byte-counted truncation, word removal, thread-safe
 * ComboBox binding and opening a URL.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;

namespace DraraRia.Common
{
	/// <summary>
	/// 通用的文字和界面处理。
	/// </summary>
	public class Util
	{
		/// <summary>
		/// SQL 字符串中的单引号转义
		/// </summary>
		public static string FormatSql(string text)
		{
			// Null becomes "", and each ' is doubled, for use inside a single-quoted SQL literal.
			return (text ?? "").Replace("'", "''");
		}

		/// <summary>
		/// 取文字的前一部分，长度按字节计（汉字算两个），不超过 maxLen
		/// </summary>
		public static string GetPartWord(string text, int maxLen)
		{
			int length = 0;
			for (int i = 0; i < text.Length; i++)
			{
				// Any character above 0xFF counts as two. For example, "ab中文" with maxLen 4 counts
				// 1, 2, 4, 6 and returns "ab中".
				length += text[i] > 0xFF ? 2 : 1;
				if (length > maxLen)
				{
					return text.Substring(0, i);
				}
			}
			return text;
		}

		/// <summary>
		/// 删除文字中的指定词语（多个词语用逗号分开）
		/// </summary>
		public static string DeleteSpecWord(string text, string words)
		{
			foreach (string word in words.Split(','))
			{
				// Empty entries from doubled or trailing commas are skipped. Words are removed in
				// list order, so an earlier removal can change what a later word matches.
				if (word != "")
				{
					text = text.Replace(word, "");
				}
			}
			return text;
		}

		/// <summary>
		/// 删除回车换行
		/// </summary>
		public static string DeleteEnter(string text)
		{
			return text.Replace("\r", "").Replace("\n", "");
		}

		/// <summary>
		/// Combox 绑定数据源及显示字段和值字段（在控件自己的线程上绑定）
		/// </summary>
		public static void InitCombox(ComboBox nowComboBox, ArrayList bindDataSourAL, string displayMember, string valueMember)
		{
			if (nowComboBox.InvokeRequired)
			{
				// Called from another thread, it re-runs itself on the control's thread and waits
				// for it to finish.
				nowComboBox.Invoke(new MethodInvoker(delegate { InitCombox(nowComboBox, bindDataSourAL, displayMember, valueMember); }));
				return;
			}
			nowComboBox.DisplayMember = displayMember;
			nowComboBox.ValueMember = valueMember;
			// DataSource is set after the member names.
			nowComboBox.DataSource = bindDataSourAL;
		}

		/// <summary>
		/// 用默认浏览器打开网址
		/// </summary>
		public static void OpenUrl(string url)
		{
			// The URL is handed to the shell, which picks the program registered for it.
			Process.Start(url);
		}
	}
}
