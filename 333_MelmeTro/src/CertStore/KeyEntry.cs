/*
 * Pairs an encrypted private key bag with its alias and friendly name.
 */
namespace  CertStore
{
 internal sealed class KeyEntry
	{
	internal string Alias = CertConstants.EmptyString;
	internal string FriendlyName = CertConstants.EmptyString;
	internal ShroudedKeyBag PrivateKey = null;
	}
}
