/*
 * Cancels an employee's work timer through the device control client, unless one of the employee's
 * agents needs a classification code. It checks only agents listed in the agent-to-queue map
 * passed in. If any of them needs a code, it shows a warning and sends nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public class EmployeeCancelWorkTimerControlCommand : EmployeeDeviceControlCommand
    {
        private readonly IDictionary<Guid, Guid> agentPathQueueAssociation;
        private readonly tblConfig_EmployeeRow mEmployeeRow;

        public EmployeeCancelWorkTimerControlCommand(tblConfig_EmployeeRow employeeRow, IDictionary<Guid, Guid> agentPathQueueAssociation)
            : base(Guid.Empty, RTStream.MediaFamilyTypes.Voice)
        {
            this.mEmployeeRow = employeeRow;
            this.agentPathQueueAssociation = agentPathQueueAssociation;
        }

        public override void Execute()
        {
            tblConfig_AgentRow[] agentRows = mEmployeeRow.GettblConfig_AgentRows();
            // If the employee row returns no agent array, the method ends without warning and
            // without sending the cancel request.
            if (agentRows != null)
            {
                // An agent whose Pkey is not a key in the map never blocks the cancel. Any stops
                // at the first agent that needs a code.
                bool requireClassificationCode = agentRows.Where(agent => agentPathQueueAssociation.ContainsKey(agent.Pkey)).Any(agent => DeviceUtil.RequiresClassificationCode(agent, agentPathQueueAssociation));
                if (requireClassificationCode)
                {
                    MessageBox.Show(Strings.ClassisificationCodeRequiredMessage, Strings.CCC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Returning here means the server is never asked to cancel the timer while a
                    // code is still required.
                    return;
                }
                RealTimeFactory.GetDeviceControlClient().EmployeeCancelWorkTimer(mEmployeeRow.Pkey);
            }
        }
    }
}
