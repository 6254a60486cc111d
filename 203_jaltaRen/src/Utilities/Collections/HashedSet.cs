/*
 * A DictionarySet whose InternalDictionary is a Hashtable.
 */
using System.Collections;

namespace jaltaRen.Utilities.Collections
{
	/// <summary>
	/// Summary description for HashedSet.
	/// </summary>
	public class HashedSet : DictionarySet
	{
		public HashedSet()
		{
			this.InternalDictionary = new Hashtable();
		}

		/// <summary>
		/// Chaining to this() ensures the Hashtable exists before AddAll runs.
		/// </summary>
		public HashedSet(ICollection initialValues) : this()
		{
			this.AddAll(initialValues);
		}
	}
}
