/*
 * Holds one category's address, short text, full text and ID as plain read-write properties with
 * no checks.
 */
using System;

namespace BookInfoCollection.Action.Object
{
	/// <summary>
	/// 目录信息：url  Text  FullText  ID
	/// </summary>
	public class O_Category
	{
		private string m_Url;
		private string m_Text;
		private string m_FullText;
		private string m_ID;

		/// <summary>
		/// Url, Text and ID start as empty strings, but FullText is left null until it is assigned.
		/// </summary>
		public O_Category()
		{
			m_Url = "";
			m_Text = "";
			m_ID = "";
		}

		/// <summary>
		/// 地址
		/// </summary>
		public string Url
		{
			get
			{
				return m_Url;
			}
			set
			{
				m_Url = value;
			}
		}

		/// <summary>
		/// 简略控制
		/// </summary>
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

		/// <summary>
		/// 全称控制
		/// </summary>
		public string FullText
		{
			get
			{
				return m_FullText;
			}
			set
			{
				m_FullText = value;
			}
		}

		public string ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
			}
		}
	}
}
