using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using System.Windows.Forms;
using System.Data;

namespace jaltaRen.WinForms.SoftPhone
{
    #region Consult
    /// <summary>
    /// Defines a consult function button
    /// </summary>
    public class ConsultFunctionButtonDefinition : PhoneButtonDefinition
    {
        /// <summary>
        /// Constructor for the ConsultFunctionButtonDefinition class
        /// </summary>
        /// <param name="state">The SoftPhoneState object</param>
        /// <param name="strData">Not used</param>
        public ConsultFunctionButtonDefinition(SoftPhoneState state, string strData)
            : base(state, strData)
        {
        }

        public override string Caption
        {
            get { return MyResources.PhoneActionConsult; }
        }
          
        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.consultSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {

            get { return MyResources.consultBig; }
        }

        /// <summary>
        /// One context menu item per speed call entry, each consulting the speed call number
        /// </summary>
        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get
            {
                // The list is rebuilt from the current speed call view each time the property is
                // read. Items follow the view's order, and an empty view yields no items.
                return
                    this.SoftPhoneState.SpeedCallDataView.Cast<DataRowView>()
                    .Select(aRow => (SoftPhoneConfigData.tblSpeedCallRow)aRow.Row)
                    .Select(
                        aRow =>
                        new ContextMenuItemDefinition(
                            aRow.Number,
                            aRow.Name,
                            new EventHandler((aSender, aArgs) =>
                                {
                                    // Each handler captures its own row, so every menu item
                                    // consults that row's number as it was when the menu was
                                    // built.
                                    this.SoftPhoneState.DeviceState.Controller.PerformConsult(aRow.Number);
                                }

                                )))
                         .GetEnumerator();

            }
        }

