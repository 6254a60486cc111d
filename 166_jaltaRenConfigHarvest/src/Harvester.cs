/*
 * Collects machine configuration from the registry and from .config files into flat XML lists of
 * ConfigSetting elements, then uses those lists to carry local settings across an upgrade.
 * CreateBaselineConfiguration harvests the settings and saves them as a baseline.
 * CreateDiffAndImportConfiguration harvests again and compares the result with that baseline,
 * matching settings on an Application|SectionGroup|Section|Name key. It then applies an optional
 * mapping file that ignores or relocates settings, and writes the settings still to be imported.
 * ImportConfiguration passes that import file to a grid or to the DAL. The harvest steps write
 * into the shared XMLDoc, which the comparison and mapping queries later read as the local side,
 * so XMLDoc must be created and filled before any query runs; errors are logged and reported as
 * false rather than thrown.
 */
using System.Xml.Linq;
using Microsoft.Win32;
using jaltaRen.Log4Net;
using System.Windows.Forms;
using System.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.ConfigHarvest.Winforms;

namespace jaltaRen.ConfigHarvest
{
    public class Harvester
    {
        /// <summary>
        /// The harvest being built by the current run: a ConfigSettings root with one ConfigSetting
        /// child per registry value or config entry. GetDifferentSettings, GetRelocatedSettings and
        /// GetSafeToIgnoreSettings read it as the local configuration, so it must be filled before
        /// they run.
        /// </summary>
        private XDocument XMLDoc { get; set; }
        /// <summary>
        /// True only when the most recently built or loaded import document holds at least one
        /// ConfigSetting. HandleMapping and ImportConfiguration set it, and it decides whether the
        /// import grid is shown or DAL import is attempted.
        /// </summary>
        private bool AreThereAnySettingsToImport { get; set; }

        public Harvester()
        { }

        #region EXPOSED METHODS

