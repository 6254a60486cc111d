/*
 * Heartbeat reply with no records, written as a header only, for example "UT|HRTBEAT|0|".
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class HeartbeatResponseMsg : MsgHeader
    {
        public HeartbeatResponseMsg()
        {
            MsgType = MsgTypes.HrtBeat;
            RecordCount = 0;
        }
    }
}
