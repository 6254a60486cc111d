/*
 * A DictionarySet backed by a SortedList, which keeps entries ordered and needs comparable keys.
 */
using System.Collections;

namespace jaltaRen.Utilities.Collections
{
	/// <summary>
	/// Summary description for SortedSet.
	/// </summary>
	public class SortedSet : DictionarySet
	{
		public SortedSet()
		{
			this.InternalDictionary = new SortedList();
		}

		/// <summary>
		/// The SortedList exists before AddAll runs.
		/// </summary>
		public SortedSet(ICollection initialValues) : this()
		{
			this.AddAll(initialValues);
		}
	}
}
