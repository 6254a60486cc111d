/*
 * Pairs parameter objects with the login commands that use them. Each method object carries a
 * command delegate and group names, and each command class copies them in its constructor, on top
 * of the agent id, extension and PIN set up by AsyncLoginWithResult. IssueCommand then calls the
 * delegate and keeps the returned message as CommandIssued, which the base class uses to match the
 * reply.
 */
using jaltaRen.Lookup;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public class AgentLoginMethodObject : LoginMethodObject
    {
        public AgentLoginDelegate ExecutingFunction { get; set; }
        public string[] Groups { get; set; }

        /// <summary>
        /// Passing false makes the base load the application's configuration data and error table,
        /// and allows dialog boxes.
        /// </summary>
        public AgentLoginMethodObject() : this(false)
        {        }

        /// <summary>
        /// With true the base builds an empty ApplicationData, leaves ErrorTable null and turns
        /// dialog boxes off.
        /// </summary>
        public AgentLoginMethodObject(bool testingCode) : base(testingCode)
        {
        }
    }

    public class AsyncAgentLoginWithResult : AsyncLoginWithResult
    {
        private readonly AgentLoginDelegate command;
        protected readonly string[] groups;

        public AsyncAgentLoginWithResult(AgentLoginMethodObject login) : base(login)
        {
            command = login.ExecutingFunction;
            groups = login.Groups;
        }

        protected internal override void IssueCommand()
        {
            CommandIssued = command(agentId, extension, pin, groups);    
        }
    }

    public class AgentExternalLoginMethodObject : LoginMethodObject
    {
        public AgentExternalLoginDelegate ExecutingFunction { get; set; }
        public string[] Groups { get; set; }

        public AgentExternalLoginMethodObject() : this(false)
        {
        }

        public AgentExternalLoginMethodObject(bool testingCode)
            : base(testingCode)
        {
        }
    }

    public class AsyncAgentExternalLoginWithResult : AsyncLoginWithResult
    {
        private readonly AgentExternalLoginDelegate command;
        protected readonly string[] groups;

        public AsyncAgentExternalLoginWithResult(AgentExternalLoginMethodObject login)
            : base(login)
        {
            command = login.ExecutingFunction;
            groups = login.Groups;
        }

        protected internal override void IssueCommand()
        {
            // Only the agent id and the PIN reach the delegate; pin was set by ActualLoginWithPin
            // just before this call.
            CommandIssued = command(agentId, pin);
        }
    }
}
