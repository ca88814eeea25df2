/*
 * Declares an empty class that has only a parameterless constructor.
 */
namespace BookInfoCollection.JoyoRank
{
	public class Class1
	{
		public Class1()
		{
		}
	}
}
