/*
 * A DictionarySet backed by a HybridDictionary, which stays a list while small and becomes a
 * hashtable as it grows.
 */
using System.Collections;
using System.Collections.Specialized;

namespace jaltaRen.Utilities.Collections
{
	/// <summary>
	/// Summary description for HybridSet.
	/// </summary>
	public class HybridSet : DictionarySet
	{
		public HybridSet()
		{
			this.InternalDictionary = new HybridDictionary();
		}

		/// <summary>
		/// The backing store is created first through this().
		/// </summary>
		public HybridSet(ICollection initialValues) : this()
		{
			this.AddAll(initialValues);
		}
	}
}
