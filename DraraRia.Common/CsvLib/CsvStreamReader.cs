/*
 * Loads a comma-separated text file into a DataSet holding one DataTable named after the file.
 * GetDataFromCSV reads the whole file into one string. ParseRecords splits it into records of
 * string fields, honouring quotes. The first record then names the columns, and each later record
 * becomes a row.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;

namespace DraraRia.Common.CsvLib
{
	/// <summary>
	/// 读 CSV 文件：第一行是列名，其余各行是数据（GB18030，有 BOM 时按 BOM）。
	/// </summary>
	public class CsvStreamReader
	{
		/// <summary>
		/// 读取目录下的 CSV 文件，返回只有一个表的数据集
		/// </summary>
		public static DataSet GetDataFromCSV(string folder, string fileName)
		{
			string text;
			// Code page 54936 is GB18030; the true flag lets a byte order mark override it.
			using (StreamReader nowReader = new StreamReader(Path.Combine(folder, fileName), Encoding.GetEncoding(54936), true))
			{
				text = nowReader.ReadToEnd();
			}
			ArrayList records = ParseRecords(text);
			DataTable dataDT = new DataTable(Path.GetFileNameWithoutExtension(fileName));
			for (int i = 0; i < records.Count; i++)
			{
				ArrayList fields = (ArrayList)records[i];
				// Columns grow to fit the widest record, so a data row longer than the header adds
				// columns. Empty or repeated header names, and columns added for data rows, get
				// the DataTable's default names. For example, header "a,a" and row "1,2,3" give
				// "a" plus two default-named columns.
				while (dataDT.Columns.Count < fields.Count)
				{
					string name = i == 0 ? (string)fields[dataDT.Columns.Count] : "";
					if (name == "" || dataDT.Columns.Contains(name))
					{
						dataDT.Columns.Add();
					}
					else
					{
						dataDT.Columns.Add(name);
					}
				}
				if (i > 0)
				{
					// A row shorter than the column count leaves its remaining columns at their
					// default values.
					dataDT.Rows.Add(fields.ToArray());
				}
			}
			DataSet result = new DataSet();
			result.Tables.Add(dataDT);
			return result;
		}

		/// <summary>
		/// 把文字拆成记录，引号中的逗号、引号("")和换行属于字段
		/// </summary>
		private static ArrayList ParseRecords(string text)
		{
			ArrayList records = new ArrayList();
			ArrayList fields = new ArrayList();
			StringBuilder field = new StringBuilder();
			bool inQuote = false;
			// Outside quotes, a quote anywhere starts quoting, even in the middle of a field; the
			// quote characters themselves are not kept.
			for (int i = 0; i < text.Length; i++)
			{
				char nowChar = text[i];
				if (inQuote)
				{
					if (nowChar != '"')
					{
						field.Append(nowChar);
					}
					else if (i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append('"');
						i++;
					}
					else
					{
						inQuote = false;
					}
				}
				else if (nowChar == '"')
				{
					inQuote = true;
				}
				else if (nowChar == ',')
				{
					fields.Add(field.ToString());
					field.Length = 0;
				}
				else if (nowChar == '\r' || nowChar == '\n')
				{
					// CR LF counts as a single break, and a lone CR or LF also ends the record. A
					// blank line therefore gives a record with one empty field.
					if (nowChar == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					{
						i++;
					}
					fields.Add(field.ToString());
					field.Length = 0;
					records.Add(fields);
					fields = new ArrayList();
				}
				else
				{
					field.Append(nowChar);
				}
			}
			// This keeps a last record that has no newline after it. A trailing newline adds no
			// empty record.
			if (field.Length > 0 || fields.Count > 0)
			{
				fields.Add(field.ToString());
				records.Add(fields);
			}
			return records;
		}
	}
}
