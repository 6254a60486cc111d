using System.Reflection;

[assembly: AssemblyVersion("10.2.0.9")]
[assembly: AssemblyFileVersion("10.2.0.9")]
[assembly: AssemblyInformationalVersion("10.2.0.9")]
