/*
 * Declares typed collection, list and enumerator contracts for SrvrMsg items. They follow the
 * non-generic ICollection, IList and IEnumerator shape, with SrvrMsg in place of object.
 */
namespace jaltaRen.RTServer
{
	#region Interfaces
	public interface ISrvrMsgCollection
	{
		int     Count { get; }
		bool    IsSynchronized { get; }
		object  SyncRoot { get; }

		void    CopyTo(jaltaRen.RTStream.SrvrMsg[] array, int arrayIndex);
		ISrvrMsgEnumerator GetEnumerator();
	}
	public interface ISrvrMsgList : ISrvrMsgCollection
	{
		bool    IsFixedSize { get; }
		bool    IsReadOnly { get; }

    jaltaRen.RTStream.SrvrMsg this[int index] { get; set; }

		/// <summary>
		/// In the IList pattern, Add returns the index at which the item was stored.
		/// </summary>
		int     Add(jaltaRen.RTStream.SrvrMsg value);
		void    Clear();
		bool    Contains(jaltaRen.RTStream.SrvrMsg value);
		int     IndexOf(jaltaRen.RTStream.SrvrMsg value);
		void    Insert(int index, jaltaRen.RTStream.SrvrMsg value);
		void    Remove(jaltaRen.RTStream.SrvrMsg value);
		void    RemoveAt(int index);
	}

	public interface ISrvrMsgEnumerator
	{
    jaltaRen.RTStream.SrvrMsg  Current { get; }
		bool    MoveNext();
		void    Reset();
	}
	#endregion

}
