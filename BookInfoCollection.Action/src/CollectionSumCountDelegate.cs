namespace BookInfoCollection.Action
{
	using System;

	/// <summary>
	/// CollectionSumCountDelegate 的摘要说明。
	/// </summary>
	public delegate int CollectionSumCountDelegate(string url);
}
