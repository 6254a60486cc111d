using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    /// <summary>
    /// One call-detail record for a single media server; ProcessRecord resolves the port, layer and
    /// exit code it refers to, and the Credit methods say which of those devices it counts toward.
    /// </summary>
    public class IQSMDRRecord : IRecord
    {
        public RecordTypes RecordType
        {
            get { return RecordTypes.IQSMDRRecord; }
        }
        public MediaServer Media
        {
            get { return m_MediaServer; }
        }
        public SMDRRecordReturnCodes LastError
        {
            get { return m_LastError; }
        }
        public IQSMDRParser Parser
        {
            get { return m_Parser; }
        }
        public IQExitCode ExitCode
        {
            get { return m_ExitCode; }
        }
        public IQPort Port
        {
            get { return m_Port; }
        }
        public IQLayer Layer
        {
            get { return m_Layer; }
        }
        /// <summary>
        /// Only outbound calls qualify, and both the called party and the dialed digits must be
        /// present.
        /// </summary>
        public bool IsTransferredCall
        {
            get 
            {
                // This is a trasferred call
                // 1. To be a transfer, an outbound call must have a called party
                // 2. A valid digits dialed field
                return (Parser.IsOutboundCall && Parser.IsCalledPartyValid &&
                    false == string.IsNullOrEmpty(Parser.DigitsDialed));
            }
        }

        /// <summary>
        /// Fixed when the object is created and never changes, so ResetRecord keeps the same
        /// InstanceID.
        /// </summary>
        private Guid guid = Guid.NewGuid();
        public Guid InstanceID { get { return guid; } }

        private MediaServer m_MediaServer;
        private IQSMDRParser m_Parser;
        private StatisticMgr m_DeviceMgr;
        private SMDRRecordReturnCodes m_LastError;
        private IQExitCode m_ExitCode;
        private IQPort m_Port;
        private IQLayer m_Layer;

        /// <summary>
        /// LastError starts as NotProccessed until ProcessRecord runs.
        /// </summary>
        public IQSMDRRecord(MediaServer mediaServer, StatisticMgr deviceMgr, IQSMDRParser parser)
        {
            m_MediaServer = mediaServer;
            m_DeviceMgr = deviceMgr;
            m_Parser = parser;
            m_LastError = SMDRRecordReturnCodes.NotProccessed;
        }
        public void ResetRecord()
        {
            Init();
        }
        /// <summary>
        /// Returns false only when there is no parser or an exception is caught. A record that
        /// fails validation still returns true, so callers must check LastError to tell Success
        /// from Failure.
        /// </summary>
        public bool ProcessRecord()
        {
            try
            {
                if (null == m_Parser)
                {
                    return false;
                }
                // Reset the return codes before processing
                // this will check for any processing errors
                Init();
                // Set to Failure first so that any exit before the end of validation and analysis
                // leaves Failure in place, not a stale Success.
                m_LastError = jaltaRen.BAL.DataAnalysis.Interfaces.SMDRRecordReturnCodes.Failure;

                if (ValidateRecord())
                {
                    // Required to create devices and credit them
                    AnalyzeRecord();
                    // We suceeded
                    m_LastError = jaltaRen.BAL.DataAnalysis.Interfaces.SMDRRecordReturnCodes.Success;

                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Null devices are skipped and duplicates are dropped by reference or Equals, so each
        /// device is credited at most once per record. The list can be empty when no device was
        /// resolved.
        /// </summary>
        public List<Device> GetUniqueDevicesToCredit()
        {
            List<Device> uiniqueDevices = new List<Device>();
            AddDeviceToList(uiniqueDevices, Port);
            AddDeviceToList(uiniqueDevices, Layer);
            AddDeviceToList(uiniqueDevices, ExitCode);
            return uiniqueDevices;
        }
        /// <summary>
        /// pegCount is true for any port-type device on an inbound call, even when that device is
        /// not this record's port, so a caller can count the call without crediting that device.
        /// duration is only filled when pegCount is set.
        /// </summary>
        public bool CreditSmartChoiceInbound(Device device, ref bool pegCount, ref int duration)
        {
            bool credited = false;
            pegCount = false;
            duration = 0;
            if (Parser.IsInboundCall)
            {
                DeviceTypes type = device.Type;
                switch (type)
                {
                    case jaltaRen.BAL.DeviceTypes.ACD_Det_Port:
                        {
                            // Inbound for Port            
                            credited = (device == Port);
                            pegCount = true;
                        }
                        break;
                }
            }
            if (pegCount)
            {
                duration = Parser.CallDurationTotalSecs;
            }

            return credited;
        }
        private bool AddDeviceToList(List<Device> list, Device device)
        {
            if (null == device)
            {
                return false;
            }
            if (false == list.Contains(device))
            {
                list.Add(device);
            }
            return true;
        }

        /// <summary>
        /// Same rule as the inbound case, applied to outbound calls.
        /// </summary>
        public bool CreditSmartChoiceOutbound(Device device, ref bool pegCount, ref int duration)
        {
            bool credited = false;
            pegCount = false;
            duration = 0;

            if (Parser.IsOutboundCall)
            {
                DeviceTypes type = device.Type;
                switch (type)
                {
                    case jaltaRen.BAL.DeviceTypes.ACD_Det_Port:
                        {
                            // Outbound for Port            
                            credited = (device == Port);
                            pegCount = true;
                        }
                        break;
                }
            }
            if (pegCount)
            {
                duration = Parser.CallDurationTotalSecs;
            }

            return credited;
        }
        public bool CreditTransferredOut(Device device)
        {
            bool credited = false;
            if (IsTransferredCall)
            {
                DeviceTypes type = device.Type;
                switch (type)
                {
                    case jaltaRen.BAL.DeviceTypes.ACD_Det_Port:
                        {
                            // Transferred out for Port            
                            credited = (device == Port);
                        }
                        break;
                }
            }

            return credited;
        }
        #region Internal methods
        /// <summary>
        /// Clears the devices found in the last run so a reprocessed record cannot keep devices
        /// from an earlier pass.
        /// </summary>
        protected void Init()
        {
            m_LastError = SMDRRecordReturnCodes.NotProccessed;
            m_ExitCode = null;
            m_Layer = null;
            m_Port = null;
        }
        protected bool ValidateRecord()
        {
            if (SMDRParserErrors.NoError != m_Parser.LastError)
            {
                // We cannot parse this record due to an error with it,
                // set the return code and continue;
                return false;
            }
            return true;
        }
        /// <summary>
        /// The exit code lookup tries the record's media first, then the shared empty-ID media, and
        /// only then creates the exit code under the record's media. A shared code is therefore
        /// never duplicated per media.
        /// </summary>
        protected void AnalyzeRecord()
        {
            // Analyze the record             
            if (m_Parser.IsInboundCall)
            {
                // Inbound call, we need to find the ACD exit code, Port and Layer
                if (m_Parser.IsAccCodeValid)
                {
                    // Get Exit 
                    m_ExitCode = m_DeviceMgr.GetIQExitCode(m_MediaServer.ID, m_Parser.AccCode);
                    if (null == m_ExitCode)
                    {
                        // The exit code did not fall under the configured media

                        // See if it's a CC Shared ACC
                        m_ExitCode = m_DeviceMgr.GetIQExitCode(string.Empty, m_Parser.AccCode);
                        if (null == m_ExitCode)
                        {
                            // Last try order and might have not cached yet
                            // Lets create the exit code for the media
                            m_ExitCode = m_DeviceMgr.GetCreateIQExitCode(m_MediaServer.ID, m_Parser.AccCode);
                        }
                    }
                }
                if (m_Parser.IsCallingPartyValid)
                {
                    string calledParty = m_Parser.CallingParty;
                    // A leading T is removed before the lookup, for example "T1234" becomes
                    // "1234". TrimStart removes every leading T, not just the first.
                    if (calledParty.StartsWith("T"))
                    {
                        calledParty = calledParty.TrimStart('T');
                    }
                    // Get the port
                    m_Port = m_DeviceMgr.GetIQPort(m_MediaServer.ID, calledParty);
                    if ((null == m_Port) && (m_Parser.IsCalledPartyValid))
                    {
                        string recCalledParty = m_Parser.CalledParty;
                        if (recCalledParty.StartsWith("T"))
                        {
                            recCalledParty = recCalledParty.TrimStart('T');
                        }
                        // When calls are recieved via ACD Find and Follow to the agent, they will be 
                        // temporarily offered (no SMDR) back to the queuee that serviced the call.
                        // In these cases the ACD port will have actual extension as destination
                        // whereas the port for the call (SMDR) will have 'T9... #### as destination
                        //
                        // Attempt to look up the port based on the called party and match on queueID,
                        // to ensure this is not miss-attributed at a later time
                        m_Port = m_DeviceMgr.GetIQPort(m_MediaServer.ID, recCalledParty);
                    }
                    // Creation always uses the calling party, never the called party that was used
                    // as the fallback lookup.
                    if (null == m_Port)
                    {
                        // Port doesn't exist, create it now
                        m_Port = m_DeviceMgr.GetCreateIQPort(m_MediaServer.ID, calledParty);
                    }
                    // Get Layer
                    if (string.Empty != m_Parser.DigitsDialed)
                    {
                        string digitsDialed = m_Parser.DigitsDialed;
                        // TrimStart removes every leading P, for example "PP12" becomes "12".
                        if (digitsDialed.StartsWith("P"))
                        {
                            digitsDialed = digitsDialed.TrimStart('P');
                        }

                        m_Layer = m_DeviceMgr.GetCreateIQLayer(m_MediaServer.ID, digitsDialed);
                    }
                }
            }
            else
            {
                // Outbound or internal call only, will need to have a calling party and a destination (can be external)
                if (m_Parser.IsCallingPartyValid)
                {
                    //calling party will always be a port, called party should generate a layer
                    
                    // This should always be a port number
                    m_Port = m_DeviceMgr.GetIQPort(m_MediaServer.ID, m_Parser.CallingParty);

                    string digitsDialed = m_Parser.CalledParty;
                    if (false == string.IsNullOrEmpty(digitsDialed))
                    {
                        if (digitsDialed.StartsWith("P"))
                        {
                            digitsDialed = digitsDialed.TrimStart('P');
                        }
                        m_Layer = m_DeviceMgr.GetCreateIQLayer(m_MediaServer.ID, digitsDialed);
                    }
                }
            }
        }
        #endregion
    }
}
