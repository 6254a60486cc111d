using System.IO;
using System.Security.Cryptography;

namespace jaltaRen.Framework.Common.Utils
{
    public class UsageReportUtil
    {
        public static string ZipPassword = "<zip-password>";

        /// <summary>
        /// Does nothing when the file is absent.
        /// </summary>
        public static void DeleteFile(string file)
        {
            if (File.Exists(file))
            {
                // Clearing attributes first lets a read-only file be deleted too.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
        }

    }
}
