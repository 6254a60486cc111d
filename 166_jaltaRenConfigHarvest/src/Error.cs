namespace jaltaRen.ConfigHarvest
{
	/// <summary>
	/// What went wrong, as the console wrapper reports it.
	/// </summary>
	public enum Error
	{
		NoProvidedMode,
		NoProvidedBaseline,
		NoProvidedDiff,
		NoProvidedImport,
		UnsupportedMode,
		IncorrectFile,
		BaselineHarvestingFailed,
		DiffAndImportHarvestingFailed,
		GettingDatabaseConnectionString,
		SearchingForDatabaseTable,
		ImportFailed
	}
}
