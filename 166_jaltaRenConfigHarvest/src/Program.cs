namespace jaltaRen.ConfigHarvest
{
	using System.IO;

	/// <summary>
	/// ConfigHarvest's entry: the command line its usage text gives. Mode 1 saves the baseline
	/// configuration, mode 2 compares the local configuration with it and writes the diff and import
	/// files, mode 3 imports the import file into the database and registry. Returns 0 on success,
	/// -1 otherwise.
	/// </summary>
	public class Program
	{
		static int Main(string[] args)
		{
			var console = new ConsoleWrapper();
			var arguments = new Arguments(args);
			console.IsSilent = (arguments["silent"] ?? arguments["s"]) != null;

			if (args.Length == 0 || (arguments["help"] ?? arguments["h"] ?? arguments["?"]) != null)
			{
				console.DisplayHelpMessage();
				return 0;
			}

			string mode = arguments["mode"] ?? arguments["m"];
			string baseline = arguments["baseline"] ?? arguments["b"];
			string mapping = arguments["mapping"] ?? arguments["ma"];
			string diff = arguments["diff"] ?? arguments["d"];
			string import = arguments["import"] ?? arguments["i"];
			string grid = arguments["grid"] ?? arguments["g"];
			var harvester = new Harvester();

			switch (mode)
			{
				case null:
					console.DisplayErrorMessage(Error.NoProvidedMode);
					return -1;

				case "1":
					if (baseline == null)
					{
						console.DisplayErrorMessage(Error.NoProvidedBaseline);
						return -1;
					}
					if (!harvester.CreateBaselineConfiguration(baseline))
					{
						console.DisplayErrorMessage(Error.BaselineHarvestingFailed);
						return -1;
					}
					break;

				case "2":
					if (baseline == null)
					{
						console.DisplayErrorMessage(Error.NoProvidedBaseline);
						return -1;
					}
					if (!File.Exists(baseline))
					{
						console.DisplayErrorMessage(Error.IncorrectFile, baseline);
						return -1;
					}
					if (diff == null)
					{
						console.DisplayErrorMessage(Error.NoProvidedDiff);
						return -1;
					}
					if (import == null)
					{
						console.DisplayErrorMessage(Error.NoProvidedImport);
						return -1;
					}
					if (!harvester.CreateDiffAndImportConfiguration(baseline, diff, import, mapping, grid))
					{
						console.DisplayErrorMessage(Error.DiffAndImportHarvestingFailed);
						return -1;
					}
					break;

				case "3":
					if (import == null)
					{
						console.DisplayErrorMessage(Error.NoProvidedImport);
						return -1;
					}
					if (!File.Exists(import))
					{
						console.DisplayErrorMessage(Error.IncorrectFile, import);
						return -1;
					}
					var dal = new DAL();
					if (string.IsNullOrEmpty(dal.ConnectionString))
					{
						console.DisplayErrorMessage(Error.GettingDatabaseConnectionString);
						return -1;
					}
					if (!dal.CheckPresenceOfApplicationConfigurationSettingsTable())
					{
						console.DisplayErrorMessage(Error.SearchingForDatabaseTable);
						return -1;
					}
					if (!harvester.ImportConfiguration(import, grid, dal))
					{
						console.DisplayErrorMessage(Error.ImportFailed);
						return -1;
					}
					break;

				default:
					console.DisplayErrorMessage(Error.UnsupportedMode);
					return -1;
			}

			console.DisplaySuccessMessage();
			return 0;
		}
	}
}
