/*
 * Manages one serial-port data stream for a node. The connection string is parsed into port
 * settings, and Connect, throttled to one attempt per thirty seconds, creates a fresh SerialComm,
 * subscribes to its events and opens it. Every received chunk is passed straight to the stream
 * data manager, while line errors are counted and logged as they arrive and written out as
 * statistics by ProcessAtMidnight. For some gateway node types, Collect sends a single control
 * byte a little over two seconds after each successful open.
 */
using System;
using System.Threading;

using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector
{
    public class SerialCommCollectorStream : BaseCollectorStream
    {
        /// <summary>
        /// Filled by ParseConnectionString; fields absent from the string keep their defaults.
        /// </summary>
        protected Int32 m_port;
        protected Int32 m_baudRate;
        protected Int32 m_byteSize;
        protected Parity m_parity;
        protected StopBits m_stopBits;
        protected FlowControl m_flowControl;

        /// <summary>
        /// The first flag is chosen on each open by SetCtrlCharResetOption; the second is cleared
        /// on each open and set once the byte is written, so the byte goes out at most once per
        /// open.
        /// </summary>
        protected Boolean m_bSendCtrlCharAfterOpen;
        protected Boolean m_bCtrlCharSent;

        protected SerialComm m_serial;
        /// <summary>
        /// Starts at construction time and is reset on each successful open; Collect measures the
        /// two-second wait from it.
        /// </summary>
        protected DateTime m_dtTimeLastOpenned = DateTime.Now;
        /// <summary>
        /// MinValue lets the first Reset pass the five-minute guard.
        /// </summary>
        protected DateTime m_dtLastTimeReset = DateTime.MinValue;

        public SerialCommCollectorStream(StreamDataMgr dataMgr, String connectionString)
            : base(dataMgr, connectionString)
        {
        }

        /// <summary>
        /// Does nothing when connected; otherwise tries only if more than Utility.ThirtySeconds has
        /// passed since the last attempt, and records the attempt time before trying so a failed
        /// open also waits the full interval.
        /// </summary>
        public override void Connect()
        {
            if (IsConnected) return;
            if (Utility.Now - m_dtLastConnectAttempt > Utility.ThirtySeconds)
            {
                m_dtLastConnectAttempt = Utility.Now;
                CreateSerialCommPort();
            }
        }

        /// <summary>
        /// Acts only when connected; base.Disconnect runs whether or not Close succeeded, and the
        /// link alarm is updated only after a successful close.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if (IsConnected)
                {
                    if (m_serial.Close())
                    {
                        Logger.Log(Level.MSG, "{0} stream diconnected from {1} for node {2} ", m_dataMgr.StreamType, m_connectionString, m_node.Id);
                        UpdateLinkAlarm(false);
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, new Token(typeof(SerialCommCollectorStream)), "Could not close {0}", m_connectionString);
                    }
                    base.Disconnect();
                }
            }
            catch(Exception ex)
            {
                Logger.Log(Level.ERROR, new Token(typeof(SerialCommCollectorStream)), "{0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Runs the base collection first, then sends the one-time control byte once it is
        /// connected, enabled for this node type, not yet sent, and more than Utility.TwoSeconds
        /// has passed since the port opened.
        /// </summary>
        public override void Collect()
        {
            base.Collect();
            // Send a control character to some PXT stuffs.
            // Need to wait all new data, like Sync Unit Connected!, sending out. TwoSeconds is used.
            if (IsConnected && m_bSendCtrlCharAfterOpen &&
                !m_bCtrlCharSent && Utility.Now - m_dtTimeLastOpenned > Utility.TwoSeconds)
                SendCtrlCharAfterOpen();
        }

        /// <summary>
        /// The read thread must also be alive, so a port whose thread has stopped counts as
        /// disconnected and gets recreated by Connect.
        /// </summary>
        public override Boolean IsConnected
        {
            get { return m_serial != null && m_serial.IsOpen() && m_serial.IsReading; }
        }

        /// <summary>
        /// Resets less than five minutes apart are ignored entirely, including the error count
        /// reset.
        /// </summary>
        public override void Reset()
        {
            // sometimes there is a rapid succession of resets
            if (DateTime.Now - m_dtLastTimeReset < TimeSpan.FromMinutes(5.0))
                return;

            m_dtLastTimeReset = DateTime.Now;

            if (IsConnected)
                Disconnect();

            // Reset Connect Attempt Timer so that reconnect happens by the Collector.mainloop after the retry delay
            ResetConnectAttemptTimer();
            // Clearing m_iErrors here means the next midnight report is triggered only by errors
            // after this reset.
            m_iErrors = 0;
        }

        /// <summary>
        /// Setting the attempt time to now makes Connect wait another full Utility.ThirtySeconds
        /// before reopening, rather than retrying at once.
        /// </summary>
        public override void ResetConnectAttemptTimer()
        {
            m_dtLastConnectAttempt = Utility.Now;
        }

        /// <summary>
        /// m_iErrors is captured before base.ProcessAtMidnight runs, so the check below uses the
        /// count from before that call. Statistics are logged only when errors occurred, but the
        /// port's counters are cleared either way unless m_serial is null.
        /// </summary>
        public override void ProcessAtMidnight()
        {
            int nbrErrors = m_iErrors;
            base.ProcessAtMidnight();

            String log = String.Format("Error stats for {0}\r\n", m_connectionString);
            if (m_serial == null)
            {
              log += "serial object is null";
              Logger.Log(Level.ERROR, new Token(typeof(SerialCommCollectorStream)), log);
              return;
            }

            if (nbrErrors > 0)
            {
                log += m_serial.GetErrorStats();
                Logger.Log(Level.ERROR, new Token(typeof(SerialCommCollectorStream)), log);
            }

            m_serial.ResetErrors();
        }

        /// <summary>
        /// Each attempt builds a new SerialComm; handlers are removed from the old one so its
        /// leftover read thread cannot deliver into this stream, and handlers are attached before
        /// Open because Open already starts the read thread.
        /// </summary>
        protected void CreateSerialCommPort()
        {
            // First, if already created, close the commport and remove event handlers
            if (m_serial != null)
            {
                if (m_serial.IsOpen())
                    m_serial.Close();
                RemoveCommEvents();
            }

            // Create a new serial port object
            m_serial = new SerialComm();

            // Register port event handlers
            RegisterCommEvents();

            Logger.Log(Level.MSG, "Attempting to connect to {0}-{1} for node {2}", m_dataMgr.StreamType, m_connectionString, m_node.Id);

            if (m_serial.Open((Byte)m_port, m_baudRate, (Byte)m_byteSize, m_parity, m_stopBits, m_flowControl))
            {
                // If the port is open, Connected
                Logger.Log(Level.MSG, "{0}-{1} for node {2} connected", m_dataMgr.StreamType, m_connectionString, m_node.Id);
                // Resetting these lets the control byte be sent again after every reconnection.
                m_dtTimeLastOpenned = DateTime.Now;
                m_bCtrlCharSent = false;
                SetCtrlCharResetOption();
                UpdateLinkAlarm(true);
            }
            else
            {
                // If the port could not be opened, Nothing done except wait and try again
                Logger.Log(Level.ERROR, new Token(typeof(SerialCommCollectorStream)), "Could not open {0}", m_connectionString);
            }
        }

        /// <summary>
        /// Expected form is "com;port;baud;byteSize;parity;stopBits;flow;..." with the first field
        /// matched case-insensitively, e.g. "COM;3;9600;8;N;1;HARDWARE;x" gives port 3, 9600 baud,
        /// 8 bits, Parity.None, StopBits.One, FlowControl.Hardware. Fields are read only as far as
        /// the string goes. A string not starting with "com;" changes nothing yet still marks the
        /// configuration OK; a non-numeric value or an unknown parity, stop-bit or flow value marks
        /// it not OK.
        /// </summary>
        protected override void ParseConnectionString()
        {
            try
            {
                Int32 iSeparatorIndex = m_connectionString.IndexOf(";");
                if (iSeparatorIndex >= 0 && m_connectionString.Substring(0, iSeparatorIndex).ToLower().Equals("com"))
                {
                    String[] sValue = m_connectionString.Split(";".ToCharArray());
                    if (sValue.Length >= 2)
                    {
                        m_port = Int32.Parse(sValue[1]);
                        if (sValue.Length >= 3)
                        {
                            m_baudRate = Int32.Parse(sValue[2]);
                            if (sValue.Length >= 4)
                            {
                                m_byteSize = Int32.Parse(sValue[3]);
                                if (sValue.Length >= 5)
                                {
                                    String value = sValue[4].ToUpper();
                                    if (value == "N")
                                        m_parity = Parity.None;
                                    else if (value == "E")
                                        m_parity = Parity.Even;
                                    else if (value == "O")
                                        m_parity = Parity.Odd;
                                    else
                                        throw new FormatException(m_connectionString + "- Invalid Format: parity");

                                    if (sValue.Length >= 6)
                                    {
                                        String value2 = sValue[5];
                                        if (value2 == "1")
                                            m_stopBits = StopBits.One;
                                        else if (value2 == "2")
                                            m_stopBits = StopBits.Two;
                                        else
                                            throw new FormatException(m_connectionString + "- Invalid Format: Stop Bits");

                                        // The flow field is the seventh one but is read only when
                                        // at least eight fields exist, so a string ending at the
                                        // flow field leaves flow control unchanged.
                                        if (sValue.Length >= 8)
                                        {
                                            String value3 = sValue[6].ToUpper();
                                            if (value3.Equals("NONE"))
                                                m_flowControl = FlowControl.None;
                                            else if (value3.Equals("HARDWARE"))
                                                m_flowControl = FlowControl.Hardware;
                                            else if (value3.Equals("XON_XOFF"))
                                                m_flowControl = FlowControl.XonXoff;
                                            else
                                                throw new FormatException(m_connectionString + "- Invalid Format: Flow Control");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                m_bConfigurationOK = true;
            }
            catch(Exception ex)
            {
                m_bConfigurationOK = false;
                Logger.Log(Level.ERROR, new Token(typeof(SerialCommCollectorStream)), ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enabled only for Resource streams of PXT_CACD_Gateway or PXT_ACD_Gateway nodes; every
        /// other stream clears the flag.
        /// </summary>
        protected void SetCtrlCharResetOption()
        {
            // Add a control char to the stream after the "MODEM HAS BAUD SET TO" message.
            // Need reset all PXT stuffs if restart Collector service since PXT stops play on the
            // device when it starts to parsing "MODEM HAS BAUD SET TO..." message
            m_bSendCtrlCharAfterOpen = false;
            if (m_dataMgr.StreamType == StreamTypes.Resource)
            {
                NodeTypes nodeType = m_dataMgr.Node.Type;
                if (nodeType == NodeTypes.PXT_CACD_Gateway || nodeType == NodeTypes.PXT_ACD_Gateway)
                    m_bSendCtrlCharAfterOpen = true;
            }
        }

        /// <summary>
        /// Guarded again here so a direct call also sends at most one byte per open; the byte is
        /// marked sent whatever Write returns.
        /// </summary>
        protected void SendCtrlCharAfterOpen()
        {
            // Send Ctrl char only once
            if (m_bSendCtrlCharAfterOpen & !m_bCtrlCharSent)
            {
                Byte b = 0x11;
                Byte[] data = { b };
                m_serial.Write(data, 1);
                m_bCtrlCharSent = true;
                Logger.Log(Level.MSG, "Char value {0} sent to the COMPORT {1}", b, m_connectionString);
            }
        }

        protected void RegisterCommEvents()
        {
            m_serial.DataReceived += SerialComm_TextReceived;
            m_serial.Error += SerialComm_Error;
        }

        /// <summary>
        /// Must run on the same SerialComm the handlers were added to; CreateSerialCommPort calls
        /// it before replacing m_serial.
        /// </summary>
        protected void RemoveCommEvents()
        {
            m_serial.DataReceived -= SerialComm_TextReceived;
            m_serial.Error -= SerialComm_Error;
        }

        /// <summary>
        /// Runs on the SerialComm read thread with its shared buffer, so the bytes stay valid only
        /// until this returns; size can be 0 or -1.
        /// </summary>
        protected void SerialComm_TextReceived(Byte[] data, int size)
        {
            m_dataMgr.OnDataReceived(data, size);
        }

        /// <summary>
        /// The count decides whether ProcessAtMidnight writes the statistics, and Reset clears it.
        /// </summary>
        protected void SerialComm_Error(int error)
        {
            // This will be logged at midnight
            ++m_iErrors;
            Logger.Log(Level.ERROR, new Token(typeof(SerialCommCollectorStream)), "Error {0} from serial commport: {1}", error, m_connectionString);
        }
    }
}
