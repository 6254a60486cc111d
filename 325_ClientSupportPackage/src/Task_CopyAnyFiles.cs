using System;
using System.Collections.Generic;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from Form1: copies the files that the user added to the package.
    /// </summary>
    internal class Task_CopyAnyFiles : BaseTask
    {
        List<String> m_Files = new List<String>();

        public Task_CopyAnyFiles(string Name, string Description, bool RequiresAdminRights, bool IsSystem, bool IsRecommended) : base(Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
        }

        public void AddFile(String fileName)
        {
            m_Files.Add(fileName);
        }

        public override STATE Process()
        {
            try
            {
                AddStatusMsg("Files selected by the user", true);
                m_State = Utility.CopyFiles(m_WorkingDirectory, m_StatusMessages, m_Files.ToArray());
                return m_State;
            }
            catch (Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Could not copy the files selected by the user", e);
                m_TaskException = e;
                m_State = STATE.FAIL;
                return m_State;
            }
        }
    }
}
