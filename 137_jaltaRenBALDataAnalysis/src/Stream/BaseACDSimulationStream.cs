using System;

using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    /// <summary>
    /// Base for simulated ACD streams: each Send method builds one fixed-width record, feeds it to
    /// m_Parser and then raises OnRecordReceived, so m_Parser must be set by the derived class
    /// before any Send call.
    /// </summary>
    public abstract class BaseACDSimulationStream
    {
        #region Protected Fields

        protected IACDParser m_Parser;
        protected string m_MediaServer;
        /// <summary>
        /// Only used when UseValidSequenceNumbers is true; it wraps from 99 back to 0.
        /// </summary>
        protected int sequenceNumber;

        #endregion Protected Fields

        #region Constructors

        protected BaseACDSimulationStream()
        {
            // By default records carry "--" in place of a sequence number.
            UseValidSequenceNumbers = false;
        }

        #endregion Constructors

        #region Events

        public event RecordReceived OnRecordReceived;

        #endregion Events

        #region Public Properties

        public string MediaServerID
        {
            get { return m_MediaServer; }
            set { m_MediaServer = value; }
        }

        public bool UseValidSequenceNumbers
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Abstract Methods

        /// <summary>
        /// Left to derived classes because the queue-info layout differs per stream.
        /// </summary>
        public abstract string CreateQueueInfo(DateTime time, string sPath, int iCW, int iAA, int iLW);

        public abstract string CreateACDSetMKB(DateTime time, string extn, string agentID, int code);

        #endregion Abstract Methods

        #region Public Methods

        public bool ProcessNextRecordStream1()
        {
            return false;
        }

        public bool ProcessNextRecordStream2()
        {
            return false;
        }

        /// <summary>
        /// Parse runs before the event fires, so handlers see the parser already holding this
        /// record.
        /// </summary>
        public bool SendQueueInfo(DateTime time, string sPath, int iCW, int iAA, int iLW)
        {
            string record = CreateQueueInfo(time, sPath, iCW, iAA, iLW);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public bool SendACDLogin(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDLogin(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        /// <summary>
        /// Only the login record takes a sequence number; every other Create method writes a
        /// literal "--" prefix, so the counter advances only on logins.
        /// </summary>
        public string CreateACDLogin(DateTime time, string extn, string agentID, int line = 0)
        {
            // Layout is sequence(2) + type letter + HHmmss + extn left-padded to 7 + agent
            // left-padded to 7 + two-digit line, e.g. "--A0930051234   77     03". Values longer
            // than 7 are not cut, which shifts later fields.
            return string.Format("{0}A{1:HHmmss}{2,-7}{3,-7}{4}", GetNextSequenceNumber(), time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDLogout(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDLogout(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDLogout(DateTime time, string extn, string agentID, int line = 0)
        {
            return string.Format("--B{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDSetDND(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDSetDND(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDSetDND(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--C{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDRemoveDND(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDRemoveDND(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDRemoveDND(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--D{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDSetMKB(DateTime time, string extn, string agentID, int code)
        {
            string record = CreateACDSetMKB(time, extn, agentID, code);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public bool SendACDRemoveMKB(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDRemoveMKB(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDRemoveMKB(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--F{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDAnswerACD(DateTime time, string queueID, string agentID, int line)
        {
            string record = CreateACDAnswerACD(time, queueID, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDAnswerACD(DateTime time, string queueID, string agentID, int line = 0)
        {
            return string.Format("--G{0:HHmmss}{1,-7}{2,-7}{3}", time, queueID, agentID, line.ToString("00"));
        }

        public bool SendACDAnswerNonACD(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDAnswerNonACD(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDAnswerNonACD(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--H{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDMakeOutbound(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDMakeOutbound(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDMakeOutbound(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--I{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDIdle(DateTime time, string extn, string agentID, int line, IdleAgentModifier idleModifier)
        {
            string record = CreateACDIdle(time, extn, agentID, line, idleModifier);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        /// <summary>
        /// An unknown modifier value falls through the switch and keeps the default '0'.
        /// </summary>
        public string CreateACDIdle(DateTime time, string extn, string agentID, int line, IdleAgentModifier idleModifier)
        {
            char modifierCode = '0';
            switch (idleModifier)
            {
                case IdleAgentModifier.NoDNDNoMKBSet:
                    modifierCode = '0';
                    break;
                case IdleAgentModifier.DNDSet:
                    modifierCode = '1';
                    break;
                case IdleAgentModifier.MKBSet:
                    modifierCode = '2';
                    break;
                case IdleAgentModifier.MKBAndDNDSet:
                    modifierCode = '3';
                    break;
            }
            // The idle record is one character longer than the others because the modifier digit
            // follows the line number.
            return string.Format("--J{0:HHmmss}{1,-7}{2,-7}{3}{4}", time, extn, agentID, line.ToString("00"), modifierCode);
        }

        public bool SendACDWorktimer(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDWorktimer(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDWorktimer(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--L{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDRemoveWorktimer(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDRemoveWorktimer(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDRemoveWorktimer(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--M{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDHold(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDHold(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDHold(DateTime time, string extn, string agentID, int line = 0)
        {
            return string.Format("--N{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDRetrieveHold(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDRetrieveHold(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDRetrieveHold(DateTime time, string extn, string agentID, int line = 0)
        {
            return string.Format("--O{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        public bool SendACDHoldAbandon(DateTime time, string extn, string agentID, int line)
        {
            string record = CreateACDHoldAbandon(time, extn, agentID, line);
            m_Parser.Parse(record);
            FireOnRecordReceiveEvent();
            return true;
        }

        public string CreateACDHoldAbandon(DateTime time, string extn, string agentID, int line)
        {
            return string.Format("--P{0:HHmmss}{1,-7}{2,-7}{3}", time, extn, agentID, line.ToString("00"));
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// The parser passed to handlers is the same instance reused for every record, so handlers
        /// must read it before the next Send call.
        /// </summary>
        protected void FireOnRecordReceiveEvent()
        {
            if (OnRecordReceived != null)
            {
                OnRecordReceived(this, new ParserEventArgs(m_MediaServer, (IParser)m_Parser));
            }
        }

        /// <summary>
        /// With valid sequence numbers, successive calls return "00", "01", ... "99", then "00"
        /// again.
        /// </summary>
        protected string GetNextSequenceNumber()
        {
            if (!UseValidSequenceNumbers)
            {
                return "--";
            }
            string current = sequenceNumber.ToString("00");
            // The modulo keeps the value within two digits, so the "00" format never widens the
            // field.
            sequenceNumber = (sequenceNumber + 1) % 100;
            return current;
        }

        #endregion Protected Methods
    }
}
