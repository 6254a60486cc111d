// Build glue: the programs under projects/ whose entry file reads the library's internal classes
// (ClientShell's EntryPoint reads its Properties.Settings, Strings and Configuration.App; SipBroadcaster's
// Program its Properties.Settings).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ClientShell")]
// (ElasticsearchMigrator's and CaseContactMigrator's Main build their part's internal migrators.)
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ElasticsearchMigrator")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CaseContactMigrator")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SipBroadcaster")]
// SupportPackager's Program reads its Properties.Settings, which the library holds.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SupportPackager")]
// ConfigService, MaintenanceAlarmDispatcher, UpdaterService and IvrMusic read their Properties.Settings
// and the internal service classes of their parts.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ConfigService")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MaintenanceAlarmDispatcher")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("UpdaterService")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IvrMusic")]
// BrowserConnector's Program reads its Properties.Settings and Resources, AdapterLink and WebConnectorProvider.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BrowserConnector")]
// ForecastingTool's Program reads 198's Forecasting.Properties.Settings.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ForecastingTool")]
// ResetZenvafenUserPassword's Program throws its MissingArgumentException.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ResetZenvafenUserPassword")]
// CloudLinkProxy's Startup hands the OWIN pipeline 346's internal middlewares.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CloudLinkProxy")]
// The configuration site's (282) Startup reads its Properties.Settings and hands the OWIN pipeline its internal middlewares
// (with 346's ApiLoggingMiddleware and 091's PerformanceCounterMiddleware).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Elderix.DralelioConfig")]
// ServerMonitoringAgent's ServerMonitor builds 216's internal AlarmServer, AlarmConfigMonitor, GeneralAlarms and counters.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ServerMonitoringAgent")]
// DraleLio.Installer.Core's Program reads its Properties.Settings and LicenseUtility's internal ReCacheLicenseInformation.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DraleLio.Installer.Core")]
// ReportingService's Program reads 044's Properties.Settings.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ReportingService")]
// DataSynchronizationService's Program reads 210's Properties.Settings.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DataSynchronizationService")]
// BackupRestorer's Program reads its Properties.Settings and Resources and 122's internal transformers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BackupRestorer")]
// CCSClient's Program reads 094's Properties.Resources.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("CCSClient")]
// Inspectors' EntryPoint reads 289's Inspectors.Properties.Settings.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Inspectors")]
// Ignite's Program hands on to 196's internal IgniteApplication.Main.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Ignite")]
// DataService's Program reads 300's Properties.Settings.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DataService")]
// The Web SDK site's (091) Startup hands the OWIN pipeline its internal middlewares (with 282's UserAccessMiddleware
// and 346's ApiLoggingMiddleware).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Elderix.RenvoVik")]
// SummarizeForm's Program reads 169's Properties.Settings.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SummarizeForm")]
// The Elasticsearch manager's Program sets FrmMain's internal IsInTestMode (/t).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ElasticsearchManager")]
// The first commit's NUnit tests (projects/UnitTests) test 137's internal DailyIncrementingIdGenerator.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("UnitTests")]
