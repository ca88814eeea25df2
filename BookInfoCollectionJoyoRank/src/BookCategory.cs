/*
 * Downloads the category ranking page as UTF-8 (code page 65001) and pulls out every rank.asp link
 * with a regex. Each match becomes an O_Category whose Text is the link text and whose ID is the
 * absolute rank page URL. The four position-range links are dropped.
 */
using System.Collections;
using System.Text.RegularExpressions;

using DraraRia.Common;

namespace BookInfoCollectionJoyoRank
{
	public class BookCategory
	{
		public BookCategory()
		{
		}


		/// <summary>
		/// 获取类目列表
		/// </summary>
		/// <returns></returns>
		public static ArrayList GetCategoryList()
		{
			string strUrl = @"http://www.amazon.cn/rank/rank.asp?pageletid=popuptop&uid=168-1600795-4410610&nodeid=51080";

			// The dots match any quote or slash character. The href group takes up to 100
			// characters that are neither '>' nor a space, which is the query string after
			// rank.asp.
			string reg = "<a href=..rank.rank.asp(?<href>[^> ]{1,100}).>(?<CategoryText>.+?)</a>";
			string strSource = HtmlPage.GetPageContextByGet(strUrl,65001);
			ArrayList arrList = ParseContext.GetHandleGroupResult(strSource,reg);

			ArrayList aReList = new ArrayList();
			for(int i=0; i<arrList.Count; i++)
			{
				GroupCollection gc = (GroupCollection)arrList[i];
				BookInfoCollection.Template.O_Category oCategory = new BookInfoCollection.Template.O_Category();
				oCategory.Text = gc["CategoryText"].ToString();
				oCategory.ID = "http://www.amazon.cn/rank/rank.asp" + gc["href"].ToString();
				// These four labels are paging links within one list, not categories.
				if(oCategory.Text!="21-40位" && oCategory.Text!="41-60位" && oCategory.Text!="61-80位" && oCategory.Text!="81-100位")
				{
					aReList.Add(oCategory);
				}
			}
			return aReList;
		}


	}
}
