namespace jaltaRen.Common
{
	/// <summary>
	/// How a CRM data source (tblConfig_VWM_DBConnection.AuthType, stored as an int) signs in:
	/// None by default; NetSuite takes token-based (TBA) or OAuth, which NetSuiteFactory builds.
	/// </summary>
	public enum DynamicAuthenticationType
	{
		None = 0,
		Basic = 1,
		TBA = 2,
		OAuth = 3
	}
}
