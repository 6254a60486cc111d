/*
 * Compresses the whole working directory, subfolders included, into one zip at the path given to
 * the constructor or later through PackageFullFileName. The path must be set before Process runs.
 * Success gives PASS, while any exception from FastZip is logged, stored and returned as FAIL.
 */
using System;
using ClientSupportPackage.Properties;
using ICSharpCode.SharpZipLib.Zip;

namespace ClientSupportPackage
{
    internal class Task_ZipPackage : BaseTask
    {
        //The final filename to save the zip as
        String m_PackageFullFileName = String.Empty;

        public Task_ZipPackage(string Name , string Description , bool RequiresAdminRights , bool IsSystem, String PackageFullFileName, bool IsRecommended) : base (Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
            m_PackageFullFileName = PackageFullFileName;
        }

        public override STATE Process()
        {
            try
            {
                FastZip packageZipper = new FastZip();

                // The arguments are the target zip path, the source folder, recursion on, and null
                // file and directory filters. The cast on the last null selects the overload that
                // takes a string directory filter.
                packageZipper.CreateZip(m_PackageFullFileName, m_WorkingDirectory, true, null, (string)null);

                m_State = BaseTask.STATE.PASS;

                return m_State;
            }
            catch(Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Could not FTP the Client Support Package to the FTP server" , e);
                m_State = BaseTask.STATE.FAIL;
                m_TaskException = e;
                return BaseTask.STATE.FAIL;
            }
        }

        #region Task_ZipPackageProperties

        public String PackageFullFileName
        {
            get
            {
                return m_PackageFullFileName;
            }

            set
            {
                m_PackageFullFileName = value;
            }
        }
        #endregion
    }
}
