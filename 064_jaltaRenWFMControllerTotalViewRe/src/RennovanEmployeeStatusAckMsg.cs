/*
 * Employee status acknowledgement with a record count of one. It inherits the header-only
 * Serialize and Deserialize (for example "UT|STATACK|1|"), so MsgNumber and RecordTotal are not
 * put in the text.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class RennovanEmployeeStatusAckMsg : MsgHeader
    {
        int m_MsgNumber;
        int m_RecordTotal;

        public int MsgNumber
        {
            get { return m_MsgNumber; }
            set { m_MsgNumber = value; }
        }

        public int RecordTotal
        {
            get { return m_RecordTotal; }
            set { m_RecordTotal = value; }
        }

        public RennovanEmployeeStatusAckMsg()
        {
            MsgType = MsgTypes.StatAck;
            RecordCount = 1;
        }
    }
}
