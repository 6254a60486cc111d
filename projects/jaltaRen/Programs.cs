// Build glue: the programs under projects/ whose entry file reads the library's internal classes
// (ClientShell's EntryPoint reads its Properties.Settings, Strings and Configuration.App).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ClientShell")]
// ConfigService, MaintenanceAlarmDispatcher, UpdaterService and IvrMusic read their Properties.Settings
// and the internal service classes of their parts.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ConfigService")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MaintenanceAlarmDispatcher")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("UpdaterService")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IvrMusic")]
