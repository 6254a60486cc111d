/*
 * Session termination with no records, written as a header only, for example "UT|TERM|0|".
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class SessionTerminationMsg : MsgHeader
    {
        public SessionTerminationMsg()
        {
            MsgType = MsgTypes.Term;
            RecordCount = 0;
        }
    }
}
