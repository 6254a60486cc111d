/*
 * Base for commands whose reply comes back asynchronously from the receiver. A subclass's
 * IssueCommand calls its delegate and stores the sent message in CommandIssued.
 * RegisterWithSynchronisedCommandCollection then subscribes to the receiver's command list and
 * registers that message under its sequence number, and SetupTimer starts a one-shot timer.
 * Whichever comes first, the matching reply or the timer, leads to Cleanup, which disposes the
 * timer and unregisters. Failures become rows in the error monitor table, added through the UI
 * object's Invoke.
 */
using System;
using System.Threading;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Lookup;
using jaltaRen.RTStream;
using jaltaRen.WinForms.Monitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public abstract class AsyncCommandWithResult
    {
        protected IAsyncCommandRegistry commandCollection = null;
        public DeviceCtrlMsg CommandIssued { get; protected set; }
        /// <summary>
        /// Starts as the internal timeout code, so a command whose timer fires before any reply is
        /// reported as "Command timeout" through ErrorCodeLookup.
        /// </summary>
        protected object commandResponse = MITAI_RETURN_CODE.PF_SXERR_INTERNAL_TIMEOUT;
        public object CommandResponse { get { return commandResponse; } }
        protected const int DefaultTimeout = 40000;
        protected ISynchReceiver receiver;
        public bool ShowDialogBoxes { get; set; }

        private readonly ApplicationData.ErrorMonitorDataTable errorTable = null;
        protected Guid agentId;
        protected ApplicationData CCC = null;

        protected AsyncCommandWithResult(AgentCommandMethodObject mo)
        {
            errorTable = mo.ErrorTable;
            CCC = mo.CCC;
            ShowDialogBoxes = mo.ShowDialogBoxes;
        }

        protected Timer timer;

        internal void RegisterWithSynchronisedCommandCollection(short number)
        {
            // IssueCommand must run first, since the message registered here is CommandIssued; the
            // handler is removed again by Cleanup.
            receiver.CommandList.ResponseReceived += CommandListResponseReceived;
            receiver.CommandList.Register(number, CommandIssued);
        }

        private void CommandListResponseReceived(DeviceCtrlMsg cmd, object returnCode)
        {
            // Replies for any other message raised by the shared command list are ignored, so only
            // this command's reply is stored.
            if (cmd != CommandIssued)
            {
                return;
            }

            commandResponse = returnCode;
            HandleResponseReceived();
        }

        protected abstract void HandleResponseReceived();

        internal void UnregisterWithSynchronisedCommandCollection(short number)
        {
            receiver.CommandList.ResponseReceived -= CommandListResponseReceived;
            receiver.CommandList.Unregister(number);
        }

        protected void PostErrorToMonitor(Guid deviceId, DeviceTypes deviceType)
        {
            // The id is looked up in the agent table whatever deviceType says; with no matching
            // row nothing is recorded.
            var row = CCC.tblConfig_Agent.FindByPkey(deviceId);

            if (row == null)
            {
                return;
            }
            AddToErrorTable(row.GetStateRow().FullNameReverse, deviceType.ToString(), CommandIssued.ActionType.ToString(), ErrorCodeLookup.Lookup(commandResponse), DateTime.Now.ToString());
        }

        protected void AddToErrorTable(string name, string deviceType, string commandIssued, string response, string time)
        {
            // This should be executed on the UI thread as it relies on a Winform data object.
            ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    errorTable.AddErrorMonitorRow(name, deviceType, commandIssued, response, time);
                    // AcceptChanges commits the new row so it is not left in the Added state.
                    errorTable.AcceptChanges();
                }));
        }

        /// <summary>
        /// Assumes the invoking device is an Agent
        /// </summary>
        protected void PostErrorMessage()
        {
            PostErrorToMonitor(agentId, DeviceTypes.Agent);
        }

        /// <summary>
        /// Means could not perform LOGIN/LOGOUT or JOIN/LEAVE due to a timeout.
        /// This is most likely when mediaserver is down.
        /// </summary>
        protected virtual void TimeoutCallback(object arg)
        {
            Cleanup();
            PostErrorMessage();
        }

        protected void Cleanup()
        {
            timer.Dispose();
            UnregisterWithSynchronisedCommandCollection(CommandIssued.SeqNumber);
        }

        /// <summary>
        /// Used to set up the timer with the application settings
        /// </summary>
        protected void SetupTimer()
        {
            var timeout = 0;

            // A missing or non-numeric setting falls back to DefaultTimeout, 40000 ms.
            if (!int.TryParse(ClientShell.Properties.Settings.Default.AsyncCommandWithResultTimeout, out timeout))
            {
                timeout = DefaultTimeout;
            }

            SetupTimer(timeout);
        }

        protected void SetupTimer(int timeout)
        {
            // A System.Threading.Timer runs its callback on a thread-pool thread, which is why
            // error rows go through the UI invoke above. Change with Timeout.Infinite as the
            // period makes it fire once, after timeout milliseconds.
            timer = new Timer(TimeoutCallback);
            timer.Change(timeout, Timeout.Infinite);
        }

        protected internal abstract void IssueCommand();
    }
}
