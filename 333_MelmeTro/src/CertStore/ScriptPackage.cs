/*
 * Pairs one script's header metadata with the operations it declares.
 */
namespace CertStore
{
	internal sealed class ScriptPackage
	{
		public WJ Metadata = new WJ();
		public ItemList Operations = new ItemList();
	}
}
