using System.Collections.Specialized;
using System.Configuration;

namespace DraleLio.Installer.Core.Properties
{
    /// <summary>
    /// The installer's application settings (the designer class that went missing), with the
    /// settings its utilities read; App.config's applicationSettings section may override each.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ForceDeployAllFiles
        {
            get { return (bool)this["ForceDeployAllFiles"]; }
            set { this["ForceDeployAllFiles"] = value; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ForceVerifyDeploymentOfFiles => (bool)this["ForceVerifyDeploymentOfFiles"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ForceRepackageRedistributables => (bool)this["ForceRepackageRedistributables"];

        [ApplicationScopedSetting, DefaultSettingValue("True")]
        public bool UseTransactionForSQLScript => (bool)this["UseTransactionForSQLScript"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool DontStopOnErrorsNoMatterWhat => (bool)this["DontStopOnErrorsNoMatterWhat"];

        [ApplicationScopedSetting, DefaultSettingValue("ZENVAFENData")]
        public string DatabaseName => (string)this["DatabaseName"];

        [ApplicationScopedSetting, DefaultSettingValue("mssqlserver")]
        public string DefaultSqlServiceName => (string)this["DefaultSqlServiceName"];

        [ApplicationScopedSetting, DefaultSettingValue("JAVA_HOME")]
        public string JavaHomeEnvironmentVariable => (string)this["JavaHomeEnvironmentVariable"];

        [ApplicationScopedSetting, DefaultSettingValue("2000")]
        public int IISTaskDelayInMilliseconds => (int)this["IISTaskDelayInMilliseconds"];

        [ApplicationScopedSetting, DefaultSettingValue("Normal")]
        public SevenZip.CompressionLevel CompressionLevel => (SevenZip.CompressionLevel)this["CompressionLevel"];

        [ApplicationScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection SetupFileNames => (StringCollection)this["SetupFileNames"];

        [ApplicationScopedSetting, DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection SetupFolderNames => (StringCollection)this["SetupFolderNames"];

        [ApplicationScopedSetting, DefaultSettingValue("*")]
        public string ZipMergePatchArguments => (string)this["ZipMergePatchArguments"];

        [ApplicationScopedSetting, DefaultSettingValue(@"SOFTWARE\Apache Software Foundation\Procrun 2.0\elasticsearch-service-x64\Parameters\Java")]
        public string ElasticsearchServiceJavaRegistryPath => (string)this["ElasticsearchServiceJavaRegistryPath"];

        [ApplicationScopedSetting, DefaultSettingValue("Jvm")]
        public string ElasticsearchServiceJavaRegistryKey => (string)this["ElasticsearchServiceJavaRegistryKey"];

        [ApplicationScopedSetting, DefaultSettingValue(@"jre\bin\server\jvm.dll")]
        public string ElasticsearchServiceJavaJvmDllPath => (string)this["ElasticsearchServiceJavaJvmDllPath"];

        // The settings of the action tasks (the values the tasks fall back to; App.config may override
        // each). Lists whose entries are in no file are empty.
        private const string ListStart = "<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">";
        private const string ListEnd = "</ArrayOfString>";

        [ApplicationScopedSetting, DefaultSettingValue("600000")]
        public int CommandlineTimeoutInMilliseconds => (int)this["CommandlineTimeoutInMilliseconds"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool SkipRebootChecks => (bool)this["SkipRebootChecks"];

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string InstantAdminOverridePath => (string)this["InstantAdminOverridePath"];

        [ApplicationScopedSetting, DefaultSettingValue("00:02:00")]
        public System.TimeSpan ServiceWaitTime => (System.TimeSpan)this["ServiceWaitTime"];

        [ApplicationScopedSetting, DefaultSettingValue("00:30:00")]
        public System.TimeSpan SqlChangeScriptTransactionalTimeout => (System.TimeSpan)this["SqlChangeScriptTransactionalTimeout"];

        [ApplicationScopedSetting, DefaultSettingValue("10")]
        public int SqlConnectionNumberOfChecks => (int)this["SqlConnectionNumberOfChecks"];

        [ApplicationScopedSetting, DefaultSettingValue("5")]
        public int SqlConnectionSecondsToWaitBetweenChecks => (int)this["SqlConnectionSecondsToWaitBetweenChecks"];

        [ApplicationScopedSetting, DefaultSettingValue("00:01:00")]
        public System.TimeSpan WebClientTimeout => (System.TimeSpan)this["WebClientTimeout"];

        [ApplicationScopedSetting, DefaultSettingValue("elasticsearch-service-x64")]
        public string ElasticSearchServiceName => (string)this["ElasticSearchServiceName"];

        [ApplicationScopedSetting, DefaultSettingValue("http://localhost:9200")]
        public string ElasticSearchUrl => (string)this["ElasticSearchUrl"];

        [ApplicationScopedSetting, DefaultSettingValue("10000")]
        public int ElasticSearchServiceStartWaitTime => (int)this["ElasticSearchServiceStartWaitTime"];

        // The older Elasticsearch tasks' settings (ConfigureElasticSearchTask, UpgradeElasticSearchTask). Each Set…
        // script sets one key of {0}\config\elasticsearch.yml to {1}, by the one-line PowerShell edit of 060's
        // ElasticsearchUtil.GenerateScript; the folder, repository and package names are those 060 uses.
        [ApplicationScopedSetting, DefaultSettingValue("$values = (Get-Content \"{0}\\config\\elasticsearch.yml\"); $setting = $values | select-string \"^cluster\\.name:\"; if($setting) {{ $values = $values | ForEach-Object {{ $_ -replace \"^cluster\\.name:.+\" , \"cluster.name: {1}\" }} }} else {{ $values = $values + \"`ncluster.name: {1}\" }}; $values | Set-Content \"{0}\\config\\elasticsearch.yml\"")]
        public string ElasticSearchSetClusterNameScript => (string)this["ElasticSearchSetClusterNameScript"];

        [ApplicationScopedSetting, DefaultSettingValue("$values = (Get-Content \"{0}\\config\\elasticsearch.yml\"); $setting = $values | select-string \"^path\\.repo:\"; if($setting) {{ $values = $values | ForEach-Object {{ $_ -replace \"^path\\.repo:.+\" , \"path.repo: {1}\" }} }} else {{ $values = $values + \"`npath.repo: {1}\" }}; $values | Set-Content \"{0}\\config\\elasticsearch.yml\"")]
        public string ElasticSearchSetPathRepo => (string)this["ElasticSearchSetPathRepo"];

        [ApplicationScopedSetting, DefaultSettingValue("$values = (Get-Content \"{0}\\config\\elasticsearch.yml\"); $setting = $values | select-string \"^node\\.name:\"; if($setting) {{ $values = $values | ForEach-Object {{ $_ -replace \"^node\\.name:.+\" , \"node.name: {1}\" }} }} else {{ $values = $values + \"`nnode.name: {1}\" }}; $values | Set-Content \"{0}\\config\\elasticsearch.yml\"")]
        public string ElasticSearchSetNodeNameScript => (string)this["ElasticSearchSetNodeNameScript"];

        [ApplicationScopedSetting, DefaultSettingValue("$values = (Get-Content \"{0}\\config\\elasticsearch.yml\"); $setting = $values | select-string \"^path\\.logs:\"; if($setting) {{ $values = $values | ForEach-Object {{ $_ -replace \"^path\\.logs:.+\" , \"path.logs: {1}\" }} }} else {{ $values = $values + \"`npath.logs: {1}\" }}; $values | Set-Content \"{0}\\config\\elasticsearch.yml\"")]
        public string ElasticSearchSetPathToLogs => (string)this["ElasticSearchSetPathToLogs"];

        [ApplicationScopedSetting, DefaultSettingValue("$values = (Get-Content \"{0}\\config\\elasticsearch.yml\"); $setting = $values | select-string \"^path\\.data:\"; if($setting) {{ $values = $values | ForEach-Object {{ $_ -replace \"^path\\.data:.+\" , \"path.data: {1}\" }} }} else {{ $values = $values + \"`npath.data: {1}\" }}; $values | Set-Content \"{0}\\config\\elasticsearch.yml\"")]
        public string ElasticSearchSetPathDataScript => (string)this["ElasticSearchSetPathDataScript"];

        [ApplicationScopedSetting, DefaultSettingValue("$values = (Get-Content \"{0}\\config\\elasticsearch.yml\"); $setting = $values | select-string \"^index\\.max_result_window:\"; if($setting) {{ $values = $values | ForEach-Object {{ $_ -replace \"^index\\.max_result_window:.+\" , \"index.max_result_window: {1}\" }} }} else {{ $values = $values + \"`nindex.max_result_window: {1}\" }}; $values | Set-Content \"{0}\\config\\elasticsearch.yml\"")]
        public string ElasticSearchSetIndexMaxResultWindowScript => (string)this["ElasticSearchSetIndexMaxResultWindowScript"];

        [ApplicationScopedSetting, DefaultSettingValue("$values = (Get-Content \"{0}\\config\\elasticsearch.yml\"); $setting = $values | select-string \"^script\\.engine\\.groovy\\.inline\\.update:\"; if($setting) {{ $values = $values | ForEach-Object {{ $_ -replace \"^script\\.engine\\.groovy\\.inline\\.update:.+\" , \"script.engine.groovy.inline.update: {1}\" }} }} else {{ $values = $values + \"`nscript.engine.groovy.inline.update: {1}\" }}; $values | Set-Content \"{0}\\config\\elasticsearch.yml\"")]
        public string ElasticSearchSetScriptEngineGroovyInlineUpdateScript => (string)this["ElasticSearchSetScriptEngineGroovyInlineUpdateScript"];

        [ApplicationScopedSetting, DefaultSettingValue("& \"{0}\\bin\\plugin.bat\" install \"file:///{1}\"")]
        public string ElasticSearchInstallHeadPluginScript => (string)this["ElasticSearchInstallHeadPluginScript"];

        [ApplicationScopedSetting, DefaultSettingValue(@"%programdata%\chocolatey\lib\elasticsearch\tools\elasticsearch-2.4.1\bin\")]
        public string ElasticSearchPath => (string)this["ElasticSearchPath"];

        [ApplicationScopedSetting, DefaultSettingValue("ContainsChocolateyPackage")]
        public string ContainsChocoPackageKeyWord => (string)this["ContainsChocoPackageKeyWord"];

        [ApplicationScopedSetting, DefaultSettingValue("elasticsearch 1.4.1")]
        public string ElasticSearchSearchKeyword => (string)this["ElasticSearchSearchKeyword"];

        [ApplicationScopedSetting, DefaultSettingValue("elasticsearch 2.4.1")]
        public string ElasticSearch2SearchKeyword => (string)this["ElasticSearch2SearchKeyword"];

        [ApplicationScopedSetting, DefaultSettingValue("global-*.st")]
        public string ElasticSearchStateFileSearchPattern => (string)this["ElasticSearchStateFileSearchPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("elastic_index_full_snapshot")]
        public string ElasticSearchMainRepository => (string)this["ElasticSearchMainRepository"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + "<string>master</string><string>model</string><string>msdb</string><string>tempdb</string>" + ListEnd)]
        public StringCollection DefaultSystemDatabases => (StringCollection)this["DefaultSystemDatabases"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + "<string>ZENVAFENData</string>" + ListEnd)]
        public StringCollection DefaultMiContactCenterDatabases => (StringCollection)this["DefaultMiContactCenterDatabases"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + ListEnd)]
        public StringCollection DefaultFormattableSystemDatabases => (StringCollection)this["DefaultFormattableSystemDatabases"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + "<string>Default Web Site</string>" + ListEnd)]
        public StringCollection DefaultWebSites => (StringCollection)this["DefaultWebSites"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + "<string>DefaultAppPool</string><string>.NET</string>" + ListEnd)]
        public StringCollection DefaultApplicationPoolKeywords => (StringCollection)this["DefaultApplicationPoolKeywords"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + ListEnd)]
        public StringCollection AcceptableApplicationPools => (StringCollection)this["AcceptableApplicationPools"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + ListEnd)]
        public StringCollection AntiVirusKeywords => (StringCollection)this["AntiVirusKeywords"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + ListEnd)]
        public StringCollection HighAvailabilityServices => (StringCollection)this["HighAvailabilityServices"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + ListEnd)]
        public StringCollection DraleLioServicesList => (StringCollection)this["DraleLioServicesList"];

        [ApplicationScopedSetting, DefaultSettingValue(ListStart + ListEnd)]
        public StringCollection PartialDeploymentFileTypes => (StringCollection)this["PartialDeploymentFileTypes"];

        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1/LicenseRegistration")]
        public string LicenseRegistrationServiceUrl => (string)this["LicenseRegistrationServiceUrl"];

        // The lowest PBX version the prerequisites accept: no file gives it, so App.config must.
        [ApplicationScopedSetting]
        public string MinimumMCDVersion => (string)this["MinimumMCDVersion"];

        // The silent command line's switches, matched by Utility.GetValueFromArg against the text
        // before '=' without regard to case; the names are the ones the callers pass (282's
        // EnterpriseController, the add/remove programs entry, the relaunch after a reboot) and
        // Program's own messages and password mask give.
        [ApplicationScopedSetting, DefaultSettingValue("^(/workflow|/w)")]
        public string WorkflowArgumentPattern => (string)this["WorkflowArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/u)")]
        public string UninstallArgumentPattern => (string)this["UninstallArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/path)")]
        public string InstallationPathArgumentPattern => (string)this["InstallationPathArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/key)")]
        public string LicenseKeyArgumentPattern => (string)this["LicenseKeyArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/username)")]
        public string UsernameArgumentPattern => (string)this["UsernameArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/password|/pw)")]
        public string PasswordArgumentPattern => (string)this["PasswordArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/authentication)")]
        public string AuthenticationArgumentPattern => (string)this["AuthenticationArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/sqlusername)")]
        public string SqlUsernameArgumentPattern => (string)this["SqlUsernameArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/sqlpassword|/sqlpw)")]
        public string SqlPasswordArgumentPattern => (string)this["SqlPasswordArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/sqlauthentication)")]
        public string SqlAuthenticationArgumentPattern => (string)this["SqlAuthenticationArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/sqliname)")]
        public string SqlInstanceNameArgumentPattern => (string)this["SqlInstanceNameArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/features)")]
        public string FeaturesArgumentPattern => (string)this["FeaturesArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/enterpriseip)")]
        public string EnterpriseIPArgumentPattern => (string)this["EnterpriseIPArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/certificate)")]
        public string CertificateThumbprintArgumentPattern => (string)this["CertificateThumbprintArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/country)")]
        public string CountryArgumentPattern => (string)this["CountryArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/timezone|/tzone)")]
        public string TimezoneArgumentPattern => (string)this["TimezoneArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/languagecode)")]
        public string LanguagecodeArgumentPattern => (string)this["LanguagecodeArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/cloudlinkadminaccountusername)")]
        public string CloudLinkAdminAccountUsernameArgumentPattern => (string)this["CloudLinkAdminAccountUsernameArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/elasticusername)")]
        public string ElasticsearchUsernameArgumentPattern => (string)this["ElasticsearchUsernameArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/elasticpassword)")]
        public string ElasticsearchPasswordArgumentPattern => (string)this["ElasticsearchPasswordArgumentPattern"];

        // The switches no caller spells out are named after their settings.
        [ApplicationScopedSetting, DefaultSettingValue("^(/role)")]
        public string RoleArgumentPattern => (string)this["RoleArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/updaterip)")]
        public string UpdaterIPArgumentPattern => (string)this["UpdaterIPArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/platform)")]
        public string PlatformArgumentPattern => (string)this["PlatformArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/ssl)")]
        public string SSLArgumentPattern => (string)this["SSLArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/forcekillapplications)")]
        public string ForceKillApplicationsArgumentPattern => (string)this["ForceKillApplicationsArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/gcpinstance)")]
        public string GcpInstanceArgumentPattern => (string)this["GcpInstanceArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/gcpproject)")]
        public string GcpProjectArgumentPattern => (string)this["GcpProjectArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/gcpzone)")]
        public string GcpZoneArgumentPattern => (string)this["GcpZoneArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/elastickeepoldsnapshots)")]
        public string ElasticsearchKeepOldSnapshotsArgumentPattern => (string)this["ElasticsearchKeepOldSnapshotsArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/elasticmigrationoption)")]
        public string ElasticsearchMigrationOptionArgumentPattern => (string)this["ElasticsearchMigrationOptionArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("DeleteIndexesAsMigrated")]
        public jaltaRen.ZENVAFEN.MigrationOption ElasticsearchMigrationOption => (jaltaRen.ZENVAFEN.MigrationOption)this["ElasticsearchMigrationOption"];

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool ElasticsearchKeepOldSnapshots => (bool)this["ElasticsearchKeepOldSnapshots"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/mergepatch)")]
        public string MergePatchArgumentPattern => (string)this["MergePatchArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/disableldapsearching)")]
        public string DisableLdapSearchingArgumentPattern => (string)this["DisableLdapSearchingArgumentPattern"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/uninstallselection)")]
        public string UninstallSelectionData => (string)this["UninstallSelectionData"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/adminusername)")]
        public string InstantAdminUsernameArgument => (string)this["InstantAdminUsernameArgument"];

        [ApplicationScopedSetting, DefaultSettingValue("^(/adminpassword|/apw)")]
        public string InstantAdminPasswordArgument => (string)this["InstantAdminPasswordArgument"];

        // The countries a silent install accepts and "/? /country" lists: only the default that
        // Program and the location page name is in any file; App.config may add the others.
        [ApplicationScopedSetting, DefaultSettingValue(ListStart + "<string>Canada</string>" + ListEnd)]
        public StringCollection Countries => (StringCollection)this["Countries"];
    }
}
