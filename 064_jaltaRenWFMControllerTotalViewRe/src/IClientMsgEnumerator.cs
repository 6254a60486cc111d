/*
 * Typed enumerator contract that yields MsgHeader items through MoveNext, Current and Reset.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public interface IClientMsgEnumerator
    {
        MsgHeader Current { get; }
        bool MoveNext();
        void Reset();
    }
}
