/*
 * Agent status request. It serializes as a header plus an "agt" record, for example
 * "UT|STATREQ|1|agt,", and when parsing it only checks that a record follows the header.
 */
using System;


namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class AgentStatusReqMsg : MsgHeader
    {
        public AgentStatusReqMsg()
        {
            MsgType = MsgTypes.StatReq;
            RecordCount = 1;
        }

        public override string Serialize()
        {
            return string.Format("{0}{1},", base.Serialize(), "agt");
        }

        public override bool Deserialize(string msg)
        {
            if (!base.Deserialize(msg))
                return false;

            string[] records = msg.Split(',');

            // Text with no comma after the header, such as "0|STATREQ|1|x|ABCD", returns false.
            // The content of the record is never stored.
            if (records.Length <= 1)
                return false;

            string[] fields = records[1].Split('|');

            if (fields.Length < 1)
                return false;

            return true;

        }

    }
}
