/*
 * Raises a LowDiskSpace alarm through AlarmService each time Process runs, after notifying any
 * TaskProgressStatus handler with an empty status. It also exposes the install drive letter, read
 * from the 32-bit registry view under HKLM with C: as the fallback.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Alarms;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    public class CheckDiskSpaceTask : jaltaRen.Configuration.TaskManagement.ITask
    {
        #region Constructors
        #endregion ~ Constructors

        #region ITask Members

        #region Events
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
        #endregion ~ Events
        #region Properties
        public List<TaskParameter> Parameters
        {
            get;
            set;
        }
        #endregion ~ Properties

        #region Methods
        /// <summary>
        /// Run the Task.
        /// </summary>
        public void Process()
        {
            RaiseStatusChange();

            AlarmService alarmService = new AlarmService();
            // The alarm is raised on every run; its type is fixed to LowDiskSpace and
            // UseAssociatedServer is false.
            var e = new AlarmEventArgs()
            {
                Type = AlarmTypes.LowDiskSpace,
                UseAssociatedServer = false
            };

            alarmService.RaiseAlarmEvent(e);
        }
        #endregion ~ Methods
        #endregion

        #region public properites
        /// <summary>
        /// InstallDrive opens this key under HKLM through the 32-bit registry view.
        /// </summary>
        public const string CommonRegistryPath = @"SOFTWARE\jaltaRen Software Inc\Common";

        public const string InstallDir = "InstallDir";
        public const string DefaultInstallDrive = @"C:";
        public const int MinimumPercentageOfFreeDiskSpace = 15;

        public string InstallDrive
        {
            get
            {
                try
                {
                    // Reads InstallDir, defaulting to "C:" when the value is absent, and keeps
                    // only the first two characters, so "D:\Apps" yields "D:".
                    string value = (string)RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, CommonRegistryPath).GetValue(InstallDir, DefaultInstallDrive);
                    return value.Substring(0, 2);
                }
                catch
                {
                    // Any exception from the registry read, from the string cast, or from
                    // Substring on a value shorter than two characters also yields C:.
                    return (DefaultInstallDrive);
                }
            }
        }
        #endregion ~ public properties
        #region private methods



        #endregion ~ private methods
        #region protected methods

        /// <summary>
        /// Sends an argument-less TaskStatusEventArgs and logs nothing; with no handler attached
        /// the status change is dropped.
        /// </summary>
        private void RaiseStatusChange()
        {
            if (TaskProgressStatus != null)
            {
                TaskProgressStatus(this, new TaskStatusEventArgs());
            }
        }
        #endregion
    }
}
