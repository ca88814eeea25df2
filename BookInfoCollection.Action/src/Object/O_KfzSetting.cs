/*
 * Holds a set of export settings whose defaults are set in the constructor: discount 1.0, at most
 * 80 records per file, book type "1", stock "10" and a fixed title prefix. The properties only
 * store values and do no checks, and BookType and Stock are kept as strings rather than numbers.
 */
namespace BookInfoCollection.Action.Object {

	/// <summary>
	/// Kfz Setting
	/// </summary>
	public class O_KfzSetting {

		private double m_Discount;
		private int m_FileMaxRecordCount;
		private string m_BookType; // BookType 1-Common
		private string m_BookPrefix;
		private string m_Stock; // Stock default 10
		
		public O_KfzSetting() {
			m_Discount = 1.0;
			m_FileMaxRecordCount = 80;
			m_BookType = "1";
			m_Stock = "10";
			m_BookPrefix = "[正版]";
		}

		public double Discount {
			set { m_Discount = value; }
			get { return m_Discount; }
		}

		public int FileMaxRecordCount {
			set { m_FileMaxRecordCount = value; }
			get { return this.m_FileMaxRecordCount; }
		}

		public string BookType {
			set { m_BookType = value; }
			get { return m_BookType; }
		}

		public string BookPrefix {
			set { m_BookPrefix = value; }
			get { return m_BookPrefix; }
		}

		public string Stock {
			set { m_Stock = value; }
			get { return m_Stock; }
		}

	}
}
