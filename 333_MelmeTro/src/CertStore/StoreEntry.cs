/*
 * One certificate with its alias, friendly name and key flag for entry lists.
 */
namespace  CertStore
{
 internal sealed class StoreEntry
	{
	internal string Alias = CertConstants.EmptyString;
	internal string FriendlyName = CertConstants.EmptyString;
	internal CertificateWrapper Certificate = null;
	internal bool HasPrivateKey = false;
	}
}
