/*
 * Defines a typed collection contract over proc_GetSubscribersForEventRow items, offering a count,
 * synchronization members, copying into an array from a start index, and a typed enumerator. A
 * list contract extends it with indexed get and set, add, insert, membership and position lookup,
 * and removal by item or by index.
 */
namespace jaltaRen.DataAccess.Commands.Communications
{
	public interface Iproc_GetSubscribersForEventRowCollection
	{
		int Count { get; }

		bool IsSynchronized { get; }

		object SyncRoot { get; }

		void CopyTo(proc_GetSubscribersForEventRow[] array, int arrayIndex);

		Iproc_GetSubscribersForEventRowEnumerator GetEnumerator();
	}

	public interface Iproc_GetSubscribersForEventRowList : Iproc_GetSubscribersForEventRowCollection
	{
		bool IsFixedSize { get; }

		bool IsReadOnly { get; }

		proc_GetSubscribersForEventRow this[int index] { get; set; }

		int Add(proc_GetSubscribersForEventRow value);

		void Clear();

		bool Contains(proc_GetSubscribersForEventRow value);

		int IndexOf(proc_GetSubscribersForEventRow value);

		void Insert(int index, proc_GetSubscribersForEventRow value);

		void Remove(proc_GetSubscribersForEventRow value);

		void RemoveAt(int index);
	}
}
