/*
 * Rejection message whose single record carries a reason, a record number, a length and the
 * rejected message text.
 */
namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class RejectionMsg : MsgHeader
    {

        string m_Reason;
        int m_RecordNum;
        int m_MsgLength;
        string m_OriginalMsg;

        public string Reason
        {
            get { return m_Reason; }
            set { m_Reason = value; }
        }

        public int RecordNum
        {
            get { return m_RecordNum; }
            set { m_RecordNum = value; }
        }

        public int MsgLength
        {
            get { return m_MsgLength; }
            set { m_MsgLength = value; }
        }

        public string OriginalMsg
        {
            get { return m_OriginalMsg; }
            set { m_OriginalMsg = value; }
        }

        public RejectionMsg()
        {
            MsgType = MsgTypes.Reject;
            RecordCount = 1;
        }

        public override string Serialize()
        {
            // Writes the header and then the body, for example "UT|REJECT|1|bad|2|40|text,".
            return base.Serialize() + string.Format("{0}|{1}|{2}|{3},", Reason, RecordNum, MsgLength, OriginalMsg);
        }

        public override bool Deserialize(string msg)
        {
            if (!base.Deserialize(msg))
                return false;

            string[] records = msg.Split(',');

            if (records.Length <= 1)
                return false;

            string[] fields = records[1].Split('|');

            if (fields.Length < 4)
                return false;

            Reason = fields[0];
            // A number or length field that is not numeric throws, and MsgFactory then returns
            // null.
            RecordNum = int.Parse(fields[1]);
            MsgLength = int.Parse(fields[2]);
            OriginalMsg = fields[3];
            // The embedded message uses semicolons for commas and percent signs for pipes so it
            // does not break the record; these lines restore them, turning "0%LOGIN%1;" into
            // "0|LOGIN|1,".
            OriginalMsg = OriginalMsg.Replace(';', ',');
            OriginalMsg = OriginalMsg.Replace('%', '|');

            return true;
        }
    }
}
