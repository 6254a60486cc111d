/*
 * Starts an external program through the shell with a minimized window and optional arguments. The
 * Process object is built lazily by Start. Start does nothing while the process runs and rebuilds
 * the object when the old one has been disposed. Stop asks the main window to close, then releases
 * the handle. IsRunning turns any failure into false.
 */
using System.Diagnostics;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexServer
{
    internal class ElasticsearchProcess
    {
        private Process mProcess;
        private readonly string mProcessPath;
        private string mProcessArguments;

        public ElasticsearchProcess(string processPath)
        {
            mProcessPath = processPath;
            mProcessArguments = string.Empty;
        }

        public ElasticsearchProcess(string processPath, string arguments) : this(processPath)
        {
            mProcessArguments = arguments;
        }

        private void InitProcess()
        {
            mProcess = new Process()
                       {
                           StartInfo =
                           {
                               RedirectStandardError = false,
                               RedirectStandardOutput = false,
                               UseShellExecute = true,
                               WindowStyle = ProcessWindowStyle.Minimized,
                               FileName = mProcessPath
                           }
                       };

            // An empty argument string leaves StartInfo.Arguments at its default.
            if (!string.IsNullOrEmpty(mProcessArguments))
            {
                mProcess.StartInfo.Arguments = mProcessArguments;
            }
        }
        public void Stop()
        {
            // Calling Stop before any Start does nothing.
            if (mProcess == null) { return; }

            // Sends the close message once; a process with no main window does not receive it.
            mProcess.CloseMainWindow();

            // The field keeps pointing at the disposed object. The next Start depends on the
            // ObjectDisposedException path to build a fresh one.
            mProcess.Close();
            mProcess.Dispose();
        }

        public void SetArguments(string arguments)
        {
            mProcessArguments = arguments;
            // This needs mProcess to exist, so Start must have run first; before that the field is
            // null.
            mProcess.StartInfo.Arguments = arguments;
        }

        public void Start()
        {
            if (mProcess == null)
            {
                InitProcess();
            }

            // For a disposed or never-started Process, IsRunning catches the error and returns
            // false, so execution falls through to Start.
            if (mProcess.IsRunning())
            {
                return;
            }

            try
            {
                mProcess.Start();
            }
            catch (System.ObjectDisposedException)
            {
                // The disposed instance is replaced, and the retry runs outside any catch, so a
                // second failure propagates.
                InitProcess();
                mProcess.Start();
            }
        }
    }

    public static class ProcessExtension
    {
        public static bool IsRunning(this Process proc)
        {
            try
            {
                // HasExited throws when no process is associated. Reaching the catch therefore
                // counts as not running.
                return !proc.HasExited && proc.Id != 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
