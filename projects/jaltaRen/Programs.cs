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
