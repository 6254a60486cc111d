/*
 * Defines the function buttons of the soft phone toolbar: retrieve, swap, forward, request help,
 * account code, speed calls, dial pad, mute, auto answer and volume. Each class overrides the same
 * PhoneButtonDefinition members: caption, tooltip, images and availability. Each also supplies its
 * context menu items and its click action. Availability and actions mostly go through
 * SoftPhoneState, either to the device controller in DeviceState or, in softphone mode, to
 * SoftphoneConnector. The account code, mute and auto answer buttons subscribe to events in their
 * constructors to keep state or refresh their look, and they remove those handlers in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Application.Data.RealTime;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Represents the Retrieve function button.
    /// </summary>
    public class RetreiveFunctionButtonDefinition : PhoneButtonDefinition
    {
        public RetreiveFunctionButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
        }

        #region PhoneButtonDefinition implementation

        public override string Caption
        {
            get { return MyResources.PhoneActionRetreive; }
        }
		public override string ToolTip
		{
			get{ return Caption;}
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.retreiveSmall; }
		}

		public override Image BigButtonImage
		{
			get{ return MyResources.retreiveBig; }
		}

		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get { yield break; }
        }

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return false;
		}

		/// <summary>
		/// In softphone mode the button is available when the connector reports a line in the
		/// Holding lamp state; a negative index means no such line. Otherwise it depends on the
		/// device controller's CanRetreive, and a missing DeviceState makes it unavailable.
		/// </summary>
		public override bool IsAvailable
        {
            get
            {
				if(SoftPhoneState.IsSoftphone)
				{
					return 0 <= SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Holding);	// there is at least one line in held state
				}
				else
				{
					return null != SoftPhoneState.DeviceState 
						&& SoftPhoneState.DeviceState.Controller.CanRetreive;
				}
            }
        }

		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "RetrieveFunctionButtonDefinition::handleButtonClick - User pressed Retrieve button.");

			// Softphone mode retrieves by pressing the line button of the first held line that the
			// connector finds, and it does nothing if none is found. Device mode calls the
			// controller directly, which needs DeviceState to be non-null, the same condition
			// IsAvailable checks.
			if(SoftPhoneState.IsSoftphone)
			{
				int retrieveLine = SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Holding);	// there is at least one line in held state
				if(0 <= retrieveLine)
				{
					// A failure while pressing the line button is logged and not rethrown, so the
					// click handler never throws from this path.
					try
					{
						SoftPhoneState.SoftphoneConnector.PressLineButton(retrieveLine);
					}
					catch(Exception ex)
					{
						Logger.Log(Level.Error, "RetreiveFunctionButtonDefinition::handleButtonClick {0} {1}", ex.Message, ex.StackTrace);
					}
				}
			}
			else
			{
				SoftPhoneState.DeviceState.Controller.PerformRetreive();
			}
		}
        #endregion
    }

    /// <summary>
    /// Represents the Swap function button.
    /// </summary>
    public class SwapFunctionButtonDefinition : PhoneButtonDefinition
    {
        public SwapFunctionButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
        }

        #region PhoneButtonDefinition implementation

        public override string Caption
        {
            get { return MyResources.PhoneActionSwap; }
        }
		public override string ToolTip
		{
			get{ return Caption;}
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.swapSmall; }
		}

		public override Image BigButtonImage
		{
			get{ return MyResources.swapBig; }
		}

		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get { yield break; }
        }

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return false;
		}

		/// <summary>
		/// Swap has no softphone branch and always asks the device controller, so it is unavailable
		/// whenever DeviceState is null.
		/// </summary>
		public override bool IsAvailable
        {
            get
            {
                return null != SoftPhoneState.DeviceState 
                    && SoftPhoneState.DeviceState.Controller.CanSwap;
            }
        }

		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "SwapFunctionButtonDefinition::handleButtonClick - User pressed Swap button.");

			SoftPhoneState.DeviceState.Controller.PerformSwap();		// perform function
		}
        #endregion
    }

    public class ForwardFunctionButtonDefinition : PhoneButtonDefinition
    {
        public ForwardFunctionButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
        }

        #region PhoneButtonDefinition implementation

        public override string Caption
        {
            get { return MyResources.PhoneActionForward; }
        }
		public override string ToolTip
		{
			get{ return Caption;}
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.forwardSmall; }
		}

		public override Image BigButtonImage
		{
			get{ return MyResources.forwardBig; }
		}

		/// <summary>
		/// Builds one menu item per configured forward destination, keyed and run by its Number and
		/// labelled by its Name. Each lambda captures its own row, so an item forwards to that
		/// row's number. Select is deferred, so the table is read when the enumerator is walked,
		/// not when the property is read.
		/// </summary>
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get { return SoftPhoneState.ConfigData.tblCallForwardDestination
                .Cast<SoftPhoneConfigData.tblCallForwardDestinationRow>()
                .Select(aRow => new ContextMenuItemDefinition(
                                     aRow.Number, aRow.Name, (aSender, aArgs) => 
                                     {
										 SoftPhoneState.DeviceState.Controller.PerformForward(aRow.Number);
                                     }))
                .GetEnumerator();
            }
        }

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return true;
		}

		/// <summary>
		/// The button also needs a non-empty default forward number, because a click forwards to
		/// that number and to nothing else.
		/// </summary>
		public override bool IsAvailable
        {
            get
            {
				return null != SoftPhoneState.DeviceState
                    && SoftPhoneState.DeviceState.Controller.CanForward
					&& SoftPhoneState.getDefaultForwardDN() != string.Empty;

            }
        }

		internal override void handleButtonClick()
		{
			Logger.Log(this, Level.Info, "ForwardFunctionButtonDefinition::handleButtonClick - User pressed Forward button.");

			// Read in the "Forward Destination" setting for use as the default destination
			string defaultForwardDN = SoftPhoneState.getDefaultForwardDN();
			// The IsNullOrEmpty check repeats the availability test, so a click that arrives with
			// no default number configured is ignored.
			if(!string.IsNullOrEmpty(defaultForwardDN))
			{
				SoftPhoneState.DeviceState.Controller.PerformForward(defaultForwardDN); // This call will attempt a consult first
			}
		}
        #endregion
    }

    public class RequestHelpFunctionButtonDefinition : PhoneButtonDefinition
    {
        public RequestHelpFunctionButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
        }

        #region PhoneButtonDefinition implementation

        public override string Caption
        {
            get { return MyResources.PhoneActionRequestHelp; }
        }
		public override string ToolTip
		{
			get{ return Caption;}
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.requestHelpSmall; }
		}

		public override Image BigButtonImage
		{
			get{ return MyResources.requestHelpBig; }
		}

		/// <summary>
		/// Items come from SpeedCallDataView rather than the raw table, so they follow that view's
		/// order and filter. Each DataRowView is unwrapped to its typed speed call row, and
		/// choosing the item requests help from that row's number.
		/// </summary>
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get { return SoftPhoneState.SpeedCallDataView.Cast<System.Data.DataRowView>()
                .Select(aRow => (SoftPhoneConfigData.tblSpeedCallRow)aRow.Row)
                .Select(aRow => new ContextMenuItemDefinition(
                                     aRow.Number, aRow.Name, (aSender, aArgs) => 
                                     {
										 SoftPhoneState.DeviceState.Controller.PerformRequestHelp(aRow.Number);
                                     }))
                .GetEnumerator();
            }
        }

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return true;
		}

		public override bool IsAvailable
        {
            get
            {
				return null != SoftPhoneState.DeviceState
                    && SoftPhoneState.DeviceState.Controller.CanRequestHelp;
            }
        }

		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "RequestHelpFunctionButtonDefinition::handleButtonClick - User pressed SilentMonitor button.");

			//Open Dialog to get DN for RequestHelp
			frmRequestHelp frm = new frmRequestHelp();

			// The help request is sent only when the dialog closes with OK. On any other result
			// nothing is sent.
			if(System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
			{
				string DN = frm.DN;

				//Perform RequestHelp
				SoftPhoneState.DeviceState.Controller.PerformRequestHelp(DN);		// perform function
			}
		}
        #endregion
    }

	/// <summary>
	/// Represents the AccountCode function button.
	/// </summary>
	public class AccountCodeFunctionButtonDefinition : PhoneButtonDefinition
	{
		/// <summary>
		/// Set by the agent state handler. It is true only while the matching agent is in voice
		/// make busy or voice work timer state, and it gates whether SetClassificationCode marks
		/// the code as entered.
		/// </summary>
		private bool m_bCanCancelWorkTimer;
		/// <summary>
		/// Stays Guid.Empty until an agent state event matches this phone's agent.
		/// SetClassificationCode sends nothing while it is empty.
		/// </summary>
		private Guid m_agentPKey;
		
		public AccountCodeFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
			// The button acts only as a drop-down, which is why handleButtonClick below is empty
			// and all actions come from the account code menu.
			m_bDropdownOnly = true;
			m_bCanCancelWorkTimer = false;
			m_agentPKey = Guid.Empty;
			// The subscription lives for the object's lifetime and is removed in Dispose. An
			// undisposed button keeps receiving agent state events.
			RealTimeFactory.GetRealtimeClient().AgentStateChanged +=new EventHandler<jaltaRen.RTClient.AgentStateChangedEventArgs>(RealTime_AgentStateChanged);

		}

		/// <summary>
		/// Ignores events until DeviceState exists, because the agent's key is derived from
		/// DeviceState.ACDAgent.
		/// </summary>
		private void RealTime_AgentStateChanged(object sender, jaltaRen.RTClient.AgentStateChangedEventArgs e)
		{
			if(SoftPhoneState.DeviceState == null)
			{
				return;
			}

			Guid nodePKey = SoftPhoneState.GetAgentDataAdapter().GetNodeForAgent(SoftPhoneState.DeviceState.ACDAgent);
			// The agent key is looked up under the agent's own node when the external agent is on
			// a different PBX, and under the soft phone's node otherwise. Only events for that key
			// are handled.
			Guid devicePKey = this.SoftPhoneState.GetAgentDataAdapter().GetAgentPKey(SoftPhoneState.IsExtAgtOnDifferentPBX() ? nodePKey : SoftPhoneState.SoftPhoneNode,SoftPhoneState.DeviceState.ACDAgent);
			if(e.DevicePKey == devicePKey)
			{
				m_agentPKey = devicePKey;
				if((e.Stats.EventState == (sbyte)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY)
					||(e.Stats.EventState == (sbyte)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER))
				{
					m_bCanCancelWorkTimer = true;
					Logger.Log(Level.Info, "AccountCodeFunctionButtonDefinition::RealTime_AgentStateChanged - Can cancel Worktimer.");
				}
				else
				{
					m_bCanCancelWorkTimer = false;
				}

				// Inside the work timer state a missing classification code makes the button flash
				// to prompt for one. An entered code is copied into both the shared object model
				// and the first monitored line's state, so both report it as entered.
				if(e.Stats.EventState == (sbyte)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER)
				{
					// Flash code if blank
					if(!e.Stats.ClassificationCodeEntered)
						OnFlashButton();
					else
					{
						LineState lineState = SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key];
						jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsClassificationCodeEntered = true;
						lineState.IsClassificationCodeEntered= true;
					}
				}
				
			}
		}

		/// <summary>
		/// Removing a newly created delegate works because delegate removal matches on target and
		/// method. Any exception is logged at Info level, and base.Dispose still runs.
		/// </summary>
		public override void Dispose()
		{
			try
			{
				RealTimeFactory.GetRealtimeClient().AgentStateChanged -=new EventHandler<jaltaRen.RTClient.AgentStateChangedEventArgs>(RealTime_AgentStateChanged);
			}
			catch(Exception ex)
			{
				Logger.Log(Level.Info, "AccountCodeFunctionButtonDefinition::Dispose {0} {1}", ex.Message, ex.StackTrace);
			}
			base.Dispose();
		}

		#region PhoneButtonDefinition implementation

		public override string Caption
		{
			get { return MyResources.PhoneActionSetAccountCode; }
		}
		public override string ToolTip
		{
			get{ return Caption;}
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.acctCodeSmall; }
		}

		public override Image BigButtonImage
		{
			get{ return MyResources.acctCodeBig; }
		}

		/// <summary>
		/// The menu items are produced by AccountCodeMenuItemsHelper and wired so that choosing one
		/// calls SetClassificationCode with that item's number.
		/// </summary>
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
		{
			get
			{
				using(AccountCodeMenuItemsHelper menuItemsHelper = new AccountCodeMenuItemsHelper())
				{
					return menuItemsHelper.GetAccountCodeMenus(SoftPhoneState, SetClassificationCode);
				}
			}
		}

		/// <summary>
		/// MenuKey must be a Guid string, otherwise the Guid constructor throws. The item is
		/// visible if it has no account code row, if the row has classification codes enabled, or
		/// if the controller can set an account code.
		/// </summary>
		public override bool IsContextMenuVisible(string MenuKey)
		{
			LineState lineState = SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key];
			Guid accountCodePKey = new Guid(MenuKey);
			EnterpriseDataHelper ed = SoftPhoneState.GetEnterpriseData();
			jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AccountCodeRow accountCodeRow = ed.Data.tblConfig_AccountCode.FindByPkey(accountCodePKey);
			return (null == accountCodeRow) || accountCodeRow.IsClassificationCodeEnabled || (null != SoftPhoneState.DeviceState && SoftPhoneState.DeviceState.Controller.CanSetAccountCode);
		}
		/// <summary>
		/// Uses CanSetAccountOrClassificationCode, which is broader than the CanSetAccountCode
		/// check that the per-item visibility uses.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				return null != SoftPhoneState.DeviceState
					&& SoftPhoneState.DeviceState.Controller.CanSetAccountOrClassificationCode;
			}
		}

		internal override void handleButtonClick()
		{
		}
		#endregion

		/// <summary>
		/// Marks the code as entered only on the first entry while the work timer can be cancelled.
		/// Later entries skip the flag update but are still sent to the server.
		/// </summary>
		private void SetClassificationCode(string strNumber)
		{
			// Check status of classification code flag
			LineState lineState = SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key];
			Logger.Log(this, Level.Info, "AccountCodeFunctionButtonDefinition::setClassificationCode - lineState.IsClassificationCodeEntered={0}, m_bCanCancelWorkTimer={1}, m_agentPKey={2}", lineState.IsClassificationCodeEntered, m_bCanCancelWorkTimer, m_agentPKey);
			if((!lineState.IsClassificationCodeEntered)&&(m_bCanCancelWorkTimer))
			{
				jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsClassificationCodeEntered = true;
				lineState.IsClassificationCodeEntered= true;
			}

			// Send classification code to server
			if(m_agentPKey != Guid.Empty)
				jaltaRen.Application.Data.RealTime.RealTimeFactory.GetRealtimeClient().AddClassificationCode(m_agentPKey, string.Empty, strNumber);
			else
				Logger.Log(this, Level.Error, "AccountCodeFunctionButtonDefinition::setClassificationCode - m_agentPKey is empty");
		}

		/// <summary>
		/// Lets other code feed an agent state event through the same handler as the real-time
		/// subscription, for example to set the cached key and work timer flag before any live
		/// event arrives.
		/// </summary>
		public void SetAgentState(jaltaRen.RTClient.AgentStateChangedEventArgs e)
		{
			RealTime_AgentStateChanged(this, e);
		}
	}

    /// <summary>
    /// Represents a single speed call button.
    /// </summary>
    public class SpeedCallEntryButtonDefinition : PhoneButtonDefinition
    {
        /// <summary>
        /// Both fields stay empty when the constructor finds no matching speed call row. The
        /// caption is then blank and a click does nothing.
        /// </summary>
        private readonly string strName = string.Empty;
        private readonly string strNumber = string.Empty;

        /// <summary>
        /// strData is the speed call's primary key as a number. Convert.ToInt32 throws on text that
        /// is not an integer and turns null into 0.
        /// </summary>
        public SpeedCallEntryButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
            var speedCallRecord = state.ConfigData
                .tblSpeedCall
                .FindByPKey(Convert.ToInt32(strData));

            if(null != speedCallRecord)
            {
                strName = speedCallRecord.Name;
                strNumber = speedCallRecord.Number;
            }
        }

        #region PhoneButtonDefinition implementation

        public override string Caption
        {
            get { return strName; }
        }
		public override string ToolTip
		{
            get { return Caption; }
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.speedCallSmall; }
		}

		public override Image BigButtonImage
		{
			get{ return MyResources.speedCallBig; }
		}

		/// <summary>
		/// Returns null rather than an empty sequence, unlike the buttons that use yield break.
		/// </summary>
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
			get{ return null;}
        }
		public override bool IsAvailable
		{
			get{ return true;}
		}

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return true;
		}

		internal override void handleButtonClick()
        {
			Logger.Log(Level.Info, "User pressed SpeedCall button.");

			//Perform SelectSpeedCall
			if(strNumber != String.Empty)
			{
				SoftPhoneState.DeviceState.Controller.PerformNewCall(strNumber);		// perform function
			}
		}
        #endregion
    }

    /// <summary>
    /// Represents the speed calls function button.
    /// </summary>
    public class SpeedCallsFunctionButtonDefinition : PhoneButtonDefinition
    {
        /// <summary>
        /// Drop-down only, like the account code button. Calls are placed from the menu items, and
        /// the click handler is empty.
        /// </summary>
        public SpeedCallsFunctionButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
			m_bDropdownOnly = true;
        }

        #region PhoneButtonDefinition implementation

        public override string Caption
        {
            get { return MyResources.SpeedCallLabel; }
        }
		public override string ToolTip
		{
			get{ return Caption;}
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.speedCallSmall; }
		}

		public override Image BigButtonImage
		{
			get{ return MyResources.speedCallBig; }
		}

		/// <summary>
		/// Availability counts the raw tblSpeedCall rows, so the button is shown whenever any speed
		/// call is configured.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				return (SoftPhoneState.ConfigData.tblSpeedCall.Count > 0);
			}
		}

		/// <summary>
		/// Each row becomes an item keyed "SpeedCall[PKey]", for example PKey 7 gives
		/// "SpeedCall[7]". Formatting the name with "{0}" turns a null name into an empty label.
		/// Choosing an item starts a new call to that row's number.
		/// </summary>
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get { return SoftPhoneState.ConfigData.tblSpeedCall
                .Cast<SoftPhoneConfigData.tblSpeedCallRow>()
                .Select(aRow => new ContextMenuItemDefinition(
                                     String.Format("SpeedCall[{0}]",aRow.PKey), String.Format("{0}",aRow.Name), (aSender, aArgs) => 
                                     {
										 SoftPhoneState.DeviceState.Controller.PerformNewCall(aRow.Number);
                                     }))
                .GetEnumerator();
            }
        }

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return true;
		}

		internal override void handleButtonClick()
		{
		}
        #endregion
    }

	public class DialPadFunctionButtonDefinition : PhoneButtonDefinition
	{
		public DialPadFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
		}

		#region PhoneButtonDefinition implementation

		public override string Caption
		{
			get { return MyResources.PhoneActionDialPad; }
		}
		public override string ToolTip
		{
			get{ return Caption;}
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.dialPadSmall; }
		}

		public override Image BigButtonImage
		{
			get{ return MyResources.dialPadBig; }
		}

		public override bool IsAvailable
		{
			get
			{
				return true;
			}
		}

		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
		{
			get{ return null;}
		}

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return true;
		}

		/// <summary>
		/// The dial pad window is toggled, so the same button both opens and closes it.
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "DialPadFunctionButtonDefinition::handleButtonClick - User pressed DialPad button.");

			frmDialPad.ToggleDialPad();
		}
		#endregion
	}
	/// <summary>
	/// Represents the mute function button.
	/// </summary>
	public class MuteFunctionButtonDefinition : PhoneButtonDefinition
	{
		public MuteFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
			// The connector must exist at construction. The handler lets the button refresh when
			// the microphone connects or disconnects, and Dispose removes it.
			SoftPhoneState.SoftphoneConnector.SoftPhoneEvent += new EventHandler<SoftphoneEventArgs>(SoftphoneConnector_SoftPhoneEvent);
		}

		/// <summary>
		/// Only the two microphone events are handled. The caption and image changed notifications
		/// make the UI read the getters again, which depend on IsConnected and IsMuted.
		/// </summary>
		private void SoftphoneConnector_SoftPhoneEvent(object sender, SoftphoneEventArgs e)
		{
			switch(e.EventType)
			{
				case SoftphoneEventType.CONNECTED_MIC:
				case SoftphoneEventType.DISCONNECTED_MIC:
					OnCaptionChanged();
					OnButtonImageChanged();
					break;
					
			}
		}

		public override void Dispose()
		{
			SoftPhoneState.SoftphoneConnector.SoftPhoneEvent -= new EventHandler<SoftphoneEventArgs>(SoftphoneConnector_SoftPhoneEvent);
			base.Dispose();
		}

		#region PhoneButtonDefinition implementation

		/// <summary>
		/// The caption offers unmute only when the connector is both connected and muted. A
		/// disconnected connector always shows the mute caption.
		/// </summary>
		public override string Caption
        {
            get
            {
                if (SoftPhoneState.SoftphoneConnector.IsConnected && SoftPhoneState.SoftphoneConnector.IsMuted)
                    return MyResources.PhoneActionUnMute;
                else
                    return MyResources.PhoneActionMute;
            }
        }
		public override string ToolTip
		{
			get{ return Caption;}
		}

		public override Image SmallButtonImage
        {
			get
            {
				if(SoftPhoneState.SoftphoneConnector.IsConnected && SoftPhoneState.SoftphoneConnector.IsMuted)
                    return MyResources.MuteSmall;
                else
                    return MyResources.unMuteSmall;
            }
        }

		public override Image BigButtonImage
        {
			get
            {
                if (SoftPhoneState.SoftphoneConnector.IsConnected && SoftPhoneState.SoftphoneConnector.IsMuted)
                    return MyResources.MuteBig;
                else
                    return MyResources.unMuteBig;
            }
        }

		/// <summary>
		/// Mute is only offered while the softphone connector is connected.
		/// </summary>
		public override bool IsAvailable
		{
			get
			{
				return SoftPhoneState.SoftphoneConnector.IsConnected;
			}
		}

		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
		{
			get{ yield break; }
		}

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return false;
		}

		/// <summary>
		/// Clicking toggles mute on the connector. The caption and image are not refreshed here, so
		/// they update on the next microphone event or when the UI otherwise reads them again.
		/// </summary>
		internal override void handleButtonClick()
        {
			Logger.Log(Level.Info, "MuteFunctionButtonDefinition::handleButtonClick - User pressed ToggleMute button.");

			SoftPhoneState.SoftphoneConnector.ToggleMute();		// perform function
		}
		#endregion
	}

	public class AutoAnswerButtonDefinition : PhoneButtonDefinition
	{
		public AutoAnswerButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
			// Unlike Dispose, the constructor does not check DeviceState for null, so it must
			// exist when the button is created.
			SoftPhoneState.DeviceState.FeatureActivationChanged += new EventHandler<jaltaRen.Client.CallControl.ActivateFeatureEventArgs>(DeviceState_FeatureActivationChanged);
		}

		/// <summary>
		/// Other feature activations are ignored. An auto answer change triggers a refresh of the
		/// caption and images.
		/// </summary>
		private void DeviceState_FeatureActivationChanged(object sender, jaltaRen.Client.CallControl.ActivateFeatureEventArgs e)
		{
			if(jaltaRen.CallControl.Events.ActivateFeatureType.AutoAnswerFeature == e.Feature)
			{
				OnCaptionChanged();
				OnButtonImageChanged();
			}
		}

		public override void Dispose()
		{
			try
			{				
				if(null != SoftPhoneState.DeviceState)
					SoftPhoneState.DeviceState.FeatureActivationChanged -= new EventHandler<jaltaRen.Client.CallControl.ActivateFeatureEventArgs>(DeviceState_FeatureActivationChanged);
			}
			catch(Exception ex)
			{
				Logger.Log(Level.Info, "AutoAnswerButtonDefinition::Dispose {0} {1}", ex.Message, ex.StackTrace);
			}
			base.Dispose();
		}

		#region PhoneButtonDefinition implementation

		/// <summary>
		/// A missing DeviceState is shown the same as auto answer being off.
		/// </summary>
		public override string Caption
		{
			get 
			{
                if(null == SoftPhoneState.DeviceState || !SoftPhoneState.DeviceState.AutoAnswer)
                    return MyResources.AAOffStatus;
                else
                    return MyResources.AAOnStatus;
			}
		}
		public override string ToolTip
		{
			get{ return Caption;}
		}

		/// <summary>
		/// The image choice follows the same test as the caption: no DeviceState or auto answer off
		/// selects the AAOn images, and auto answer on selects the AAOff images.
		/// </summary>
		public override Image SmallButtonImage
        {
			get
			{
				if(null == SoftPhoneState.DeviceState || !SoftPhoneState.DeviceState.AutoAnswer)
					return MyResources.AAOnSmall;
				else
					return MyResources.AAOffSmall;
			}
        }

		public override Image BigButtonImage
        {
			get
			{
				if(null == SoftPhoneState.DeviceState || !SoftPhoneState.DeviceState.AutoAnswer)
					return MyResources.AAOnBig;
				else
					return MyResources.AAOffBig;
			}
        }

		/// <summary>
		/// Hidden for hot desk users of the Internal type. It reads DeviceState without a null
		/// check, so it needs a device.
		/// </summary>
		public override bool IsAvailable
		{
			get{ return (jaltaRen.CallControl.Events.HotDeskUserType.Internal != SoftPhoneState.DeviceState.MonitoredDevice.HotDeskUserType);}
		}
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
			get{ yield break; }
        }

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return false;
		}

		/// <summary>
		/// Sends the opposite of the current auto answer flag. The button's look changes only when
		/// the device later raises FeatureActivationChanged, and errors are logged, not rethrown.
		/// </summary>
		internal override void handleButtonClick()
        {
			Logger.Log(Level.Info, "AutoAnswerButtonDefinition::handleButtonClick - User pressed AutoAnswer button.");
			
			try
			{
				SoftPhoneState.DeviceState.MonitoredDevice.SetAutoAnswerStatus(!SoftPhoneState.DeviceState.AutoAnswer);
			}
			catch(Exception ex)
			{
				Logger.Log(Level.Error, "AutoAnswerButtonDefinition::handleButtonClick {0} {1}", ex.Message, ex.StackTrace);
			}
		}
		#endregion
	}


	/// <summary>
	/// Represents the volume control function button.
	/// </summary>
	public class VolumeControlButtonDefinition : PhoneButtonDefinition
	{
        public VolumeControlButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
        }

		public override Image BigButtonImage
		{
			get{ return MyResources.volumeBig; }
		}

		public override string Caption
		{
			get { return MyResources.VolumeControlLabel; }
		}

		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
		{
			get{ return null; }
		}

		/// <summary>
		/// Opens the volume control for the softphone connector. The button is only available in
		/// softphone mode, so a connector is expected there.
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "VolumeControlButtonDefinition::handleButtonClick - User pressed VolumeControl button.");

			frmVolumeControl.ShowVolumeControl(SoftPhoneState.SoftphoneConnector);
		}
		public override bool IsAvailable
		{
			get{ return SoftPhoneState.IsSoftphone; }
		}

		public override bool IsContextMenuVisible(string MenuKey)
		{
			return false;
		}

		public override Image SmallButtonImage
		{
			get{ return MyResources.volumeSmall; }
		}

		public override string ToolTip
		{
			get{ return MyResources.VolumeControlLabel; }
		}
	}
}
