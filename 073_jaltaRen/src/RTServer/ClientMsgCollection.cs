/*
 * Declares typed collection, list and enumerator contracts for ClientMsg items. They follow the
 * shape of the non-generic ICollection, IList and IEnumerator, with ClientMsg in place of object.
 */
namespace jaltaRen.RTServer
{
	#region Interfaces
	public interface IClientMsgCollection
	{
		int     Count { get; }
		bool    IsSynchronized { get; }
		object  SyncRoot { get; }

		void    CopyTo(jaltaRen.RTStream.ClientMsg[] array, int arrayIndex);
		IClientMsgEnumerator GetEnumerator();
	}
	public interface IClientMsgList : IClientMsgCollection
	{
		bool    IsFixedSize { get; }
		bool    IsReadOnly { get; }

    jaltaRen.RTStream.ClientMsg this[int index] { get; set; }

		/// <summary>
		/// In the IList pattern, Add returns the index at which the item was stored.
		/// </summary>
		int     Add(jaltaRen.RTStream.ClientMsg value);
		void    Clear();
		bool    Contains(jaltaRen.RTStream.ClientMsg value);
		int     IndexOf(jaltaRen.RTStream.ClientMsg value);
		void    Insert(int index, jaltaRen.RTStream.ClientMsg value);
		void    Remove(jaltaRen.RTStream.ClientMsg value);
		void    RemoveAt(int index);
	}

	public interface IClientMsgEnumerator
	{
    jaltaRen.RTStream.ClientMsg  Current { get; }
		bool    MoveNext();
		void    Reset();
	}
	#endregion

}
