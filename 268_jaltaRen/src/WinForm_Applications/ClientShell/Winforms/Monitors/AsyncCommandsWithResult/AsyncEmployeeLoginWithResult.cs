/*
 * Employee login command. The method object adds an employee id, and IssueCommand passes it to the
 * supplied delegate together with the agent id, extension and PIN held by AsyncLoginWithResult.
 */
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public class EmployeeLoginMethodObject : LoginMethodObject
    {
        public EmployeeLoginDelegate ExecutingFunction
        {
            get; set;
        }

        /// <summary>
        /// Public field rather than property; copied once in the command's constructor.
        /// </summary>
        public Guid EmployeeID;
    }

    public class AsyncEmployeeLoginWithResult : AsyncLoginWithResult
    {
        private readonly EmployeeLoginDelegate command;
        private readonly Guid employeeID;

        public AsyncEmployeeLoginWithResult(EmployeeLoginMethodObject login) : base(login)
        {
            command = login.ExecutingFunction;
            employeeID = login.EmployeeID;
        }

        protected internal override void IssueCommand()
        {
            CommandIssued = command(employeeID, agentId, extension, pin);
        }
    }
}
