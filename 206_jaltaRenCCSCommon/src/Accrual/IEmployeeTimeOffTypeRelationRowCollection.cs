using System.Collections;

namespace jaltaRen.CCS.Common.Accrual
{
	#region Interface: IEmployeeTimeOffTypeRelationRowCollection
	/// <summary>
	/// Strongly-typed collection of Row type objects
	/// </summary>
	public interface IEmployeeTimeOffTypeRelationRowCollection
	{
		/// <summary>
		/// Get the number of items in the collection
		/// </summary>
		int Count { get; }
		/// <summary>
		/// Copies into the array starting at arrayIndex, so the array must have room for Count
		/// items from that position.
		/// </summary>
		void CopyTo(EmployeeTimeOffTypeRelationRow[] array, int arrayIndex);
		bool IsSynchronized { get; }
		/// <summary>
		/// Object to lock on when reading the collection from several threads.
		/// </summary>
		object SyncRoot { get; }

		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
		/// <returns>A Row type child class IEnumerator</returns>
		IEmployeeTimeOffTypeRelationRowEnumerator GetEnumerator();
	}
	#endregion

	#region Interface: IEmployeeTimeOffTypeRelationRowList
	/// <summary>
	/// Strongly-typed list of Row type objects
	/// </summary>
	public interface IEmployeeTimeOffTypeRelationRowList: IEmployeeTimeOffTypeRelationRowCollection 
	{
		bool IsFixedSize{ get; }
		bool IsReadOnly{ get; }

		/// <summary>
		/// Typed indexer, so callers read and write EmployeeTimeOffTypeRelationRow without a cast.
		/// </summary>
		EmployeeTimeOffTypeRelationRow this[int index] {get; set;}

		/// <summary>
		/// Returns the index at which the item was placed.
		/// </summary>
		int Add(EmployeeTimeOffTypeRelationRow value);
		void Clear();
		bool Contains(EmployeeTimeOffTypeRelationRow value);
		int IndexOf(EmployeeTimeOffTypeRelationRow value);
		void Insert(int index, EmployeeTimeOffTypeRelationRow value);
		void Remove(EmployeeTimeOffTypeRelationRow value);
		void RemoveAt(int index);
	}
	#endregion

	#region Interface: IEmployeeTimeOffTypeRelationRowEnumerator
	/// <summary>
	/// Strongly-typed enumerator of Row type objects
	/// </summary>
	public interface IEmployeeTimeOffTypeRelationRowEnumerator
	{
		/// <summary>
		/// Must be called before Current is first read; it returns false once the end has been
		/// passed.
		/// </summary>
		bool MoveNext();
		EmployeeTimeOffTypeRelationRow Current {get;}
		void Reset();
	}
	#endregion
}
