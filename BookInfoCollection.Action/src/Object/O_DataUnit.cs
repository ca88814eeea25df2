/*
 * Plain holder for one data unit: a list of items, a website ID, and a data source text and value.
 * The constructor sets nothing, so ItemAL and both strings start null and WebsiteID starts at 0.
 */
using System;

namespace BookInfoCollection.Action.Object
{
	/// <summary>
	/// 数据单元。
	/// </summary>
	internal class O_DataUnit
	{
		private System.Collections.ArrayList m_ItemAL;
		private int m_WebsiteID;
		private string m_DataSourceText;
		private string m_DataSourceValue;
		public O_DataUnit()
		{
		}

		public System.Collections.ArrayList ItemAL
		{
			get
			{
				return m_ItemAL;
			}
			set
			{
				m_ItemAL = value;
			}
		}

		public int WebsiteID
		{
			get
			{
				return m_WebsiteID;
			}
			set
			{
				m_WebsiteID = value;
			}
		}

		public string DataSourceText
		{
			get
			{
				return m_DataSourceText;
			}
			set
			{
				m_DataSourceText = value;
			}
		}

		public string DataSourceValue
		{
			get
			{
				return m_DataSourceValue;
			}
			set
			{
				m_DataSourceValue = value;
			}
		}
	}
}
