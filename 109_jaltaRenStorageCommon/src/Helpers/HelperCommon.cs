using System;
using System.Threading;
using jaltaRen.Storage.Common.Properties;

namespace jaltaRen.Storage.Common.Helpers
{
    /// <summary>
    /// Helpers shared by the storage code: the stored mail files' extension and the retry of a
    /// file read or write (ActionReadWriteRetries attempts, ActionReadWriteDelay apart).
    /// </summary>
    public static class HelperCommon
    {
        private const string cMailFileExtension = ".msg";

        public static string GetExtension()
        {
            return cMailFileExtension;
        }

        /// <summary>
        /// Runs the action until it reports success or the retries are spent; true on success.
        /// </summary>
        public static bool RetryReadWriteAction(Func<bool> action)
        {
            for (var attempt = 1; ; attempt++)
            {
                if (action())
                    return true;
                if (attempt >= Settings.Default.ActionReadWriteRetries)
                    return false;
                Thread.Sleep(Settings.Default.ActionReadWriteDelay);
            }
        }
    }
}
