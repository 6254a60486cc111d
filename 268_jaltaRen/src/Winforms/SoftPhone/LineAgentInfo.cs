using System;
using System.Collections.Generic;
using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// This class is the part of the LineState structure (actually nested inside the class).  Both the CallControlProcessor
    /// and Line Attendant view will need access to this data (and that's why its declared at this level).
    /// </summary>
    public class LineState
    {
        //---------------------------------------------------------------------
        #region data members
        //---------------------------------------------------------------------
        internal DeviceState m_parentDevice;
        string m_strLine;
        internal CallID m_currentCallID;
        PartyInfo m_currentParty;
        PartyInfo m_heldParty;
        internal BaseDevice m_campedOnParty;
        /// <summary>
        /// Stays DateTime.MinValue until something stamps it, so callers should treat MinValue as
        /// "not set".
        /// </summary>
        internal DateTime m_startTime; // stamped when line is in idle, or active state
        internal BaseDevice m_originalDestination;
        internal bool m_isOutboundCall;
        internal bool m_isTransferingOutbound;
        StateOfLine m_state;
        internal CallReceivedCause m_receivedCause;
        internal CallFailedCause m_failedCause;
        internal CallConferencedCause m_callConferencedCause;
        private LineViewController m_lineController;
        private bool m_bRequestingHelp;
        private bool m_bIsBlindTransferring;
        string m_strPreAnnounceFile;
        /// <summary>
        /// Identifies the call a pre-announce file was chosen for. SetPreAnnounceFile only accepts
        /// a file while this matches the current call ID.
        /// </summary>
        internal CallID m_preAnnounceCallID;
        internal CallReceivedEvent m_preAnnounceCallReceived;
        internal DateTime m_preAnnounceTimeReceived;
        string m_strLastCallReceived = string.Empty;
        private bool m_bIsSilentMonitoring = false; // is silent monitoring active
        private bool m_bHasAddedDefJamMonitor = false;

        private bool m_isClassificationCodeRequired = false;
        private bool m_isClassificationCodeEntered = false;
        #endregion

        /// <summary>
        /// A new line starts Idle with no parties, flags or pre-announce data. The line name passed
        /// in is also the lock object for the pre-announce fields, so it must not be null.
        /// </summary>
        internal LineState(DeviceState parentDevice, string strLine)
        {
            m_currentCallID = new CallID();
        
            m_state = StateOfLine.Idle; 
            m_parentDevice = parentDevice;
            m_strLine = strLine;
            m_startTime = DateTime.MinValue;
            m_bRequestingHelp = false;
            m_bIsBlindTransferring = false;
            m_strPreAnnounceFile = String.Empty;
            m_preAnnounceCallID = null;
            m_preAnnounceCallReceived = null;
            m_preAnnounceTimeReceived = DateTime.MinValue;
            m_bIsSilentMonitoring = false;
            m_bHasAddedDefJamMonitor = false;

            m_isClassificationCodeRequired = false;
            m_isClassificationCodeEntered = false;
        }


        //---------------------------------------------------------------------
        #region property methods
        //---------------------------------------------------------------------

        /// <summary>
        /// Get the <see cref="LineViewController"/> for this specific line device.
        /// </summary>
        public LineViewController Controller
        {
            // Created lazily on first access and then reused for the life of the line. This is not
            // synchronized, so two threads reading it for the first time at once could each create
            // a controller.
            get
            {
                if (m_lineController == null)
                {
                    m_lineController = new LineViewController(this);
                }

                return m_lineController;
            }
        }

        /// <summary>
        /// Get the Line for this state
        /// </summary>
        public string Line
        {
            get { return m_strLine; }
        }
        
        /// <summary>
        /// Party data of the current call.
        /// </summary>
        public jaltaRen.WinForms.SoftPhone.PartyInfo CurrentParty
        {
            get { return m_currentParty; }
        }
        
        /// <summary>
        /// Party data of the held call.
        /// </summary>
        public jaltaRen.WinForms.SoftPhone.PartyInfo HeldParty
        {
            get { return m_heldParty; }
        }

        /// <summary>
        /// Party data of the camped on party (if applicable).
        /// </summary>
        public BaseDevice CampedOnParty
        {
            get { return m_campedOnParty; }
        }

        /// <summary>
        /// Time of current state
        /// </summary>
        public System.DateTime StartTime
        {
            get { return m_startTime; }
        }

        /// <summary>
        /// Path that outbound call took to destination.
        /// </summary>
        public string Path
        {
            get 
            {
                // Empty when there is no original destination, so callers never get null.
                string strPath = string.Empty;

                if (m_originalDestination != null)
                {
                    strPath = m_originalDestination.Dn;
                }
                return strPath; 

            }
        }

        public BaseDevice OriginalDestination
        {
            get { return m_originalDestination; }
        }

        /// <summary>
        /// State of the call.
        /// </summary>
        public StateOfLine State
        {
            get { return m_state; }
        }

        /// <summary>
        /// Indicates if the call is an outbound call (from this agent) or not.
        /// </summary>
        public bool IsOutboundCall
        {
            get { return m_isOutboundCall; }
        }

        public bool IsTransferingOutboundCall
        {
            get { return m_isTransferingOutbound; }
        }
        /// <summary>
        /// CallID of the current call.
        /// </summary>
        public CallID CurrentCallID
        {
            get { return m_currentCallID; }
        }

        public CallFailedCause FailedCause
        {
            get { return m_failedCause; }
        }


        /// <summary>
        /// Indicates the reason we received a call on the line
        /// </summary>
        public CallReceivedCause ReceivedCause
        {
            get { return m_receivedCause; }
        }

        /// <summary>
        /// Indicates the reason we were conferenced
        /// </summary>
        public CallConferencedCause ConferencedCause
        {
            get { return m_callConferencedCause; }
        }


        /// <summary>
        /// Does the extension have an outstanding help request?
        /// </summary>
        public bool IsRequestingHelp
        {
            get { return m_bRequestingHelp; }
        }

        /// <summary>
        /// Has the line transferred a call blind (active call.)
        /// </summary>
        public bool IsBlindTransferring
        {
            get { return m_bIsBlindTransferring; }
        }

        /// <summary>
        /// Is the line silently monitoring another party?
        /// </summary>
        public bool IsSilentMonitoring
        {
            get
            {
                return m_bIsSilentMonitoring;
            }
            set
            {
                m_bIsSilentMonitoring = value;
            }
        }

        /// <summary>
        /// Indicates if we have added a ClientDetailsMonitor to an incoming or answered call
        /// </summary>
        public bool HasAddedClientDetailsMonitor { get { return m_bHasAddedDefJamMonitor; } }

        /// <summary>
        /// pre-announce WAVE file to play on an incoming call
        /// </summary>
        public string PreAnnounceWaveFile
        {
            get 
            {
                Logger.Log(Level.Entering, "LineState::PreAnnounceWaveFile - Enter.");
                string strRetVal = null;
                // The pre-announce fields are read and written under a lock on the line name, so a
                // reader sees the file from either before or after a concurrent set or clear.
                lock (m_strLine) 
                {
                    strRetVal = m_strPreAnnounceFile;
                }
                Logger.Log(Level.Entering, "LineState::PreAnnounceWaveFile - retVal={0}.", strRetVal);
                return strRetVal;
            }
        }

        /// <summary>
        /// Is Classification Code Required.
        /// </summary>
        public bool IsClassificationCodeRequired
        {
            get { return m_isClassificationCodeRequired; }
            set { m_isClassificationCodeRequired = value; }
        }
        
        /// <summary>
        /// Is Classification Code Entered.
        /// </summary>
        public bool IsClassificationCodeEntered
        {
            get { return m_isClassificationCodeEntered; }
            set { m_isClassificationCodeEntered = value; }
        }

        /// <summary>
        /// Get or Set if the wrap-up is enabled for the line
        /// </summary>
        public bool IsWrapUpTimeEnabled { get; set; }
        #endregion
        
        #region Public Methods

        /// <summary>
        /// The key is the wave file and the value is an override flag. A file is taken only for the
        /// call the pre-announce was set up for. The first file for that call wins unless a later
        /// one sets the flag, and a flagged file replaces whatever is stored.
        /// </summary>
        public void SetPreAnnounceFile(KeyValuePair<string, bool> waveFile)
        {
            Logger.Log(Level.Entering, "LineState::SetPreAnnounceFile - m_preAnnounceCallID={0}, m_currentCallID={1}, m_strPreAnnounceFile={2}, waveFile.Value={3}.", m_preAnnounceCallID, m_currentCallID, m_strPreAnnounceFile, waveFile.Value);
            lock (m_strLine) 
            {
                // This compares references unless CallID overloads ==. After ClearPreAnnounceFile
                // the stored ID is null, so nothing is accepted until the ID is set again.
                if (m_preAnnounceCallID == m_currentCallID)
                {
                    if (m_strPreAnnounceFile == string.Empty || waveFile.Value)
                    {
                        m_strPreAnnounceFile = waveFile.Key;
                    }
                }
            }
            Logger.Log(Level.Entering, "LineState::SetPreAnnounceFile - m_strPreAnnounceFile={0}.", m_strPreAnnounceFile);
        }

        /// <summary>
        /// Resets the file and the call ID, event and time it belonged to under one lock, so a
        /// reader never sees a file paired with a stale call.
        /// </summary>
        public void ClearPreAnnounceFile()
        {
            Logger.Log(Level.Entering, "LineState::ClearPreAnnounceFile - Enter.");
            lock (m_strLine)
            {
                m_strPreAnnounceFile = string.Empty;
                m_preAnnounceCallID = null;
                m_preAnnounceCallReceived = null;
                m_preAnnounceTimeReceived = DateTime.MinValue;            
            }
            Logger.Log(Level.Entering, "LineState::ClearPreAnnounceFile - Exit.");
        }

        /// <summary>
        /// Get the last xml snippet of the CallReceived event
        /// </summary>
        public string LastCallReceivedRecord
        {
            get{ return m_strLastCallReceived; }
        }
        
        #endregion

        #region events

         /// <summary>
        /// Event handler called when the line state changes.
        /// </summary>
        public event EventHandler LineStateChanged;

        /// <summary>
        /// Event handler called when the participants on the line state changes.
        /// </summary>
        public event EventHandler LinePartiesChanged;

        /// <summary>
        /// Event handler for account code setting.
        /// </summary>
        public event EventHandler<AccountCodeSetEventArgs> AccountCodeSet;
        
        #endregion
        
        #region helper methods
        public void SetCurrentPartyInfo(BaseDevice deviceInfo)
        {
            m_currentParty = new jaltaRen.WinForms.SoftPhone.PartyInfo(deviceInfo);
        }

        public void SetCurrentPartyInfo(jaltaRen.WinForms.SoftPhone.PartyInfo existingParty)
        {
            m_currentParty = existingParty;
        }

        public void ClearCurrentParty() { m_currentParty = null; }

        public void SetHeldPartyInfo(BaseDevice deviceInfo)
        {
            m_heldParty = new jaltaRen.WinForms.SoftPhone.PartyInfo(deviceInfo);
        }

        public void SetHeldPartyInfo(jaltaRen.WinForms.SoftPhone.PartyInfo existingParty)
        {
            m_heldParty = existingParty;
        }

        public void ClearHeldParty() { m_heldParty = null; }

        /// <summary>
        /// Both help methods raise LineStateChanged so the view refreshes. Any call to
        /// performLineStateChanged also clears the help flag.
        /// </summary>
        public void SetRequestHelpState() 
        { 
            m_bRequestingHelp = true;
            OnLineStateChanged();
        }
        public void ClearRequestHelpState() 
        { 
            m_bRequestingHelp = false;
            OnLineStateChanged();
        }

        public void SetBlindTransferState() { m_bIsBlindTransferring = true; }
        public void ClearBlindTransferState() { m_bIsBlindTransferring = false; }

        public void SetAddingClientDetailsMonitor() { m_bHasAddedDefJamMonitor = true; }

        public void SetLastCallReceivedRecord(string strRecord)
        {
            m_strLastCallReceived = strRecord;
        }
        #endregion

        protected void OnLineStateChanged()
        {
            if (LineStateChanged != null)
            {
                LineStateChanged.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Skips the change while the line is Ringing, because the ringing transition has already
        /// been handled. Every other state passes through to performLineStateChanged.
        /// </summary>
        internal void performLineStateChangedOnInServiceEventReceived(StateOfLine newState)
        {
            // if we shift to in service, we've already handled
            // the ringing transition
			// Silent monitor ring does not go to a In-Service event.
			// Need handling to cover this.
			// Scenario 1.  silent monitor call.
			// Scenario 2.  targeted pickup on an incoming call.
			// Other required event:
			// Scenario 3.  targeted pickup on an external personal line
			// Scenario 4.  default pickup on an external personal line
			// Scenario 5.  default pickup on a group line
			// Scenario 6.  targeted pickup on a group line
            if (m_state != StateOfLine.Ringing)
            {
                performLineStateChanged(newState);
            }
        }

        internal void performLineStateChanged(StateOfLine newState)
        {
	        // Logging errors are swallowed so that a failing log call can never stop the state
	        // change below.
	        try
	        {
		        Logger.Log(Level.Debugging, "Line state change occuring on line {0} current state = {1}, new state = {2}", this.Line, this.State, newState);
	        }
	        catch { }
            m_state = newState;
            // Any state change cancels an outstanding help request.
            m_bRequestingHelp = false; 
            
            if (newState == StateOfLine.Idle)
            {
                // The blind-transfer flag lasts until the line goes back to Idle.
                m_bIsBlindTransferring = false;
            }
            // The monitor flag and the last CallReceived record are kept only while the line stays
            // Ringing. Any other state clears them so the next call starts fresh.
            if (newState != StateOfLine.Ringing)
            {
                m_bHasAddedDefJamMonitor = false;
                m_strLastCallReceived = string.Empty;
            }
            OnLineStateChanged();
        }

        protected internal void OnLinePartiesChanged()
        {
            if (LinePartiesChanged != null)
            {
                LinePartiesChanged.Invoke(this, EventArgs.Empty);
            }
        }

        protected internal void OnAccountCodeSet(AccountCodeSetEventArgs e)
        {
            if (AccountCodeSet != null)
            {
                AccountCodeSet.Invoke(this, e);
            }
        }
    }

    /// <summary>
    /// Holds the name and number of a single member of a conference call.
    /// </summary>
    public class ConfMember
    {
        ConferenceMember m_member;
        bool m_bIsHeld;
        string m_strName = string.Empty;
        string m_strNumber = string.Empty;

        /// <summary>
        /// The name and number come from one of three sources. For device type 9212 the member's
        /// own name and DN are used. With no remote extension, the dialed digits become the number.
        /// Otherwise the remote name and extension are used. A blank name is shown as the
        /// unknown-caller label.
        /// </summary>
        public ConfMember(ConferenceMember member, string strDialedDigits)
        {
            m_member = member;

            // Bug 12470 Caller ID - Conf - does not display Name for Internal device  
            if ((int)m_member.DeviceType == 9212)
            {
                // Only the trimmed value is checked for blank; the stored name keeps its original
                // spacing.
                m_strName = m_member.DeviceName.Trim() != string.Empty ? m_member.DeviceName : MyResources.UnknownCallerLabel;
                m_strNumber = m_member.DN;

            }
            else if ((m_member.RemoteDeviceExtension == null) || (m_member.RemoteDeviceExtension == string.Empty))
            {
                m_strName = MyResources.UnknownCallerLabel;
                m_strNumber = strDialedDigits;
            }
            else
            {
                m_strName = m_member.RemoteDeviceName.Trim() != string.Empty ? m_member.RemoteDeviceName : MyResources.UnknownCallerLabel;
                m_strNumber = m_member.RemoteDeviceExtension;
            }

            m_bIsHeld = false;
        }

        public ConferenceMember GetMember()
        {
            return m_member;
        }

        public string Name
        {
            get { return m_strName; }
        }

        public string Number
        {
            get { return m_strNumber; }
        }

        public bool IsHeld
        {
            get { return m_bIsHeld; }
            set { m_bIsHeld = value; }
        }
    }

    /// <summary>
    /// Holds the party information (name, number and conference members) of a call.
    /// </summary>
    public class PartyInfo
    {
        BaseDevice m_deviceInfo;

        string m_strName;
        string m_strNumber;

        bool m_bIsAConference;
        bool m_bConfBug;
        List<ConfMember> m_conferenceMembers = new List<ConfMember>(3);

        /// <summary>
        /// With no arguments this builds a conference party with no device and empty name and
        /// number. Members are added through ConferenceMembers.
        /// </summary>
        public PartyInfo()
        {
            m_bIsAConference = true;
            m_deviceInfo = null;
            m_strName = String.Empty;
            m_strNumber = String.Empty;
            m_bConfBug = false;
        }

        /// <summary>
        /// The device must not be null, because initData reads its properties straight away.
        /// </summary>
        public PartyInfo(BaseDevice deviceInfo)
        {
            m_deviceInfo = deviceInfo;
            initData();
        }

        private void initData()
        {
            // An internal device uses its own name and DN. An external device goes through
            // caller-ID handling, which can replace both with the unknown-caller label.
            if (m_deviceInfo.DeviceDomain == DeviceDomain.Internal)
            {
                m_strName = m_deviceInfo.Name.Trim() != string.Empty ? m_deviceInfo.Name : MyResources.UnknownCallerLabel;
                m_strNumber = m_deviceInfo.Dn;
            }
            else
            { // device is external so we need to check for a Caller ID name.
                populateNameAndNumber(m_deviceInfo.Name, m_deviceInfo.Dn, m_deviceInfo.DialedDigits);
            }
            // Any party built from a device, including one built from a conference member, is
            // never marked as a conference.
            m_bIsAConference = false;
            m_bConfBug = false;
        }

        private void populateNameAndNumber(string strName, string strNumber, string strDialedDigits)
        {
            // With no number, the name is also shown as unknown, even if a caller-ID name is
            // present.
            if ((strNumber == null) || (strNumber == String.Empty))
            {
                m_strName = MyResources.UnknownCallerLabel;
                m_strNumber = String.IsNullOrEmpty(strDialedDigits) ? MyResources.UnknownCallerLabel : strDialedDigits;
                return;
            }

            // The name must not be null here, because Trim is called on it.
            m_strName = strName.Trim() != string.Empty ? strName : MyResources.UnknownCallerLabel;
            m_strNumber = strNumber;

        }

        /// <summary>
        /// This rebuilds a device from a conference member so that initData can apply the same name
        /// rules as for a normal party. Device type 9212 becomes an internal device; everything
        /// else becomes an external one with trunk details. The member's display number is used as
        /// the dialed digits.
        /// </summary>
        public PartyInfo(ConfMember confMember)
        { // conference member information.
            // in this case, we only have DN and DeviceType...
            ConferenceMember member = confMember.GetMember();

            // Bug 12470 Caller ID - Conf - does not display Name for Internal device.
            if ((int)member.DeviceType == 9212)
            {
                InternalDevice intDev = new InternalDevice();
                intDev.Dn = member.DN;
                intDev.Name = member.DeviceName;
                m_deviceInfo = intDev;

            }
            else
            {
                ExternalDevice extDev = new ExternalDevice();
                extDev.Dn = member.RemoteDeviceExtension;
                extDev.Name = member.RemoteDeviceName;
                extDev.TrunkName = member.DeviceName;
                extDev.TrunkNumber = member.DN;
                extDev.DialedDigits = confMember.Number;
                m_deviceInfo = extDev;
            }

            initData();
        }

        public BaseDevice GetDeviceInfo()
        {
            return m_deviceInfo;
        }

        public string Name
        {
            get { return m_strName; }
        }

        public string Number
        {
            get { return m_strNumber; }
        }

        public bool IsAConference
        {
            get { return m_bIsAConference; }
        }

        public IList<ConfMember> ConferenceMembers
        {
            get { return m_conferenceMembers; }
        }

        internal bool ConfBug
        {
            get { return m_bConfBug; }
            set { m_bConfBug = value; }
        }
    }
}
