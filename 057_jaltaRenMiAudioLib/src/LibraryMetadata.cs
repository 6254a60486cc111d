using System.Reflection;
using System.Security.Permissions;

[assembly:AssemblyTitle("PF MiAudioLib")]
[assembly:AssemblyDescription("Jaltaren MiAudio Library")]
[assembly:AssemblyProduct("jaltaRen Framework®")]
[assembly:AssemblyCompany("jaltaRen India Pvt Ltd")]
