/*
 * A factory whose CreateItem returns a new GmailQueryItem on each call.
 */
namespace App.Pairs {
internal sealed class GmailQueryItemFactory : QueryItemFactoryBase {

	public override QueryItemBase CreateItem() {
		return new MelmeTro.GmailadoOps.GmailQueryItem();
	}

	/**
	 * Default Constructor.
	 */
	public GmailQueryItemFactory() {
	}
}
}
