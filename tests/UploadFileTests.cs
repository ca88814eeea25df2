/*
 * Tests turning collected books into upload and export files, and checks the image helpers. Books
 * go through DataHandleCenter's private GetCollectionData into a DataTable. The Taobao and PaiPai
 * writers turn that table into CSV files, which CsvStreamReader reads back. Other tests save books
 * to Access and filter them with DataLoader before a CSV export, read the Taobao category tree,
 * and run ImageHandle's compression, logo and logo-removal code on generated bitmaps. Paths are
 * built with \ and switched to / before they reach System.Drawing.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using BookInfoCollection.Action;
using BookInfoCollection.Action.Export;
using BookInfoCollection.Action.Object;
using BookInfoCollection.Action.Storage;
using DraraRia.Common;
using DraraRia.Common.CsvLib;
using Xunit;
using Global = BookInfoCollection.Action.Global;

namespace BookInfoCollection.Tests
{
	public class UploadFileTests
	{
		/// <summary>
		/// DataHandleCenter 把采集到的书整理成上传文件的数据表
		/// </summary>
		private static DataTable CollectedRows()
		{
			O_Setting setting = new O_Setting();
			// The files are expected to show this discounted price: 25.00*0.8 gives "20.0" for the
			// first book, and 15.00*0.8 gives "12.0" for the second.
			setting.DiscountExpress = "[price]*0.8";
			// These words are stripped from book names, so "围城(赠送书签)" becomes "围城(书签)".
			setting.NOUseKeyWord = "成人,赠送";
			DataHandleCenter center = new DataHandleCenter();
			center.Setting = setting;
			ArrayList books = new ArrayList();
			books.Add(TestHelper.Book("Url", "http://product.dangdang.com/product.aspx?product_id=9001", "BookName", "围城(赠送书签)", "Author", "钱钟书",
				"PressName", "人民文学出版社", "Price", "25.00", "CheapPrice", "19.50", "BookLocalImgName", "9001_b.jpg", "SVipPrice", ""));
			books.Add(TestHelper.Book("Url", "http://product.dangdang.com/product.aspx?product_id=9013", "BookName", "老人与海", "Author", "海明威",
				"PressName", "上海译文出版社", "Price", "15.00", "CheapPrice", "10.50", "BookLocalImgName", "NOImage.jpg", "SVipPrice", ""));
			// GetCollectionData is private, so it is reached by reflection. Renaming it makes this
			// lookup return null.
			MethodInfo getData = typeof(DataHandleCenter).GetMethod("GetCollectionData", BindingFlags.NonPublic | BindingFlags.Instance);
			return (DataTable)getData.Invoke(center, new object[] { books });
		}

		[Fact]
		public void TaobaoAndPaiPaiFilesFromCollectedRows()
		{
			string folder = TestHelper.NewFolder("Upload");
			DataTable rows = CollectedRows();
			TaobaoAssistantDataFile taobaoFile = new TaobaoAssistantDataFile(rows, Global.SystemDataPath + "\\TaobaoTemplate.csv", folder + "\\taobao.csv");
			// Local image names are joined to ImagePath, giving folder\9001_b.jpg. A book with
			// NOImage.jpg is expected to get the copy under SystemDataPath instead.
			taobaoFile.ImagePath = folder;
			taobaoFile.NOUseKeyWord = "成人,赠送";
			taobaoFile.CreateAssistantDataFile();
			new PaiPaiAssistantDataFile(rows, Global.SystemDataPath + "\\PaiPaiTemplate.csv", folder + "\\paipai.csv").CreateAssistantDataFile();

			DataTable taobao = CsvStreamReader.GetDataFromCSV(folder, "taobao.csv").Tables[0];
			Assert.Equal(2, taobao.Rows.Count);
			Assert.Equal("围城(书签)", taobao.Rows[0]["宝贝名称"]);
			Assert.Equal("20.0", taobao.Rows[0]["宝贝价格"]);
			Assert.Equal("50005701", taobao.Rows[0]["宝贝类目"]);
			Assert.Contains("作者：钱钟书", (string)taobao.Rows[0]["宝贝描述"]);
			// The ran value carries the row index: 0 here and 1 for the second PaiPai row. No "["
			// may remain, so every template placeholder must be filled.
			Assert.Contains("banner.gif?ran=0", (string)taobao.Rows[0]["宝贝描述"]);
			Assert.DoesNotContain("[", (string)taobao.Rows[0]["宝贝描述"]);
			Assert.Equal(folder + "\\9001_b.jpg", taobao.Rows[0]["宝贝图片"]);
			Assert.Equal(Global.SystemDataPath + "\\NOImage.jpg", taobao.Rows[1]["宝贝图片"]);

			DataTable paipai = CsvStreamReader.GetDataFromCSV(folder, "paipai.csv").Tables[0];
			Assert.Equal("12.0", paipai.Rows[1]["商品价格"]);
			Assert.Contains("作者：海明威", (string)paipai.Rows[1]["商品详情"]);
			Assert.Contains("shopguidead.gif?ran=1", (string)paipai.Rows[1]["商品详情"]);
		}

		[Fact]
		public void DataLoaderConditionsAndCsvExport()
		{
			Global.ValidCode = "DraraRia2006";
			// A per-run author keeps rows from earlier runs out of the query.
			string author = "作者" + DateTime.Now.Ticks;
			ArrayList books = new ArrayList();
			books.Add(TestHelper.Book("BookName", "围城", "Author", author, "PressName", "人民文学出版社", "Price", "25.00"));
			books.Add(TestHelper.Book("BookName", "边城", "Author", author, "PressName", "北岳文艺出版社", "Price", "18.00"));
			books.Add(TestHelper.Book("BookName", "城南旧事", "Author", author, "PressName", "人民文学出版社", "Price", "12.00"));
			O_CollectionItem.CategoryText = "中国当代小说";
			new AccessDataStorage(books).Save(Global.DataTableName, "50005701");

			O_SearchCondition condition = new O_SearchCondition();
			condition.Author = author;
			condition.PressName = "人民文学";
			// Only 围城 meets every condition: 边城 fails the press and 城南旧事 fails MinPrice 20.
			// Category "当代" matches the stored "中国当代小说".
			condition.BookName = "城";
			condition.Category = "当代";
			condition.CollectionDate = DateTime.Today;
			condition.MinPrice = 20;
			DataTable result = new DataLoader(condition).GetData();
			Assert.Equal(2, result.Rows.Count);
			// Two rows come back: the first holds the column names as values, the second the book,
			// with Price as the text "25".
			Assert.Equal("BookName", result.Rows[0]["BookName"]);
			Assert.Equal("25", result.Rows[1]["Price"]);

			string folder = TestHelper.NewFolder("Export");
			new CsvExport(folder + "\\export.csv", result).Export();
			DataTable exported = CsvStreamReader.GetDataFromCSV(folder, "export.csv").Tables[0];
			// Read back, the export gives a single data row, 围城.
			Assert.Single(exported.Rows);
			Assert.Equal("围城", exported.Rows[0]["BookName"]);
			Assert.Equal("人民文学出版社", exported.Rows[0]["PressName"]);
		}

		[Fact]
		public void TaobaoCategoryRootAndChildren()
		{
			TaobaoCategoryCollection categories = new TaobaoCategoryCollection();
			DataView root = categories.GetRootCategory();
			Assert.Equal(3, root.Count);
			Assert.Equal("书籍/杂志/报纸", root[0]["Text"]);
			DataView novels = categories.GetChildCategory("50004660");
			// RowFilter is extended with " and ", keeping the view's parent condition.
			novels.RowFilter += " and ID = '50005701'";
			Assert.Equal("其它小说", novels[0]["Text"]);
			// A leaf category has no children.
			Assert.Equal(0, categories.GetChildCategory("50005701").Count);
		}

		[Fact]
		public void LargeCoverIsCompressedUnderTheLimit()
		{
			string fileName = TestHelper.NewFolder("Image") + "\\big.jpg";
			// Seed 1 gives the same noise on every run, and the noise keeps the JPEG larger than
			// TaobaoMaxLength before compression.
			Random random = new Random(1);
			using (Bitmap big = new Bitmap(800, 800))
			{
				for (int x = 0; x < big.Width; x++)
				{
					for (int y = 0; y < big.Height; y++)
					{
						big.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
					}
				}
				big.Save(fileName.Replace('\\', '/'), ImageFormat.Jpeg);
			}
			Assert.True(new FileInfo(fileName).Length > ImageHandle.TaobaoMaxLength);
			new ImageHandle().CompressionImage(fileName);
			Assert.True(new FileInfo(fileName).Length <= ImageHandle.TaobaoMaxLength);

			using (Bitmap white = new Bitmap(120, 40))
			{
				Graphics.FromImage(white).Clear(Color.White);
				white.Save(fileName.Replace('\\', '/'), ImageFormat.Jpeg);
			}
			new ImageHandle().AddLogo(fileName, "飞鸿书店");
			using (Bitmap marked = new Bitmap(fileName.Replace('\\', '/')))
			{
				bool hasText = false;
				// The test scans the top-left 60x20 area of the white image for any pixel with red
				// below 128 as a sign of drawn text. It also checks that the file stays JPEG.
				for (int x = 0; x < 60 && !hasText; x++)
				{
					for (int y = 0; y < 20 && !hasText; y++)
					{
						hasText = marked.GetPixel(x, y).R < 128;
					}
				}
				Assert.True(hasText);
				Assert.Equal(ImageFormat.Jpeg, marked.RawFormat);
			}
		}

		[Fact]
		public void LogoIsTakenOutOfEachImageInTheFolder()
		{
			string folder = TestHelper.NewFolder("Logo");
			string gdiFolder = folder.Replace('\\', '/');
			using (Bitmap template = new Bitmap(30, 10))
			{
				for (int x = 0; x < template.Width; x++)
				{
					for (int y = 0; y < template.Height; y++)
					{
						// The template marks a black stripe two pixels wide at x 10 and 11,
						// covering rows 6 to 9.
						template.SetPixel(x, y, (x == 10 || x == 11) && y >= 6 ? Color.Black : Color.White);
					}
				}
				template.Save(gdiFolder + "/template.png", ImageFormat.Png);
			}
			foreach (string name in new string[] { "A.BMP", "b.bmp" })
			{
				using (Bitmap photo = new Bitmap(40, 40))
				{
					for (int x = 0; x < photo.Width; x++)
					{
						for (int y = 0; y < photo.Height; y++)
						{
							// Each photo carries the same stripe over a gradient in which pixel
							// (x, y) is (x*6, y*6, 100).
							photo.SetPixel(x, y, (x == 10 || x == 11) && y >= 6 && y < 10 ? Color.Black : Color.FromArgb(x * 6, y * 6, 100));
						}
					}
					photo.Save(gdiFolder + "/" + name, ImageFormat.Bmp);
				}
			}
			// Names differ in case, and this text file only has ".bmp" inside its name.
			File.WriteAllText(folder + "\\notes.bmp.txt", "不是图片");

			new ImageHandle().DeleteFolderLogo(folder, gdiFolder + "/template.png");
			foreach (string name in new string[] { "A.BMP", "b.bmp" })
			{
				using (Bitmap photo = new Bitmap(gdiFolder + "/" + name))
				{
					Assert.Equal(ImageFormat.Bmp, photo.RawFormat);
					// Each expected colour equals a neighbour outside the stripe: (10,6) matches
					// (10,5), (10,7) matches (9,7) and (10,9) matches (12,9).
					Assert.Equal(Color.FromArgb(60, 30, 100).ToArgb(), photo.GetPixel(10, 6).ToArgb());
					Assert.Equal(Color.FromArgb(54, 42, 100).ToArgb(), photo.GetPixel(10, 7).ToArgb());
					Assert.Equal(Color.FromArgb(72, 54, 100).ToArgb(), photo.GetPixel(10, 9).ToArgb());
				}
			}
		}
	}
}
