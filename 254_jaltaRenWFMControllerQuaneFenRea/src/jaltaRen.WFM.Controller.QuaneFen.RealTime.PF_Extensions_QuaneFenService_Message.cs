/*
 * Builds one outgoing text line for the socket client. The local time is captured once, at
 * construction. It is rendered as a compact year-month-day-hour-minute-second timestamp, followed
 * by the numeric function code and, for agent events, the two agent fields. All fields are
 * comma-separated and the line ends with Environment.NewLine. MessageDate exposes the captured
 * time so the collector can drop queued messages by age. Because the timestamp is fixed at
 * construction, a message replayed later still carries the time it was created.
 */
using System;

namespace jaltaRen.WFM.Controller.QuaneFen.RealTime
{
    internal class PF_Extensions_QuaneFenService_Message
    {
        #region Class Variables

        private DateTime m_Date;
        private String m_TimeStamp;
        private FunctionCode m_FunctionCode;
        private String m_AgentReportingID;
        private String m_AgentMKBRC;

        #endregion

        #region Class Properties

        public DateTime MessageDate
        {
              get
              {
                  return m_Date;
              }
        }

        /// <summary>
        /// Both shapes contain four commas, so every line has the same field count. Online, offline
        /// and keepalive lines leave the two agent fields empty, giving "timestamp,0,,," for
        /// ApplicationOnline before the newline. The code is cast to its byte value, so
        /// AgentLogin_Queued is written as 5.
        /// </summary>
        public String FormattedMessage
        {
            get
            {
                switch (m_FunctionCode)
                {
                    case FunctionCode.ApplicationOnline:
                    case FunctionCode.ApplicationOffline:
                    case FunctionCode.KeepAlive:
                        return String.Format(
                            "{0},{1},,,{2}",
                            m_TimeStamp,
                            ((Byte)m_FunctionCode).ToString(),
                            Environment.NewLine);

                    default:
                        return String.Format(
                            "{0},{1},{2},{3},{4}",
                            m_TimeStamp,
                            ((Byte)m_FunctionCode).ToString(),
                            m_AgentReportingID,
                            m_AgentMKBRC,
                            Environment.NewLine);
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Supplies empty agent fields. FormattedMessage ignores them anyway for the online,
        /// offline and keepalive codes.
        /// </summary>
        public PF_Extensions_QuaneFenService_Message(FunctionCode functionCode)
            : this(functionCode, String.Empty, String.Empty)
        {
        }

        public PF_Extensions_QuaneFenService_Message(FunctionCode functionCode, String agentReportingID, String agentMKBRC)
        {
            m_Date = DateTime.Now;
            m_TimeStamp = this.GetTimestamp(m_Date);
            m_FunctionCode = functionCode;
            m_AgentReportingID = agentReportingID;
            m_AgentMKBRC = agentMKBRC;
        }

        #endregion

        #region Class Methods
        /// <summary>
        /// Only the year is left unpadded. Every other component is two digits, so minute 5 becomes
        /// "05" and minute 42 stays "42", giving a fixed-width value after the year.
        /// </summary>
        private String GetTimestamp(DateTime dateTime)
        {
            return String.Format("{0}{1}{2}{3}{4}{5}",
                this.ConvertToString(dateTime.Year, false),
                this.ConvertToString(dateTime.Month, true),
                this.ConvertToString(dateTime.Day, true),
                this.ConvertToString(dateTime.Hour, true),
                this.ConvertToString(dateTime.Minute, true),
                this.ConvertToString(dateTime.Second, true));
        }
        /// <summary>
        /// Pads only values below 10. Larger values, and any value when padding is off, are
        /// returned as their plain decimal string.
        /// </summary>
        private String ConvertToString(Int32 int32, Boolean padWithLeadingZeros)
        {
            if (padWithLeadingZeros)
            {
                if (int32 < 10)
                {
                    return "0" + int32.ToString();
                }
                else
                {
                    return int32.ToString();
                }
            }
            else
            {
                return int32.ToString();
            }      
        }
        #endregion
    }
}
