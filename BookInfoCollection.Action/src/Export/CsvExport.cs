/*
 * Writes a DataTable to a CSV file through CsvStreamWriter; Export creates the writer, adds the
 * whole table and saves it in one call, and nothing is written before Export runs.
 */
using System;
using System.Data;
using DraraRia.Common.CsvLib;

namespace BookInfoCollection.Action.Export
{
	/// <summary>
	/// 将数据表导出为 CSV 文件。
	/// </summary>
	public class CsvExport
	{
		private string m_FileName;
		private DataTable m_DataSourceDT;
		public CsvExport(string fileName,DataTable dataSourceDT)
		{
			m_FileName = fileName;
			m_DataSourceDT = dataSourceDT;
		}

		public void Export()
		{
			CsvStreamWriter nowCsvStreamWriter = new CsvStreamWriter(m_FileName);
			nowCsvStreamWriter.AddData(m_DataSourceDT,1);
			nowCsvStreamWriter.Save();
		}

	}
}
