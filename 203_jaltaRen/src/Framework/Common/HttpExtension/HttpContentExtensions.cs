/*
 * Adds an extension to HttpContent that streams the body to a file on disk and closes the file
 * once the copy ends.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.HttpExtension
{
    public static class HttpContentExtensions
    {
        /// <summary>
        /// Creates missing folders and writes the content to fullPath; the returned task completes
        /// after the stream is closed, and faults when the copy failed.
        /// </summary>
        public static Task ReadAsFileAsync(this HttpContent content, string fullPath, bool overwrite)
        {
            // This check runs before anything is created, and its exception is thrown by the call
            // itself rather than through the returned task.
            if (!overwrite && File.Exists(fullPath))
            {
                throw new InvalidOperationException(string.Format("File {0} already exists.", fullPath));
            }

            FileStream fileStream = null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
                fileStream = new FileStream(fullPath, FileMode.Create, FileAccess.Write, FileShare.None);
                return content.CopyToAsync(fileStream).ContinueWith(copyTask => 
                { 
                    // The stream is closed before GetResult rethrows any copy failure, so the file
                    // handle is released on both outcomes. The success message is logged only
                    // after a successful copy.
                    fileStream.Close();
                    copyTask.GetAwaiter().GetResult();
                    Logger.Log(Level.Info, "Copied file {0} successfully", fullPath);
                });
            }
            catch
            {
                if (null != fileStream)
                {
                    fileStream.Close();
                }
                throw;
            }
        }
    }
}
