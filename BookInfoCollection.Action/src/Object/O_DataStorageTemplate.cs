/*
 * Plain holder for a storage name, a storage type and a list of data units; no member has a
 * default, so DataUnitAL is null until it is assigned.
 */
using System;

namespace BookInfoCollection.Action.Object
{
	/// <summary>
	/// 数据存储模板。
	/// </summary>
	public class O_DataStorageTemplate
	{

		private System.Collections.ArrayList m_DataUnitAL;
		private DataStorageType m_NowDataStorageType;
		private string m_StorageName;
		public O_DataStorageTemplate()
		{
		}
		public System.Collections.ArrayList DataUnitAL
		{
			get
			{
				return m_DataUnitAL;
			}
			set
			{
				m_DataUnitAL = value;
			}
		}
		public DataStorageType NowDataStorageType
		{
			get
			{
				return m_NowDataStorageType;
			}
			set
			{
				m_NowDataStorageType = value;
			}
		}
		public string StorageName
		{
			get
			{
				return m_StorageName;
			}
			set
			{
				m_StorageName = value;
			}
		}
	}
}
