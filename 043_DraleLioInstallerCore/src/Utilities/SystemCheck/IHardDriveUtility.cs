/*
 * Looks up a drive by name and returns it wrapped.
 */
using DraleLio.Installer.Core.Utilities.Wrappers;

namespace DraleLio.Installer.Core.Utilities.SystemCheck
{
	public interface IHardDriveUtility
	{
		IDriveInfoWrapper GetDriveInfo(string driveName);
	}
}
