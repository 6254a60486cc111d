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
		ActiveDirectoryMixedMode = 6,
		Native = 7,
		LDAP = 8,
		FixedSecurity = 9,
		Forms = 10,
		Identity = 11,
		SuperVisor = 12,
		UserPasswordAuthentication = 13,
		LdapAuthentication = 14,
	}
}
