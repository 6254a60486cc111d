using jaltaRen.Framework.Common.Security;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
	/// <summary>
	/// Interface for accessing the internet settings on an IE client.
	/// </summary>
	public interface IInternetExplorerSettingsWrapper
	{
		/// <summary>
		/// Adds the address to the given IE security zone or removes it from that zone; the result
		/// is returned as an HRESULT.
		/// </summary>
		HResult SetIEZoneMapping(string aAddress, ZoneType aZoneType, bool aAddEntry);
	}
}
