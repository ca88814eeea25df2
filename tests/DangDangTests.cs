/*
 * Drives the plugins for website IDs 1 and 2 against the stub site. The tests cover the three
 * searches, a three-level category chosen through the combos and sorted by price, combined
 * filters, books without covers, and stopping on a repeated page. Each test builds its control
 * through BookSite and collects with a limit of 20.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using BookInfoCollection.Action;
using BookInfoCollection.Action.Object;
using BookInfoCollection.Action.Storage;
using BookInfoCollection.Template;
using Xunit;
using Global = BookInfoCollection.Action.Global;

namespace BookInfoCollection.Tests
{
	public class DangDangTests
	{
		/// <summary>
		/// Each row gives the radio button, the text box, the search word, the column that must
		/// contain the word, and the count the stub returns.
		/// </summary>
		[Theory]
		[InlineData("rdoName", "txtName", "Python", "BookName", 4)]
		[InlineData("rdoAuthor", "txtAuthor", "余华", "Author", 2)]
		[InlineData("rdoPressName", "txtPressName", "中华书局", "PressName", 2)]
		public void SearchSavesTheFoundBooks(string radio, string textBox, string word, string column, int count)
		{
			UCCollectionCondition control = BookSite.Search("1", radio, textBox, word);
			ArrayList books = BookSite.Collect(control.GetCollectionTemplate(), 20, true);
			Assert.Equal(count, books.Count);
			// Cover names are either digits followed by "_b.jpg" or NOImage.jpg.
			BookSite.SaveAndCheck(books, word, column, "^(\\d+_b|NOImage)\\.jpg$");
		}

		[Fact]
		public void CategoryFromTheComboBoxesByPrice()
		{
			UCCollectionCondition control = BookSite.GetControl("1");
			// The form must be shown so that the first combo loads its categories before Choose
			// waits on it.
			BookSite.Show(control);
			BookSite.Field<RadioButton>(control, "rdoCategory").Checked = true;
			BookSite.Choose(BookSite.Field<ComboBox>(control, "cmbCategory1"), "计算机", BookSite.Field<ComboBox>(control, "cmbCategory2"));
			BookSite.Choose(BookSite.Field<ComboBox>(control, "cmbCategory2"), "程序设计", BookSite.Field<ComboBox>(control, "cmbCategory3"));
			BookSite.Field<ComboBox>(control, "cmbCollectionType").SelectedIndex = 2;
			O_CollectionTemplate template = control.GetCollectionTemplate();
			// The expected URL keeps the PageNum placeholder; the sort part comes from collection
			// type index 2.
			Assert.Equal("http://list.dangdang.com/01.41.01_PPageNum_S0_T2.htm", template.UrlTemplate.TempalteUrl);

			ArrayList books = BookSite.Collect(template, 20, true);
			Assert.Equal(8, books.Count);
			// Compares each adjacent pair, so CheapPrice must never fall along the list.
			for (int i = 1; i < books.Count; i++)
			{
				Assert.True(double.Parse(BookSite.Value((ArrayList)books[i - 1], "CheapPrice")) <= double.Parse(BookSite.Value((ArrayList)books[i], "CheapPrice")));
			}
			// CategoryText is static and holds the text of the deepest category chosen.
			Assert.Equal("程序设计", O_CollectionItem.CategoryText);
		}

		[Fact]
		public void CombinedConditionsFilterTheCategory()
		{
			UCCollectionCondition control = BookSite.GetControl("2");
			BookSite.Show(control);
			BookSite.Choose(BookSite.Field<ComboBox>(control, "cmbCategory1"), "计算机", BookSite.Field<ComboBox>(control, "cmbCategory2"));
			BookSite.Field<TextBox>(control, "txtPressName").Text = "人民邮电";
			BookSite.Field<ComboBox>(control, "cmbUpShelfDate").SelectedIndex = 2;
			BookSite.Field<CheckBox>(control, "chkPressBeginDate").Checked = true;
			BookSite.Field<DateTimePicker>(control, "txtPressBeginDate").Value = new DateTime(2017, 1, 1);
			ArrayList books = BookSite.Collect(control.GetCollectionTemplate(), 20, true);

			ArrayList names = new ArrayList();
			foreach (ArrayList book in books)
			{
				names.Add(BookSite.Value(book, "BookName"));
			}
			// Sorted because only the set of titles is checked, not the order in which the site
			// returns them.
			names.Sort();
			Assert.Equal(new object[] { "Python编程：从入门到实践", "SQL必知必会", "深入理解C#" }, names.ToArray());
		}

		[Fact]
		public void MissingCoverIsSkippedOrMarked()
		{
			UCCollectionCondition control = BookSite.GetControl("1");
			BookSite.Field<TextBox>(control, "txtName").Text = "老人与海";
			// The only match has no cover, so it is dropped when NOImage is not allowed and kept
			// as NOImage.jpg when it is.
			Assert.Empty(BookSite.Collect(control.GetCollectionTemplate(), 20, false));

			ArrayList books = BookSite.Collect(control.GetCollectionTemplate(), 20, true);
			Assert.Single(books);
			Assert.Equal("NOImage.jpg", BookSite.Value((ArrayList)books[0], "BookLocalImgName"));
		}

		[Fact]
		public void RepeatedFirstUrlEndsTheCollection()
		{
			UCCollectionCondition control = BookSite.GetControl("1");
			BookSite.Field<TextBox>(control, "txtName").Text = "的";
			O_CollectionTemplate template = control.GetCollectionTemplate();
			// A fixed URL with no page placeholder makes every page identical. With EndNum 3 and 4
			// records per page, getting 4 books rather than 12 shows the run stops once a page's
			// first URL repeats.
			template.UrlTemplate.TempalteUrl = "http://list.dangdang.com/01.41.02_P1_T2.htm";
			template.UrlTemplate.EndNum = 3;
			template.PageRecordCount = 4;
			Assert.Equal(4, BookSite.Collect(template, 20, true).Count);
		}
	}
}
