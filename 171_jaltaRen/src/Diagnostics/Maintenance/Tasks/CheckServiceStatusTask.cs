/*
 * Reads a service name and an alarm type from the task parameters, then raises that alarm through
 * AlarmService each time Process runs. Process calls Initialize before building the alarm, so
 * AlarmType reflects the current Parameters list. Parameters must be set beforehand or the foreach
 * throws.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Alarms;
using jaltaRen.Framework.Common.Data;
using System.Globalization;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class CheckServiceStatusTask : jaltaRen.Configuration.TaskManagement.ITask
    {
        #region Events
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
        #endregion

        #region Properties
        public List<jaltaRen.Configuration.TaskManagement.TaskParameter> Parameters { get; set; }

        public string ServiceName { get; set; }
        public AlarmTypes AlarmType { get; set; }

        #endregion
        #region Methods
        public void Process()
        {
            RaiseStatusChange();

            Initialize();

            AlarmService alarmService = new AlarmService();
            var e = new AlarmEventArgs()
            {
                Type = AlarmType,
                UseAssociatedServer = false
            };

            // When no alarmType parameter was supplied, AlarmType keeps whatever value it already
            // had, and that value is raised.
            alarmService.RaiseAlarmEvent(e);
        }
        #region Helpers
        private void RaiseStatusChange()
        {
            if (TaskProgressStatus != null)
            {
                TaskProgressStatus(this, new TaskStatusEventArgs());
            }
        }
        private void Initialize()
        {
            foreach (TaskParameter taskParam in Parameters)
            {
                // Key matching is case-sensitive, so "ServiceName" does not match. The loop never
                // stops early, so a repeated key overwrites the earlier value.
                if (string.Compare(taskParam.Key, "serviceName", false, CultureInfo.InvariantCulture) == 0)
                {
                    ServiceName = taskParam.Value;
                }
                if (string.Compare(taskParam.Key, "alarmType", false, CultureInfo.InvariantCulture) == 0)
                {
                    AlarmType = convertToAlarmType(taskParam.Value);
                }
            }
        }
        private static AlarmTypes convertToAlarmType(string type)
        {
            // The value is lower-cased first, so "IISDown" and "iisdown" both map to IisDown.
            // Anything unrecognised gives None, and a null value throws from ToLower.
            if (type.ToLower().Equals("iisdown"))
            {
                return AlarmTypes.IisDown;
            }
            else if (type.ToLower().Equals("telephonyservicedown"))
            {
                return AlarmTypes.TelephonyServiceDown;
            }
            else
            {
                return AlarmTypes.None;
            }
        }
        #endregion
        #endregion ~ Methods
    }
}
