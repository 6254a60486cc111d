using System;
using System.IO;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from Form1 and the resources that name it: lists each ready drive with its type,
    /// format, size and free space in megabytes.
    /// </summary>
    internal class Task_DiskInformation : BaseTask
    {
        public Task_DiskInformation(string Name, string Description, bool RequiresAdminRights, bool IsSystem, bool IsRecommended) : base(Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
        }

        public override STATE Process()
        {
            try
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (!drive.IsReady)
                    {
                        continue;
                    }
                    AddStatusMsg(String.Format("Drive {0} - {1}, {2}, size {3} MB, free {4} MB",
                                                drive.Name, drive.DriveType, drive.DriveFormat,
                                                Utility.ConvertBytesToMegaBytes(drive.TotalSize),
                                                Utility.ConvertBytesToMegaBytes(drive.AvailableFreeSpace)), true);
                }

                SetStateToPassedIfPossible();
                return m_State;
            }
            catch (Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Unable to obtain disk information", e);
                m_TaskException = e;
                m_State = STATE.FAIL;
                return m_State;
            }
        }
    }
}
