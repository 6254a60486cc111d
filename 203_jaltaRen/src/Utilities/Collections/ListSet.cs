/*
 * A DictionarySet backed by a ListDictionary, a linked list whose lookups scan every entry, suited
 * to small sets.
 */
using System.Collections;
using System.Collections.Specialized;

namespace jaltaRen.Utilities.Collections
{
	/// <summary>
	/// Summary description for ListSet.
	/// </summary>
	public class ListSet : DictionarySet
	{
		public ListSet()
		{
			this.InternalDictionary = new ListDictionary();
		}

		/// <summary>
		/// The backing store is created first through this().
		/// </summary>
		public ListSet(ICollection initialValues) : this()
		{
			this.AddAll(initialValues);
		}
	}
}
