using System.Collections;

namespace jaltaRen.CCS.Common.Accrual
{
	#region Interface: ITimeOffTypeRowCollection
	/// <summary>
	/// Strongly-typed collection of Row type objects
	/// </summary>
	public interface ITimeOffTypeRowCollection
	{
		/// <summary>
		/// Get the number of items in the collection
		/// </summary>
		int Count { get; }
		/// <summary>
		/// Copies into the array starting at arrayIndex, so the array must have room for Count
		/// items from that position.
		/// </summary>
		void CopyTo(TimeOffTypeRow[] array, int arrayIndex);
		bool IsSynchronized { get; }
		object SyncRoot { get; }

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>A Row type child class IEnumerator</returns>
		ITimeOffTypeRowEnumerator GetEnumerator();
	}
	#endregion

	#region Interface: ITimeOffTypeRowList
	/// <summary>
	/// Strongly-typed list of Row type objects
	/// </summary>
	public interface ITimeOffTypeRowList: ITimeOffTypeRowCollection 
	{
		bool IsFixedSize{ get; }
		bool IsReadOnly{ get; }

		/// <summary>
		/// Typed indexer, so callers read and write TimeOffTypeRow without a cast.
		/// </summary>
		TimeOffTypeRow this[int index] {get; set;}

		/// <summary>
		/// Returns the index of the new item; Execute fills the collection in reader order through
		/// this.
		/// </summary>
		int Add(TimeOffTypeRow value);
		void Clear();
		bool Contains(TimeOffTypeRow value);
		int IndexOf(TimeOffTypeRow value);
		void Insert(int index, TimeOffTypeRow value);
		void Remove(TimeOffTypeRow value);
		void RemoveAt(int index);
	}
	#endregion

	#region Interface: ITimeOffTypeRowEnumerator
	/// <summary>
	/// Strongly-typed enumerator of Row type objects
	/// </summary>
	public interface ITimeOffTypeRowEnumerator
	{
		/// <summary>
		/// Must be called before Current is first read; it returns false once the end has been
		/// passed.
		/// </summary>
		bool MoveNext();
		TimeOffTypeRow Current {get;}
		void Reset();
	}
	#endregion
}
