/*
 * Starts the application either as a one-shot settings migration or as the main window. Main sets
 * up logging. When there are arguments, ParseArguments fills the shared case-insensitive
 * mParameters dictionary, and SetDefaults then copies the recognized switches into the user
 * settings; SetDefaults reads only that dictionary, so it must run second. If the migratesettings
 * switch is present, advanced settings are copied into a SQL table and the process exits with 0 or
 * 1 instead of showing FormMain.
 */
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Data.Metadata.Edm;
using System.Data.SqlClient;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SummarizeForm
{
    static class Program
    {
        // Set an arguments dictionary for use throughout the application
        static readonly IDictionary<string, string> mParameters
          = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        //for arg = migratesettings, means we need to migrate current advanced settings to app config/advanced settings in the intial release
        //move custom settings from registry to Sql to support multiple servers
        private static string MigrateDefaultsArgumentName = "migratesettings";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Stays 0 unless the migration throws, and becomes the exit code on both paths.
            int result = 0;
            jaltaRen.Framework.Common.Logging.Logger.Detailed.SetupStandardLogging(Common.LogsDir);
            // With no arguments at all, IsSilent is forced to false whatever was stored; with any
            // arguments, it keeps its stored value unless the IsSilent switch sets it.
            if (args.Length != 0)
            {
                ParseArguments(args);
                SetDefaults();
                // The switch needs a value to survive parsing, as in /migratesettings:1; its value
                // is never read.
                if (mParameters.ContainsKey(MigrateDefaultsArgumentName))
                {
                    //the run is for migrating advanced settings data from regestry to sql
                    try
                    {
                        MigrateCustomSettingsFromRegistryToSql();
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(Level.Error, "An error occured migrating custom settings from registry to sql. The error was. {0}", exc);
                        result = 1;
                    }
                    finally
                    {
                        // Runs after success and failure alike, so queued log entries are written
                        // before the process returns.
                        Logger.Detailed.WaitUntilFinishedProcessing();
                    }
                    return result;
                }
            }
            else
            {
                Properties.Settings.Default.IsSilent = false;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
            return result;
        }

        //convert the Advanced Summarize Settings from registry to Sql to support multiple servers
        private static void MigrateCustomSettingsFromRegistryToSql()
        {
            Logger.Log(Level.Verbose, "Starting MigrateCustomSettingsFromRegistryToSql");
            var sqlConnectionString = Server.ConnectionString;
            // The entity connection wraps a plain SqlConnection with model metadata loaded from
            // resources embedded in this assembly.
            var metaData = new MetadataWorkspace(new[] { @"res://*/" }, new[] { Assembly.GetExecutingAssembly() });
            var connection = new SqlConnection(sqlConnectionString);
            var entityConnection = new EntityConnection(metaData, connection);
            bool hasChanges = false; // will determine if we need to save or not
            using (AdvancedSettingsDataModel lDataModel = new AdvancedSettingsDataModel(entityConnection))
            {
                AdvancedSummarizeSettings settings = AdvancedSummarizeSettings.Open("AdvancedSummarizeSettings.xml");
                foreach (var s in settings)
                {
                    if (s.Exists)
                    {
                        Logger.Log(Level.Verbose, "Found {0}", s.Name);
                        var app = "";
                        var sectionGroup = "jaltaRen.BAL.DataAnalysis.Properties.Settings";
                        // The name is trimmed before both the lookup and the insert, so a name
                        // with trailing spaces matches its trimmed form in SQL.
                        var name = s.Name.Trim();
                        var value = s.GetValueAsString();
                        var description = s.Description;
                        // A row with the same application, section group and name blocks the
                        // insert, so values already in SQL are never overwritten and repeating the
                        // migration adds no duplicates.
                        var existingSettingsWithSimilarName = lDataModel.ApplicationConfigurationSettings.Where(
                   c => c.Application == app && c.SectionGroup == sectionGroup && c.Name == name).ToList();
                        if (existingSettingsWithSimilarName.Count() == 0)
                        {
                            var newSetting = new ApplicationConfigurationSetting
                            {
                                Pkey = Guid.NewGuid(),
                                Application = app,
                                SectionGroup = sectionGroup,
                                Name = name,
                                Value = value,
                                Description = description,
                                CreatedBy = "SummarizeAdvancedSettingsConversion",
                                CreatedOn = DateTime.Now,
                                ModifiedBy = "SummarizeAdvancedSettingsConversion",
                                ModifiedOn = DateTime.Now
                            };
                            lDataModel.AddToApplicationConfigurationSettings(newSetting);
                            hasChanges = true;
                            Logger.Log(Level.Verbose, "Adding new entry for {0} - Value - {1}", name, value);
                        }
                    }
                }
                // With no new rows, nothing is saved and the old settings stay as they are.
                if (hasChanges == true)
                {
                    // save changes
                    Logger.Log(Level.Verbose, "Saving Changes to SQL");
                    lDataModel.SaveChanges();
                    // Clearing starts only after SaveChanges returns, so a failed save leaves the
                    // old values in place; it marks every setting as not existing, including those
                    // skipped because a SQL row already existed.
                    Logger.Log(Level.Verbose, "Clearing old registry settings");
                    // clear the advanced settings
                    settings.ToList().ForEach(s => s.Exists = false);
                }
            }
            Logger.Log(Level.Verbose, "Completed MigrateCustomSettingsFromRegistryToSql");
        }

        /// <summary>
        /// Parses the /key:value, /key:value, ... switches from the command line arguments list and
        /// inserts these switches into a dictionary with the key as index.
        /// </summary>
        private static void ParseArguments(string[] args)
        {
            foreach (var lArg in args)
            {
                // Arguments lacking a leading slash or a colon are ignored, so a bare /IsSilent
                // sets nothing.
                if (!lArg.StartsWith(@"/") || !lArg.Contains(@":"))
                    continue;

                var lFixedArg = lArg.StartsWith(@"/") ? lArg.Substring(1) : lArg;
                // Because the filter guaranteed a colon, lParts always has a key and a value; a
                // repeated key, even one differing only in case, makes the Add below throw.
                var lParts = lFixedArg.Split(new[] { ':' }, 2);

                // Everything after the first colon is kept as the value, so a value like a time
                // "10:30" stays whole.
                mParameters.Add(lParts[0], lParts[1]);
            }
        }
        /// <summary>
        /// Keys match ignoring case, so /issilent:true works. bool.Parse accepts only true or
        /// false, in any case; DateTime.Parse uses the current culture. Any other text throws out
        /// of Main uncaught.
        /// </summary>
        private static void SetDefaults()
        {
            if (mParameters.ContainsKey("enableAdvancedData"))
            {
                Properties.Settings.Default.EnableAdvancedData = bool.Parse(mParameters["enableAdvancedData"]);
            }
            if (mParameters.ContainsKey("enabledOLAP"))
            {
                Properties.Settings.Default.EnableOlap = bool.Parse(mParameters["enabledOLAP"]);
            }
            // IsSilent resets both dates to the same value as their settings default; the
            // startDate and endDate checks run later, so dates given in the same run replace that
            // reset.
            if (mParameters.ContainsKey("IsSilent"))
            {
                Properties.Settings.Default.IsSilent = bool.Parse(mParameters["IsSilent"]);
                Properties.Settings.Default.LastStartDate = new DateTime(1900, 1, 1);
                Properties.Settings.Default.LastEndDate = new DateTime(1900, 1, 1);
            }
            if (mParameters.ContainsKey("startDate"))
            {
                Properties.Settings.Default.LastStartDate = DateTime.Parse(mParameters["startDate"]);
            }
            if (mParameters.ContainsKey("endDate"))
            {
                Properties.Settings.Default.LastEndDate = DateTime.Parse(mParameters["endDate"]);
            }
            if (mParameters.ContainsKey("EnableLifeCycle"))
            {
                Properties.Settings.Default.EnableLifeCycle = bool.Parse(mParameters["EnableLifeCycle"]);
            }

        }
    }
}
