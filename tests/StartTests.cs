/*
 * Runs xUnit tests on start-up pieces of the program: the website list and its plug-in assemblies,
 * the trial state after a register code is written, the caller check in front of the database, and
 * saving collected books through the Access storage. Each test sets Global.ValidCode first. That
 * static value gates the library's calls and is shared by every test in the assembly.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using BookInfoCollection.Action;
using BookInfoCollection.Action.Object;
using BookInfoCollection.Action.Storage;
using BookInfoCollection.Template;
using Xunit;
using Global = BookInfoCollection.Action.Global;

namespace BookInfoCollection.Tests
{
	public class StartTests
	{
		[Fact]
		public void WebsiteListLoadsEachPlugInAndItsControl()
		{
			Global.ValidCode = "DraraRia2006";
			// An empty argument is expected to return all five websites. Each row names an
			// assembly file under Global.ExePath and a template type inside that assembly.
			DataTable websites = new WebsiteList().GetWebsiteInfo("");
			Assert.Equal(5, websites.Rows.Count);
			foreach (DataRow website in websites.Rows)
			{
				Assembly websiteAssembly = Assembly.LoadFrom(Path.Combine(Global.ExePath, website["AssemblyName"].ToString()));
				IWebsiteTemplate websiteTemplate = (IWebsiteTemplate)websiteAssembly.CreateInstance(website["WebsiteTemplate"].ToString());
				Assert.NotNull(websiteTemplate.GetCollectionControl());
				// Only the first two characters of the template's Name must appear in the row's
				// Name, so the two names may differ after that.
				Assert.Contains(websiteTemplate.Name.Substring(0, 2), website["Name"].ToString());
			}
			Assert.Single(new WebsiteList().GetWebsiteInfo("3").Rows);
			// A bare id returns one row, while the same id followed by extra text is expected to
			// match none.
			Assert.Empty(new WebsiteList().GetWebsiteInfo("3 or 1=1").Rows);
		}

		[Fact]
		public void TrialStaysAfterAnyRegisterCode()
		{
			Global.ValidCode = "DraraRia2006";
			// The test expects this code to be rejected, leaving IsValidUser false and the trial
			// marker in SoftName.
			UserRegiter.WriteRegiterCode("BFBBBBBF00FFFF200WWWMAD17985030' --");
			Assert.False(UserRegiter.IsValidUser());
			Assert.Contains("试用版", Global.SoftName);
			// Writing an empty code afterwards keeps this value out of later tests.
			UserRegiter.WriteRegiterCode("");
		}

		[Fact]
		public void DatabaseNeedsTheCallerCheck()
		{
			Global.ValidCode = "";
			try
			{
				// With an empty ValidCode, GetDBOperator is expected to return null. The finally
				// block restores the value so later tests still reach the database.
				Assert.Null(Global.GetDBOperator());
			}
			finally
			{
				Global.ValidCode = "DraraRia2006";
			}
		}

		[Fact]
		public void AccessStorageSavesCollectedBooks()
		{
			Global.ValidCode = "DraraRia2006";
			// Ticks make the name unique per run, and the quote checks that saving copes with it.
			// The query below doubles that quote to find the row.
			string bookName = "围城'" + DateTime.Now.Ticks;
			ArrayList books = new ArrayList();
			// The empty CheapPrice is expected to be stored as 0.
			books.Add(TestHelper.Book("BookName", bookName, "Price", "25.5", "CheapPrice", "", "Author", "钱钟书"));
			O_CollectionItem.CategoryText = "小说";
			AccessDataStorage storage = (AccessDataStorage)new DataStorageFactory(DataStorageType.Access, books).GetDataStorageInterface();
			// ImagePathFlag is expected in Reserve4, the category id passed to Save in Reserve1,
			// and CategoryText in DataSourceText.
			storage.ImagePathFlag = "20261210";
			storage.Save(Global.DataTableName, "50005701");

			// cstr turns the stored numbers into text, so they compare with strings such as
			// "25.5".
			DataTable saved = Global.GetDBOperator().Query("select cstr(Price) as Price, cstr(CheapPrice) as CheapPrice, Author, CollectionDate, DataSourceText, Reserve1, Reserve4 from tb_BookInfo where BookName = '" + bookName.Replace("'", "''") + "'").Tables[0];
			Assert.Single(saved.Rows);
			Assert.Equal("25.5", saved.Rows[0]["Price"]);
			Assert.Equal("0", saved.Rows[0]["CheapPrice"]);
			Assert.Equal("钱钟书", saved.Rows[0]["Author"]);
			Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), saved.Rows[0]["CollectionDate"]);
			Assert.Equal("小说", saved.Rows[0]["DataSourceText"]);
			Assert.Equal("50005701", saved.Rows[0]["Reserve1"]);
			Assert.Equal("20261210", saved.Rows[0]["Reserve4"]);
		}
	}
}
