/*
 * Entry point for the snapshot process: it sets up detailed logging, reads the command-line
 * arguments into static settings, and then runs RTStatsSnapshotProcess. The static fields are
 * shared with the rest of the process, including ThreadSignal, which the event consumer waits on.
 */
using jaltaRen.Framework.Common.Logging;

namespace RTStatsSnapshotProcess
{
    class Program
    {
        public static bool _DEBUG = false;
        public static int NumberOfWritingThreads = 5;
        public static string InvokingProcess = "";
        /// <summary>
        /// Created unsignaled, so a consumer waiting on it blocks until the first Set.
        /// </summary>
        public static System.Threading.ManualResetEvent ThreadSignal = new System.Threading.ManualResetEvent(false);
        static void SetupLogging()
        {
            string strLogDir = jaltaRen.BAL.Settings.Common.LogsDir;
            jaltaRen.Framework.Common.Logging.Logger.Detailed.SetupStandardLogging(strLogDir, Level.Detailed);
            jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel = Level.Detailed;
        }
        static void Main(string[] args)
        {
            // Logging is set up first so that the missing-argument error below can be written.
            SetupLogging();
            if (args.Length == 0)
            {
                Logger.Log(Level.Error, "No infromation about invoking service is provided. Call RTStatsSnapshotProcess.exe [INVOKING_SERVICE] [NUMBER_OF_WRITING_THREADS]");
                return;
            }
            else
            {
                // The first argument serves both as the "/d" debug switch and, in the loop below,
                // as InvokingProcess.
                _DEBUG = args[0] == "/d";
                if (_DEBUG)
                {
                    Logger.Log(Level.Information, "Starting in debug mode _DEBUG = {0}", _DEBUG);
                }
                else
                {
                    Logger.Log(Level.Information, "Starting in normal mode _DEBUG = {0}", _DEBUG);
                }
            }
            
            
            for (int i = 0; i < args.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        InvokingProcess = args[i];
                        Logger.Log(Level.Information, "Invoking process = {0}", InvokingProcess);
                        break;
                    case 1:
                        // TryParse writes 0 on failure, so the default is restored here; for
                        // example, "abc" gives 5. A value that parses is kept as given, so "0" or
                        // "-3" passes through.
                        if (!int.TryParse(args[i], out NumberOfWritingThreads))
                        {
                            NumberOfWritingThreads = 5;
                            Logger.Log(Level.Information, "Number of writing threads = {0}", NumberOfWritingThreads);
                        }
                        break;
                    // Any arguments after the second are ignored.
                    default:
                        break;
                }
            }
            RTStatsSnapshotProcess p = new RTStatsSnapshotProcess();
            p.Run();
        }
    }
}
