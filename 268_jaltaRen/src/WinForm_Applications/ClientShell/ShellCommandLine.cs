using System.Linq;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	/// <summary>
	/// The shell's own command line: the profile to open at start-up, given as the one argument
	/// that is not a /name:value option (a profile file opened from the desktop, or a profile
	/// name). The login options (/address:, /username:, /encryptedpassword:) are the entry
	/// point's. A profile is loaded that way once a run (autoLoadPerformed).
	/// </summary>
	public class ShellCommandLine
	{
		public static bool autoLoadPerformed;

		public string profileName;

		/// <summary>
		/// Reads the arguments (without the program's own path, the first of them, when
		/// aSkipProgramPath is set) and answers whether start-up goes on with them.
		/// </summary>
		public bool ParseAndContinue(string[] aArgs, bool aSkipProgramPath)
		{
			var lArgs = aSkipProgramPath ? aArgs.Skip(1) : aArgs;
			profileName = lArgs.FirstOrDefault(aArg => !string.IsNullOrWhiteSpace(aArg) && !aArg.StartsWith("/") && !aArg.StartsWith("-"));
			return true;
		}
	}
}
