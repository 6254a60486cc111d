/*
 * Writes the tool's console messages: usage help, success, and errors chosen by an Error value or
 * given as text. Every public display method ends in PressAnyKeyToAbort, which waits for a key
 * unless IsSilent is set. Setting IsSilent before any display therefore keeps an unattended run
 * from blocking on input. Errors about missing or unsupported arguments add a pointer to /Help,
 * while harvesting, database and registry failures print only their message.
 */
namespace jaltaRen.ConfigHarvest
{
	using System;
 
	public class ConsoleWrapper
	{
		/// <summary>
		/// When true, the display methods return without waiting for a key; the constructor starts
		/// it at false.
		/// </summary>
		public bool IsSilent
		{
			get;
			set;
		}

		public ConsoleWrapper()
		{
			IsSilent = false;
		}

		public void DisplayHelpMessage()
		{
			// WriteLine of Environment.NewLine prints that newline plus its own line break, so
			// each such call leaves a blank line.
			Console.WriteLine(Environment.NewLine);
			Console.WriteLine("Usage:");
			Console.WriteLine(Environment.NewLine);
			// The usage text is fixed and not built from the Arguments parser, so it has to be
			// edited by hand whenever the switches change.
			Console.WriteLine(" ConfigHarvest [/help] [/mode={1|2|3}] [/baseline=\"xml_file_path\"] [/mapping=\"xml_file_path\"] [/diff=\"xml_file_path\"] [/import=\"xml_file_path\"]  [/grid={1|0}] [/silent]");
			Console.WriteLine(Environment.NewLine);
			Console.WriteLine("Options:");
			Console.WriteLine(Environment.NewLine);
			Console.WriteLine("     /help (or /h or /?)");
			Console.WriteLine("         To display this helper message");
			Console.WriteLine("     /mode (or /m)");
			Console.WriteLine("         =1 for retrieving baseline data");
			Console.WriteLine("         =2 for creating Diff and Import data");
			Console.WriteLine("         =3 for Database/Registry update");
			Console.WriteLine("         This option is mandatory when no help is required.");
			Console.WriteLine("     /baseline (or /b)");
			Console.WriteLine("         =path of the XML file providing the baseline configuration (target release).");
			Console.WriteLine("         This option is mandatory in mode 1 and 2 (in mode 2, the file must exist).");
			Console.WriteLine("     /mapping (or /ma)");
			Console.WriteLine("         =path of the XML file providing the mapping between old and new settings.");
			Console.WriteLine("         This file also provides information about old settings that are safe to ignore.");
			Console.WriteLine("         This option is strongly recommended in mode 2.");
			Console.WriteLine("     /diff (or /d)");
			Console.WriteLine("         =path of the XML file providing the list of raw differences between baseline settings and local settings (mapping file not processed)");
			Console.WriteLine("         This option is mandatory in mode 2.");
			Console.WriteLine("     /import (or /i)");
			Console.WriteLine("         =path of the XML file providing the list of settings ready to be imported in the database/registry");
			Console.WriteLine("         This option is mandatory in mode 2 and 3 (in mode 3, the file must exist).");
			Console.WriteLine("     /grid (or /g)");
			Console.WriteLine("         =1 to enable the display of a grid allowing to select items that should be imported");
			Console.WriteLine("         =0 to disable the display of the grid");
			Console.WriteLine("         This option is available in mode 2 and 3. The default value is 0.");
			Console.WriteLine("     /silent (or /s)");
			Console.WriteLine("         To run the tool silently (no user prompt required)");
			Console.WriteLine("         If the grid is enabled, it will still show up and require a user interaction)");
			Console.WriteLine(Environment.NewLine);
	
			Console.WriteLine("Notes:");
			Console.WriteLine("     All file paths can be absolute or relative, or they can be just a file name if the file is expected in the same folder as this exe.");
			Console.WriteLine("     You must enclose file paths between double quotes if they contain spaces.");
			Console.WriteLine(Environment.NewLine);
			
			PressAnyKeyToAbort();
		}

		public void DisplaySuccessMessage()
		{
			Console.WriteLine("The operation completed successfully!");
			PressAnyKeyToAbort();
		}

		public void DisplayErrorMessage(Error error)
		{
			// An Error value with no case here prints nothing but still reaches the key wait
			// below.
			switch (error)
			{
				case Error.NoProvidedMode:
					Console.WriteLine("You need to provide a value for the 'mode' parameter (to indicate what you want the tool to do)...");
					DisplayHelpAdvice();
					break;
					
				case Error.NoProvidedBaseline:
					Console.WriteLine("You need to provide a value for the 'baseline' parameter (to indicate where the result data should be stored)...");
					DisplayHelpAdvice();
					break;
	
				case Error.NoProvidedDiff:
					Console.WriteLine("You need to provide a value for the 'diff' parameter (to indicate where the differences found in the settings should be stored)...");
					DisplayHelpAdvice();
					break;
	
				case Error.NoProvidedImport:
					Console.WriteLine("You need to provide a value for the 'import' parameter (to indicate where the settings to import should be stored)...");
					DisplayHelpAdvice();
					break;
					
				case Error.UnsupportedMode:
					Console.WriteLine("Unsupported mode selected...");
					DisplayHelpAdvice();
					break;
					
				// From this case on, messages omit DisplayHelpAdvice; the import failure message
				// refers to the logs instead.
				case Error.BaselineHarvestingFailed:
					Console.WriteLine("An error occured while harvesting for baseline configuration data in ZENVAFEN...");
					break;
					
				case Error.DiffAndImportHarvestingFailed:
					Console.WriteLine("An error occured while harvesting for local configuration data in ZENVAFEN and creating Diff and Import configurations...");
					break;	
					
				case Error.GettingDatabaseConnectionString:
					Console.WriteLine("Could not get connection string from registry...");
					break;	
	
				case Error.SearchingForDatabaseTable:
					Console.WriteLine("Could not find the 'ApplicationConfigurationSettings' database table...");
					break;
			
				case Error.ImportFailed:
					Console.WriteLine("An error occured while importing data in the 'ApplicationConfigurationSettings' database table and/or the registry, or the synchronization failed (please check the logs)...");
					break;											
			}

			PressAnyKeyToAbort();
		}

		public void DisplayErrorMessage(Error error, string errorDetails)
		{
			// Only Error.IncorrectFile produces output, with errorDetails filled into the message;
			// any other value prints nothing and just waits.
			if (error == Error.IncorrectFile)
				Console.WriteLine("The provided file path is incorrect: {0}", errorDetails);
				
			PressAnyKeyToAbort();
		}

		public void DisplayErrorMessage(string errorDetails)
		{
			// Prints the caller's text as given, for messages that no Error case covers.
			Console.WriteLine(errorDetails);
			
			PressAnyKeyToAbort();
		}

		private void DisplayHelpAdvice()
		{
			Console.WriteLine("Type ConfigHarvest /Help to know more about what parameters can be passed...");
		}
		
		/// <summary>
		/// Console.ReadKey blocks until a key arrives, so silent mode skips this step entirely;
		/// every public display method passes through here.
		/// </summary>
		private void PressAnyKeyToAbort()
		{
			if (!IsSilent)
			{			
				Console.WriteLine("Press any key to abort...");
				Console.ReadKey();
			}
		}		
	}
}
