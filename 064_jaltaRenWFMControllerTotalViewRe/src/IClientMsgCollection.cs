/*
 * Collection contract over MsgHeader messages: a count, synchronization members, copying into an
 * array, and a typed enumerator.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public interface IClientMsgCollection
    {
        int Count { get; }
        bool IsSynchronized { get; }
        object SyncRoot { get; }
        void CopyTo(MsgHeader[] array, int arrayIndex);
        IClientMsgEnumerator GetEnumerator();
    }
}
