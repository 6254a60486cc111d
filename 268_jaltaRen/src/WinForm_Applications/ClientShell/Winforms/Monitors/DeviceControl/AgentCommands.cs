using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Common;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using jaltaRen.WinForms.Monitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    // Extracted from jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl,
    // so classes would not be auto generated, when designing winforms
    #region device control command classes

    /// <summary>
    /// The action result-related information after executing a device control action (e.g. log in, log out....).
    /// </summary>
    public class DeviceControlResultArgs : EventArgs
    {
        public HttpResponse Response { get; set; }
    }

    #region Agent Device Control Commands

    /// <summary>
    /// Used to invoke Agent operations relevant to DeviceControl
    /// </summary>
    public abstract class AgentDeviceControlCommand : IDeviceControlCommand
    {
        #region Protected Member Variables...

        /// <summary>
        /// The device id and extension are captured once at construction; Execute uses these stored
        /// values, not current grid data.
        /// </summary>
        protected Guid mDeviceId;
        protected string mExtension;

        #endregion

        #region Constructor...

        /// <summary>
        /// Instantiate a new AgentDeviceControlCommand
        /// </summary>
        protected AgentDeviceControlCommand(Guid deviceId, string extension)
        {
            mDeviceId = deviceId;
            mExtension = extension;
        }

        #endregion

        #region IDeviceControlCommand Members

        public abstract void Execute();

        #endregion
    }

    /// <summary>
    /// Base for login commands that can first open the agent group join/leave dialog. When the
    /// dialog is not wanted, ExecuteNonJoinLeave runs instead.
    /// </summary>
    public abstract class DeviceJoinLeaveCommand : AgentDeviceControlCommand
    {
        #region Member Fields and properties

        protected readonly ApplicationData mDeviceData;
        private readonly bool mIsLoginCommand;
        private readonly bool mIsJoinLeaveReadOnly;
        protected MonitorBase Monitor;

        #endregion

        protected DeviceJoinLeaveCommand(Guid aDeviceId, string aExtension, ApplicationData aDeviceData, bool isLoginCommand, bool isJoinLeaveReadOnly, MonitorBase monitor)
            : base(aDeviceId, aExtension)
        {
            mDeviceData = aDeviceData;
            mIsLoginCommand = isLoginCommand;
            mIsJoinLeaveReadOnly = isJoinLeaveReadOnly;
            Monitor = monitor;
        }

        #region Perform the action

        /// <summary>
        /// Execute device join/leave command.
        /// </summary>
        public override void Execute()
        {
            // Login commands pass true here, so the base version never shows the dialog for them.
            // The login path runs instead.
            if (ShouldShowJoinLeave(mIsLoginCommand))
            {
                // The using block disposes the dialog once the chosen changes have been read.
                using (var joinLeaveDialog = CreateJoinLeaveDialog(mIsJoinLeaveReadOnly))
                {
                    //Show up the dialog
                    if (joinLeaveDialog.ShowForAgent(mDeviceId,
                            ApplicationDataUtil.PresentInGroups(mDeviceData, mDeviceId))
                        == DialogResult.OK)
                    {           
                        var leavingDevices = joinLeaveDialog.LeavingDevices;
                        var joinedDevices = joinLeaveDialog.JoiningDevices;

                        // Join and leave requests start as separate background tasks. Their
                        // relative order is not guaranteed, so they must not depend on each other.
                        if (joinedDevices.Any())
                        {
                            // The captured collections are read later on a worker thread, after
                            // the dialog has been disposed.
                            Task.Factory.StartNew(() => CommandManager.JoinAgentGroups(mDeviceId, joinedDevices));
                        }
                        if (leavingDevices.Any())
                        {
                            Task.Factory.StartNew(() => CommandManager.LeaveAgentGroups(mDeviceId, leavingDevices));
                        }
                    }
                }
            }
            else
            {
                ExecuteNonJoinLeave();
            }
        }

        protected abstract void ExecuteNonJoinLeave();

        #endregion

        #region MSDE (Multi-State Dynamic Group) Dialog and Functionality

        protected AgentJoinLeaveGroupDialog CreateJoinLeaveDialog()
        {
            return CreateJoinLeaveDialog(mIsJoinLeaveReadOnly);
        }

        /// <summary>
        /// Static so it can also register the static FormLoad handler. Setting TopMost makes the
        /// dialog open in front of the main form; FormLoad then clears it.
        /// </summary>
        static AgentJoinLeaveGroupDialog CreateJoinLeaveDialog(bool isJoinLeaveReadonly)
        {
            AgentJoinLeaveGroupDialog groupDialog = new AgentJoinLeaveGroupDialog(isJoinLeaveReadonly);

            //set the owner of the dialog.
            Form owner = Configuration.App.ApplicationContext.MainForm;
            groupDialog.Owner = owner;

            groupDialog.TopMost = true;
            groupDialog.Load += FormLoad;
            return groupDialog;
        }

        /// <summary>
        /// Returns at once when both arrays are empty. Null arrays throw on the Length checks.
        /// </summary>
        protected virtual void ExecuteJoinLeave(string[] aJoiningGroups, string[] aLeavingGroups)
        {
            if (aJoiningGroups.Length == 0 && aLeavingGroups.Length == 0)
            {
                return;
            }

            AgentJoinLeaveGroupMethodObject parameter = new AgentJoinLeaveGroupMethodObject()
            {
                AgentId = mDeviceId,
                Extension = mExtension,
                Receiver = Monitor,
                InvokerDN = ApplicationDataUtil.GetInvokerDn(mDeviceData, mDeviceId)
            };

            // One parameter object serves both requests. The join handle is created before the
            // function and groups are swapped for the leave request.
            if (aJoiningGroups.Length != 0)
            {
                parameter.ExecutingFunction = RealTimeFactory.GetDeviceControlClient().DeviceJoinGroups;
                parameter.Groups = aJoiningGroups;

                // Whether Perform blocks or runs in the background decides if the join request
                // still sees the join values once they are overwritten.
                AsyncAgentJoinLeaveGroupWithResult joinHandle = new AsyncAgentJoinLeaveGroupWithResult(parameter);
                joinHandle.Perform();
            }

            if (aLeavingGroups.Length != 0)
            {
                parameter.ExecutingFunction = RealTimeFactory.GetDeviceControlClient().DeviceLeaveGroups;
                parameter.Groups = aLeavingGroups;

                AsyncAgentJoinLeaveGroupWithResult leaveHandle = new AsyncAgentJoinLeaveGroupWithResult(parameter);
                leaveHandle.Perform();
            }
        }

        /// <summary>
        /// Change the dialog in front of the Dashboard. but thereafter, the focus is not on the dialog.
        /// </summary>
        private static void FormLoad(object sender, EventArgs e)
        {
            // remove the event handler on Load.
            Form dialog = ((Form)sender);
            // The handler unhooks itself, so it runs only on the first Load.
            dialog.Load -= FormLoad;
            // Clearing TopMost after load keeps the dialog from staying above every other window.
            dialog.TopMost = false;

            Form mainform = Configuration.App.ApplicationContext.MainForm;

            if (mainform.TopMost)
            {
                mainform.TopMost = true;
            }
        }
        #endregion

        /// <summary>
        /// Subclasses may override this to change when the dialog appears.
        /// </summary>
        protected virtual bool ShouldShowJoinLeave(bool isLoginCommand)
        {
            return !isLoginCommand && DeviceControl.ShouldShowAgentJoinLeave(mDeviceData, mDeviceId);
        }
    }

    /// <summary>
    /// Used to invoke Grid Agent operations relevant to DeviceControl
    /// </summary>
    public abstract class GridAgentDeviceControlCommand : IDeviceControlCommand
    {
        #region Member Fields...

        /// <summary>
        /// The agent list is kept by reference, so changes the caller makes later are seen when
        /// Execute runs.
        /// </summary>
        protected List<Agent> mAgents;

        #endregion

        #region Construtor...

        /// <summary>
        /// Instantiate a new GridAgentDeviceControlCommand
        /// </summary>
        /// <param name="agents"></param>
        protected GridAgentDeviceControlCommand(List<Agent> agents)
        {
            mAgents = agents;
        }

        #endregion

        #region IDeviceControlCommand Members

        public abstract void Execute();

        #endregion
    }

    /// <summary>
    /// Use to invoke Agent LogOff functions relevant to DeviceControl
    /// </summary>
    public class AgentLogOffDeviceControlCommand : AgentDeviceControlCommand
    {
        #region Constructor...

        /// <summary>
        /// Instantiate new AgentLogOffDeviceControlCommand (Represents single device LogOff invoke)
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="extension"></param>
        public AgentLogOffDeviceControlCommand(Guid deviceId, string extension)
            : base(deviceId, extension)
        {
        }

        #endregion

        #region AgentDeviceControlCommand Implementation...

        /// <summary>
        /// Invoke command to logoff specific agent device
        /// </summary>
        public override void Execute()
        {
            RealTimeFactory.GetDeviceControlClient().AgentLogout(mDeviceId, mExtension);
        }

        #endregion
    }

    /// <summary>
    /// Used to invoke Agent SetMakeBusy functions relevant to DeviceControl
    /// </summary>
    public class AgentSetMakeBusyDeviceControlCommand : AgentDeviceControlCommand
    {
        #region Member Fields...

        protected Guid mMakeBusyCodeId;

        #endregion

        #region Constructor...

        /// <summary>
        /// Instantiate new AgentSetMakeBusyDeviceControlCommand (Represents single device setmakebusy invoke)
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="extension"></param>
        /// <param name="makeBusyCodeId"></param>
        public AgentSetMakeBusyDeviceControlCommand(Guid deviceId, string extension, Guid makeBusyCodeId)
            : base(deviceId, extension)
        {
            mMakeBusyCodeId = makeBusyCodeId;
        }

        #endregion

        #region IDeviceControlCommand Implementation...

        /// <summary>
        /// Invoke command to setmakebusy specific agent device
        /// </summary>
        public override void Execute()
        {
            // The make-busy code id is sent as a string, taken from the Guid's default format.
            RealTimeFactory.GetDeviceControlClient().AgentSetMKB(mDeviceId, mExtension, mMakeBusyCodeId.ToString(), null);
        }

        #endregion
    }

    /// <summary>
    /// Used to invoke Agent RemoveMakeBusy functions relevant to DeviceControl
    /// </summary>
    public class AgentRemoveMakeBusyDeviceControlCommand : AgentDeviceControlCommand
    {
        #region Constructor...

        /// <summary>
        /// Instantiate new AgentRemoveMakeBusyDeviceControlCommand (Represents single device removemakebusy invoke)
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="extension"></param>
        public AgentRemoveMakeBusyDeviceControlCommand(Guid deviceId, string extension)
            : base(deviceId, extension)
        {
        }

        #endregion

        #region AgentDeviceControlCommand Implementation...

        /// <summary>
        /// Invoke command to removemakebusy specific agent device
        /// </summary>
        public override void Execute()
        {
            RealTimeFactory.GetDeviceControlClient().AgentRemMKB(mDeviceId, mExtension, null);
        }

        #endregion
    }

    /// <summary>
    /// Used to invoke Agent Cancel Reseize Reason Timer functions relevant to DeviceControl
    /// </summary>
    public class AgentCancelReseizeTimerDeviceControlCommand : AgentDeviceControlCommand
    {
        #region Constructor...

        /// <summary>
        /// Instantiate new AgentCancelReseizeTimerDeviceControlCommand (Represents single device cancel reseize timer invoke)
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="extension"></param>
        public AgentCancelReseizeTimerDeviceControlCommand(Guid deviceId, string extension)
            : base(deviceId, extension)
        {
        }

        #endregion

        #region AgentDeviceControlCommand Implementation...

        /// <summary>
        /// Invoke command to cancel the reseize timer for the specified agent device
        /// </summary>
        public override void Execute()
        {
            RealTimeFactory.GetDeviceControlClient().AgentCancelReseizeTimer(mDeviceId);
        }

        #endregion
    }

    /// <summary>
    /// Used to invoke Agent SetDND functions relevant to DeviceControl
    /// </summary>
    public class AgentSetDndDeviceControlCommand : AgentDeviceControlCommand
    {
        #region Member Fields...

        protected Guid mDndCodeId;
        protected string mDndNotes;
        protected bool m_displayNotesDialog;

        #endregion

        #region Constructor...

        /// <summary>
        /// Instantiate new AgentSetDndDeviceControlCommand (Represents single device setdnd invoke)
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="extension"></param>
        /// <param name="dndCodeId"></param>
        public AgentSetDndDeviceControlCommand(Guid deviceId, string extension, Guid dndCodeId, bool displayNotesDialog)
            : base(deviceId, extension)
        {
            mDndCodeId = dndCodeId;
            mDndNotes = string.Empty;
            m_displayNotesDialog = displayNotesDialog;
        }

        #endregion

        #region AgentDeviceControlCommand Implementation...

        /// <summary>
        /// Invoke command to setdnd specific agent device
        /// </summary>
        public override void Execute()
        {
            // Cancelling the notes dialog does not stop the command: DND is still set, with empty
            // notes.
            if (m_displayNotesDialog)
            {
                using (DNDNotesDialog dialog = new DNDNotesDialog())
                {
                    mDndNotes = (DialogResult.OK == dialog.ShowDialog()) ? dialog.DNDNotes : string.Empty;
                }
            }
            // DND is set through CommandManager, while removal further down calls the device
            // control client directly.
            CommandManager.SetAgentDoNotDisturb(mDeviceId, mDndCodeId, mDndNotes, null);
        }

        #endregion
    }

    /// <summary>
    /// Used to invoke Agent RemoveDND functions relevant to DeviceControl
    /// </summary>
    public class AgentRemoveDndDeviceControlCommand : AgentDeviceControlCommand
    {
        #region Constructor...

        /// <summary>
        /// Instantiate new AgentRemoveDndDeviceControlCommand (Represents single device removedndode invoke)
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="extension"></param>
        public AgentRemoveDndDeviceControlCommand(Guid deviceId, string extension)
            : base(deviceId, extension)
        {
        }

        #endregion

        #region AgentDeviceControlCommand Implementation...

        /// <summary>
        /// Invoke command to removedndode specific agent device
        /// </summary>
        public override void Execute()
        {
            RealTimeFactory.GetDeviceControlClient().AgentRemDND(mDeviceId, mExtension, null);
        }

        #endregion
    }

    /// <summary>
    /// Used to invoke Agent CancelWorkTimer functions relevant to DeviceControl
    /// </summary>
    public class AgentCancelWorkTimerDeviceControlCommand : AgentDeviceControlCommand
    {
        #region Constructor...

        /// <summary>
        /// Maps an agent id to the queue it joined through its path, and decides whether the
        /// classification code rule applies.
        /// </summary>
        private readonly Dictionary<Guid, Guid> agentPathQueueAssociation;

        public AgentCancelWorkTimerDeviceControlCommand(Guid deviceId, string extension, Dictionary<Guid, Guid> agentPathQueueAssociation)
            : base(deviceId, extension)
        {
            this.agentPathQueueAssociation = agentPathQueueAssociation;
        }

        #endregion

        #region AgentDeviceControlCommand Implementation...

        /// <summary>
        /// Invoke command to cancel worktimer on specific agent device
        /// </summary>
        public override void Execute()
        {
            bool isValidToCancelWorkTimer = true;

            // Agents with no queue entry skip the check, which also keeps
            // IsClassificationCodeEnforced from throwing on a missing key.
            if (agentPathQueueAssociation.ContainsKey(mDeviceId) &&
                IsClassificationCodeEnforced() &&
                !WasClassificationCodeEntered())
            {
                isValidToCancelWorkTimer = false;
                MessageBox.Show(Strings.ClassisificationCodeRequiredMessage,
                                Strings.CCC_TITLE,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
            }
            
            if (isValidToCancelWorkTimer)
            {
                RealTimeFactory.GetDeviceControlClient().AgentCancelWorkTimer(mDeviceId, mExtension);
            }
        }

        private bool IsClassificationCodeEnforced()
        {
            var queueRow = Configuration.App.Configuration.GetApplicationData().tblConfig_Queue.FindByPkey(agentPathQueueAssociation[mDeviceId]);
            // Unlike DeviceUtil.RequiresClassificationCode, this check ignores the
            // class-of-service work timer. Only queue wrap-up time counts.
            return queueRow != null && queueRow.IsWrapUpTimeEnabled && queueRow.IsClassificationCodeMandatory;
        }

        private bool WasClassificationCodeEntered()
        {
            var agentRow = Configuration.App.Configuration.GetApplicationData().AgentState.FindByPkey(mDeviceId);
            // A missing agent state row counts as entered, so the cancel is allowed.
            return agentRow == null || agentRow.ClassificationCodeEntered || CccObjectModel.IsClassificationCodeEntered;
        }

        #endregion
    }

    /// <summary>
    /// Silent Monitor the specified Agent
    /// </summary>
    public class AgentSilentMonitorCommand : IDeviceControlCommand
    {
        private readonly SilentMonitorLevel mSilentMonitorMode;
        private readonly Guid mAgentIdToMonitor;
        private readonly ToolStripButton mItem;
        private readonly Action<ToolStripButton, HttpResponse> mResponseCallback;
        private readonly Action<ToolStripButton, Guid, SilentMonitorLevel> mRequestCallback;
        private readonly bool mIsTag;

        public AgentSilentMonitorCommand(Guid agentIdToMonitor, 
                                         SilentMonitorLevel silentMonitorMode, 
                                         ToolStripButton item, 
                                         Action<ToolStripButton, Guid, SilentMonitorLevel> requestCallback,
                                         Action<ToolStripButton, HttpResponse> responseCallback,
                                         bool isTag = false)
        {
            mAgentIdToMonitor = agentIdToMonitor;
            mSilentMonitorMode = silentMonitorMode;
            mRequestCallback = requestCallback;
            mResponseCallback = responseCallback;
            mItem = item;
            mIsTag = isTag;
        }

        /// <summary>
        /// The whole body runs on a worker thread, so both callbacks are called off the UI thread
        /// and must marshal any control updates themselves.
        /// </summary>
        public void Execute()
        {
            // invoke REST API call on non-UI thread.
            Task.Factory.StartNew(() =>
            {
                // only manipulate user interface if call back specified
                if (mRequestCallback!=null) mRequestCallback(mItem,mAgentIdToMonitor,mSilentMonitorMode);

                var silentMonitorLevel = mSilentMonitorMode;

                // For tag commands, an unchecked button means the request is to turn silent
                // monitoring off, whatever mode was given.
                if (mItem.CheckState==CheckState.Unchecked && mIsTag)
                {
                    silentMonitorLevel = SilentMonitorLevel.None;
                }

                // Calling .Result blocks this worker thread until the originate call finishes. Any
                // fault comes back wrapped in an AggregateException.
                var response = CommandManager.Originate(GetRequestTypeFromSilentMonitorLevel(silentMonitorLevel),
                                                        mAgentIdToMonitor.ToString(),
                                                        string.Empty,
                                                        string.Empty,
                                                        string.Empty).Result;

                // only manipulate user interface if call back specified
                if (mResponseCallback!=null) mResponseCallback(mItem, response);
            });
        }

        /// <summary>
        /// Any level that is not Whisper, Barge or Listen, Off included, maps to
        /// SilentMonitorStart.
        /// </summary>
        private static ConversationRequestType GetRequestTypeFromSilentMonitorLevel(SilentMonitorLevel level)
        {
            switch (level)
            {
                case SilentMonitorLevel.Whisper:
                    return ConversationRequestType.VoiceWhisper;
                case SilentMonitorLevel.Barge:
                    return ConversationRequestType.VoiceBarge;
                case SilentMonitorLevel.Listen:
                    return ConversationRequestType.VoiceSilent;
                default:
                    return ConversationRequestType.VoiceNone;
            }
        }
    }
    #endregion

    #region Deprecated dialog version, maintained for FIRST and GRID only

	/// <summary>
	/// Used to invoke DeviceLogIn immediate invoke functions relevant to DeviceControl
	/// 	this is used for FIRST and GRID only
	/// </summary>
	public class DeviceLogInDeviceControlCommand : DeviceJoinLeaveCommand
	{
		/// <summary>
		/// Passes isLoginCommand as true, so the join/leave dialog never opens and execution always
		/// goes through ExecuteNonJoinLeave.
		/// </summary>
		public DeviceLogInDeviceControlCommand(Guid aDeviceId, string aExtension, ApplicationData aDeviceData, MonitorBase monitor, bool isJoinLeaveReadOnly)
            : base(aDeviceId, aExtension, aDeviceData, true, isJoinLeaveReadOnly, monitor)
		{
            Monitor = monitor;
		}
		/// <summary>
		/// if login pin is set, show custom agent login dialog
		/// then login agent if notes is not mandatory. otherwise show up agent login notes dialog
		/// after login,
        /// then if notes is not mandatory / or notes in dialog is valid, login agent
        /// 
        /// if user clicks cancel, show login dialog again.
		/// </summary>
        protected override void ExecuteNonJoinLeave()
        {
            // With PIN login, a blank PIN test runs first. Its result, reported through
            // TestFinished, decides which PIN the login uses.
            if (DeviceControl.ShouldUseLoginPin(mDeviceId))
            {
                //create blank pin test method object, looks like RealTimeFactory.GetDeviceControlClient().TestHotDeskBlankPin
                TestHotDeskBlankPINMethodObject parameter = new TestHotDeskBlankPINMethodObject()
                {
                    Receiver = Monitor,
                    ExecutingFunction = RealTimeFactory.GetDeviceControlClient().TestHotDeskBlankPin,
                    AgentId = mDeviceId
                };

                //perform blank pin test
                AsyncTestHotDeskBlankPINResult blankPINHandler = new AsyncTestHotDeskBlankPINResult(parameter);
                blankPINHandler.TestFinished += TestingBlankPIN;
                blankPINHandler.Perform();

            }
            else
            {
                //create login method object, looks like RealTimeFactory.GetDeviceControlClient().AgentLogin
                AgentLoginMethodObject parameter = new AgentLoginMethodObject()
                {
                    Receiver = Monitor,
                    ExecutingFunction = RealTimeFactory.GetDeviceControlClient().AgentLogin,
                    AgentId = mDeviceId,
                    Extension = mExtension
                };

                AsyncAgentLoginWithResult loginHandler = new AsyncAgentLoginWithResult(parameter);

                // A null profile PIN is passed here, so login is tried without a PIN from the
                // profile.
                loginHandler.LoginWithProfilePIN(null);
            }
            
        }

        /// <summary>
        /// if configured Pin is accepted, login agent
        /// otherwise, show custom login dialog with agent mode pin option.
        /// when OK button clicked, login agent with entered pin.
        /// 
        /// if user clicks cancel, show login dialog again. Configured PIN will be shown.
        /// </summary>
        /// <param name="command">
        /// the finished blank pin test.
        /// </param>
        private void TestingBlankPIN(AsyncTestHotDeskBlankPINResult command)
        {
            //create login method object, looks like RealTimeFactory.GetDeviceControlClient().AgentLogin
            AgentLoginMethodObject parameter = new AgentLoginMethodObject()
            {
                Receiver = Monitor,
                ExecutingFunction = RealTimeFactory.GetDeviceControlClient().AgentLogin,
                AgentId = mDeviceId,
                Extension = mExtension,
                TryBlankPin = command.blankPin
            };
            AsyncAgentLoginWithResult loginhandler = new AsyncAgentLoginWithResult(parameter);

            //login with blank or configured pin.
            if (command.blankPin)
            {
                loginhandler.LoginWithProfilePIN(null);
            }
            else
            {
                string pinInProfile = DeviceControl.GetLoginPinFromProfile();
                // Only this path hooks BadPassword, so a rejected profile PIN falls back to the
                // login without a profile PIN.
                loginhandler.BadPassword += BadPasswordHandler;
                loginhandler.LoginWithProfilePIN(pinInProfile);
            }
        }

        protected override void ExecuteJoinLeave(string[] aJoiningGroups, string[] aLeavingGroups)
        {
			// The join/leave override logs in with the joining groups. The leaving groups are
			// ignored.
			RealTimeFactory.GetDeviceControlClient().AgentLogin(mDeviceId, mExtension, null, aJoiningGroups);
		}

		//if profile pin fails, should show the custom login dialog only with the blank pin option
		private static void BadPasswordHandler(AsyncLoginWithResult command)
		{
			command.LoginWithNoProfilePIN();
		}
	}

    /// <summary>
    /// Used to invoke External Agent immediate invoke functions relevant to DeviceControl
    /// 	this is used for FIRST and GRID only
    /// </summary>
    public class DeviceExternalLogInDeviceControlCommand : DeviceJoinLeaveCommand
    {
        /// <summary>
        /// External login has no extension, so an empty string is passed to the base.
        /// </summary>
        public DeviceExternalLogInDeviceControlCommand(Guid aDeviceId, ApplicationData aDeviceData, MonitorBase monitor, bool isJoinLeaveReadOnly)
            : base(aDeviceId, string.Empty, aDeviceData, true, isJoinLeaveReadOnly, monitor)
        {
            Monitor = monitor;
        }

        /// <summary>
        /// if login pin is set, show custom agent login dialog
        /// then login agent if notes is not mandatory. otherwise show up agent login notes dialog
        /// after login,
        /// then if notes is not mandatory / or notes in dialog is valid, login agent
        /// 
        /// if user clicks cancel, show login dialog again.
        /// </summary>
        protected override void ExecuteNonJoinLeave()
        {
            if (DeviceControl.ShouldUseLoginPin(mDeviceId))
            {
                //create blank pin test method object, looks like RealTimeFactory.GetDeviceControlClient().TestHotDeskBlankPin
                TestHotDeskBlankPINMethodObject parameter = new TestHotDeskBlankPINMethodObject()
                {
                    Receiver = Monitor,
                    ExecutingFunction = RealTimeFactory.GetDeviceControlClient().TestHotDeskBlankPin,
                    AgentId = mDeviceId
                };

                //perform blank pin test
                AsyncTestHotDeskBlankPINResult blankPINHandler = new AsyncTestHotDeskBlankPINResult(parameter);
                blankPINHandler.TestFinished += TestingBlankPIN;
                blankPINHandler.Perform();

            }
            else
            {
                //create login method object, looks like RealTimeFactory.GetDeviceControlClient().ExternalHotDskUsrLogin
                AgentExternalLoginMethodObject parameter = new AgentExternalLoginMethodObject()
                {
                    Receiver = Monitor,
                    ExecutingFunction = RealTimeFactory.GetDeviceControlClient().ExternalHotDskUsrLogin,
                    AgentId = mDeviceId,
                    Extension = mExtension
                };

                AsyncAgentExternalLoginWithResult loginHandler = new AsyncAgentExternalLoginWithResult(parameter);

                loginHandler.LoginWithProfilePIN(null);
            }
        }

        /// <summary>
        /// if configured Pin is accepted, login agent
        /// otherwise, show custom login dialog with agent mode pin option.
        /// when OK button clicked, login agent with entered pin.
        /// 
        /// if user clicks cancel, show login dialog again. Configured PIN will be shown.
        /// </summary>
        /// <param name="command">
        /// the finished blank pin test.
        /// </param>
        private void TestingBlankPIN(AsyncTestHotDeskBlankPINResult command)
        {
            //create login method object, looks like RealTimeFactory.GetDeviceControlClient().ExternalHotDskUsrLogin
            AgentExternalLoginMethodObject parameter = new AgentExternalLoginMethodObject()
            {
                Receiver = Monitor,
                ExecutingFunction = RealTimeFactory.GetDeviceControlClient().ExternalHotDskUsrLogin,
                AgentId = mDeviceId,
                Extension = mExtension,
                TryBlankPin = command.blankPin
            };
            AsyncAgentExternalLoginWithResult loginhandler = new AsyncAgentExternalLoginWithResult(parameter);

            //login with blank or configured pin.
            if (command.blankPin)
            {
                loginhandler.LoginWithProfilePIN(null);
            }
            else
            {
                string pinInProfile = DeviceControl.GetLoginPinFromProfile();
                // Unlike the internal login command, no BadPassword handler is attached here, so a
                // rejected profile PIN gets no fallback from this class.
                loginhandler.LoginWithProfilePIN(pinInProfile);
            }
        }

        protected override void ExecuteJoinLeave(string[] aJoiningGroups, string[] aLeavingGroups)
        {
            RealTimeFactory.GetDeviceControlClient().AgentLogin(mDeviceId, mExtension, null, aJoiningGroups);
        }
    }

    #endregion

    #endregion
}
