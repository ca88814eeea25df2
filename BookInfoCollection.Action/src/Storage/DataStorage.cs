/*
 * Base for the storage formats; it holds the shared list of data units that subclasses write out.
 */
using System;
using System.Collections;

namespace BookInfoCollection.Action.Storage
{
	/// <summary>
	///所有Storage的基类
	/// </summary>
	public class DataStorage
	{
		protected ArrayList m_DataUnitAL;

		public DataStorage(ArrayList dataUnitAL)
		{
			m_DataUnitAL = dataUnitAL;
		}

		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="storageName">保存的名字</param>
        public virtual void Save(string storageName){}

        public virtual void Save(string storageName,object tagObject) { }

	}
}