        //Before the ZENVAFEN upgrade, Package item 'ConfigHarvest' Command 'Baseline' was called with the argument %ZENVAFENDir%\BaselineConfig.xml
        public bool CreateBaselineConfiguration(string baselineXmlPath)
        {
            try
            {
                // The assignment inside the condition sets XMLDoc before the harvesters append to
                // it. The && chain short-circuits, so a failed registry harvest skips the
                // config-file harvest and nothing is saved.
                if(((XMLDoc = CreateXMLDocument("Baseline ZENVAFEN configuration")) != null) && HarvestRegistry() && HarvestConfigFiles())
                {
                    // The baseline is written only when both harvest steps returned true.
                    XMLDoc.Save(baselineXmlPath);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }

            return false;
        }

        //After the ZENVAFEN upgrade, Package item 'ConfigHarvest' Command 'Diff & Import' was called with the arguments %ZENVAFENDir%\BaselineConfig.xml,%ZENVAFENDir%\DiffConfig.xml,%ZENVAFENDir%\ImportConfig.xml,%ZENVAFENDir%\Mapping.xml
        public bool CreateDiffAndImportConfiguration(string baselineXmlPath, string diffXmlPath, string importXmlPath, string mappingXmlPath, string gridEnabled)
        {
            try
            {
                // The order is required. The comparison reads the filled XMLDoc and writes
                // diffXmlPath, and HandleMapping then reads diffXmlPath and baselineXmlPath,
                // writes importXmlPath and sets AreThereAnySettingsToImport.
                if (((XMLDoc = CreateXMLDocument("Local ZENVAFEN configuration")) != null) && HarvestRegistry() && HarvestConfigFiles() && CompareBaselineAndLocalConfig(baselineXmlPath, diffXmlPath) && HandleMapping(baselineXmlPath, diffXmlPath, importXmlPath, mappingXmlPath))
                {
                    // The grid appears only when gridEnabled is exactly "1" and the import file
                    // has settings. Application.Run blocks until the form closes, and the method
                    // returns true whatever happens in the grid.
                    if (gridEnabled != null && gridEnabled.Equals("1") && AreThereAnySettingsToImport)
                    {
                        System.Windows.Forms.Application.Run(new ImportGrid(importXmlPath));
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }

            return false;

        }

        //The recipient of the result of the DiffAndImport
        //After the ZENVAFEN upgrade, Package item 'ConfigHarvest' Command 'Import' was called with the arguments %ZENVAFENDir%\ImportConfig.xml
        public bool ImportConfiguration(string importXmlPath, string gridEnabled, DAL DAL)
        {
            try
            {
                // A missing or malformed import file throws here, and the catch below turns that
                // into false.
                var xImportDoc = XDocument.Load(importXmlPath);

                // Any ConfigSetting element anywhere in the import file counts, so one setting is
                // enough to continue.
                AreThereAnySettingsToImport = xImportDoc.Descendants("ConfigSetting").Select(s => s).Count() > 0;

                if (AreThereAnySettingsToImport)
                {
                    // With the grid enabled, the result is the form's ImportSucceeded flag read
                    // after the form closes; otherwise the loaded document goes straight to
                    // DAL.ImportSettings.
                    if (gridEnabled != null && gridEnabled.Equals("1"))
                    {
                        var importGrid = new ImportGrid(importXmlPath, DAL);

                        System.Windows.Forms.Application.Run(importGrid);

                        return importGrid.ImportSucceeded;
                    }
                    return DAL.ImportSettings(xImportDoc);
                }
                // An import file with no settings is treated as success, with nothing imported.
                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }

            return false;

        }

        #endregion //EXPOSED METHODS

        #region CORE OPERATIONS

        /// <summary>
        /// Creates a document with a UTF-8 declaration, the given comment and an empty
        /// ConfigSettings root, to which callers append ConfigSetting children. It returns null
        /// only if construction throws.
        /// </summary>
        private XDocument CreateXMLDocument(string comment)
        {
            try
            {
                return new XDocument(new XDeclaration("1.0", "utf-8", "yes"), new XComment(comment), new XElement("ConfigSettings"));
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
            return null;
        }

        /// <summary>
        /// Walks each subkey of the company key and harvests it recursively. Values stored directly
        /// on the company key are not collected, because HarvestRegistryKey is called only for its
        /// subkeys.
        /// </summary>
        private bool HarvestRegistry()
        {
            try
            {
                // The Wow6432Node path, the 32-bit registry view on 64-bit Windows, is tried
                // first, and the native path is used only when it does not exist.
                var registryKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\jaltaRen Software Inc") ?? Registry.LocalMachine.OpenSubKey(@"Software\jaltaRen Software Inc");
                Logger.Instance.Log(Level.VERBOSE, "Inspecting registry settings under '{0}'...", registryKey.ToString());
                foreach (var subKeyName in registryKey.GetSubKeyNames())
                {
                    var subKey = registryKey.OpenSubKey(subKeyName);
                    if (subKey != null)
                    {
                        // The first subkey that fails stops the walk, and the whole registry
                        // harvest returns false.
                        if (!HarvestRegistryKey(subKey)) { return false; }
                    }
                }
                Logger.Instance.Log(Level.VERBOSE, "Registry inspected!");
                return true;

            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
            return false;
        }

        /// <summary>
        /// Recursively writes every named value of the key and of all its subkeys as a
        /// ConfigSetting. Section holds the full key name, for example
        /// "HKEY_LOCAL_MACHINE\Software\...\ZENVAFEN\Common".
        /// </summary>
        private bool HarvestRegistryKey(RegistryKey registryKey)
        {
            try
            {
                foreach (var valueName in registryKey.GetValueNames())
                {
                    // The unnamed default value has an empty name and is skipped. Application and
                    // ConfigFilePath stay empty for registry settings, and Convert.ToString turns
                    // numeric values into text, so a DWORD of 1 is stored as "1".
                    if (!valueName.Equals(string.Empty))
                        XMLDoc.Root.Add(new XElement("ConfigSetting",
                                  new XAttribute("Application", string.Empty),
                                  new XAttribute("SectionGroup", "Registry"),
                                  new XAttribute("Section", registryKey.Name),
                                  new XAttribute("Name", valueName),
                                  new XAttribute("Value", Convert.ToString(registryKey.GetValue(valueName))),
                                  new XAttribute("Description", "Registry"),
                                  new XAttribute("ConfigFilePath", string.Empty)));
                }

                // Recursion follows the nesting of the keys, and a subkey that OpenSubKey returns
                // null for is skipped. A failure anywhere below makes every caller up the chain
                // return false.
                foreach (var subKeyName in registryKey.GetSubKeyNames())
                {
                    var subKey = registryKey.OpenSubKey(subKeyName);
                    if (subKey != null)
                    {
                        if (!HarvestRegistryKey(subKey)) { return false; }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
            return false;
        }

        private bool HarvestConfigFiles()
        {
            try
            {
                // InstallDir is read from the Common key, using the same Wow6432Node-first
                // fallback as HarvestRegistry.
                var registryKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\jaltaRen Software Inc\ZENVAFEN\Common") ?? Registry.LocalMachine.OpenSubKey(@"Software\jaltaRen Software Inc\ZENVAFEN\Common");
                if (registryKey != null)
                {
                    Logger.Instance.Log(Level.VERBOSE, "Getting install directory from registry under {0}...", registryKey.ToString());
                    var installDir = Convert.ToString(registryKey.GetValue("InstallDir"));
                    if (installDir != null)
                    {
                        Logger.Instance.Log(Level.VERBOSE, "Retrieving list of config files under '{0}'...", installDir);
                        // Lists every *.config file under the install directory, including those
                        // in subfolders.
                        foreach (var fileData in FastDirectoryEnumerator.GetFiles(installDir, "*.config", SearchOption.AllDirectories))
                        {
                            // Files inside any BACKUPFILES folder, and any file named App.config,
                            // are skipped. Both checks compare upper-cased text, so they ignore
                            // case.
                            if (!fileData.Path.ToUpper().Contains(@"\BACKUPFILES\") && Path.GetFileName(fileData.Path).ToUpper() != "APP.CONFIG")
                            {
                                Logger.Instance.Log(Level.VERBOSE, "Inspecting '{0}' (full path: '{1}')", Path.GetFileName(fileData.Path), fileData.Path);
                                // The application name is the file name up to its last ".config",
                                // found case-insensitively; for example "Agent.exe.config" gives
                                // "Agent.exe".
                                var application = Path.GetFileName(fileData.Path).Substring(0, Path.GetFileName(fileData.Path).LastIndexOf(".config", System.StringComparison.InvariantCultureIgnoreCase));
                                // Every web.config would otherwise share the name "web", so the
                                // parent folder is used instead. For example,
                                // "...\ZENVAFEN\Portal\web.config" gives "Portal".
                                if (application.ToUpper() == "WEB")
                                {
                                    var path = fileData.Path.Split('\\');
                                    // GetUpperBound(0) is the index of the file name, so one less
                                    // is the folder that directly contains it.
                                    application = path[path.GetUpperBound(0) - 1];
                                }
                                // First case-insensitive occurrence of "ZENVAFEN" anywhere in the full
                                // path. A file whose path has no "ZENVAFEN" after the first character
                                // is not harvested.
                                var relativeFilePathStartingIndex = fileData.Path.IndexOf("ZENVAFEN", 0, System.StringComparison.InvariantCultureIgnoreCase);
                                if (relativeFilePathStartingIndex > 0)
                                {
                                    // The +9 skips "ZENVAFEN" and the following separator. For example,
                                    // "C:\Apps\ZENVAFEN\Agent\Agent.exe.config" gives
                                    // "Agent\Agent.exe.config". This keeps the stored path
                                    // independent of the install root.
                                    var configFilePath = fileData.Path.Substring(relativeFilePathStartingIndex + 9);
                                    // A malformed config file throws here. That ends the loop, and
                                    // the catch makes the whole config-file harvest return false.
                                    var configXDoc = XDocument.Load(fileData.Path);
                                    if (configXDoc != null)
                                    {
                                        // Six passes run, one per ConfigSettingType, each
                                        // appending to XMLDoc in this order. A failure in one pass
                                        // is logged inside HarvestConfigFileSettings and does not
                                        // stop the rest.
                                        HarvestConfigFileSettings(configXDoc, ConfigSettingType.applicationSettings, application, configFilePath);
                                        HarvestConfigFileSettings(configXDoc, ConfigSettingType.userSettings, application, configFilePath);
                                        HarvestConfigFileSettings(configXDoc, ConfigSettingType.appSettings, application, configFilePath);
                                        HarvestConfigFileSettings(configXDoc, ConfigSettingType.nameValueSettings, application, configFilePath);
                                        HarvestConfigFileSettings(configXDoc, ConfigSettingType.LogRedirects, application, configFilePath);
                                        HarvestConfigFileSettings(configXDoc, ConfigSettingType.jaltaRenCustom, application, configFilePath);
                                    }
                                }
                            }
                        }
                        Logger.Instance.Log(Level.VERBOSE, "Config files inspected!");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
            return false;
        }

        /// <summary>
        /// Picks the query for the setting type and appends its results to XMLDoc. The queries are
        /// lazy, so any exception from a missing attribute or from Single happens during the fill.
        /// It is caught here, and the elements already added before it stay in XMLDoc.
        /// </summary>
        private void HarvestConfigFileSettings(XDocument configXDoc, ConfigSettingType configSettingType, string application, string configFilePath)
        {
            try
            {
                IEnumerable<ConfigSetting> settings = null;
                if (configSettingType == ConfigSettingType.applicationSettings || configSettingType == ConfigSettingType.userSettings)
                {
                    settings = GetApplicationOrUserSettings(configXDoc, configSettingType);
                }
                else if (configSettingType == ConfigSettingType.appSettings)
                {
                    settings = GetAppSettings(configXDoc);
                }
                else if (configSettingType == ConfigSettingType.nameValueSettings)
                {
                    settings = GetNameValueSettings(configXDoc);
                }
                else if (configSettingType == ConfigSettingType.LogRedirects)
                {
                    settings = GetLogRedirectsSettings(configXDoc);
                }
                else if (configSettingType == ConfigSettingType.jaltaRenCustom)
                {
                    settings = GetJaltaRenCustomSettings(configXDoc);
                }
                // For any type not handled above, settings stays null and the fill adds nothing.
                FillXDocWithConfigSettings(XMLDoc, settings, application, configSettingType, configFilePath);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
        }

        /// <summary>
        /// Writes every local setting that is new or changed compared with the baseline file to
        /// diffXmlPath. It returns true only when no exception occurred; if the baseline fails to
        /// load, nothing is saved.
        /// </summary>
        private bool CompareBaselineAndLocalConfig(string baselineXmlPath, string diffXmlPath)
        {
            var comparisonWasSuccessful = false;

            try
            {
                var diffXDoc = CreateXMLDocument("Raw differences between ZENVAFEN configurations");

                var baselineXDoc = XDocument.Load(baselineXmlPath);
                if (baselineXDoc != null)
                {
                    // fillValue is true, so each difference keeps its local Value, its
                    // ConfigFilePath and the "Baseline value: ..." Description produced by
                    // GetDifferentSettings.
                    FillXDocWithConfigSettings(diffXDoc, GetDifferentSettings(baselineXDoc), true);
                    comparisonWasSuccessful = true;
                }
                diffXDoc.Save(diffXmlPath);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }

            return comparisonWasSuccessful;
        }

        /// <summary>
        /// Without a mapping file, the diff file is copied unchanged as the import file. With one,
        /// an ignore set is built from relocated settings whose values already match the baseline
        /// plus safe-to-ignore entries. The diff is then filtered against that set and remapped,
        /// and the result is saved to importXmlPath.
        /// </summary>
        private bool HandleMapping(string baselineXmlPath, string diffXmlPath, string importXmlPath, string mappingXmlPath)
        {
            var mappingHandlingWasSuccessful = false;
            XDocument xImportDoc = null;

            try
            {
                if (mappingXmlPath == null)
                {
                    xImportDoc = XDocument.Load(diffXmlPath);
                    xImportDoc.Save(importXmlPath);
                    mappingHandlingWasSuccessful = true;
                }
                else
                {
                    xImportDoc = CreateXMLDocument("Differences between ZENVAFEN configurations (after considering mapping)");

                    var xMappingDoc = XDocument.Load(mappingXmlPath);
                    var xBaselineDoc = XDocument.Load(baselineXmlPath);

                    if (xMappingDoc != null && xBaselineDoc != null)
                    {
                        // Relocated settings are requested with lookForPerfectMatches set to true,
                        // so only moved settings whose local value equals the baseline value at
                        // their new location are ignored. Moved settings whose values differ are
                        // handled later in GetReadyToImportSettings.
                        var settingsToIgnore = GetRelocatedSettings(xMappingDoc, xBaselineDoc, true).Union(GetSafeToIgnoreSettings(xMappingDoc));
                        if (settingsToIgnore == null)
                        {
                            xImportDoc = XDocument.Load(diffXmlPath);
                            mappingHandlingWasSuccessful = true;
                        }
                        else
                        {
                            var xDiffsToIgnoreDoc = CreateXMLDocument("Differences that can be ignored between ZENVAFEN configurations");
                            // fillValue is false because these entries are only matched by key
                            // later, and GetRelocatedSettings and GetSafeToIgnoreSettings do not
                            // set a Value.
                            FillXDocWithConfigSettings(xDiffsToIgnoreDoc, settingsToIgnore, false);

                            var xDiffDoc = XDocument.Load(diffXmlPath);
                            if (xDiffDoc != null)
                            {
                                var remapedSettings = GetReadyToImportSettings(xMappingDoc, xBaselineDoc, xDiffDoc, xDiffsToIgnoreDoc);

                                FillXDocWithConfigSettings(xImportDoc, remapedSettings, true);
                                mappingHandlingWasSuccessful = true;
                            }
                        }
                    }
                    // In the mapping case the import document is saved whether or not the inner
                    // branches finished.
                    xImportDoc.Save(importXmlPath);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
            finally
            {
                // The flag is set from whatever import document this call ended with, so
                // CreateDiffAndImportConfiguration can decide whether to show the grid.
                AreThereAnySettingsToImport = xImportDoc.Descendants("ConfigSetting").Select(s => s).Count() > 0;
            }
            return mappingHandlingWasSuccessful;
        }

        /// <summary>
        /// Builds the join key Application|SectionGroup|Section|Name with Section normalized. For
        /// example, it gives "Agent.exe|applicationSettings|Agent.Properties.Settings|Timeout". If
        /// an attribute is missing, the error is logged and an empty string is returned.
        /// </summary>
        private string GetConfigSettingPipeDelimitedAttributes(XElement element)
        {
            try
            {
                return (((element.Attribute("Application").Value + '|') + element.Attribute("SectionGroup").Value) + '|' + NormalizeSection(element.Attribute("Section").Value) + '|') + element.Attribute("Name").Value;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// The same key without Name. Mapping entries whose Name is "*" use it to match every local
        /// setting in the same Application, SectionGroup and Section.
        /// </summary>
        private string GetConfigSettingPipeDelimitedNamelessAttributes(XElement element)
        {
            try
            {
                return (element.Attribute("Application").Value + '|') + element.Attribute("SectionGroup").Value + '|' + NormalizeSection(element.Attribute("Section").Value);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the key of the mapping entry's NewConfigSetting child, which is the setting's new
        /// location. It returns an empty string when the entry has no such child. Single throws
        /// when there are several; that is logged and also gives an empty string.
        /// </summary>
        private string GetMappedConfigSettingPipeDelimitedAttributes(XElement element)
        {
            try
            {
                if (element.Descendants("NewConfigSetting").Count() == 0)
                {
                    return string.Empty;
                }
                return (((element.Descendants("NewConfigSetting").Single().Attribute("Application").Value + '|') + element.Descendants("NewConfigSetting").Single().Attribute("SectionGroup").Value) + '|' + NormalizeSection(element.Descendants("NewConfigSetting").Single().Attribute("Section").Value) + '|') + element.Descendants("NewConfigSetting").Single().Attribute("Name").Value;
            }
            catch (Exception ex)
            {
                Logger.Instance.Log(Level.ERROR, ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Registry sections saved from the native path are rewritten to the Wow6432Node path. This
        /// lets settings harvested from either registry view match. For example,
        /// "HKEY_LOCAL_MACHINE\Software\jaltaRen Software Inc\ZENVAFEN" becomes
        /// "HKEY_LOCAL_MACHINE\Software\Wow6432Node\jaltaRen Software Inc\ZENVAFEN".
        /// </summary>
        private string NormalizeSection(string section)
        {
            // StartsWith and Replace compare with case, so a section spelled with different casing
            // is left as it is.
            return section.StartsWith(@"HKEY_LOCAL_MACHINE\Software\jaltaRen Software Inc") ? section.Replace(@"HKEY_LOCAL_MACHINE\Software\jaltaRen Software Inc", @"HKEY_LOCAL_MACHINE\Software\Wow6432Node\jaltaRen Software Inc") : section;
        }

        /// <summary>
        /// Used for config-file harvests. Application and ConfigFilePath come from the file being
        /// read, and Description holds the setting type name, such as "appSettings". A null
        /// settings list adds nothing.
        /// </summary>
        private void FillXDocWithConfigSettings(XDocument xDoc, IEnumerable<ConfigSetting> configSettings, string application, ConfigSettingType configSettingType, string configFilePath)
        {
            if (xDoc != null && configSettings != null)
            {
                foreach (var configSetting in configSettings)
                {
                    xDoc.Root.Add(new XElement("ConfigSetting",
                                              new XAttribute("Application", application),
                                              new XAttribute("SectionGroup", configSetting.SectionGroup),
                                              new XAttribute("Section", configSetting.Section),
                                              new XAttribute("Name", configSetting.Name),
                                              new XAttribute("Value", configSetting.Value),
                                              new XAttribute("Description", configSettingType.ToString()),
                                              new XAttribute("ConfigFilePath", configFilePath)));
                }
            }
        }

        /// <summary>
        /// Copies settings that already carry their own Application, Description and other fields.
        /// With fillValue false, Value and ConfigFilePath are left out, which suits entries that
        /// are only matched by key.
        /// </summary>
        private void FillXDocWithConfigSettings(XDocument xDoc, IEnumerable<ConfigSetting> configSettings, bool fillValue)
        {
            if (xDoc != null && configSettings != null)
            {
                foreach (var configSetting in configSettings)
                {
                    if (fillValue)
                    {
                        xDoc.Root.Add(new XElement("ConfigSetting",
                                             new XAttribute("Application", configSetting.Application),
                                             new XAttribute("SectionGroup", configSetting.SectionGroup),
                                             new XAttribute("Section", configSetting.Section),
                                             new XAttribute("Name", configSetting.Name),
                                             new XAttribute("Value", configSetting.Value),
                                             new XAttribute("Description", configSetting.Description),
                                             new XAttribute("ConfigFilePath", configSetting.ConfigFilePath)));
                    }
                    else
                    {
                        xDoc.Root.Add(new XElement("ConfigSetting",
                                            new XAttribute("Application", configSetting.Application),
                                            new XAttribute("SectionGroup", configSetting.SectionGroup),
                                            new XAttribute("Section", configSetting.Section),
                                            new XAttribute("Name", configSetting.Name),
                                            new XAttribute("Description", configSetting.Description)));
                    }
                }
            }
        }

        #endregion //CORE OPERATIONS

        #region LINQ to XML QUERIES

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    <setting name="ArrivalRotatesMessageBox" serializeAs="String">
        /// 			    <value>True</value>
        /// 		    </setting>
        /// </summary>
        private IEnumerable<ConfigSetting> GetApplicationOrUserSettings(XDocument configXDoc, ConfigSettingType configSettingType)
        {
            // Finds every element whose local name is the type name ("applicationSettings" or
            // "userSettings"), ignoring namespaces, and takes each setting element beneath it.
            // Section is the setting's parent, such as "Agent.Properties.Settings". Single throws
            // unless the setting has exactly one value element.
            return from s in configXDoc.Descendants().Where(e => e.Name.LocalName == configSettingType.ToString()).Descendants()
                   where s.Name.LocalName == "setting"
                   select new ConfigSetting()
                   {
                       SectionGroup = configSettingType.ToString(),
                       Section = s.Parent.Name.LocalName,
                       Name = s.Attribute("name").Value,
                       Value = s.Descendants("value").Single().Value
                   };
        }

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    <add key="DataSource" value="dataserver.example:3299"/>
        /// </summary>
        private IEnumerable<ConfigSetting> GetAppSettings(XDocument configXDoc)
        {
            // Every direct child of appSettings becomes a setting, with its key attribute as Name
            // and its value attribute as Value.
            return from s in configXDoc.Descendants().Where(e => e.Name.LocalName == ConfigSettingType.appSettings.ToString()).Elements()
                   select new ConfigSetting()
                   {
                       SectionGroup = string.Empty,
                       Section = ConfigSettingType.appSettings.ToString(),
                       Name = s.Attribute("key").Value,
                       Value = s.Attribute("value").Value
                   };
        }

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    <MyCustomSectionHandler>
        /// 		    <add key="SomeKey" value="SomeValue"/>
        /// </summary>
        private IEnumerable<ConfigSetting> GetNameValueSettings(XDocument configXDoc)
        {
            IEnumerable<ConfigSetting> results = null;

            //Get possible NameValueCollections names
            //Exemple: MyCustomSectionHandler
            var nameValueSectionNames = (from s in configXDoc.Descendants().Where(e => e.Name.LocalName == "configSections").Elements()
                                         where s.Attribute("type") != null && s.Attribute("type").Value.StartsWith("System.Configuration.NameValueSectionHandler")
                                         select s.Attribute("name").Value);

            foreach (var nameValueSectionName in nameValueSectionNames)
            {
                // Each child of a declared section becomes a setting, read from its key and value
                // attributes, with the section element's name as Section.
                var result = from s in configXDoc.Descendants().Where(e => e.Name.LocalName == nameValueSectionName).Elements()
                             select new ConfigSetting()
                             {
                                 SectionGroup = string.Empty,
                                 Section = s.Parent.Name.LocalName,
                                 Name = s.Attribute("key").Value,
                                 Value = s.Attribute("value").Value
                             };

                results = (results == null) ? result : results.Concat(result);
            }

            // Returns null when no such section is declared; FillXDocWithConfigSettings then adds
            // nothing. Concat stays lazy, so nothing is read until the fill enumerates the
            // results.
            return results;
        }

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    LogRedirects
        /// 			    <logMediaTarget mediaType="textFile" filePath="TestHarness.log" maxLogLevel="debug" />
        /// </summary>
        private IEnumerable<ConfigSetting> GetLogRedirectsSettings(XDocument configXDoc)
        {
            // Only logMediaTarget elements with mediaType "textFile" are taken. Name is the
            // filePath and Value is the maxLogLevel, so for the example above Name is
            // "TestHarness.log" and Value is "debug". Section is the name of the target's
            // grandparent element.
            return from s in configXDoc.Descendants().Where(e => e.Name.LocalName == ConfigSettingType.LogRedirects.ToString()).Descendants()
                   where s.Name.LocalName == "logMediaTarget" && s.Attribute("mediaType") != null && s.Attribute("mediaType").Value == "textFile"
                   select new ConfigSetting()
                   {
                       SectionGroup = ConfigSettingType.LogRedirects.ToString(),
                       Section = s.Parent.Parent.Name.LocalName,
                       Name = s.Attribute("filePath").Value,
                       Value = s.Attribute("maxLogLevel").Value
                   };
        }

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    <MyCustomSectionHandler name="AbsoluteFileStorage" value="\\fileserver.example\Share\Test" />
        /// </summary>
        private IEnumerable<ConfigSetting> GetJaltaRenCustomSettings(XDocument configXDoc)
        {
            IEnumerable<ConfigSetting> results = null;

            //Get possible JaltaRen CustomSection names
            //Exemple: MyCustomSectionHandler
            var jaltaRenCustomSections = (from s in configXDoc.Descendants().Where(e => e.Name.LocalName == "configSections").Elements()
                                             where s.Attribute("type") != null && s.Attribute("type").Value.StartsWith("jaltaRen.")
                                             select s.Attribute("name").Value);

            foreach (var jaltaRenCustomSectionName in jaltaRenCustomSections)
            {
                // Each attribute of each matching element becomes its own setting. For the example
                // above, this gives Name "name" with Value "AbsoluteFileStorage", and Name "value"
                // with Value "\\fileserver.example\Share\Test".
                var result = from s in configXDoc.Descendants().Where(e => e.Name.LocalName == jaltaRenCustomSectionName).Attributes()
                             select new ConfigSetting()
                             {
                                 SectionGroup = string.Empty,
                                 Section = jaltaRenCustomSectionName,
                                 Name = s.Name.LocalName,
                                 Value = s.Value
                             };

                results = (results == null) ? result : results.Concat(result);
            }

            return results;
        }

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    Every local setting that can't be found in the baseline configuration OR which value is different from the baseline
        /// </summary>
        private IEnumerable<ConfigSetting> GetDifferentSettings(XDocument xBaselineDoc)
        {
            // A left outer join of the local harvest with the baseline on the pipe-delimited key
            // keeps local settings that have no baseline match or a different value. For example,
            // local Timeout=30 against baseline Timeout=20 gives Description "Baseline value:
            // '20'", and a setting only found locally gives "Baseline value: 'NOT FOUND'".
            // Settings found only in the baseline never appear.
            return from s in XMLDoc.Descendants("ConfigSetting")
                   join b in xBaselineDoc.Descendants("ConfigSetting") on GetConfigSettingPipeDelimitedAttributes(s) equals GetConfigSettingPipeDelimitedAttributes(b) into s_b
                   from b in s_b.DefaultIfEmpty()
                   where b == null || s.Attribute("Value").Value != b.Attribute("Value").Value
                   select new ConfigSetting()
                   {
                       Application = s.Attribute("Application").Value,
                       SectionGroup = s.Attribute("SectionGroup").Value,
                       Section = s.Attribute("Section").Value,
                       Name = s.Attribute("Name").Value,
                       Value = s.Attribute("Value").Value,
                       Description = string.Format("Baseline value: '{0}'", b == null ? "NOT FOUND" : b.Attribute("Value").Value),
                       ConfigFilePath = s.Attribute("ConfigFilePath").Value
                   };
        }

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    Every setting that must be relocated as defined in the mapping file, either whose baseline value matches the local value or whose baseline value differs
        /// </summary>
        private IEnumerable<ConfigSetting> GetRelocatedSettings(XDocument xMappingDoc, XDocument xBaselineDoc, bool lookForPerfectMatches)
        {
            // Each mapping entry is joined to the local setting at its own key and to the baseline
            // setting at its NewConfigSetting key. A row is kept only when both exist and the two
            // values match or differ, as lookForPerfectMatches asks. The result keeps the mapping
            // entry's old key, so it lines up with entries in the diff.
            return from m in xMappingDoc.Descendants("ConfigSetting")
                   join s in XMLDoc.Descendants("ConfigSetting") on GetConfigSettingPipeDelimitedAttributes(m) equals GetConfigSettingPipeDelimitedAttributes(s) into m_s
                   from s in m_s.DefaultIfEmpty()
                   join b in xBaselineDoc.Descendants("ConfigSetting") on GetMappedConfigSettingPipeDelimitedAttributes(m) equals GetConfigSettingPipeDelimitedAttributes(b) into m_b
                   from b in m_b.DefaultIfEmpty()
                   where s != null && b != null && (lookForPerfectMatches ? s.Attribute("Value").Value == b.Attribute("Value").Value : s.Attribute("Value").Value != b.Attribute("Value").Value)
                   select new ConfigSetting()
                   {
                       Application = m.Attribute("Application").Value,
                       SectionGroup = m.Attribute("SectionGroup").Value,
                       Section = m.Attribute("Section").Value,
                       Name = m.Attribute("Name").Value,
                       Description = string.Format("Local setting mapped to different baseline setting (Application='{0}', Section Group='{1}', Section:'{2}', Name: '{3}') ", b.Attribute("Application").Value, b.Attribute("SectionGroup").Value, b.Attribute("Section").Value, b.Attribute("Name").Value) + (lookForPerfectMatches ? "and both values match" : string.Format("and the value of that baseline setting differ: '{0}'", b.Attribute("Value").Value))
                   };
        }

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    Every setting pattern that must be ignored as defined in the mapping file (no matter if baseline setting value and new setting value are the same or not)
        /// </summary>
        private IEnumerable<ConfigSetting> GetSafeToIgnoreSettings(XDocument xMappingDoc)
        {
            // Exact part: mapping entries with no NewConfigSetting whose full key matches a local
            // setting, reported under the mapping entry's own key.
            var safeToIgnoreSettings = from m in xMappingDoc.Descendants("ConfigSetting")
                                       join s in XMLDoc.Descendants("ConfigSetting") on GetConfigSettingPipeDelimitedAttributes(m) equals GetConfigSettingPipeDelimitedAttributes(s) into m_s
                                       from s in m_s.DefaultIfEmpty()
                                       where s != null && m.Descendants("NewConfigSetting").Count() == 0
                                       select new ConfigSetting()
                                       {
                                           Application = m.Attribute("Application").Value,
                                           SectionGroup = m.Attribute("SectionGroup").Value,
                                           Section = m.Attribute("Section").Value,
                                           Name = m.Attribute("Name").Value,
                                           Description = "Local setting safe to ignore"
                                       };

            // Wildcard part: entries with no NewConfigSetting and Name "*" match every local
            // setting with the same Application, SectionGroup and Section. Each match is reported
            // under that local setting's full key, so that it matches the diff.
            var nameLessSafeToIgnoreSettings = from m in xMappingDoc.Descendants("ConfigSetting")
                                               join s in XMLDoc.Descendants("ConfigSetting") on GetConfigSettingPipeDelimitedNamelessAttributes(m) equals GetConfigSettingPipeDelimitedNamelessAttributes(s) into m_s
                                               from s in m_s.DefaultIfEmpty()
                                               where s != null && m.Descendants("NewConfigSetting").Count() == 0 && m.Attribute("Name").Value == "*"
                                               select new ConfigSetting()
                                               {
                                                   Application = s.Attribute("Application").Value,
                                                   SectionGroup = s.Attribute("SectionGroup").Value,
                                                   Section = s.Attribute("Section").Value,
                                                   Name = s.Attribute("Name").Value,
                                                   Description = "Local setting safe to ignore"
                                               };

            return safeToIgnoreSettings.Union(nameLessSafeToIgnoreSettings);
        }

        /// <summary>
        /// Query:
        /// 	    Select
        /// 		    Every difference that is not to be ignored, relocated as defined in the mapping file where the mapped baseline value differs
        /// </summary>
        private IEnumerable<ConfigSetting> GetReadyToImportSettings(XDocument xMappingDoc, XDocument xBaselineDoc, XDocument xDiffDoc, XDocument xDiffsToIgnoreDoc)
        {
            // The moved settings whose values differ from the baseline are first written into a
            // temporary document. This lets the diff entries be joined to them by key, just like
            // the ignore document.
            var xMappedSettingsDoc = CreateXMLDocument("Differences that cannot be ignored due to mapping between ZENVAFEN configurations that led to different values");

            var remapedSettings = GetRelocatedSettings(xMappingDoc, xBaselineDoc, false);

            FillXDocWithConfigSettings(xMappedSettingsDoc, remapedSettings, false);

            // Diff entries found in the ignore document are dropped. Entries found among the moved
            // settings get their location rewritten from the mapping and the Description of that
            // moved entry, while keeping their local Value. All other entries pass through
            // unchanged.
            return from d in xDiffDoc.Descendants("ConfigSetting")
                   join g in xDiffsToIgnoreDoc.Descendants("ConfigSetting") on GetConfigSettingPipeDelimitedAttributes(d) equals GetConfigSettingPipeDelimitedAttributes(g) into d_g
                   from g in d_g.DefaultIfEmpty()
                   join r in xMappedSettingsDoc.Descendants("ConfigSetting") on GetConfigSettingPipeDelimitedAttributes(d) equals GetConfigSettingPipeDelimitedAttributes(r) into d_r
                   from r in d_r.DefaultIfEmpty()
                   where g == null
                   select new ConfigSetting()
                   {
                       // GetRelocatedConfigSetting runs once per rewritten attribute, and each
                       // call scans the mapping document again.
                       Application = r == null ? d.Attribute("Application").Value : GetRelocatedConfigSetting(xMappingDoc, d, "Application"),
                       SectionGroup = r == null ? d.Attribute("SectionGroup").Value : GetRelocatedConfigSetting(xMappingDoc, d, "SectionGroup"),
                       Section = r == null ? d.Attribute("Section").Value : GetRelocatedConfigSetting(xMappingDoc, d, "Section"),
                       Name = r == null ? d.Attribute("Name").Value : GetRelocatedConfigSetting(xMappingDoc, d, "Name"),
                       Value = d.Attribute("Value").Value,
                       Description = r == null ? d.Attribute("Description").Value : r.Attribute("Description").Value,
                       ConfigFilePath = r == null ? d.Attribute("ConfigFilePath").Value : GetRelocatedConfigSetting(xMappingDoc, d, "ConfigFilePath")
                   };
        }

        /// <summary>
        /// Finds the mapping entries that have the diff element's key and exactly one
        /// NewConfigSetting, and returns the requested attribute of that NewConfigSetting. The
        /// result is an empty string unless exactly one such entry exists.
        /// </summary>
        private string GetRelocatedConfigSetting(XDocument xMappingDoc, XElement diffElement, string settingType)
        {
            var result = from m in xMappingDoc.Descendants("ConfigSetting")
                         where GetConfigSettingPipeDelimitedAttributes(m) == GetConfigSettingPipeDelimitedAttributes(diffElement) && m.Descendants("NewConfigSetting").Count() == 1
                         select m.Descendants("NewConfigSetting").Single();

            return result.Count() == 1 ? result.ElementAt(0).Attribute(settingType).Value : string.Empty;
        }

        #endregion //LINQ to XML

    }
}
