/*
 * Represents one line-appearance button on the phone toolbar. Its constructor binds it to a named
 * line of the device state and, in softphone mode, to a lamp slot of the connector. The image
 * reflects either the connector's lamp state for that slot or the line's StateOfLine. It is
 * refreshed through OnButtonImageChanged when the connector reports a config change or the line
 * raises LineStateChanged. A context menu offers call actions that forward to the line's
 * controller, gated per key by IsContextMenuVisible, plus account-code and speed-call submenus.
 * Real-time agent-state events record the agent key and work-timer status that
 * SetClassificationCode later reads, and Dispose unhooks the handlers the constructor attached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForms.SoftPhone
{
    public class LineAppearencePhoneButtonDefinition : PhoneButtonDefinition
    {
        #region Private Data
        /// <summary>
        /// Slot in the connector's lamp states and the argument to PressLineButton, parsed from the
        /// text before the first '|' in strData.
        /// </summary>
        readonly int                    m_buttonIndex;
        /// <summary>
        /// Line looked up in DeviceState.LineStates by the text after the '|'. It is cleared by
        /// Dispose.
        /// </summary>
        LineState                       m_lineState;
        LineViewController              m_lineView;
        /// <summary>
        /// True while the latest agent-state event for this device's agent was voice work timer or
        /// voice make-busy. SetClassificationCode marks the classification code as entered only
        /// while it is true.
        /// </summary>
        bool m_bCanCancelPFWorkTimer;
        /// <summary>
        /// Agent key taken from the latest agent-state event that matched this device's ACD agent.
        /// It stays Guid.Empty until such an event arrives, and SetClassificationCode sends nothing
        /// while it is empty.
        /// </summary>
        Guid m_agentPKey;

        private static readonly ResourceManager mResources = new ResourceManager("jaltaRen.Configuration.Properties.Resources", typeof(jaltaRen.Configuration.BusinessObjects.DNDReasonCode).Assembly);

        #region Menu Keys
        /// <summary>
        /// These keys must differ from each other and from the speed-call keys, since
        /// IsContextMenuVisible treats any key it does not match as a speed-call key or an
        /// account-code Guid.
        /// </summary>
        const string MNU_HANGUP             = "mnuHangup";
        const string MNU_HOLD               = "mnuHold";
        const string MNU_TRANSFER           = "mnuTransfer";
        const string MNU_CONFERENCE         = "mnuConference";
        const string MNU_SPLIT              = "mnuSplit";
        const string MNU_CAMPON             = "mnuCampOn";
        const string MNU_CALLBACK           = "mnuCallBack";
        const string MNU_SENDMSG            = "mnuSendMsg";
        const string MNU_CONSULT            = "mnuConsult";
        const string MNU_ANSWER             = "mnuAnswer";
        const string MNU_RETREIVE           = "mnuRetreive";
        const string MNU_CANCEL             = "mnuCancel";
        const string MNU_SWAP               = "mnuSwap";
        const string MNU_SETACCOUNTCODE     = "mnuSetAccountCode";
        const string MNU_REQUESTHELP        = "mnuRequestHelp";
        const string MNU_SPEEDCALL          = "mnuSpeedCall";
        #endregion
        #endregion

        public LineAppearencePhoneButtonDefinition( SoftPhoneState state, string strData )
            : base( state, strData )
        {
            // strData has the form "<index>|<line>"; for example, "2|1234" gives button index 2
            // and line "1234". Without a '|', IndexOf returns -1 and Substring throws, and a
            // non-numeric index makes int.Parse throw.
            m_buttonIndex = int.Parse(strData.Substring(0, strData.IndexOf('|')));
            string line = strData.Substring(strData.IndexOf('|') + 1);
            m_bCanCancelPFWorkTimer = false;
            m_agentPKey = Guid.Empty;
            // An unknown line name throws ArgumentException, so any constructed instance has
            // m_lineState and m_lineView set.
            if (state.DeviceState.LineStates.ContainsKey( line ) )
            {
                // Subscribed only once the line is known to be valid, so Dispose can remove it.
                RealTimeFactory.GetRealtimeClient().AgentStateChanged += RealTime_AgentStateChanged;
                m_lineState = state.DeviceState.LineStates[line];
                m_lineView  = m_lineState.Controller;
                // Only one source drives image refreshes: connector events in softphone mode,
                // LineStateChanged otherwise. Dispose reads IsSoftphone again to decide which one
                // to unhook.
                if ( this.SoftPhoneState.IsSoftphone )
                {
                    SoftPhoneState.SoftphoneConnector.SoftPhoneEvent += SoftphoneConnector_SoftPhoneEvent;
                }
                else
                {
                    m_lineState.LineStateChanged += m_lineState_LineStateChanged;
                }
            }
            else
                throw new ArgumentException(String.Format("Extension is not valid - {0}", line));
        }

        void SoftphoneConnector_SoftPhoneEvent(object sender, SoftphoneEventArgs e)
        {
            // Only MINET_CONFIG_CHANGED triggers a repaint; all other connector event types are
            // ignored here.
            switch (e.EventType)
            {
                case SoftphoneEventType.MINET_CONFIG_CHANGED:
                    OnButtonImageChanged();
                    break;
            }
        }

        /// <summary>
        /// Runs for agent-state events from the real-time client for any device. It works out this
        /// device's agent key and leaves both fields untouched for events about other devices.
        /// </summary>
        void RealTime_AgentStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            if (SoftPhoneState.DeviceState == null) {
                return;
            }

            var lastNode = SoftPhoneState.GetAgentDataAdapter().GetNodeForAgent(SoftPhoneState.DeviceState.ACDAgent);

            // The agent key is looked up on the node last reported for the ACD agent when the
            // agent's extension is on a different PBX, and on the softphone's own node otherwise.
            Guid agentPKey = SoftPhoneState.GetAgentDataAdapter().GetAgentPKey(SoftPhoneState.IsExtAgtOnDifferentPBX() ? lastNode : SoftPhoneState.SoftPhoneNode, SoftPhoneState.DeviceState.ACDAgent);
            if (e.DevicePKey == agentPKey) {
                m_agentPKey = agentPKey;
                // Work timer or make-busy sets the flag, and any other state for this agent clears
                // it, so the flag follows only the latest event.
                if (e.Stats.EventState == (sbyte)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER || e.Stats.EventState == (sbyte)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY) {
                    m_bCanCancelPFWorkTimer = true;
                } else {
                    m_bCanCancelPFWorkTimer = false;
                }
            }
        }

        void m_lineState_LineStateChanged(object sender, EventArgs e)
        {
            OnButtonImageChanged();
        }

        public override void Dispose()
        {
            // A second Dispose finds m_lineState null and skips the connector and line unhooking
            // below.
            base.Dispose();
            m_lineView = null;
            RealTimeFactory.GetRealtimeClient().AgentStateChanged -= RealTime_AgentStateChanged;
            if (m_lineState != null)
            {
                if ( this.SoftPhoneState.IsSoftphone )
                {
                    SoftPhoneState.SoftphoneConnector.SoftPhoneEvent -= SoftphoneConnector_SoftPhoneEvent;
                }
                else
                {
                    m_lineState.LineStateChanged -= m_lineState_LineStateChanged;
                }
                m_lineState = null;
            }
        }
        #region PhoneButtonDefinition Overrides
        public override String Caption
        {
            get
            {
                // The caption is the line name itself.
                return m_lineState.Line;
            }
        }

        public override String ToolTip
        {
            get
            {
                return string.Format(MyResources.LabelToolbarButtonLine, m_lineState.Line);
            }
        }

        public string Line
        {
            get { return m_lineState.Line;  }
        }

        public override Image SmallButtonImage
        {
            get { return getImageForSize(true); }
        }

        public override Image BigButtonImage
        {
            get { return getImageForSize(false); }
        }

        public override bool IsAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Maps the current state to one of three image families, off, on or blinking, and picks
        /// the small or large variant by the flag. For example, a softphone lamp in Holding gives
        /// buttonBlink when small is true and buttonBlinkLarge when it is false. A state not listed
        /// in either switch leaves the image null.
        /// </summary>
        private Image getImageForSize(bool small)
        {
            Image image = null;
            if ( this.SoftPhoneState.IsSoftphone )
            {
                // The lamp state is read at the index parsed from strData in the constructor.
                eLampState lineState = this.SoftPhoneState.SoftphoneConnector.LineState[m_buttonIndex];
                switch( lineState )
                {
                case eLampState.Unknown:
                case eLampState.Idle:
                    image = small ? MyResources.buttonOff : MyResources.buttonOffLarge;
                    break;

                case eLampState.Talking:
                    image = small ? MyResources.buttonOn : MyResources.buttonOnLarge;
                    break;

                case eLampState.Ringing:
                case eLampState.Holding:
                    image = small ? MyResources.buttonBlink : MyResources.buttonBlinkLarge;
                    break;
                }
            }
            else
            {
                // In device mode Holding blinks, while Held shows steady on alongside the other
                // active-call states.
                StateOfLine lineState = m_lineState.State;
                switch (lineState)
                {
                case StateOfLine.Idle:
                case StateOfLine.OutOfService:
                case StateOfLine.Unavailable:
                    image = small ? MyResources.buttonOff : MyResources.buttonOffLarge;
                    break;

                case StateOfLine.Ringing:
                case StateOfLine.Holding:
                    image = small ? MyResources.buttonBlink : MyResources.buttonBlinkLarge;
                    break;

                case StateOfLine.Talking:
                case StateOfLine.Held:
                case StateOfLine.Failed:
                case StateOfLine.Dialing:
                case StateOfLine.Calling:
                case StateOfLine.CampedOn:
                case StateOfLine.InUse:
                    image = small ? MyResources.buttonOn : MyResources.buttonOnLarge;
                    break;
                }
            }

            return image;
        }

        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            // Yields every menu item, whatever the line state, in a fixed order;
            // IsContextMenuVisible decides visibility per key afterwards. The account-code and
            // speed-call entries have no click handler and instead carry submenu enumerators,
            // which are built only when iteration reaches them.
            get
            {
                yield return new ContextMenuItemDefinition(MNU_ANSWER, MyResources.ContextMenuAnswer, btnAnswer_Click);
                yield return new ContextMenuItemDefinition(MNU_CALLBACK, MyResources.ContextMenuCallback, btnCallBack_Click);
                yield return new ContextMenuItemDefinition(MNU_CAMPON, MyResources.ContextMenuCampon, btnCampOn_Click);
                yield return new ContextMenuItemDefinition(MNU_CANCEL, MyResources.ContextMenuCancel, btnCancel_Click);
                yield return new ContextMenuItemDefinition(MNU_CONFERENCE, MyResources.ContextMenuConference, btnConference_Click);
                yield return new ContextMenuItemDefinition(MNU_CONSULT, MyResources.ContextMenuConsult, btnConsult_Click);
                yield return new ContextMenuItemDefinition(MNU_HANGUP, MyResources.ContextMenuHangup, btnHangUp_Click);
                yield return new ContextMenuItemDefinition(MNU_HOLD, MyResources.ContextMenuHold, btnHold_Click);
                yield return new ContextMenuItemDefinition(MNU_REQUESTHELP, MyResources.ContextMenuRequestHelp, btnRequestHelp_Click);
                yield return new ContextMenuItemDefinition(MNU_RETREIVE, MyResources.ContextMenuRetreive, btnRetreive_Click);
                yield return new ContextMenuItemDefinition(MNU_SENDMSG, MyResources.ContextMenuSendMsg, btnSendMsg_Click);
                yield return new ContextMenuItemDefinition(MNU_SETACCOUNTCODE, MyResources.ContextMenuSetAccountCode, null, getAccountCodeMenus());
                yield return new ContextMenuItemDefinition(MNU_SPLIT, MyResources.ContextMenuSplit, btnSplit_Click);
                yield return new ContextMenuItemDefinition(MNU_SWAP, MyResources.ContextMenuSwap, btnSwap_Click);
                yield return new ContextMenuItemDefinition(MNU_TRANSFER, MyResources.ContextMenuTransfer, btnTransfer_Click);
                yield return new ContextMenuItemDefinition(MNU_SPEEDCALL, MyResources.ContextMenuSpeedCall, null, GetSpeedCalls());
            }
        }

        private IEnumerator<ContextMenuItemDefinition> getAccountCodeMenus()
        {
            using (AccountCodeMenuItemsHelper helper = new AccountCodeMenuItemsHelper())
            {
                return helper.GetAccountCodeMenus(this.SoftPhoneState, SetClassificationCode);
            }
        }

        /// <summary>
        /// Builds one submenu item per row of the speed-call view, keyed "SpeedCall[&lt;PKey&gt;]";
        /// for example, PKey 7 gives "SpeedCall[7]". IsContextMenuVisible recognises that prefix.
        /// Clicking an item dials the row's Number as a new call on this line's controller. The
        /// LINQ chain is lazy, so rows are read as the enumerator advances.
        /// </summary>
        IEnumerator<ContextMenuItemDefinition> GetSpeedCalls()
        {
            return
                this.SoftPhoneState.SpeedCallDataView
                    .Cast<DataRowView>()
                    .Select(aRow => (SoftPhoneConfigData.tblSpeedCallRow)aRow.Row)
                    .Select(aRow => new ContextMenuItemDefinition(
                                            string.Format("SpeedCall[{0}]", aRow.PKey),
                                            aRow.Name,
                                            (aSender, aArgs) => m_lineView.PerformNewCall(aRow.Number)
                     ))
                    .GetEnumerator();
        }

        public override bool IsContextMenuVisible(string MenuKey)
        {
            // Fixed keys are answered straight from the line controller's capability flags.
            switch (MenuKey)
            {
                case MNU_ANSWER             : return m_lineView.CanAnswer;
                case MNU_CALLBACK           : return m_lineView.CanCallBack;
                case MNU_CAMPON             : return m_lineView.CanCampOn;
                case MNU_CANCEL             : return m_lineView.CanCancel;
                case MNU_CONFERENCE         : return m_lineView.CanConference;
                case MNU_CONSULT            : return m_lineView.CanConsult;
                case MNU_HANGUP             : return m_lineView.CanHangup;
                case MNU_HOLD               : return m_lineView.CanHold;
                case MNU_REQUESTHELP        : return m_lineView.CanRequestHelp;
                case MNU_RETREIVE           : return m_lineView.CanRetreive;
                case MNU_SENDMSG            : return m_lineView.CanCallBack;
                case MNU_SETACCOUNTCODE     : return m_lineView.CanSetAccountOrClassificationCode;
                case MNU_SPLIT              : return m_lineView.CanSplit;
                case MNU_SWAP               : return m_lineView.CanSwap;
                case MNU_TRANSFER           : return m_lineView.CanTransfer;
                case MNU_SPEEDCALL          : return m_lineView.CanNewCall;
            }

            // Keys not matched above are account-code or speed-call submenu keys; account-code keys
            // must parse as a Guid, or the Guid constructor throws. Empty and speed-call keys are shown.
            bool isVisible = true;
            if (MenuKey != String.Empty && !MenuKey.StartsWith("SpeedCall[", StringComparison.Ordinal))
            {
                Guid pkey = new Guid(MenuKey);
                var enterpriseData = this.SoftPhoneState.GetEnterpriseData();
                var row = enterpriseData.Data.tblConfig_AccountCode.FindByPkey(pkey);

                // An account code is hidden only when its row exists, is not a classification
                // code, and there is a device controller that cannot set account codes. A Guid
                // with no matching row stays visible.
                if (row != null && !row.IsClassificationCodeEnabled && 
                    this.SoftPhoneState.DeviceState != null && !this.SoftPhoneState.DeviceState.Controller.CanSetAccountCode)
                    isVisible = false;
            }

            return isVisible;
        }
        #endregion

        internal override void handleButtonClick()
        {
            // In softphone mode the press goes to the connector for this button's lamp slot, with
            // errors logged and not rethrown. In device mode the action depends on the line state:
            // idle starts a new call with no number, holding retrieves, ringing answers, and
            // talking or any other state does nothing.
            if ( this.SoftPhoneState.IsSoftphone )
            {
                try
                {
                    this.SoftPhoneState.SoftphoneConnector.PressLineButton(m_buttonIndex);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "LineAppearancePhoneButtonDefinition::handleButtonClick {0} {1}", ex.Message, ex.StackTrace);
                }
                return;
            }
            else
            {
                switch( m_lineState.State )
                {
                case StateOfLine.Idle:
                    m_lineView.PerformNewCall(String.Empty);
                    break;

                case StateOfLine.Talking:
                    break;

                case StateOfLine.Holding:
                    btnRetreive_Click(this, EventArgs.Empty);
                    break;

                case StateOfLine.Ringing:
                    btnAnswer_Click(this, EventArgs.Empty);
                    break;
                }
            }
        }

        #region Menu Handlers
        /// <summary>
        /// Each menu handler forwards to the line controller, except request-help, which goes to
        /// the line state.
        /// </summary>
        void btnHangUp_Click(object sender, EventArgs e)        { m_lineView.PerformHangup();   }
        void btnHold_Click(object sender, EventArgs e)          { m_lineView.PerformHold();     }
        void btnTransfer_Click(object sender, EventArgs e)      { m_lineView.PerformTransfer(); }
        void btnConference_Click(object sender, EventArgs e)    { m_lineView.PerformConference(); }
        void btnSplit_Click(object sender, EventArgs e)         { m_lineView.PerformSplit();    }
        void btnCampOn_Click(object sender, EventArgs e)        { m_lineView.PerformCampon(); }
        void btnCallBack_Click(object sender, EventArgs e)      { m_lineView.PerformCallBack(); }
        void btnSendMsg_Click(object sender, EventArgs e)       { m_lineView.PerformSendCallbackMsg(); }
        void btnConsult_Click(object sender, EventArgs e)       { m_lineView.PerformConsult(String.Empty);  }
        void btnAnswer_Click(object sender, EventArgs e)        { m_lineView.PerformAnswer();   }
        void btnRetreive_Click(object sender, EventArgs e)      { m_lineView.PerformRetreive(); }
        void btnCancel_Click(object sender, EventArgs e)        { m_lineView.PerformCancel();   }
        void btnSwap_Click(object sender, EventArgs e)          { m_lineView.PerformSwap();     }
        void btnRequestHelp_Click(object sender, EventArgs e)   { m_lineState.SetRequestHelpState();    }
        #endregion


        /// <summary>
        /// Callback passed to the account-code menu helper. It uses the device's first monitored
        /// line, which need not be this button's line. The entered flag is set only when it is not
        /// already set and the agent is in work timer or make-busy. The code is sent to the
        /// real-time client whenever an agent key is known; otherwise an error is logged.
        /// </summary>
        private void SetClassificationCode(string strNumber)
        {
            var device = SoftPhoneState.DeviceState;
            var ln = device.LineStates[device.MonitoredDevice.Lines[0].Key];
            Logger.Log(this, Level.Debug, "LineAppearencePhoneButtonDefinition::setClassificationCode - lineState.IsClassificationCodeEntered={0}, m_bCanCancelWorkTimer={1}, m_agentPKey={2}",
                     ln.IsClassificationCodeEntered, m_bCanCancelPFWorkTimer, m_agentPKey);
            if (!ln.IsClassificationCodeEntered && m_bCanCancelPFWorkTimer)
            {
                // Sets both the flag on CccObjectModel and the line's own flag together.
                CccObjectModel.IsClassificationCodeEntered = true;
                ln.IsClassificationCodeEntered = true;
            }

            if (m_agentPKey != Guid.Empty) {
                RealTimeFactory.GetRealtimeClient().AddClassificationCode(m_agentPKey, string.Empty, strNumber);
            } else {
                Logger.Log(this, Level.Error, "LineAppearencePhoneButtonDefinition::setClassificationCode - m_agentPKey is empty");
            }
        }
    }
}
