/*
 * Writes collected data units to a CSV file under Global.DataPath. The FileName setter opens the
 * writer that Save later fills and saves.
 */
using System;
using System.Collections;
using BookInfoCollection.Action.Object;
using DraraRia.Common.CsvLib;

namespace BookInfoCollection.Action.Storage
{
	/// <summary>
	/// 存储为CSV的数据
	/// </summary>
	public class CsvDataStorage:DataStorage
	{
		string m_FileName;
		CsvStreamWriter m_NowCsvStreamWriter;

		public CsvDataStorage(ArrayList dataUnitAL):base(dataUnitAL)
		{
		}
		
		public string FileName
		{
			set
			{
				m_FileName = Global.DataPath + "\\"+value;
				// Save relies on this writer, so FileName must be set first, or Save throws
				// NullReferenceException.
				m_NowCsvStreamWriter = new CsvStreamWriter(m_FileName);
			}
			
			get{return m_FileName;}
		}

		public override void Save(string storageName)
		{
            // The writer keeps the path given to FileName; this assignment does not change where
            // data goes.
            m_FileName = storageName;
			for(int i=0;i<m_DataUnitAL.Count;i++)
			{
				// Each element must be an ArrayList of O_CollectionItem, or the casts throw
				// InvalidCastException.
				ArrayList dataUnit = (ArrayList)m_DataUnitAL[i];
				for(int n=0;n<dataUnit.Count;n++)
				{
					O_CollectionItem dataItem = (O_CollectionItem)dataUnit[n];
                    if (i == 0)
                    {
                        // Only the first unit supplies labels, at first index 1; unit i's values
                        // go to i+2. For example, two units of three items fill [1,1..3] with
                        // texts and [2,1..3] and [3,1..3] with values.
                        m_NowCsvStreamWriter[1, n + 1] = dataItem.Text;
                    }

					m_NowCsvStreamWriter[i+2,n+1] =  Convert.ToString(dataItem.Value);
				}
			}
			m_NowCsvStreamWriter.Save();
		}
	}
}
