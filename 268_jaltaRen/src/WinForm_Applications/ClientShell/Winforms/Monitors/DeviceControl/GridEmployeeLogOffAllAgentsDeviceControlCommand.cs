/*
 * Holds three commands that act on a set of employee rows after a single monitor-wide
 * confirmation. They log off every associated agent, set make-busy with a code, or remove
 * make-busy. Each passes the Email media family to its base. Declining the confirmation sends
 * nothing. When confirmed, requests go out one at a time in row order, with no check for a request
 * already pending.
 */
using System;
using System.Linq;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Realtime;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public class GridEmployeeLogOffAllAgentsDeviceControlCommand : GridEmployeeDeviceControlCommand
    {
        public GridEmployeeLogOffAllAgentsDeviceControlCommand(tblConfig_EmployeeRow[] aEmployeeRows)
            : base(aEmployeeRows, RTStream.MediaFamilyTypes.Email)
        {
        }

        public override void Execute()
        {
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                foreach (tblConfig_EmployeeRow mEmployeeRow in mEmployeeRows)
                {
                    // The associated agents are looked up fresh for each employee, using the
                    // employee device type and that employee's Pkey.
                    var allAgents = DeviceConfigurationHelper.GetAllAssociatedAgentsForDevice(Lookup.DeviceTypes.Employee,
                        mEmployeeRow.Pkey, false);
                    // An employee with no associated agents is skipped. Otherwise each agent gets
                    // its own logout request, keyed by the agent's Pkey, with a null final
                    // argument.
                    if (allAgents.Any())
                        allAgents.ForEach(a => RealTimeFactory.GetDeviceControlClient().AgentLogout(a.Pkey, null));

                }
            }

        }
    }


    public class GridEmployeeSetMakeBusyAllAgentsDeviceControlCommand : GridEmployeeDeviceControlCommand
    {
        protected Guid mMakeBusyCodeId;
        /// <summary>
        /// The make-busy code ID is stored here and used unchanged for every employee in the batch.
        /// </summary>
        public GridEmployeeSetMakeBusyAllAgentsDeviceControlCommand(tblConfig_EmployeeRow[] employeeRows,Guid makeBusyCodeId) : base(employeeRows,RTStream.MediaFamilyTypes.Email)
        {
            mMakeBusyCodeId = makeBusyCodeId;
        }

        public override void Execute()
        {
            if(DeviceUtil.ConfirmMonitorWideAction())
            {
                foreach (tblConfig_EmployeeRow row in mEmployeeRows)
                {
                    // One request per employee, with the code sent as its string form.
                    RealTimeFactory.GetDeviceControlClient().EmployeeSetMKB(row.Pkey, mMakeBusyCodeId.ToString());
                }
            }
        }
    }

    public class GridEmployeeRemoveMakeBusyAllAgentsDeviceControlCommand : GridEmployeeDeviceControlCommand
    {
        public GridEmployeeRemoveMakeBusyAllAgentsDeviceControlCommand(tblConfig_EmployeeRow[] employeeRows) : base(employeeRows, RTStream.MediaFamilyTypes.Email)
        {

        }

        public override void Execute()
        {
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                foreach (tblConfig_EmployeeRow row in mEmployeeRows)
                {
                    // One removal request per employee. No code is needed to clear make-busy.
                    RealTimeFactory.GetDeviceControlClient().EmployeeRemMKB(row.Pkey);
                }
            }
        }
    }
}
