/*
 * Creates a drive information wrapper for the named drive each time one is requested.
 */
using DraleLio.Installer.Core.Utilities.Wrappers;

namespace DraleLio.Installer.Core.Utilities.SystemCheck
{
    public class HardDriveUtility : IHardDriveUtility
    {
        public IDriveInfoWrapper GetDriveInfo(string driveName)
        {
            return new DriveInfoWrapper(driveName);
        }
    }
}
