using System.Security.Cryptography.X509Certificates;

using DraleLio.Installer.Core.Utilities.Wrappers;

namespace DraleLio.Installer.Core.Utilities.Security
{
	/// <summary>
	/// Interface for a factory to construct x509 related objects.
	/// </summary>
	public interface IX509Factory
	{
		/// <summary>
		/// Creates a wrapped certificate from the given location.
		/// </summary>
		IX509Certificate2 CreateCertificate2(string location);

		/// <summary>
		/// Creates a wrapped certificate store for the given store location.
		/// </summary>
		IX509Store CreateStore(StoreLocation location);
	}
}
