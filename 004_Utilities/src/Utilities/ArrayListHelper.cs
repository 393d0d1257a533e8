using System.Collections;


namespace Utilities
{
	/// <summary> 
	/// Encapsulates the creation of an ArrayList which is frequently used in the simple array classes.
	/// </summary>
	public class ArrayListHelper
	{
		public ArrayListHelper()
		{
		}

		/// <summary>
		/// Pre-fills the list with entries null slots, so indexes 0 .. entries-1 can be assigned at
		/// once instead of added.
		/// </summary>
		public static ArrayList MakeArrayList(int entries)
		{
			ArrayList al = new ArrayList(entries);
			for (int i = 1; i <= entries; i++)
			{
				int ix = al.Add(null);
			}
			return al;
		}
	}
}
