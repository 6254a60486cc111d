/*
 * External login variant for an employee. The command passes only the agent id and the PIN chosen
 * by AsyncLoginWithResult to the delegate, with no extension or groups.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public class EmployeeExternalLoginMethodObject : LoginMethodObject
    {
        public AgentExternalLoginDelegate ExecutingFunction { get; set; }
        public Guid EmployeeID;
    }

    public class AsyncEmployeeExternalLoginWithResult : AsyncLoginWithResult
    {
        private readonly AgentExternalLoginDelegate command;

        public AsyncEmployeeExternalLoginWithResult (EmployeeExternalLoginMethodObject login) : base(login)
        {
            command = login.ExecutingFunction;
        }

        protected internal override void IssueCommand()
        {
            CommandIssued = command(agentId, pin);
        }
    }
}
