using System;
using System.IO;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from Form1 and the resources that name it: uploads the finished package to the
    /// configured FTP server (Settings FTPServer) under the FTP file name that the user saw.
    /// </summary>
    internal class Task_FTPPackage : BaseTask
    {
        String m_PackageFullFileName = String.Empty;
        String m_FTPFileName = String.Empty;

        public Task_FTPPackage(string Name, string Description, bool RequiresAdminRights, bool IsSystem, String PackageFullFileName, String FTPFileName, bool IsRecommended) : base(Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
            m_PackageFullFileName = PackageFullFileName;
            m_FTPFileName = FTPFileName;
        }

        public override STATE Process()
        {
            try
            {
                if (Utility.FTPUpload(m_PackageFullFileName, m_FTPFileName))
                {
                    AddStatusMsg("File [" + m_PackageFullFileName + "] uploaded as [" + m_FTPFileName + "]", true);
                    m_State = STATE.PASS;
                }
                else
                {
                    AddStatusMsg("Could not upload file [" + m_PackageFullFileName + "] to the FTP server", true);
                    m_State = STATE.FAIL;
                }
                return m_State;
            }
            catch (Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Could not FTP the Client Support Package to the FTP server", e);
                m_TaskException = e;
                m_State = STATE.FAIL;
                return m_State;
            }
        }
    }
}
