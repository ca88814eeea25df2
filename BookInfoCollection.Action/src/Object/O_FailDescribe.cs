/*
 * Describes one collection failure; the constructor stamps the current time and empty strings, and
 * DataCollection fills DescribeMessage with the exception text before passing the object to the
 * handle.
 */
using System;

namespace BookInfoCollection.Action.Object
{
	/// <summary>
	/// 采集失败的描述信息。
	/// </summary>
	public class O_FailDescribe
	{
		private DateTime m_HandleTime;
		private string m_DescribeMessage;
		private string m_FailNO;
		public O_FailDescribe()
		{
			m_HandleTime = DateTime.Now;
			m_DescribeMessage = "";
			m_FailNO = "";
		}

		public DateTime HandleTime
		{
			get
			{
				return m_HandleTime;
			}
			set
			{
				m_HandleTime = value;
			}
		}

		public string DescribeMessage
		{
			get
			{
				return m_DescribeMessage;
			}
			set
			{
				m_DescribeMessage = value;
			}
		}

		public string FailNO
		{
			get
			{
				return m_FailNO;
			}
			set
			{
				m_FailNO = value;
			}
		}
	}
}
