/*
 * Declares read-only properties for a software name, sales link, official name and link, and
 * service email.
 */
namespace BookInfoCollection.Action
{
	using System;

	/// <summary>
	/// OEMSoft 的摘要说明。
	/// </summary>
	public interface OEMSoft
	{
		string SoftName
		{
			get;
		}
		string SoftSellUrl
		{
			get;
		}
		string OfficialName
		{
			get;
		}
		string OfficialUrl
		{
			get;
		}
		string ServiceEmail
		{
			get;
		}
	}
}
