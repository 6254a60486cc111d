// Written after the proc_GetRegisteredServicesRow interfaces: the typed list, collection and enumerator that usp_SelecttblSubscriptionsRowCollection implements.
namespace jaltaRen.DataAccess.Commands.Communications
{
	public interface Iusp_SelecttblSubscriptionsRowCollection
	{
		int Count { get; }

		bool IsSynchronized { get; }

		object SyncRoot { get; }

		void CopyTo(usp_SelecttblSubscriptionsRow[] array, int arrayIndex);

		Iusp_SelecttblSubscriptionsRowEnumerator GetEnumerator();
	}

	/// <summary>
	/// This adds the IList-style mutators; Add returns the index of the new row.
	/// </summary>
	public interface Iusp_SelecttblSubscriptionsRowList : Iusp_SelecttblSubscriptionsRowCollection
	{
		bool IsFixedSize { get; }

		bool IsReadOnly { get; }

		/// <summary>
		/// The indexer is read-write, so a fixed-size list can still replace rows in place.
		/// </summary>
		usp_SelecttblSubscriptionsRow this[int index] { get; set; }

		int Add(usp_SelecttblSubscriptionsRow value);

		void Clear();

		bool Contains(usp_SelecttblSubscriptionsRow value);

		int IndexOf(usp_SelecttblSubscriptionsRow value);

		void Insert(int index, usp_SelecttblSubscriptionsRow value);

		void Remove(usp_SelecttblSubscriptionsRow value);

		void RemoveAt(int index);
	}
	public interface Iusp_SelecttblSubscriptionsRowEnumerator
	{
		usp_SelecttblSubscriptionsRow Current { get; }

		bool MoveNext();

		void Reset();
	}
}
