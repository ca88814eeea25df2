/*
 * Provides shared setup for the tests. The static constructor sets the library's caller check,
 * NewFolder makes a fresh folder under the output path, and Book builds one collected book from
 * name/value pairs. The assembly attribute runs tests one at a time, since they change shared
 * static values such as Global.ValidCode.
 */
using System;
using System.Collections;
using System.IO;
using BookInfoCollection.Action;
using BookInfoCollection.Action.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BookInfoCollection.Tests
{
	/// <summary>
	/// 测试的公共准备：程序库的调用者检查，以及测试目录下的文件。
	/// </summary>
	internal static class TestHelper
	{
		static TestHelper()
		{
			Global.ValidCode = "DraraRia2006";
		}

		/// <summary>
		/// 测试输出目录下的一个新目录（用 Windows 的 \ 分隔，和程序一样）
		/// </summary>
		public static string NewFolder(string name)
		{
			// Ticks keep each folder name distinct, so repeated runs never reuse old files.
			string folder = Global.ExePath + "\\TestData\\" + name + DateTime.Now.Ticks;
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// 一本采集到的书：名称与值交替给出
		/// </summary>
		public static ArrayList Book(params string[] nameValues)
		{
			ArrayList book = new ArrayList();
			// nameValues must have an even length; an odd count makes nameValues[i + 1] throw.
			// Each name becomes both Name and Text, each value both Value and RealValue, and every
			// item is marked for saving.
			for (int i = 0; i < nameValues.Length; i += 2)
			{
				O_CollectionItem item = new O_CollectionItem();
				item.Name = nameValues[i];
				item.Text = nameValues[i];
				item.Value = nameValues[i + 1];
				item.RealValue = nameValues[i + 1];
				item.RequireSave = true;
				book.Add(item);
			}
			return book;
		}
	}
}
