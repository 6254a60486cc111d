using System;
using System.Security.Cryptography.X509Certificates;
using nsoftware.Sys.Internal.Public;
using System.Security.Cryptography;

namespace SqlFunctions
{
	/// <summary>
	/// Helper class for Certificate functions.
	/// </summary>
	sealed internal class CertificateStore2
    {
		#region Methods

		// utility function for opening the default certificate store.

		internal static IntPtr OpenCertificateStore(int targetStore, string password)
		{
			IntPtr hTargetCertStore = WinSSL.CertOpenStore( 10, 0, IntPtr.Zero, targetStore, password);
			
			if (hTargetCertStore == IntPtr.Zero)
			{
				string estr = "Cannot open certificate store: " + NSSystem.FormatLastError();
				throw new Asn1Exception(271, estr);
			}
			return hTargetCertStore;
		}

		#endregion
	}
}
