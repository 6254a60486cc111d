// Build glue: the programs under projects/ whose entry file reads the library's internal classes
// (ClientShell's EntryPoint reads its Properties.Settings, Strings and Configuration.App).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ClientShell")]
// SupportPackager's Program reads its Properties.Settings, which the library holds.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SupportPackager")]
