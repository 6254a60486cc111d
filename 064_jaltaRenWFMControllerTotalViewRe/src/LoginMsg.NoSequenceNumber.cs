/*
 * Login message carrying a password. To parse, it needs a body record with at least three fields
 * and an accepted protocol letter.
 */
using System;


namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class LoginMsg : MsgHeader
    {

        public LoginMsg():base()
        {
            MsgType = MsgTypes.Login;
            RecordCount = 1;
        }

        public override string Serialize()
        {
            return base.Serialize() + Password + ",";
        }

        public override bool Deserialize(string msg)
        {
            if (!base.Deserialize(msg))
                return false;

            string[] records = msg.Split(',');

            if (records.Length <= 1)
                return false;

            string[] fields = records[1].Split('|');

            if (fields.Length < 3)
                return false;

            // The password is the first field of the record after the header.
            Password = fields[0];

            // DeviceProtocol reads the fourth character of header field four. A shorter DeviceType
            // throws here, and MsgFactory then returns null.
            if (DeviceProtocol != "I" && DeviceProtocol != "N" && DeviceProtocol != "B" && DeviceProtocol != "K")
                return false;

            return true;
        }
    }
}
