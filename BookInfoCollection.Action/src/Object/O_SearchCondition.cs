/*
 * Search filter read by DataLoader. Text fields start as empty strings, and the date and both
 * prices start at Global's default values, which DataLoader treats as not set; any other value
 * adds a filter to the query.
 */
using System;

namespace BookInfoCollection.Action.Object
{
	/// <summary>
	/// 查询条件。
	/// </summary>
	public class O_SearchCondition
	{
		private string m_BookName;
		private string m_Author;
		private double m_MinPrice;
		private double m_MaxPrice;
		private string m_PressName;
		private string m_Category;
		private DateTime m_CollectionDate;
		public O_SearchCondition()
		{
			m_BookName = "";
			m_Author= "";
			m_Category = "";
			m_PressName  = "";
			// Leaving these at their defaults is what keeps DataLoader from filtering on date or
			// price; a price equal to the default value is likewise ignored.
			m_CollectionDate = Global.DefaultDateValue;
			m_MaxPrice = Global.DefaultPriceValue;
			m_MinPrice = Global.DefaultPriceValue;
		}


		public string BookName
		{
			get
			{
				return m_BookName;
			}
			set
			{
				m_BookName = value;
			}
		}

		public string Author
		{
			get
			{
				return m_Author;
			}
			set
			{
				m_Author = value;
			}
		}

		public double MinPrice
		{
			get
			{
				return m_MinPrice;
			}
			set
			{
				m_MinPrice = value;
			}
		}

		public double MaxPrice
		{
			get
			{
				return m_MaxPrice;
			}
			set
			{
				m_MaxPrice = value;
			}
		}

		public string PressName
		{
			get
			{
				return m_PressName;
			}
			set
			{
				m_PressName = value;
			}
		}

		public string Category
		{
			get
			{
				return m_Category;
			}
			set
			{
				m_Category = value;
			}
		}

		public DateTime CollectionDate
		{
			get
			{
				return m_CollectionDate;
			}
			set
			{
				m_CollectionDate = value;
			}
		}
	}
}
