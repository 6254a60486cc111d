// Stand-in for Microsoft.ApplicationBlocks.Updater: the hash check of downloaded files.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Microsoft.ApplicationBlocks.Updater.Utilities
{
    public static class FileHash
    {
        /// <summary>Base64 SHA-1 of the file.</summary>
        public static string Compute(string path)
        {
            using (SHA1 sha = SHA1.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return Convert.ToBase64String(sha.ComputeHash(stream));
            }
        }
    }
}
