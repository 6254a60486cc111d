namespace jaltaRen.ConfigHarvest
{
	/// <summary>
	/// The kinds of settings harvested from a .config file. The first three are the names of the
	/// sections they stand in (applicationSettings, userSettings, appSettings).
	/// </summary>
	public enum ConfigSettingType
	{
		applicationSettings,
		userSettings,
		appSettings,
		nameValueSettings,
		LogRedirects,
		jaltaRenCustom
	}
}
