/*
 * Copies a named local Windows event log to a file through the ANSI advapi32 event log functions.
 * Utility opens and closes the log handle, passing a null server name so the local machine is
 * used. BackupToFile opens the log, backs it up and closes the handle before reporting the result.
 */
using System.Runtime.InteropServices;

namespace jaltaRen.Tools
{
	internal class Utility
	{
		[DllImport("advapi32.dll", EntryPoint="CloseEventLog", SetLastError=true, ExactSpelling=true, CharSet=CharSet.Ansi)]
		public static extern int CloseEventLog(int hEventLog);

		[DllImport("advapi32.dll", EntryPoint="OpenEventLogA", SetLastError=true, ExactSpelling=true, CharSet=CharSet.Ansi)]
		public static extern int OpenEventLog([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpUNCServerName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpSourceName);

		public static int OpenLocalEventLog(string sLogName)
		{
			string sUNC = null;
			return OpenEventLog(ref sUNC, ref sLogName);
		}

		public static bool CloseLocalEventLog(int hEventLog)
		{
			if (CloseEventLog(hEventLog) != 0)
				return true;
			else
				return false;
		}
	}
	
	public class WindowsEventLog
	{
        public WindowsEventLog()
        {
        }

        [DllImport("advapi32.dll", EntryPoint="BackupEventLogA", SetLastError=true, ExactSpelling=true, CharSet=CharSet.Ansi)]
		private static extern int BackupEventLog(int hEventLog, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpBackupFileName);

		public static bool BackupToFile(string sLogName, string sFileName)
		{
			int hEventLog;
			int lngResult;

			hEventLog = Utility.OpenLocalEventLog(sLogName);
			// A zero handle means the log could not be opened, so nothing is backed up.
			if (hEventLog == 0)
				return false;
			lngResult = BackupEventLog(hEventLog, ref sFileName);
			Utility.CloseLocalEventLog(hEventLog);
			// A nonzero result from the backup call means success.
			return lngResult != 0;
		}
	}
}
