/*
 * Appends tab-separated lines to a log file, creating its folder and the file when missing.
 */
using System;
using System.IO;
using System.Text;

namespace DraraRia.Common
{
	/// <summary>
	/// 系统日志：每次在日志文件末尾追加一行。
	/// </summary>
	public class SystemLog
	{
		private string m_FileName;

		public SystemLog(string fileName)
		{
			m_FileName = fileName;
		}

		/// <summary>
		/// 写一行日志：时间、类名、方法名、错误信息和参数
		/// </summary>
		public void WriteLog(string className, string functionName, string errorText, params object[] paramsObjects)
		{
			StringBuilder line = new StringBuilder();
			// Local time, to the second.
			line.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			line.Append("\t" + className + "\t" + functionName + "\t" + errorText);
			if (paramsObjects != null)
			{
				for (int i = 0; i < paramsObjects.Length; i++)
				{
					// A null parameter becomes an empty field.
					line.Append("\t" + paramsObjects[i]);
				}
			}
			try
			{
				string folder = Path.GetDirectoryName(m_FileName);
				if (folder != "" && !Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
				// The lock is shared by every SystemLog instance in the process, so lines from
				// different threads do not interleave.
				lock (typeof(SystemLog))
				{
					File.AppendAllText(m_FileName, line.ToString() + Environment.NewLine, Encoding.UTF8);
				}
			}
			catch (IOException)
			{
			}
		}
	}
}
