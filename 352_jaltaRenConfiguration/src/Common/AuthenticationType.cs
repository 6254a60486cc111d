namespace jaltaRen.Common
{
	/// <summary>
	/// How the enterprise signs its users in (Enterprise.AuthenticationType, stored as an int;
	/// GetAuthenticationTypeCommand falls back to DraleLio, the product's own login).
	/// </summary>
	public enum AuthenticationType
	{
		DraleLio,
		Windows,
		CloudLink,
		IdpForm,
		CloudLinkGateway,
		Cisco,

		// The installer's names (043). Basic is the product's own login; the older names Site and
		// ApplicationDatabase stand for LoginWithAssociatedIdentity false and true, which
		// 122's Version9_5Transformer maps to Basic and Windows.
		Basic = DraleLio,
		CIC = DraleLio,
		Site = DraleLio,
		ApplicationDatabase = Windows,
		WindowsADSetting = Windows,
		CloudLinkADSetting = CloudLink,
		Cloudlink = CloudLink,
		// the business objects' names for the members above
		Internal = DraleLio, Database = DraleLio, ActiveDirectory = Windows, SingleSignOn = IdpForm
	}
}
