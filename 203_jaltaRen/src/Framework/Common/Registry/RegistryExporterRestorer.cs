/*
 * Exports a registry key to a file and imports such a file back by launching regedit.exe with /e
 * or /s, waiting up to 30 seconds for it to exit. Each argument is wrapped in double quotes, so
 * EnsureNoQuotes rejects any quotation mark inside it first.
 */
using System.Diagnostics;

namespace jaltaRen.Framework.Common.Registry
{
    public class RegistryExporterRestorer : IRegistryExporterRestorer
    {
        public bool ExportKey(string key, string path)
        {
            EnsureNoQuotes(path, "path");
            EnsureNoQuotes(key, "key");
            using (Process process = Process.Start("regedit.exe", @"/e """ + path + @""" """ + key + @""""))
            {
                if (!process.WaitForExit(30000))
                {
                    throw new System.TimeoutException("The process has not stopped after 30second wait time.");
                }
                // Returning true only means the process exited within the wait; its exit code is
                // not read.
                return true;
            }
        }

        public bool RestoreKey(string path)
        {
            EnsureNoQuotes(path, "path");
            using (Process process = Process.Start("regedit.exe", @"/s """ + path + @""""))
            {
                if (!process.WaitForExit(30000))
                {
                    throw new System.TimeoutException("The process has not stopped after 30second wait time.");
                }
                return true;
            }
        }

        private static void EnsureNoQuotes(string value, string paramName)
        {
            // A null value passes this check unchanged.
            if (value != null && value.Contains("\""))
            {
                throw new System.ArgumentException("The value must not contain quotation marks.", paramName);
            }
        }
    }
}
