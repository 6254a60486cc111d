/*
 * Sends a join or leave group command for an agent and watches for its reply. Perform checks the
 * invoker DN, issues the command through the supplied delegate, registers its sequence number with
 * the receiver's command list and starts a one-shot timer. The reply then arrives in
 * HandleResponseReceived, unless the timer fires first. A null invoker DN stops before any command
 * is sent; it only logs and records an error row.
 */
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Lookup;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public class AgentJoinLeaveGroupMethodObject : AgentCommandMethodObject
    {
        public AgentJoinLeaveDelegate ExecutingFunction { get; set; }
        public string[] Groups { get; set; }
        public string Extension { get; set; }
        public string InvokerDN { get; set; }

        public AgentJoinLeaveGroupMethodObject() : base(false)
        { }
    }
    public class AsyncAgentJoinLeaveGroupWithResult : AsyncCommandWithResult
    {
        private readonly string[] groups;
        private readonly AgentJoinLeaveDelegate command;
        private readonly string extension;
        /// <summary>
        /// Fallback in milliseconds (40 seconds), used when the JoinLeaveGroupTimeout setting is
        /// not a whole number.
        /// </summary>
        private const int JoinLeaveGroupDefaultTimeout = 40000;


        public AsyncAgentJoinLeaveGroupWithResult(AgentJoinLeaveGroupMethodObject methodObject)
            : base(methodObject)
        {
            command = methodObject.ExecutingFunction;
            agentId = methodObject.AgentId;
            extension = methodObject.Extension;
            groups = methodObject.Groups;
            invokerDN = methodObject.InvokerDN;
            receiver = methodObject.Receiver;
        }

        private string invokerDN;

        public void Perform()
        {
            if (invokerDN == null)
            {
                PostNoInvokerError();
                return;
            }
            // An empty DN is sent as null, while a null DN was already rejected above, so ""
            // reaches the delegate as null.
            invokerDN = invokerDN == string.Empty ? null : invokerDN;
            IssueCommand();
            RegisterWithSynchronisedCommandCollection(CommandIssued.SeqNumber);
            var timeout = 0;
            // The setting is text: "15000" gives a 15 second timer, while an empty or non-numeric
            // value falls back to 40000.
            if (!int.TryParse(ClientShell.Properties.Settings.Default.JoinLeaveGroupTimeout, out timeout))
            {
                timeout = JoinLeaveGroupDefaultTimeout;
            }
            SetupTimer(timeout);
        }


        private void PostNoInvokerError()
        {
            var agentrow = CCC.tblConfig_Agent.FindByPkey(agentId);
            // The action comes from the delegate's method name. A name containing "Join" is logged
            // as a join; any other name is logged as a leave.
            var action = command.Method.Name.Contains("Join") ? DeviceCtrlActionType.DeviceJoinGroup : DeviceCtrlActionType.DeviceLeaveGroup;
            var employee = ClientShell.Configuration.App.GetIdentity().EmployeeID;
            var employeeRow = CCC.tblConfig_Employee.FindByPkey(employee);
            Logger.Log(this, Level.Error,
                "{0}", new ZenvafenSystemMessage("CFG0007", "Unable to acquire invoker DN for third party join/leave control",
                    string.Format("Employee with {0} was unable to perform {1} on agent with {2}",
                    employeeRow != null ? "reporting " + employeeRow.Reporting : "id " + employee,
                    action,
                    agentrow != null ? string.Format("reporting {0}[{1}]", agentrow.Reporting, agentId) : "id " + agentId)
                    , Level.Error));

            // The row names the agent by reversed full name when the agent row exists, otherwise
            // by its id.
            AddToErrorTable(agentrow != null ? agentrow.GetStateRow().FullNameReverse : agentId.ToString(),
                DeviceTypes.Agent.ToString(), action.ToString(), Strings.InvalidInvokerDN, System.DateTime.Now.ToString());
        }

        protected override void HandleResponseReceived()
        {
            Cleanup();

            // Success leaves no trace; any other code adds an error row for the agent.
            if (Equals(commandResponse, MITAI_RETURN_CODE.SX_OK))
            {
                return;
            }
            PostErrorToMonitor(agentId, DeviceTypes.Agent);
        }

        protected internal override void IssueCommand()
        {
            CommandIssued = command(agentId, extension, groups, invokerDN);
        }

        /// <summary>
        /// Unlike the base callback, a timeout here only cleans up and posts no error row.
        /// </summary>
        protected override void TimeoutCallback(object arg)
        {
            Cleanup();
        }
    }
}
