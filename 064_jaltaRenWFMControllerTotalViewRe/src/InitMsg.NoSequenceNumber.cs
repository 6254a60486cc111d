/*
 * Initialization message whose body is the heartbeat interval; an interval of 30 serializes as
 * "UT|INIT|0|30,".
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class InitMsg : MsgHeader
    {
        protected int m_HeartBeatInterval;

        public InitMsg(int heartBeatInterval)
            : base()
        {
            MsgType = MsgTypes.Init;
            RecordCount = 0;
            // MsgFactory passes its own interval here, and the parsing code shown never sets it
            // from the text.
            m_HeartBeatInterval = heartBeatInterval;
        }

        public override string Serialize()
        {
            return base.Serialize() + m_HeartBeatInterval.ToString() + ",";
        }
    }
}
