/*
 * Builds a grid of strings in memory and writes it out as comma-separated lines. Cells are set by
 * a 1-based row and column, either one at a time or a whole DataTable from a chosen start row.
 * Save writes the file in one pass. FileType, RequireSplit and RequireSplitList decide how each
 * field is escaped, so they must be set before Save.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;

namespace DraraRia.Common.CsvLib
{
	/// <summary>
	/// CSV 文件的字段引号方式。
	/// </summary>
	public enum FileTypes
	{
		/// <summary>
		/// 只有含逗号、引号或换行的字段加引号
		/// </summary>
		Txt,
		/// <summary>
		/// 每个字段都加引号（淘宝助手的格式）
		/// </summary>
		Csv
	}

	/// <summary>
	/// 写 CSV 文件：按行、列（从 1 开始）放入数据，Save 时写出。
	/// </summary>
	public class CsvStreamWriter
	{
		private string m_FileName;
		private Encoding m_Encoding;
		/// <summary>
		/// One ArrayList of strings per row; row n of the file is element n-1. Rows can have
		/// different lengths.
		/// </summary>
		private ArrayList m_RowAL;
		private FileTypes m_FileType;
		private bool m_RequireSplit;
		private string m_RequireSplitList;

		public CsvStreamWriter(string fileName) : this(fileName, Encoding.GetEncoding(54936))
		{
		}

		public CsvStreamWriter(string fileName, Encoding encoding)
		{
			m_FileName = fileName;
			m_Encoding = encoding;
			m_RowAL = new ArrayList();
			m_FileType = FileTypes.Txt;
			m_RequireSplit = false;
			m_RequireSplitList = null;
		}

		/// <summary>
		/// 字段的引号方式
		/// </summary>
		public FileTypes FileType
		{
			get { return m_FileType; }
			set { m_FileType = value; }
		}

		/// <summary>
		/// 是否把字段中的换行拆成空格，使每条记录只占一行
		/// </summary>
		public bool RequireSplit
		{
			get { return m_RequireSplit; }
			set { m_RequireSplit = value; }
		}

		/// <summary>
		/// 字段中的换行改写成的分隔标记（如易趣的 $0$），使每条记录只占一行
		/// </summary>
		public string RequireSplitList
		{
			get { return m_RequireSplitList; }
			set { m_RequireSplitList = value; }
		}

		/// <summary>
		/// 第 row 行第 col 列的数据（从 1 开始）
		/// </summary>
		public string this[int row, int col]
		{
			get
			{
				// A row or column past what was stored reads as an empty string, not an error.
				if (row > m_RowAL.Count || col > ((ArrayList)m_RowAL[row - 1]).Count)
				{
					return "";
				}
				return (string)((ArrayList)m_RowAL[row - 1])[col - 1];
			}
			set
			{
				// Writing pads with empty rows and fields as needed, and null is stored as "". For
				// example, setting [3,2] = "x" on an empty writer creates rows 1 to 3, and row 3
				// becomes "", "x".
				while (m_RowAL.Count < row)
				{
					m_RowAL.Add(new ArrayList());
				}
				ArrayList nowRow = (ArrayList)m_RowAL[row - 1];
				while (nowRow.Count < col)
				{
					nowRow.Add("");
				}
				nowRow[col - 1] = value ?? "";
			}
		}

		/// <summary>
		/// 把数据表的各行从第 startRow 行起放入文件
		/// </summary>
		public void AddData(DataTable dataDT, int startRow)
		{
			for (int i = 0; i < dataDT.Rows.Count; i++)
			{
				for (int j = 0; j < dataDT.Columns.Count; j++)
				{
					// Only data rows are copied, not column names; row i of the table lands on
					// file row startRow + i.
					this[startRow + i, j + 1] = dataDT.Rows[i][j].ToString();
				}
			}
		}

		/// <summary>
		/// 写出文件
		/// </summary>
		public void Save()
		{
			string folder = Path.GetDirectoryName(m_FileName);
			if (folder != "" && !Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
			// Every line gets colCount fields, so shorter rows are padded with empty fields on
			// output.
			int colCount = 0;
			foreach (ArrayList nowRow in m_RowAL)
			{
				colCount = Math.Max(colCount, nowRow.Count);
			}
			using (StreamWriter nowWriter = new StreamWriter(m_FileName, false, m_Encoding))
			{
				for (int i = 1; i <= m_RowAL.Count; i++)
				{
					StringBuilder line = new StringBuilder();
					for (int j = 1; j <= colCount; j++)
					{
						if (j > 1)
						{
							line.Append(",");
						}
						line.Append(FormatField(this[i, j]));
					}
					// Lines always end with CR LF, whatever the platform.
					nowWriter.Write(line.ToString() + "\r\n");
				}
			}
		}

		private string FormatField(string field)
		{
			// The marker replacement runs before the space replacement. With both set, no newlines
			// remain for RequireSplit to change.
			if (m_RequireSplitList != null)
			{
				field = field.Replace("\r\n", m_RequireSplitList).Replace("\n", m_RequireSplitList).Replace("\r", m_RequireSplitList);
			}
			if (m_RequireSplit)
			{
				field = field.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
			}
			// Csv quotes every field, while Txt quotes only fields holding a comma, quote or
			// newline. Inner quotes are doubled, so a"b is written as "a""b".
			if (m_FileType == FileTypes.Csv || field.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) != -1)
			{
				return "\"" + field.Replace("\"", "\"\"") + "\"";
			}
			return field;
		}
	}
}
