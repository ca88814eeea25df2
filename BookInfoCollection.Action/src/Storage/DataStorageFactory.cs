/*
 * Chooses the concrete DataStorage for a DataStorageType and passes it the shared data-unit list.
 */
using System;

using System.Collections;
using BookInfoCollection.Action.Object;

namespace BookInfoCollection.Action.Storage
{
	/// <summary>
	///存储方式创建工厂
	/// </summary>
	public class DataStorageFactory
	{
        DataStorageType m_NowDataStorageType;
		ArrayList m_DataUnitAL;

		public DataStorageFactory(DataStorageType  nowDataStorageType ,ArrayList dataUnitAL)
		{
            m_NowDataStorageType = nowDataStorageType;
			m_DataUnitAL = dataUnitAL;
		}


		/// <summary>
		/// 得到一个存储方式的接口
		/// </summary>
		/// <returns></returns>
		public DataStorage GetDataStorageInterface()
		{
			// Only Csv and Access are mapped; any other type returns null, so callers must check
			// the result before calling Save.
			switch(m_NowDataStorageType)
			{
				case DataStorageType.Csv :
					return new CsvDataStorage(m_DataUnitAL);

                case DataStorageType.Access:
                return new AccessDataStorage(m_DataUnitAL);
			}
			return null;
		}
	}
}
