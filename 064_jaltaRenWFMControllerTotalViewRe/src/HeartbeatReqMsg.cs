/*
 * Heartbeat request with no records, written as a header only, for example "UT|BEATREQ|0|".
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class HeartbeatReqMsg : MsgHeader
    {
        public HeartbeatReqMsg()
        {
            MsgType = MsgTypes.BeatReq;
            RecordCount = 0;
        }
    }
}
