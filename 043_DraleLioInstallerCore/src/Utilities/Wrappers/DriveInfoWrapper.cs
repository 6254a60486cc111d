/*
 * Thin pass-through over System.IO.DriveInfo so drive space and type checks can be mocked.
 */
using System.IO;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
  public class DriveInfoWrapper : IDriveInfoWrapper
  {
    private readonly DriveInfo mDriveInfo;
    public DriveInfoWrapper(string driveName)
    {
      // DriveInfo rejects a name that is not a valid drive letter or root by throwing
      // ArgumentException.
      mDriveInfo = new DriveInfo(driveName);
    }
    public long TotalFreeSpace
    {
      get => mDriveInfo.TotalFreeSpace;
    }
    public DriveType DriveType {
      get => mDriveInfo.DriveType;
    }
    public string Name {
      get => mDriveInfo.Name;
    }
    public string VolumeLabel {
      get => mDriveInfo.VolumeLabel;
    }
  }
}
