using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.RTStream;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Represents the grid employee cancel work timer device control command.
    /// </summary>
    public class GridEmployeeCancelWorkTimerControlCommand : GridEmployeeDeviceControlCommand
    {
        /// <summary>
        /// The agent path queue association.
        /// </summary>
        private readonly IDictionary<System.Guid, System.Guid> agentPathQueueAssociation;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridEmployeeCancelWorkTimerControlCommand"/> class.
        /// </summary>
        /// <param name="employeeRows">
        /// The employee rows.
        /// </param>
        /// <param name="agentPathQueueAssociation">
        /// The agent path queue association.
        /// </param>
        public GridEmployeeCancelWorkTimerControlCommand(tblConfig_EmployeeRow[] employeeRows, IDictionary<System.Guid, System.Guid> agentPathQueueAssociation) : base(employeeRows, MediaFamilyTypes.Voice)
        {
            this.agentPathQueueAssociation = agentPathQueueAssociation;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Declining the confirmation cancels nothing and shows no warning.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                // The warning is shown at most once per run, however many rows need a
                // classification code.
                bool isClssificationCodeWarningDisplayed = false;

                // Looping through the array of DataRows supplied to the command
                foreach (var dataRow in mEmployeeRows)
                {
                    // Rows whose agent lookup returns null are skipped and get no cancel request.
                    var agentsOfEmployee = dataRow.GettblConfig_AgentRows();

                    // If the Employee has Agents
                    if (agentsOfEmployee != null)
                    {
                        // Only agents listed in the association are checked; one agent needing a
                        // classification code keeps the whole employee's timer running.
                        if (agentsOfEmployee.Where(agent => agentPathQueueAssociation.ContainsKey(agent.Pkey)).Any(agent => DeviceUtil.RequiresClassificationCode(agent, agentPathQueueAssociation)))
                        {
                            if (!isClssificationCodeWarningDisplayed)
                            {
                                MessageBox.Show(Strings.ClassisificationCodeRequiredMessage, Strings.CCC_TITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                isClssificationCodeWarningDisplayed = true;
                            }

                            // Skip this employee and go on with the rest of the selection.
                            continue;
                        }

                        // Rows that pass the check get one cancel request for the employee, not
                        // one per agent.
                        RealTimeFactory.GetDeviceControlClient().EmployeeCancelWorkTimer(dataRow.Pkey);
                    }
                }
            }
        }
    }
}
