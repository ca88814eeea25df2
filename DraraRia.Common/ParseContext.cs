/*
 * Thin helpers over Regex for pulling text out of page content. All of them match
 * case-insensitively, with '.' matching newlines. A null context is treated as empty, so no match
 * is found. GetHandleGroupResultByRange narrows the text with a first pattern before applying the
 * second.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace DraraRia.Common
{
	/// <summary>
	/// 用正则表达式解析网页内容（规则可以跨行，不区分大小写）。
	/// </summary>
	public class ParseContext
	{
		private const RegexOptions RuleOptions = RegexOptions.Singleline | RegexOptions.IgnoreCase;

		/// <summary>
		/// 所有匹配到的文字
		/// </summary>
		public static ArrayList GetHandleResult(string context, string rule)
		{
			ArrayList result = new ArrayList();
			// Results are the full matched strings, in order of appearance.
			foreach (Match nowMatch in Regex.Matches(context ?? "", rule, RuleOptions))
			{
				result.Add(nowMatch.Value);
			}
			return result;
		}

		/// <summary>
		/// 每个匹配的分组集合（GroupCollection）
		/// </summary>
		public static ArrayList GetHandleGroupResult(string context, string rule)
		{
			ArrayList result = new ArrayList();
			foreach (Match nowMatch in Regex.Matches(context ?? "", rule, RuleOptions))
			{
				// Each item is a GroupCollection, where group 0 is the whole match.
				result.Add(nowMatch.Groups);
			}
			return result;
		}

		/// <summary>
		/// 先用范围规则取出一段文字，再在其中取每个匹配的分组集合
		/// </summary>
		public static ArrayList GetHandleGroupResultByRange(string context, string rangeRule, string rule)
		{
			// Only the first match of rangeRule is used as the search area.
			Match rangeMatch = Regex.Match(context ?? "", rangeRule, RuleOptions);
			if (!rangeMatch.Success)
			{
				return new ArrayList();
			}
			return GetHandleGroupResult(rangeMatch.Value, rule);
		}

		/// <summary>
		/// 第一个匹配中指定分组的文字，没有匹配时返回空串
		/// </summary>
		public static string GetKeyWord(string context, string rule, string groupName)
		{
			Match nowMatch = Regex.Match(context ?? "", rule, RuleOptions);
			if (!nowMatch.Success)
			{
				return "";
			}
			// A group name absent from the pattern gives an empty Value, not an exception.
			return nowMatch.Groups[groupName].Value;
		}
	}
}
