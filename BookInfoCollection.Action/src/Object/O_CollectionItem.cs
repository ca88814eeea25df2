/*
 * One extracted field of a record: Name is the template item name, RealValue the raw
 * regular-expression capture, and Value the form with prefix and suffix added, as filled in by
 * DataCollection.
 */
using System;

namespace BookInfoCollection.Action.Object
{
	/// <summary>
	/// 采集到的一项数据。
	/// </summary>
	public class O_CollectionItem
	{
		private string m_Name;
		private string m_Text;
		/// <summary>
		/// Value and RealValue are typed object; callers convert them with ToString.
		/// </summary>
		private object m_Value;
		private object m_RealValue;
		private bool m_RequireSave;
		/// <summary>
		/// Static and therefore shared by every instance; DataCollection.Collection overwrites it
		/// with the template's CategoryText at the start of each crawl.
		/// </summary>
		public static string CategoryText;

		public O_CollectionItem()
		{
		}
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		public string Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				m_Text = value;
			}
		}
		public object Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				m_Value = value;
			}
		}
		public object RealValue
		{
			get
			{
				return m_RealValue;
			}
			set
			{
				m_RealValue = value;
			}
		}
		/// <summary>
		/// 是否要保存。
		/// </summary>
		public bool RequireSave
		{
			get
			{
				return m_RequireSave;
			}
			set
			{
				m_RequireSave = value;
			}
		}
	}
}
