/*
 * Checks the file-side pieces without any web site. The settings save to the ini file and read
 * back. An exported CSV is turned into an assistant upload file through a placeholder template.
 * CSV storage writes captions and values. The discount expression produces SellPrice through the
 * non-public GetCollectionData of DataHandleCenter.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using BookInfoCollection.Action;
using BookInfoCollection.Action.Export;
using BookInfoCollection.Action.Object;
using BookInfoCollection.Action.Storage;
using DraraRia.Common.CsvLib;
using Xunit;

namespace BookInfoCollection.Tests
{
	public class FileTests
	{
		[Fact]
		public void SettingIsSavedAndReadBack()
		{
			string folder = TestHelper.NewFolder("Setting");
			// Removing the ini file makes the next O_Setting start from its defaults.
			if (File.Exists(Global.SystemIniFile)) File.Delete(Global.SystemIniFile);
			O_Setting setting = new O_Setting();
			Assert.Equal("50005701", setting.TaobaoCategory.ID);
			setting.FileMaxRecordCount = 3;
			setting.DiscountExpress = "[Price]*0.8";
			setting.PressNameList = "人民文学,三联";
			setting.Price1 = 10;
			setting.Price2 = 50;
			setting.SaveSetting();

			O_Setting readSetting = new O_Setting();
			// The new O_Setting has already read the file, so deleting it here leaves defaults for
			// other tests.
			File.Delete(Global.SystemIniFile);
			Assert.Equal(3, readSetting.FileMaxRecordCount);
			// The expression comes back lowercased.
			Assert.Equal("[price]*0.8", readSetting.DiscountExpress);
			// The listed entry 人民文学 accepts the longer name 人民文学出版社; a name that is not listed is
			// rejected.
			Assert.True(readSetting.IsRequirePress("人民文学出版社"));
			Assert.False(readSetting.IsRequirePress("中华书局"));
			Assert.Equal(10, readSetting.Price1);
			Assert.Equal(50, readSetting.Price2);
		}

		[Fact]
		public void ExportedDataFileBecomesTaobaoFile()
		{
			string folder = TestHelper.NewFolder("Taobao");
			DataTable books = new DataTable();
			books.Columns.Add("BookName");
			books.Columns.Add("SellPrice");
			books.Columns.Add("Author");
			books.Columns.Add("BookLocalImgName");
			// The first row holds the column names and is written as data.
			books.Rows.Add("BookName", "SellPrice", "Author", "BookLocalImgName");
			books.Rows.Add("围城, 新版", "19.5", "钱钟书", "9001_b.jpg");
			// A comma and embedded quotes exercise CSV quoting through the export and the reread.
			books.Rows.Add("边城 \"典藏\"", "12.0", "沈从文", "NOImage.jpg");
			new CsvExport(folder + "\\data.csv", books).Export();

			CsvStreamWriter template = new CsvStreamWriter(folder + "\\template.csv");
			// Cells are indexed [row, column] from 1. Row 1 holds the output headers and row 2
			// holds the bracketed placeholders; [Unknown] matches no column, and [ImagePath] is
			// filled by the data file class.
			template[1, 1] = "宝贝名称"; template[1, 2] = "宝贝价格"; template[1, 3] = "宝贝描述";
			template[2, 1] = "[BookName]"; template[2, 2] = "[SellPrice]"; template[2, 3] = "作者:[Author][Unknown]<img src='[ImagePath]\\[BookLocalImgName]'>";
			template.Save();

			TaobaoAssistantDataFile dataFile = new TaobaoAssistantDataFile(folder + "\\data.csv", folder + "\\template.csv", folder + "\\taobao.csv");
			// The keyword is removed from the title, which leaves only its quotes, as the second
			// row's expected name shows.
			dataFile.NOUseKeyWord = "典藏";
			dataFile.CreateAssistantDataFile();

			DataTable result = CsvStreamReader.GetDataFromCSV(folder, "taobao.csv").Tables[0];
			Assert.Equal(2, result.Rows.Count);
			Assert.Equal("围城, 新版", result.Rows[0]["宝贝名称"]);
			Assert.Equal("边城 \"\"", result.Rows[1]["宝贝名称"]);
			Assert.Equal("12.0", result.Rows[1]["宝贝价格"]);
			// The unknown placeholder disappears, and the NOImage picture resolves to
			// SystemDataPath.
			Assert.StartsWith("作者:沈从文<img src='" + Global.SystemDataPath + "\\NOImage.jpg'><br /><img", (string)result.Rows[1]["宝贝描述"]);
		}

		[Fact]
		public void CsvStorageWritesCaptionsAndValues()
		{
			ArrayList books = new ArrayList();
			books.Add(TestHelper.Book("BookName", "围城", "Price", "25.00"));
			// A CRLF inside a value must survive the round trip; the null Price comes back as "".
			books.Add(TestHelper.Book("BookName", "边城\r\n第二行", "Price", "18.00"));
			books.Add(TestHelper.Book("BookName", "城南旧事", "Price", null));
			CsvDataStorage storage = (CsvDataStorage)new DataStorageFactory(DataStorageType.Csv, books).GetDataStorageInterface();
			// Ticks make the file name unique per run.
			string fileName = "books" + DateTime.Now.Ticks + ".csv";
			storage.FileName = fileName;
			storage.Save("books");

			DataTable result = CsvStreamReader.GetDataFromCSV(Global.DataPath, fileName).Tables[0];
			File.Delete(Global.DataPath + "\\" + fileName);
			Assert.Equal("BookName", result.Columns[0].Caption);
			Assert.Equal(3, result.Rows.Count);
			Assert.Equal("边城\r\n第二行", result.Rows[1]["BookName"]);
			Assert.Equal("18.00", result.Rows[1]["Price"]);
			Assert.Equal("", result.Rows[2]["Price"]);
		}

		[Theory]
		[InlineData("[price]*0.8", "20.0")]
		[InlineData("([price1]+[price2])/2-1", "21.5")]
		[InlineData("[price2]*(1+0.1*2)", "24.0")]
		public void SellPriceComesFromDiscountExpression(string expression, string sellPrice)
		{
			O_Setting setting = new O_Setting();
			setting.DiscountExpress = expression;
			DataHandleCenter center = new DataHandleCenter();
			center.Setting = setting;
			ArrayList books = new ArrayList();
			books.Add(TestHelper.Book("BookName", "围城", "Price", "25.00", "CheapPrice", "20.00", "SVipPrice", ""));
			// Reflection reaches the non-public instance method, which turns the book list into a
			// DataTable with a SellPrice column.
			MethodInfo getData = typeof(DataHandleCenter).GetMethod("GetCollectionData", BindingFlags.NonPublic | BindingFlags.Instance);
			DataTable result = (DataTable)getData.Invoke(center, new object[] { books });
			Assert.Equal(sellPrice, result.Rows[0]["SellPrice"]);
		}
	}
}
