/*
 * Base for every protocol message: it holds the shared header fields, writes them as
 * pipe-separated text and parses them back. Subclasses set MsgType and RecordCount in their
 * constructors, call base.Serialize and append their own comma-terminated records. When parsing,
 * they call base.Deserialize first and then read the record after the first comma. GetMessageType
 * and the keyword switch in Deserialize are the two directions of one keyword table. Login parsing
 * also writes a multimedia flag into the shared RegistryManager, which MsgFactory reads to choose
 * message variants.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WFM.Controller.Common;

namespace jaltaRen.WFM.Controller.TotalView.RealTime
{
    public class MsgHeader
    {
        #region (+) Fields

        private TimeOrientation m_TimeType;
        private string m_DeviceType;
        private string m_DeviceId;
        private string m_Password;
        /// <summary>
        /// Starts at 2. When a Rennovan login has seven or more pipe fields, TryParse overwrites
        /// it, and a failed parse leaves 0.
        /// </summary>
        public int apx_data_multimedia_enable = 2;

        #endregion (-) Fields

        #region (+) Constructor

        public MsgHeader() { }

        #endregion (-) Constructor

        #region (+) Properties

        public MsgTypes MsgType { get; set; }

        /// <summary>
        /// Written as the third header field. Download messages set it from the size of their list
        /// at serialize time.
        /// </summary>
        public int RecordCount { get; set; }

        public TimeOrientation TimeType
        {
            get { return m_TimeType; }
            set { m_TimeType = value; }
        }

        public string DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }
        public string DeviceProtocol
        {
            // Returns the fourth character of DeviceType; a null DeviceType or one shorter than
            // four characters throws.
            get { return m_DeviceType[3].ToString(); }
            set
            {
                // Pads DeviceType to three characters and puts value at index 3, keeping anything
                // after that index. For example, "ABCDEF" with "N" becomes "ABCNEF", and null with
                // "N" becomes three spaces followed by "N".
                string deviceType = (m_DeviceType ?? "").PadRight(3);
                m_DeviceType = deviceType.Substring(0, 3) + value + (deviceType.Length > 4 ? deviceType.Substring(4) : "");
            }
        }

        public string DeviceId
        {
            get { return m_DeviceId; }
            set { m_DeviceId = value; }
        }

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        #endregion (-) Properties

        #region (+) Methods

        /// <summary>
        /// Writes TimeType by its enum name, then the keyword and the count, each followed by a
        /// pipe; a new login message gives "UT|LOGIN|1|".
        /// </summary>
        public virtual string Serialize()
        {
            string serializedMsg = "";

            serializedMsg = m_TimeType.ToString();
            serializedMsg += "|";
            serializedMsg += GetMessageType();
            serializedMsg += "|";
            serializedMsg += RecordCount.ToString();
            serializedMsg += "|";

            return serializedMsg;
        }

        /// <summary>
        /// Writes the same header plus time and two-digit-year date fields taken from the shifted
        /// value. For example, 14:05:09 on 7 March 2024 is shifted to 3924 and written as
        /// "140509|030724|".
        /// </summary>
        public virtual string Serialize(DateTime timeOrientation)
        {
            // Get the GMT timestamp for supplied time
            // add 1900 Yrs to acheive epoch of 1970
            DateTime timeStamp = timeOrientation.AddYears(1900);

            string serializedMsg = "";

            serializedMsg = m_TimeType.ToString();
            serializedMsg += "|";
            serializedMsg += GetMessageType();
            serializedMsg += "|";
            serializedMsg += RecordCount.ToString();
            serializedMsg += "|";
            serializedMsg += timeStamp.ToString("HHmmss");
            serializedMsg += "|";
            serializedMsg += timeStamp.ToString("MMddyy");
            serializedMsg += "|";

            return serializedMsg;
        }

        /// <summary>
        /// Each MsgTypes value maps to its keyword; a number outside the enum gives an empty
        /// keyword.
        /// </summary>
        protected string GetMessageType()
        {
            string msgType = "";

            switch (MsgType)
            {
                case MsgTypes.AgtStats:
                    msgType = "AGTSTATS";
                    break;
                case MsgTypes.BeatReq:
                    msgType = "BEATREQ";
                    break;
                case MsgTypes.HrtBeat:
                    msgType = "HRTBEAT";
                    break;
                case MsgTypes.Init:
                    msgType = "INIT";
                    break;
                case MsgTypes.Login:
                    msgType = "LOGIN";
                    break;
                case MsgTypes.Reject:
                    msgType = "REJECT";
                    break;
                case MsgTypes.StatAck:
                    msgType = "STATACK";
                    break;
                case MsgTypes.StatChg:
                    msgType = "STATCHG";
                    break;
                case MsgTypes.StatReq:
                    msgType = "STATREQ";
                    break;
                case MsgTypes.Term:
                    msgType = "TERM";
                    break;
                case MsgTypes.EmpStats:
                    msgType = "EMPSTATS";
                    break;
            }

            return msgType;
        }

        public virtual bool Deserialize(string msg)
        {
            //During initial login request, registry is not properly set.
            //So handling this case separately by setting the registry right away in the login messages itself
            if (GetType().Equals(typeof(LoginMsg)))
            {
                // For a Rennovan login the multimedia flag is read from the seventh pipe field of
                // the raw text. It is set in the registry before the factory picks message
                // variants for later traffic.
                RegistryManager rm = RegistryManager.GetInstance();

                // For any other registry type, both the field and the registry flag are left
                // unchanged.
                if (rm.Type == "Rennovan")
                {
                    // This splits the whole message, records included, so the field index spans
                    // across commas. With fewer than seven fields the flag is left as it is.
                    string[] loginParams = msg.Split('|');
                    //if the message is Login Message, it follows a different format in WFMO 6.x hence changing the positions as follows
                    if (loginParams.Length > 6 && Int32.TryParse(loginParams[6], out apx_data_multimedia_enable))
                    {
                        // A parsed 2 gives "Y"; any other number, such as 0 or 1, gives "N".
                        rm.Rennovan_Include_Multimedia = (apx_data_multimedia_enable == 2 ? "Y" : "N");
                    }
                    
                }
            }

            // The registry step above runs even when the header check below fails.
            string[] records = msg.Split(',');
            string[] fields = records[0].Split('|');

            // Ignore messages lacking adequate param count
            if (fields.Length < 5)
            {
                return false;
            }

            // Field 0 must be an integer. Text that is not a number throws, while any integer,
            // even one outside 0 to 2, is cast without error.
            TimeType = (TimeOrientation)int.Parse(fields[0], System.Globalization.CultureInfo.InvariantCulture);

            switch (fields[1].ToUpper())
            {
                case "AGTSTATS":
                    MsgType = MsgTypes.AgtStats;
                    break;
                case "BEATREQ":
                    MsgType = MsgTypes.BeatReq;
                    break;
                case "HRTBEAT":
                    MsgType = MsgTypes.HrtBeat;
                    break;
                case "INIT":
                    MsgType = MsgTypes.Init;
                    break;
                case "LOGIN":
                    MsgType = MsgTypes.Login;
                    break;
                case "REJECT":
                    MsgType = MsgTypes.Reject;
                    break;
                case "STATACK":
                    MsgType = MsgTypes.StatAck;
                    break;
                case "STATCHG":
                    MsgType = MsgTypes.StatChg;
                    break;
                case "STATREQ":
                    MsgType = MsgTypes.StatReq;
                    break;
                case "TERM":
                    MsgType = MsgTypes.Term;
                    break;
                case "EMPSTATS":
                    MsgType = MsgTypes.EmpStats;
                    break;
                default:
                    // The message logs the unknown type name.
                    Logger.Log(Level.Critical, "Bad Header Type " + fields[1]);
                    return false;
            }

            // A count that is not a number throws, and MsgFactory catches it. Field 3 is skipped
            // and field 4 becomes DeviceType, so "0|LOGIN|1|x|ABCN" gives a count of 1 and
            // DeviceType "ABCN".
            RecordCount = int.Parse(fields[2]);
            //Ignore msg.Param(3-HMMDDYY) 
            DeviceType = fields[4];

            return true;
        }

        #endregion (-) Methods
    }
}
