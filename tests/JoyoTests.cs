/*
 * Drives the plugins for website IDs 3, 4 and 5 against the stub site. Site 3 is checked for
 * search, the category combos sorted newest first, and a typed category URL sorted by price down.
 * Site 4 is checked for its combined filters written into the URL. Site 5 is checked for rank
 * lists chosen from the category list or from a typed URL. Most tests check both the template URL
 * the control builds and the titles collected, in order where the site sorts them.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using BookInfoCollection.Action;
using BookInfoCollection.Action.Object;
using BookInfoCollection.Action.Storage;
using BookInfoCollection.Template;
using BookInfoCollectionJoyoRank;
using Xunit;
using Global = BookInfoCollection.Action.Global;

namespace BookInfoCollection.Tests
{
	public class JoyoTests
	{
		/// <summary>
		/// Keeps the collection order, so the tests can assert sorting.
		/// </summary>
		private static ArrayList Names(ArrayList books)
		{
			ArrayList names = new ArrayList();
			foreach (ArrayList book in books)
			{
				names.Add(BookSite.Value(book, "BookName"));
			}
			return names;
		}

		[Theory]
		[InlineData("rdoName", "txtName", "Python", "BookName", 4)]
		[InlineData("rdoAuthor", "txtAuthor", "余华", "Author", 2)]
		[InlineData("rdoPressName", "txtPressName", "中华书局", "PressName", 2)]
		public void SearchSavesTheFoundBooks(string radio, string textBox, string word, string column, int count)
		{
			UCCollectionCondition control = BookSite.Search("3", radio, textBox, word);
			O_CollectionTemplate template = control.GetCollectionTemplate();
			// Replacing the PageNum placeholder with 1 gives the first page, whose total must
			// equal the books collected.
			Assert.Equal(count, control.GetSumCount(template.UrlTemplate.TempalteUrl.Replace("PageNum", "1")));
			ArrayList books = BookSite.Collect(template, 20, true);
			Assert.Equal(count, books.Count);
			// Cover names here are "md_" followed by digits, or NOImage.jpg.
			BookSite.SaveAndCheck(books, word, column, "^(md_\\d+|NOImage)\\.jpg$");
		}

		[Fact]
		public void CategoryFromTheComboBoxesByNewest()
		{
			UCCollectionCondition control = BookSite.GetControl("3");
			BookSite.Show(control);
			BookSite.Field<RadioButton>(control, "rdoCategory").Checked = true;
			BookSite.Choose(BookSite.Field<ComboBox>(control, "cmbJoyoCategory1"), "计算机", BookSite.Field<ComboBox>(control, "cmbJoyoCategory2"));
			BookSite.Choose(BookSite.Field<ComboBox>(control, "cmbJoyoCategory2"), "程序设计", BookSite.Field<ComboBox>(control, "cmbJoyoCategory3"));
			// Collection type index 0 produces the time sort seen in the expected URL.
			BookSite.Field<ComboBox>(control, "cmbCollectionType").SelectedIndex = 0;
			O_CollectionTemplate template = control.GetCollectionTemplate();
			Assert.Equal("http://www.amazon.cn/browse/browse.asp?nodeID=51201&sortType=time&showType=1&pageNow=PageNum", template.UrlTemplate.TempalteUrl);
			template.UrlTemplate.BeginNum = 1;
			// With BeginNum 1, the first MoveNext makes Current the page-1 URL.
			template.UrlTemplate.MoveNext();
			Assert.EndsWith("&pageNow=1", template.UrlTemplate.Current.ToString());
			Assert.Equal(8, control.GetSumCount(template.UrlTemplate.Current.ToString()));

			ArrayList names = Names(BookSite.Collect(template, 20, true));
			// The exact order is checked, newest first as the stub lists them.
			Assert.Equal(new object[] { "深入理解C#", "Python编程：从入门到实践", "C#高级编程", "Python核心编程", "流畅的Python", "C#入门经典", "利用Python进行数据分析", "CLR via C#" }, names.ToArray());
		}

		[Fact]
		public void OtherCategoryUrlByPriceDown()
		{
			UCCollectionCondition control = BookSite.GetControl("3");
			BookSite.Field<RadioButton>(control, "rdoName").Checked = false;
			// rbOther makes the control take its URL from txtOtherUrl; collection type index 3
			// sorts by price down.
			BookSite.Field<RadioButton>(control, "rbOther").Checked = true;
			BookSite.Field<TextBox>(control, "txtOtherUrl").Text = "http://www.amazon.cn/browse/browse.asp?nodeID=51210";
			BookSite.Field<ComboBox>(control, "cmbCollectionType").SelectedIndex = 3;
			ArrayList names = Names(BookSite.Collect(control.GetCollectionTemplate(), 20, true));
			Assert.Equal(new object[] { "高性能MySQL", "数据库系统概念", "SQL反模式", "SQL必知必会" }, names.ToArray());
		}

		[Fact]
		public void CombinedConditionsGoIntoTheUrl()
		{
			UCCollectionCondition control = BookSite.GetControl("4");
			BookSite.Show(control);
			BookSite.Field<TextBox>(control, "txtPressName").Text = "人民邮电";
			// These combos are set by value, not by text, which needs their data loaded by Show.
			BookSite.Field<ComboBox>(control, "cmbCategoryList").SelectedValue = "53576";
			BookSite.Field<ComboBox>(control, "cmbDiscount").SelectedValue = "3";
			BookSite.Field<TextBox>(control, "txtPrintBeginYear").Text = "2017";
			BookSite.Field<ComboBox>(control, "cmbUpshelfTime").SelectedValue = "2";
			O_CollectionTemplate template = control.GetCollectionTemplate();
			// Blank fields still appear as empty parameters, such as price_up and the month.
			Assert.Contains("&browse_node=53576&price_up=&", template.UrlTemplate.TempalteUrl);
			Assert.Contains("&discount=3&publish_time_up_year=2017&publish_time_up_month=&", template.UrlTemplate.TempalteUrl);
			Assert.Contains("&onshelf_time=2&", template.UrlTemplate.TempalteUrl);

			Assert.Equal(new object[] { "Python编程：从入门到实践" }, Names(BookSite.Collect(template, 20, true)).ToArray());
		}

		[Fact]
		public void RankListDropsThePageLinks()
		{
			BookSite.Start();
			// Fetches the rank categories straight from the stub; none may contain the page-link
			// text "位", and each ID must be a rank URL.
			ArrayList categories = BookCategory.GetCategoryList();
			Assert.Equal(18, categories.Count);
			foreach (BookInfoCollection.Template.O_Category category in categories)
			{
				Assert.DoesNotContain("位", category.Text);
				Assert.StartsWith("http://www.amazon.cn/rank/rank.asp?nodeid=", category.ID);
			}
		}

		[Fact]
		public void RankByCategoryAndWeek()
		{
			UCCollectionCondition control = BookSite.GetControl("5");
			BookSite.Show(control);
			ListBox categories = BookSite.Field<ListBox>(control, "lbBookCategory");
			// Here index 0 is a real entry, so the wait uses >= 0, unlike Choose.
			BookSite.WaitFor(() => categories.FindStringExact("计算机") >= 0);
			categories.SelectedIndex = categories.FindStringExact("计算机");
			// Index 1 picks the weekly list, seen at the end of the URL.
			BookSite.Field<ComboBox>(control, "cmbRankList").SelectedIndex = 1;
			O_CollectionTemplate template = control.GetCollectionTemplate();
			Assert.EndsWith("&page=PageNum&paihangtype=week", template.UrlTemplate.TempalteUrl);

			ArrayList names = Names(BookSite.Collect(template, 20, true));
			// The weekly list gives ten titles with a known first one, and one title must be
			// absent.
			Assert.Equal(10, names.Count);
			Assert.Equal("Python编程：从入门到实践", names[0]);
			Assert.DoesNotContain("CLR via C#", names.ToArray());
		}

		[Fact]
		public void RankByTypedUrl()
		{
			UCCollectionCondition control = BookSite.GetControl("5");
			// chkInputUrl makes the control read txtUrl instead of the category list.
			BookSite.Field<CheckBox>(control, "chkInputUrl").Checked = true;
			BookSite.Field<TextBox>(control, "txtUrl").Text = "http://www.amazon.cn/rank/rank.asp?nodeid=1894";
			BookSite.Field<ComboBox>(control, "cmbRankList").SelectedIndex = 3;
			Assert.Equal(8, BookSite.Collect(control.GetCollectionTemplate(), 20, true).Count);
		}
	}
}
