using System;
using Microsoft.Win32;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from Form1 and the resources that name it: lists the programs that the machine's
    /// uninstall registry names, with their versions, and their count.
    /// </summary>
    internal class Task_InstalledPrograms : BaseTask
    {
        private const String UNINSTALL_REG_HIVE = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public Task_InstalledPrograms(string Name, string Description, bool RequiresAdminRights, bool IsSystem, bool IsRecommended) : base(Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
        }

        public override STATE Process()
        {
            try
            {
                int total = 0;
                RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(UNINSTALL_REG_HIVE);

                if (uninstallKey != null)
                {
                    foreach (String subKeyName in uninstallKey.GetSubKeyNames())
                    {
                        RegistryKey programKey = uninstallKey.OpenSubKey(subKeyName);
                        String displayName = programKey == null ? null : programKey.GetValue("DisplayName") as String;

                        if (!String.IsNullOrEmpty(displayName))
                        {
                            total++;
                            AddStatusMsg(displayName + " " + programKey.GetValue("DisplayVersion"), true);
                        }
                    }
                }

                AddStatusMsg(String.Format(Properties.Resources.TaskInstalledProgramsTotalInstalledPrograms, total), true);
                SetStateToPassedIfPossible();
                return m_State;
            }
            catch (Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Unable to list the installed programs", e);
                m_TaskException = e;
                m_State = STATE.FAIL;
                return m_State;
            }
        }
    }
}
