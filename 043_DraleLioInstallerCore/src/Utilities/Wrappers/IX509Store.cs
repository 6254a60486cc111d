using System.Security.Cryptography.X509Certificates;

namespace DraleLio.Installer.Core.Utilities.Wrappers
{
	/// <summary>
	/// Interface for wrapping access to the X509Store object.
	/// Allows isolation of dependency and easier testing.
	/// </summary>
	public interface IX509Store
	{
		/// <summary>
		/// The certificates in the store; the store must be opened first.
		/// </summary>
		X509Certificate2Collection Certificates { get; }

		/// <summary>
		/// Opens the store; adding certificates needs read-write flags.
		/// </summary>
		void Open(OpenFlags flags);
		void Add(X509Certificate2 cert);
		/// <summary>
		/// Adds the framework certificate inside the wrapper.
		/// </summary>
		void Add(IX509Certificate2 cert);

		void Close();

		/// <summary>
		/// Reports whether the store already holds the certificate, so that a duplicate is not
		/// added.
		/// </summary>
		bool Contains(IX509Certificate2 cert);
	}
}
