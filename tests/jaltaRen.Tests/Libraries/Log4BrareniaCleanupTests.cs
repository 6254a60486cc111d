using System;
using System.Reflection;
using Xunit;
using BrareniaLogger = Log4Brarenia.Logger;

namespace jaltaRen.Tests.Libraries
{
    // The call recorder's logger scans its log directory for expired files on a thread of its own
    // at the first message of each day. A message logged before the directory is set must not make
    // that scan throw, since nothing on that thread would catch it.
    public class Log4BrareniaCleanupTests
    {
        private const BindingFlags Private = BindingFlags.Static | BindingFlags.NonPublic;

        [Fact]
        public void CleanupBeforeTheLogDirectoryIsSetReturnsQuietly()
        {
            FieldInfo directory = typeof(BrareniaLogger).GetField("_logDirectoryPath", Private);
            FieldInfo file = typeof(BrareniaLogger).GetField("_logFilePath", Private);
            object oldDirectory = directory.GetValue(null);
            object oldFile = file.GetValue(null);
            try
            {
                directory.SetValue(null, string.Empty);
                // The current file name matches, so logging the failure starts no second cleanup.
                file.SetValue(null, typeof(BrareniaLogger).GetMethod("getFileName", Private).Invoke(null, new object[] { DateTime.Now }));

                typeof(BrareniaLogger).GetMethod("removeExpiredLogFile", Private).Invoke(null, null);
            }
            finally
            {
                directory.SetValue(null, oldDirectory);
                file.SetValue(null, oldFile);
            }
        }
    }
}
