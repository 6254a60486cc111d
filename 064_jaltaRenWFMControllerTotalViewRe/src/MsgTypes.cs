/*
 * Message kinds numbered 0 to 10 in order; MsgHeader maps each one to its upper-case keyword.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public enum MsgTypes: int
    {
        Login,
        Init,
        StatReq,
        AgtStats,
        StatAck,
        StatChg,
        BeatReq,
        HrtBeat,
        Term,
        Reject,
        EmpStats
    }
}
