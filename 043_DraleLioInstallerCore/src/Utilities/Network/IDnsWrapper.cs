using System.Net;

namespace DraleLio.Installer.Core.Utilities.Network
{
	/// <summary>
	/// Interface for performing domain name resolution operations.
	/// </summary>
	public interface IDnsWrapper
	{
		/// <summary>
		/// Returns the name of the local host.
		/// </summary>
		string GetHostName();

		/// <summary>
		/// Resolves a host name to its DNS entry, which holds the host's addresses and aliases.
		/// </summary>
		IPHostEntry GetHostEntry(string hostName);
	}
}
