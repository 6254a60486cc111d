using System;
using System.IO;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from Form1 and the resources that name it: copies the jaltaRen diagnostic logs from
    /// the log folder that the common registry names (CISCommonRegistry.AEDLogsFolder).
    /// </summary>
    internal class Task_CISLogs : BaseTask
    {
        public Task_CISLogs(string Name, string Description, bool RequiresAdminRights, bool IsSystem, bool IsRecommended) : base(Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
        }

        public override STATE Process()
        {
            try
            {
                String logsFolder = CISCommonRegistry.GetInstance().AEDLogsFolder;

                if (String.IsNullOrEmpty(logsFolder) || !Directory.Exists(logsFolder))
                {
                    AddStatusMsg("jaltaRen log directory [" + logsFolder + "] does not exist.", true);
                    m_State = STATE.WARNING;
                    return m_State;
                }

                AddStatusMsg("jaltaRen log files from [" + logsFolder + "]", true);
                String[] filesToCopy = Directory.GetFiles(logsFolder, "*.*", SearchOption.TopDirectoryOnly);
                m_State = Utility.CopyFiles(m_WorkingDirectory, m_StatusMessages, filesToCopy);
                return m_State;
            }
            catch (Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Could not obtain jaltaRen log files", e);
                m_TaskException = e;
                m_State = STATE.FAIL;
                return m_State;
            }
        }
    }
}
