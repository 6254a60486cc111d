using System.Diagnostics;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Utils
{
    /// <summary>
    /// Runs a command line program hidden, waits for it and keeps its exit code and output.
    /// </summary>
    public class CommandLineManager
    {
        public int ExitCode { get; private set; }

        public string Output { get; private set; }

        /// <summary>Runs the program in the working directory given (the current one when null).</summary>
        public void ExecuteCommandLineApplication(string fileName, string arguments, string workingDirectory)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            if (!string.IsNullOrEmpty(workingDirectory)) startInfo.WorkingDirectory = workingDirectory;

            Logger.Log(Level.Debug, "Running {0} {1}", fileName, arguments);
            using (var process = Process.Start(startInfo))
            {
                var error = process.StandardError.ReadToEndAsync();
                Output = process.StandardOutput.ReadToEnd() + error.Result;
                process.WaitForExit();
                ExitCode = process.ExitCode;
            }
        }
    }
}
