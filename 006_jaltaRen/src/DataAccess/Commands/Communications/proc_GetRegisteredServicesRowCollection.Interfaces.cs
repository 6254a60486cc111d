/*
 * Defines a typed collection contract over proc_GetRegisteredServicesRow items, offering a count,
 * synchronization members, copying into an array from a start index, and a typed enumerator. A
 * list contract extends it with indexed get and set, add, insert, membership and position lookup,
 * and removal by item or by index.
 */
namespace jaltaRen.DataAccess.Commands.Communications
{
	public interface Iproc_GetRegisteredServicesRowCollection
	{
		int Count { get; }

		bool IsSynchronized { get; }

		object SyncRoot { get; }

		void CopyTo(proc_GetRegisteredServicesRow[] array, int arrayIndex);

		Iproc_GetRegisteredServicesRowEnumerator GetEnumerator();
	}

	public interface Iproc_GetRegisteredServicesRowList : Iproc_GetRegisteredServicesRowCollection
	{
		bool IsFixedSize { get; }

		bool IsReadOnly { get; }

		proc_GetRegisteredServicesRow this[int index] { get; set; }

		int Add(proc_GetRegisteredServicesRow value);

		void Clear();

		bool Contains(proc_GetRegisteredServicesRow value);

		int IndexOf(proc_GetRegisteredServicesRow value);

		void Insert(int index, proc_GetRegisteredServicesRow value);

		void Remove(proc_GetRegisteredServicesRow value);

		void RemoveAt(int index);
	}
}