        /// <summary>
        /// The context menu is visible when the device can consult
        /// </summary>
        /// <param name="MenuKey">Not used</param>
        /// <returns>True if the device can consult</returns>
        public override bool IsContextMenuVisible(String MenuKey)
        {
            // DeviceState is checked before Controller is read, so the menu hides instead of
            // throwing when no device is attached.
            return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanConsult));
        }

        public override bool IsAvailable
        {
            get
            {
                // In softphone mode Consult is offered only when some line is in the Talking lamp
                // state. A negative result from findLineInState means no such line.
                if (SoftPhoneState.IsSoftphone) {
                    return (SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Talking) >= 0);
                }
                return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanConsult));
            }
        }

		/// <summary>
		/// Generates an event to handle the consult button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Debug, "ConsultFunctionButtoDefinition:handleButtonClick - User pressed Trans/Conf button.");
            if (!SoftPhoneState.IsSoftphone)
            {
                // An empty number starts a consult with no preset destination. A specific number
                // is used only by the speed call menu items.
                SoftPhoneState.DeviceState.Controller.PerformConsult("");
            }
            else
            {
                try
                {
                    // On the softphone, Consult is the combined transfer/conference key. Connector
                    // exceptions are logged and not rethrown.
                    SoftPhoneState.SoftphoneConnector.PressTransConf();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "ConsultFunctionButtonDefinition::handleButtonClick {0} {1}", e.Message, e.StackTrace);
                }
            }
         
		}
	}
	#endregion

	#region Cancel
	/// <summary>
	/// Defines a cancel function button
	/// </summary>
	public class CancelFunctionButtonDefinition : PhoneButtonDefinition
	{
		#region Local instance variables
		private Guid m_agentPath;
        private Guid m_agentPKey;
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Constructor for the CancelFunctionButtonDefinition class
		/// </summary>
		/// <param name="state">The SoftPhoneState object</param>
		/// <param name="strData">Not used</param>
		public CancelFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
			// Both keys start empty, so Cancel acts as a plain softphone cancel until a matching
			// realtime event arrives.
			m_agentPath = Guid.Empty;
            m_agentPKey = Guid.Empty;
            ((jaltaRen.RTClient.IMonitorEvents)jaltaRen.Application.Data.RealTime.RealTimeFactory.GetRealtimeClient()).AgentStateChanged +=
				new EventHandler<jaltaRen.RTClient.AgentStateChangedEventArgs>(RealTime_AgentStateChanged);
		}
		#endregion

		#region Public instance methods
		public override string Caption
		{
            get { return MyResources.PhoneActionCancel; }
		}

        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.cancelSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {
            get { return MyResources.cancelBig; }
        }

		/// <summary>
		/// No context menu items
		/// </summary>
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
		{
            get
            {
                yield break;
            }
		}

		/// <summary>
		/// The context menu is never visible
		/// </summary>
		/// <param name="MenuKey">Not used</param>
		/// <returns>Always false</returns>
		public override bool IsContextMenuVisible(String MenuKey)
		{
			return false;
		}

        public override bool IsAvailable
        {
            get
            {
                if (SoftPhoneState.IsSoftphone){
                    // In softphone mode Cancel is always offered, so wrap-up can be ended even
                    // when no line is active.
                    return true;
                }
                // In device mode the button depends on the controller, and a missing device state
                // disables it.
                return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanCancel));
            }
        }

		/// <summary>
		/// Generates an event to handle the cancel button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Debug, "CancelFunctionButtonDefinition:handleButtonClick - User pressed Cancel button.");
            if (SoftPhoneState.IsSoftphone) 
            {
                try
                {
                     // Only the first line of the monitored device is checked for classification
                     // code state. If the device has no lines or no state for that key, the lookup
                     // throws, and the catch below logs it.
                     LineState line = SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key];
                     // m_agentPath is non-empty only while the last matching realtime event put
                     // the agent in ACDWork, so an empty path means the agent is not in wrap-up
                     // and Cancel goes to the softphone as an ordinary cancel.
                     if (m_agentPath != System.Guid.Empty)
                     {
                         // Check if wrapup is enabled and classification code required to terminate wrapup.
                         var pathRow = SoftPhoneState.GetQueueHelper().Data.tblConfig_Queue.FindByPkey(m_agentPath);
                         // If the agent's path is missing from the queue configuration, nothing is
                         // sent to the phone and the click is only logged.
                         if (pathRow != null)
                         {
                             // When wrap-up time is off for the path, the wrap-up rules do not
                             // apply and the press is passed straight to the softphone.
                             if (pathRow.IsWrapUpTimeEnabled)
                             {
                                 // Whether a classification code is required comes from the line
                                 // state, not from the queue path row.
                                 if (line.IsClassificationCodeRequired)
                                 {
                                     // The work timer may be cancelled only after the code has
                                     // been entered. Otherwise the agent stays in wrap-up.
                                     if (line.IsClassificationCodeEntered)
                                     {
                                        // m_agentPKey is set only by a realtime event for this
                                        // agent, so it stays empty until the first such event
                                        // arrives.
                                        if (m_agentPKey != System.Guid.Empty)
                                        {
                                            // In this branch, wrap-up is ended through the
                                            // realtime device control client by agent key, and the
                                            // softphone gets no cancel press.
                                            jaltaRen.Application.Data.RealTime.RealTimeFactory.GetDeviceControlClient().AgentCancelWorkTimer(m_agentPKey, String.Empty);
                                        }
                                        else
                                        {
                                            Logger.Log(Level.Error, "CancelFunctionButtonDefinition::handleButtonClick - ClassificationCode Entered but failed to cancel work timer: m_agentPKey is empty");
                                        }
                                     }
                                     else
                                     {
                                         // The agent is warned and wrap-up continues unchanged.
                                         // The agent must enter the code and press Cancel again.
                                         MessageBox.Show(MyResources.ClassisificationCodeRequiredMessage,
                                                         MyResources.TrayIconTitle,
                                                         MessageBoxButtons.OK,
                                                         MessageBoxIcon.Exclamation);
                                     }
                                 }
                                 else
                                 {
                                     if (m_agentPKey != System.Guid.Empty)
                                     {
                                         // No code is required, so the work timer is cancelled as
                                         // soon as the agent key is known.
                                         jaltaRen.Application.Data.RealTime.RealTimeFactory.GetDeviceControlClient().AgentCancelWorkTimer(m_agentPKey, String.Empty);
                                     }
                                     else
                                     {
                                         Logger.Log(Level.Error, "CancelFunctionButtonDefinition::handleButtonClick - ClassificationCode not required but failed to cancel work timer: m_agentPKey is empty");
                                     }
                                 }
                             }
                             else
                             {
                                 SoftPhoneState.SoftphoneConnector.PressCancel();
                             }
                         }
                         else
                         {
                             Logger.Log(Level.Error, "CancelFunctionButtonDefinition::handleButtonClick - Path on which agent resides not found.");
                         }
                     }
                     else
                     {
                         // The agent is not in wrap-up, so the press is an ordinary call cancel.
                         SoftPhoneState.SoftphoneConnector.PressCancel();
                     }
                }
                catch (Exception e)
                {
                    // Failures from the lookups, the realtime client or the connector are logged
                    // and swallowed, so a click never raises into the UI event.
                    Logger.Log(Level.Error, "CancelFunctionButtonDefinition::handleButtonClick {0} {1}", e.Message, e.StackTrace);
                }
            }
            else
            {
                // The non-softphone path applies no wrap-up or classification check. The
                // controller handles the cancel alone.
                SoftPhoneState.DeviceState.Controller.PerformCancel();
            }
		}
		#endregion

		#region Private instance methods
		/// <summary>
		/// Callback to handle realtime agent state change events
		/// </summary>
		/// <param name="sender">Not used</param>
		/// <param name="e">The event arguments</param>
		void RealTime_AgentStateChanged(object sender, jaltaRen.RTClient.AgentStateChangedEventArgs e)
		{
            // Events that arrive before a device is attached are ignored, and the stored keys keep
            // their previous values.
            if (SoftPhoneState.DeviceState == null)
            {
                return;
            }

            // The agent's node is resolved on every event because it is needed to pick the node
            // for the key lookup below.
            Guid agentNode = SoftPhoneState.GetAgentDataAdapter().GetNodeForAgent(SoftPhoneState.DeviceState.ACDAgent);
            // An external agent on a different PBX is looked up under its own node. Any other
            // agent is looked up under the softphone's node.
            Guid agentPKey = SoftPhoneState.GetAgentDataAdapter().GetAgentPKey(SoftPhoneState.IsExtAgtOnDifferentPBX() ? agentNode : SoftPhoneState.SoftPhoneNode, SoftPhoneState.DeviceState.ACDAgent);

            // Events for other agents or devices are ignored, so only this desk's agent drives the
            // wrap-up state.
            if (e.DevicePKey == agentPKey)
            {
                m_agentPKey = agentPKey;
                
                // Only ACDWork records a path. Any other state clears it, so the next Cancel after
                // wrap-up ends is treated as an ordinary cancel.
                if (e.Stats.EventState == (sbyte)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER)
                {
                    m_agentPath = e.Stats.Path;
                }
                else
                {
                    m_agentPath = Guid.Empty;
                }
            }
		}
		#endregion
	}
	#endregion

	#region Hold
	/// <summary>
	/// Defines a Hold function button
	/// </summary>
	public class HoldFunctionButtonDefinition : PhoneButtonDefinition
	{
		/// <summary>
		/// Constructor for the HoldFunctionButtonDefinition class
		/// </summary>
		/// <param name="state">The SoftPhoneState object</param>
		/// <param name="strData">Not used</param>
		public HoldFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
		}

		public override string Caption
		{
            get { return MyResources.PhoneActionHold; }
		}

        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.holdSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {
            get { return MyResources.holdBig; }
        }

		/// <summary>
		/// No context menu items
		/// </summary>
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
		{
            get
            {
                yield break;
            }
		}

		/// <summary>
		/// The context menu is never visible
		/// </summary>
		/// <param name="MenuKey">Not used</param>
		/// <returns>Always false</returns>
		public override bool IsContextMenuVisible(String MenuKey)
		{
			return false;
		}

        public override bool IsAvailable
        {
            get
            {
                if (SoftPhoneState.IsSoftphone)
                {
                    // Hold, like Consult, is offered in softphone mode only while a line is
                    // talking.
                    return (SoftPhoneState.SoftphoneConnector.findLineInState(eLampState.Talking) >= 0);
                }
                return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanHold));
            }
        }

		/// <summary>
		/// Generates an event to handle the hold button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "HoldFunctionButtonDefinition::handleButtonClick - User pressed Hold button.");
            if (SoftPhoneState.IsSoftphone) 
            {
                try
                {
                    // Connector failures are logged and swallowed so the click handler does not
                    // throw.
                    SoftPhoneState.SoftphoneConnector.PressHold();
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "HoldFunctionButtonDefinition::handleButtonClick {0} {1}", e.Message, e.StackTrace);
                }
            }
            else
            {
                // This branch relies on IsAvailable having required a non-null DeviceState before
                // the click.
                SoftPhoneState.DeviceState.Controller.PerformHold();
            }           
		}
	}
	#endregion

	#region Transfer
	/// <summary>
	/// Defines a Transfer function button
	/// </summary>
	public class TransferFunctionButtonDefinition : PhoneButtonDefinition
	{
		/// <summary>
		/// Constructor for the TransferFunctionButtonDefinition class
		/// </summary>
		/// <param name="state">The SoftPhoneState object</param>
		/// <param name="strData">Not used</param>
		public TransferFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
		}

		public override string Caption
		{
            get { return MyResources.PhoneActionTransfer; }
		}

        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.transferSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {
            get { return MyResources.transferBig; }
        }

        /// <summary>
		/// No context menu items
		/// </summary>
		public override IEnumerator<ContextMenuItemDefinition> ContextMenus
		{
            get
            {
                yield break;
            }
		}

		/// <summary>
		/// The context menu is never visible
		/// </summary>
		/// <param name="MenuKey">Not used</param>
		/// <returns>Always false</returns>
		public override bool IsContextMenuVisible(String MenuKey)
		{
			return false;
		}

        public override bool IsAvailable
        {
            get
            {
                // Transfer has no softphone branch. Its availability always comes from the device
                // controller.
                return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanTransfer));
            }
        }

		/// <summary>
		/// Generates an event to handle the transfer button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Debug, "TransferFunctionButtonDefinition::handleButtonClick - User pressed Transfer button.");
			// This relies on the button being enabled only when DeviceState is present and
			// CanTransfer is true.
			SoftPhoneState.DeviceState.Controller.PerformTransfer();			
		}
	}
	#endregion

	#region Conference
	/// <summary>
	/// Defines a Conference function button
	/// </summary>
	public class ConferenceFunctionButtonDefinition : PhoneButtonDefinition
	{
		/// <summary>
		/// Constructor for the ConferenceFunctionButtonDefinition class
		/// </summary>
		/// <param name="state">The SoftPhoneState object</param>
		/// <param name="strData">Not used</param>
		public ConferenceFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
		}

		public override string Caption
		{
            get { return MyResources.PhoneActionConference; }
		}

        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.conferenceSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {
            get { return MyResources.conferenceBig; }
        }

		/// <summary>
		/// No context menu items
		/// </summary>
        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get 
            { 
                yield break; 
            }
        }

		/// <summary>
		/// The context menu is never visible
		/// </summary>
		/// <param name="MenuKey">Not used</param>
		/// <returns>Always false</returns>
		public override bool IsContextMenuVisible(String MenuKey)
		{
			return false;
		}

        public override bool IsAvailable
        {
            get
            {
                // Availability comes from the device controller alone, in both softphone and
                // device mode.
                return ((this.SoftPhoneState.DeviceState != null) && (SoftPhoneState.DeviceState.Controller.CanConference));
            }
        }

		/// <summary>
		/// Generates an event to handle the conference button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "ConferenceFunctionButtonDefinition::handleButtonClick - User pressed Conference button.");
			SoftPhoneState.DeviceState.Controller.PerformConference();			
		}
	}
	#endregion

	#region Split
	/// <summary>
	/// Defines a Split function button
	/// </summary>
	public class SplitFunctionButtonDefinition : PhoneButtonDefinition
	{
		/// <summary>
		/// Constructor for the SplitFunctionButtonDefinition class
		/// </summary>
		/// <param name="state">The SoftPhoneState object</param>
		/// <param name="strData">Not used</param>
		public SplitFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
		}

        public override string Caption
        {
            get { return MyResources.PhoneActionSplit; }
        }

        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.splitSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {
            get { return MyResources.splitBig; }
        }

		/// <summary>
		/// No context menu items
		/// </summary>
        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get 
            { 
                yield break; 
            }
        }

		/// <summary>
		/// The context menu is never visible
		/// </summary>
		/// <param name="MenuKey">Not used</param>
		/// <returns>Always false</returns>
		public override bool IsContextMenuVisible(String MenuKey)
		{
			return false;
		}

        public override bool IsAvailable
        {
            get
            {
                // Split is offered only when a device is attached and its controller allows a
                // split.
                return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanSplit)); 
            }
        }

		/// <summary>
		/// Generates an event to handle the split button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "SplitFunctionButtonDefinition::handleButtonClick - User pressed Split button.");
			SoftPhoneState.DeviceState.Controller.PerformSplit();
		}
	}
	#endregion

	#region Campon
	/// <summary>
	/// Defines a Campon function button
	/// </summary>
	public class CamponFunctionButtonDefinition : PhoneButtonDefinition
	{
		/// <summary>
		/// Constructor for the CamponFunctionButtonDefinition class
		/// </summary>
		/// <param name="state">The SoftPhoneState object</param>
		/// <param name="strData">Not used</param>
		public CamponFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
		}

		public override string Caption
		{
            get { return MyResources.PhoneActionCampon; }
		}

        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.camponSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {
            get { return MyResources.camponBig; }
        }

        /// <summary>
        /// No context menu items
        /// </summary>
        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get 
            { 
                yield break; 
            }
        }

		/// <summary>
		/// The context menu is never visible
		/// </summary>
		/// <param name="MenuKey">Not used</param>
		/// <returns>Always false</returns>
		public override bool IsContextMenuVisible(String MenuKey)
		{
			return false;
		}

        public override bool IsAvailable
        {
            // Camp-on is offered only when a device is attached and its controller allows camp-on.
            get { return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanCampOn)); }
        }

		/// <summary>
		/// Generates an event to handle the campon button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "CamponFunctionButtonDefinition::handleButtonClick - User pressed Campon button.");
			SoftPhoneState.DeviceState.Controller.PerformCampon();
		}
	}
	#endregion

	#region CallBack
	/// <summary>
	/// Defines a CallBack function button
	/// </summary>
	public class CallBackFunctionButtonDefinition : PhoneButtonDefinition
	{
		/// <summary>
		/// Constructor for the CallBackFunctionButtonDefinition class
		/// </summary>
		/// <param name="state">The SoftPhoneState object</param>
		/// <param name="strData">Not used</param>
		public CallBackFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
		}

        public override string Caption
		{
            get { return MyResources.PhoneActionCallback; }
		}

        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.callbackSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {
            get { return MyResources.callbackBig; }
        }

        /// <summary>
        /// No context menu items
        /// </summary>
        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get 
            { 
                yield break; 
            }
        }

		/// <summary>
		/// The context menu is never visible
		/// </summary>
		/// <param name="MenuKey">Not used</param>
		/// <returns>Always false</returns>
		public override bool IsContextMenuVisible(String MenuKey)
		{
			return false;
		}

        public override bool IsAvailable
        {
            // Callback is offered only when a device is attached and its controller allows a
            // callback.
            get { return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanCallBack)); }
        }

		/// <summary>
		/// Generates an event to handle the callback button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "CallBackFunctionButtonDefinition::handleButtonClick - User pressed CallBack button.");
			SoftPhoneState.DeviceState.Controller.PerformCallBack();
		}
	}
	#endregion

	#region LeaveMsg
	/// <summary>
	/// Defines a LeaveMessage function button
	/// </summary>
	public class LeaveMsgFunctionButtonDefinition : PhoneButtonDefinition
	{
		/// <summary>
		/// Constructor for the LeaveMsgFunctionButtonDefinition class
		/// </summary>
		/// <param name="state">The SoftPhoneState object</param>
		/// <param name="strData">Not used</param>
		public LeaveMsgFunctionButtonDefinition(SoftPhoneState state, string strData)
			: base(state, strData)
		{
		}

        public override string Caption
        {
            get { return MyResources.PhoneActionLeaveMsg; }
        }

        public override string ToolTip
        {
            get { return Caption; }
        }

        public override System.Drawing.Image SmallButtonImage
        {
            get { return MyResources.leaveMsgSmall; }
        }

        public override System.Drawing.Image BigButtonImage
        {
            get { return MyResources.leaveMsgBig; }
        }

        /// <summary>
        /// No context menu items
        /// </summary>
        public override IEnumerator<ContextMenuItemDefinition> ContextMenus
        {
            get 
            { 
                yield break; 
            }
        }

		/// <summary>
		/// The context menu is never visible
		/// </summary>
		/// <param name="MenuKey">Not used</param>
		/// <returns>Always false</returns>
		public override bool IsContextMenuVisible(String MenuKey)
		{
			return false;
		}

        public override bool IsAvailable
        {
            // Availability follows CanCallBack, the same condition used by the callback button.
            get { return ((this.SoftPhoneState.DeviceState != null) && (this.SoftPhoneState.DeviceState.Controller.CanCallBack)); }
        }

		/// <summary>
		/// Generates an event to handle the leave message button being pressed
		/// </summary>
		internal override void handleButtonClick()
		{
			Logger.Log(Level.Info, "LeaveMsgFunctionButtonDefinition::handleButtonClick - User pressed LeaveMessage button.");
			// This sends a callback message through the device controller and has no softphone
			// branch.
			SoftPhoneState.DeviceState.Controller.PeformSendCallbackMsg();
		}
	}
	#endregion
}
