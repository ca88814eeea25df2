/*
 * Entry point: sets Global.ValidCode first, then runs FrmMain as the main window until it closes.
 */
using System;
using System.Windows.Forms;
using BookInfoCollection.Action;

namespace BookInfoCollection
{
	/// <summary>
	/// 程序入口。
	/// </summary>
	public class Program
	{
		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		public static void Main()
		{
			//程序库对调用者的检查（不是注册码，试用版的限制仍然有效）
			Global.ValidCode = "DraraRia" + "2006";
			// Visual styles must be enabled before any control is created.
			Application.EnableVisualStyles();
			Application.Run(new FrmMain());
		}
	}
}
