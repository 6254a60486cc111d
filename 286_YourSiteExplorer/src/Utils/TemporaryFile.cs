using System;
using System.IO;

namespace YourSiteExplorer
{
    /// <summary>
    /// A file name in the temp folder for a short-lived file (RecordingForm's probe recording of each
    /// input device); the file, if one was written there, is deleted on Dispose.
    /// </summary>
    public sealed class TemporaryFile : IDisposable
    {
        public TemporaryFile()
        {
            FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav");
        }

        public string FilePath { get; private set; }

        public void Dispose()
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }
    }
}
