/*
 * Reads and writes key=value pairs under [section] headers in a text file. Every call re-reads the
 * whole file, and a write saves it back whole, so nothing is cached between calls. FindSection and
 * FindKey locate lines by index in the line list, and WriteString edits or inserts at those
 * indexes.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace DraraRia.Common
{
	/// <summary>
	/// Windows 的 ini 配置文件：[节] 下的 键=值。
	/// </summary>
	public class IniFile
	{
		private string m_FileName;

		public IniFile(string fileName)
		{
			m_FileName = fileName;
		}

		/// <summary>
		/// 读取字符串，文件、节或键不存在时返回默认值
		/// </summary>
		public string ReadString(string section, string key, string defaultValue)
		{
			ArrayList lines = ReadLines();
			int index = FindKey(lines, FindSection(lines, section), key);
			if (index == -1)
			{
				return defaultValue;
			}
			string line = (string)lines[index];
			// The value is everything after the first '=', trimmed. Section and key names match
			// without regard to case.
			return line.Substring(line.IndexOf('=') + 1).Trim();
		}

		/// <summary>
		/// 读取整数，不是整数时返回默认值
		/// </summary>
		public int ReadInt(string section, string key, int defaultValue)
		{
			int result;
			// A missing key reads as "", which fails to parse, so defaultValue is returned.
			if (int.TryParse(ReadString(section, key, ""), out result))
			{
				return result;
			}
			return defaultValue;
		}

		/// <summary>
		/// 写入字符串，文件或节不存在时创建
		/// </summary>
		public void WriteString(string section, string key, string value)
		{
			ArrayList lines = ReadLines();
			int sectionIndex = FindSection(lines, section);
			if (sectionIndex == -1)
			{
				// A new section goes at the end of the file.
				lines.Add("[" + section + "]");
				sectionIndex = lines.Count - 1;
			}
			int index = FindKey(lines, sectionIndex, key);
			if (index != -1)
			{
				// The rewritten line loses the original spacing and the key's original case.
				lines[index] = key + "=" + value;
			}
			else
			{
				// A new key is placed just before the next section header, that is after the
				// section's last line.
				int end = sectionIndex + 1;
				while (end < lines.Count && !((string)lines[end]).Trim().StartsWith("["))
				{
					end++;
				}
				lines.Insert(end, key + "=" + value);
			}
			string folder = Path.GetDirectoryName(m_FileName);
			if (folder != "" && !Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
			// Reading and writing both use Encoding.Default, so the file is written back in the
			// same encoding it was read in.
			File.WriteAllLines(m_FileName, (string[])lines.ToArray(typeof(string)), Encoding.Default);
		}

		/// <summary>
		/// 写入整数
		/// </summary>
		public void WriteInt(string section, string key, int value)
		{
			WriteString(section, key, value.ToString());
		}

		private ArrayList ReadLines()
		{
			if (!File.Exists(m_FileName))
			{
				return new ArrayList();
			}
			return new ArrayList(File.ReadAllLines(m_FileName, Encoding.Default));
		}

		private static int FindSection(ArrayList lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				// The first matching header wins; repeated sections after it are never searched.
				if (string.Compare(((string)lines[i]).Trim(), "[" + section + "]", true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		private static int FindKey(ArrayList lines, int sectionIndex, string key)
		{
			if (sectionIndex == -1)
			{
				return -1;
			}
			for (int i = sectionIndex + 1; i < lines.Count; i++)
			{
				string line = ((string)lines[i]).Trim();
				// The search stops at the next header, so keys from later sections are never
				// matched.
				if (line.StartsWith("["))
				{
					break;
				}
				int pos = line.IndexOf('=');
				// pos > 0 skips lines with no '=' and lines that begin with '='.
				if (pos > 0 && string.Compare(line.Substring(0, pos).Trim(), key, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
