/*
 * Test helper that runs the local stub book site and drives the plugins the same way the main
 * window does. Start launches the stub once per process on a free loopback port and routes the
 * default web proxy through it. GetControl and Search load a plugin from a website row and set
 * private fields of its condition control by reflection. WaitFor and Choose pump UI messages while
 * controls fill from the stub. Collect runs a DataCollection synchronously, and Value and
 * SaveAndCheck read and verify the collected books.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using BookInfoCollection.Action;
using BookInfoCollection.Action.Collection;
using BookInfoCollection.Action.Storage;
using BookInfoCollection.Template;
using Global = BookInfoCollection.Action.Global;

namespace BookInfoCollection.Tests
{
	/// <summary>
	/// 测试用的书店替身站点（stubs/booksite），以及像程序一样载入插件、运行采集。
	/// </summary>
	internal static class BookSite
	{
		/// <summary>
		/// Stays null until the first Start; after that, later calls return early and reuse the
		/// same process.
		/// </summary>
		private static Process m_SiteProcess;

		/// <summary>
		/// 启动替身站点（每次测试运行一次），程序的请求经过它这个代理
		/// </summary>
		public static void Start()
		{
			// Set on every call, before the early return, so each test sees this value.
			Global.ValidCode = "DraraRia2006";
			if (m_SiteProcess != null)
			{
				return;
			}
			// Port 0 makes the system pick a free port; the listener is stopped so the stub script
			// can bind that port.
			TcpListener freePort = new TcpListener(IPAddress.Loopback, 0);
			freePort.Start();
			int port = ((IPEndPoint)freePort.LocalEndpoint).Port;
			freePort.Stop();
			string script = Path.Combine(Global.ExePath, "../../../../stubs/booksite/booksite.py");
			ProcessStartInfo startInfo = new ProcessStartInfo("python3", "\"" + script + "\" " + port);
			startInfo.UseShellExecute = false;
			startInfo.RedirectStandardOutput = true;
			startInfo.RedirectStandardError = true;
			m_SiteProcess = Process.Start(startInfo);
			m_SiteProcess.ErrorDataReceived += delegate { };
			// Reading stderr asynchronously and discarding it keeps the child from blocking on a
			// full pipe.
			m_SiteProcess.BeginErrorReadLine();
			// Blocks until the stub prints its first line, so no request is sent before it is
			// listening.
			m_SiteProcess.StandardOutput.ReadLine();
			AppDomain.CurrentDomain.ProcessExit += delegate { m_SiteProcess.Kill(); };
			// Every request that uses the default proxy now reaches the stub, so plugin requests
			// to their usual URLs are answered locally.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		}

		/// <summary>
		/// 像主界面一样：按 tb_Website 的一行载入插件，取得它的采集条件控件
		/// </summary>
		public static UCCollectionCondition GetControl(string websiteID)
		{
			Start();
			// Rows[0] throws if the website ID has no row.
			System.Data.DataRow website = new WebsiteList().GetWebsiteInfo(websiteID).Rows[0];
			Assembly websiteAssembly = Assembly.LoadFrom(Path.Combine(Global.ExePath, website["AssemblyName"].ToString()));
			return ((IWebsiteTemplate)websiteAssembly.CreateInstance(website["WebsiteTemplate"].ToString())).GetCollectionControl();
		}

		/// <summary>
		/// 像用户一样：选择一种搜索，填入搜索词
		/// </summary>
		public static UCCollectionCondition Search(string websiteID, string radio, string textBox, string word)
		{
			UCCollectionCondition control = GetControl(websiteID);
			// Clears the default name search first; when radio is "rdoName" it ends up checked
			// again on the next line.
			Field<RadioButton>(control, "rdoName").Checked = false;
			Field<RadioButton>(control, radio).Checked = true;
			Field<TextBox>(control, textBox).Text = word;
			return control;
		}

		/// <summary>
		/// 把采集到的书存入 tb_BookInfo，并检查每本书的值
		/// </summary>
		public static void SaveAndCheck(ArrayList books, string word, string column, string imagePattern)
		{
			new AccessDataStorage(books).Save(Global.DataTableName, "50005701");
			foreach (ArrayList book in books)
			{
				Xunit.Assert.Contains(word, Value(book, column));
				// Finds the saved row by Url and today's date in yyyy-MM-dd form; Rows[0] fails if
				// the save wrote nothing.
				System.Data.DataTable saved = Global.GetDBOperator().Query("select BookName, Code, BookLocalImgName from tb_BookInfo where Url = '"
					+ Value(book, "Url") + "' and CollectionDate = '" + DateTime.Now.ToString("yyyy-MM-dd") + "'").Tables[0];
				Xunit.Assert.Equal(Value(book, "BookName"), saved.Rows[0]["BookName"]);
				// Code must be 13 digits beginning with 978.
				Xunit.Assert.Matches("^978\\d{10}$", saved.Rows[0]["Code"].ToString());
				Xunit.Assert.Matches(imagePattern, saved.Rows[0]["BookLocalImgName"].ToString());
			}
		}

		/// <summary>
		/// 把控件放进一个显示的窗体（控件载入时从站点取类目）
		/// </summary>
		public static void Show(UCCollectionCondition control)
		{
			Form host = new Form();
			host.Controls.Add(control);
			// Showing the form creates the control's handle and lets its load run, which is when
			// the category combos fetch from the stub.
			host.Show();
		}

		/// <summary>
		/// 控件的私有字段（界面上的一个控件）
		/// </summary>
		public static T Field<T>(object owner, string name)
		{
			// Reads a non-public instance field; an unknown name makes GetField return null and
			// the call throw.
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// 处理界面消息，直到条件成立（最多 30 秒）
		/// </summary>
		public static void WaitFor(Func<bool> condition)
		{
			DateTime endTime = DateTime.Now.AddSeconds(30);
			while (!condition())
			{
				if (DateTime.Now > endTime)
				{
					throw new TimeoutException();
				}
				// DoEvents runs the pending UI messages, including callbacks posted to the UI
				// thread, between checks 50 ms apart.
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
		}

		/// <summary>
		/// 在下拉框中选择一项，并等下一级下拉框从站点填好
		/// </summary>
		public static void Choose(ComboBox nowComboBox, string text, ComboBox nextComboBox)
		{
			// A match only counts past index 0. Setting SelectedIndex starts the fill of the next
			// combo, which is then waited on until it holds more than one item.
			WaitFor(() => nowComboBox.FindStringExact(text) > 0);
			nowComboBox.SelectedIndex = nowComboBox.FindStringExact(text);
			if (nextComboBox != null)
			{
				WaitFor(() => nextComboBox.Items.Count > 1);
			}
		}

		/// <summary>
		/// 试用版的采集：DataHandleCenter 提示后最多采集 20 条
		/// </summary>
		public static ArrayList Collect(O_CollectionTemplate template, int maxCount, bool requireNOImage)
		{
			DataCollection collection = new DataCollection(template);
			collection.SetMaxCollectionCount(maxCount);
			// Each call gets a new image folder. RequireNOImage decides whether a book without a
			// cover is kept under NOImage.jpg or left out.
			collection.ImagePath = TestHelper.NewFolder("Image");
			collection.RequireNOImage = requireNOImage;
			collection.Collection();
			// Each element is one book: an ArrayList of O_CollectionItem.
			return collection.DataAL;
		}

		/// <summary>
		/// 采集到的一本书中某一项的值
		/// </summary>
		public static string Value(ArrayList book, string name)
		{
			// Returns the first item with a matching name, or null if none; a matching item with a
			// null Value throws.
			foreach (BookInfoCollection.Action.Object.O_CollectionItem item in book)
			{
				if (item.Name == name)
				{
					return item.Value.ToString();
				}
			}
			return null;
		}
	}
}
