/*
 * Exposes a drive's free space, type, name and volume label behind an interface.
 */
using System.IO;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
	public interface IDriveInfoWrapper
	{
		long TotalFreeSpace { get; }

		DriveType DriveType { get; }

		string Name { get; }

		string VolumeLabel { get; }
	}
}
