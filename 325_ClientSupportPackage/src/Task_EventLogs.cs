using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from Form1 and the resources that name it: backs each of the machine's event logs
    /// up to an .EVT file in the package (advapi32 BackupEventLog, as 351's packager does).
    /// </summary>
    internal class Task_EventLogs : BaseTask
    {
        [DllImport("advapi32.dll", EntryPoint = "OpenEventLog")]
        private static extern IntPtr OpenEventLog(string lpUNCServerName, string lpSourceName);

        [DllImport("advapi32.dll", EntryPoint = "BackupEventLog")]
        private static extern bool BackupEventLog(IntPtr hEventLog, string backupFile);

        [DllImport("advapi32.dll", EntryPoint = "CloseEventLog")]
        private static extern bool CloseEventLog(IntPtr hEventLog);

        public Task_EventLogs(string Name, string Description, bool RequiresAdminRights, bool IsSystem, bool IsRecommended) : base(Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
        }

        public override STATE Process()
        {
            try
            {
                foreach (EventLog log in EventLog.GetEventLogs())
                {
                    String fileName = Utility.MakeSafeFileName(log.Log) + ".evt";
                    IntPtr hEventLog = OpenEventLog(null, log.Log);

                    if (hEventLog == IntPtr.Zero)
                    {
                        AddStatusMsg("** Could not open event log [" + log.Log + "]", true);
                        m_State = STATE.WARNING;
                        continue;
                    }

                    try
                    {
                        if (BackupEventLog(hEventLog, Utility.AddSlashToFolderPath(m_WorkingDirectory) + fileName))
                        {
                            AddStatusMsg("Event log [" + log.Log + "] saved as [" + fileName + "]", true);
                        }
                        else
                        {
                            AddStatusMsg("** Could not save event log [" + log.Log + "]", true);
                            m_State = STATE.WARNING;
                        }
                    }
                    finally
                    {
                        CloseEventLog(hEventLog);
                    }
                }

                SetStateToPassedIfPossible();
                return m_State;
            }
            catch (Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Could not obtain the event logs", e);
                m_TaskException = e;
                m_State = STATE.FAIL;
                return m_State;
            }
        }
    }
}
