// Build glue: the programs under projects/ whose entry file reads the library's internal classes
// (ClientShell's EntryPoint reads its Properties.Settings, Strings and Configuration.App).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ClientShell")]
// BrowserConnector's Program reads its Properties.Settings and Resources, AdapterLink and WebConnectorProvider.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BrowserConnector")]
// ResetZenvafenUserPassword's Program throws its MissingArgumentException.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ResetZenvafenUserPassword")]
