/*
 * Saves base64-encoded user files under ~/uploads/{id}, returns their site-relative URLs and
 * deletes files that are no longer needed. Every physical path is checked with IsInsideUploads
 * before a file is created, read or deleted. Paths are resolved through HttpContext.Current, so
 * these methods need an active web request.
 */
using Elderix.DralelioConfig.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Web;

namespace Elderix.DralelioConfig.Services
{
    public class FileUploadService : IFileUploadService
    {
        public void RemoveOldFile(string id, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                string filePath = BuildPhysicalPath(id, fileName);
                // A fileName such as "..\\x" that resolves outside the uploads root fails this
                // check, and nothing is deleted.
                if (IsInsideUploads(filePath) && File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }

        public string DecodedAndSaveFile(string id, string base64String, FileConfigModel config)
        {
            // The extension must equal a FileExtension member name, ignoring case. Anything else
            // is logged and thrown before any path is built.
            if (!IsValidExtension(config.Extension))
            {
                var msg = $"Unaccepted file extentions {config.Extension}, uploaded by user {id}";
                Logger.Log(this, Level.Error, msg);
                throw new Exception(msg);
            }

            string filePath = BuildFilepath(id, config);

            // The directory already exists by this point, so invalid base64 throws a
            // FormatException and leaves an empty directory behind.
            var fileBytes = Convert.FromBase64String(base64String);

            SaveFileToDisk(fileBytes, filePath);

            // Returns the URL of the file just written, or null if the file is not there.
            return GetUserFileById(id, Path.GetFileName(filePath));
        }

        public string GetUserFileById(string id, string fileName)
        {
            var filePath = BuildPhysicalPath(id, fileName);
            if(IsInsideUploads(filePath) && File.Exists(filePath))
            {
                // The URL is built from the raw id and fileName, under the /DralelioConfig/uploads
                // prefix.
                return $"/DralelioConfig/uploads/{id}/{fileName}";
            }
            else
            {
                return null;
            }
        }

        private void SaveFileToDisk(byte[] fileBytes, string path)
        {
            using (var ms = new MemoryStream())
            {
                // File.Create overwrites any existing file at the path.
                using (var fs = File.Create(path))
                {
                    ms.Write(fileBytes, 0, fileBytes.Length);
                    ms.Seek(0, SeekOrigin.Begin);
                    ms.CopyTo(fs);
                }
            }
        }

        private string BuildFilepath(string id, FileConfigModel config)
        {
            var dir = $"~\\uploads\\{id}";

            var path = HttpContext.Current.Server.MapPath(dir);

            // The name is FileType_id_, then 14 timestamp digits, then 20 random characters, then
            // .Extension. The random suffix keeps names unique within the same second.
            var fileName = $"{config.FileType}_{id}_{DateTime.Now.ToString("yyyyMMddHHmmss")}{GetRandomString(20)}.{config.Extension}";

            var filePath = Path.Combine(path, fileName);

            // Both the directory and the full file path must stay under the uploads root, so an id
            // containing ".." is refused.
            if (!IsInsideUploads(path) || !IsInsideUploads(filePath))
            {
                var msg = $"Invalid upload path for user {id}";
                Logger.Log(this, Level.Error, msg);
                throw new Exception(msg);
            }

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return filePath;
        }

        private static bool IsInsideUploads(string path)
        {
            // A trailing separator is added to the root so that a sibling folder such as uploads2
            // fails the prefix test. The test ignores case.
            var root = Path.GetFullPath(HttpContext.Current.Server.MapPath("~\\uploads"))
                .TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private bool IsValidExtension(string ext)
        {
           return Enum.GetNames(typeof(FileExtension)).ToList().Exists((extention) => string.Equals(extention, ext, StringComparison.OrdinalIgnoreCase));
        }

        private string BuildPhysicalPath(string id, string fileName)
        {
            var dir = $"~\\uploads\\{id}";
            return Path.Combine(HttpContext.Current.Server.MapPath(dir), fileName);
        }

        private static string GetRandomString(int size)
        {
            char[] chars = "abcdefghijklmnopqrstuvwxyz1234567890".ToCharArray();
            byte[] data = new byte[size];
            using (System.Security.Cryptography.RNGCryptoServiceProvider crypto = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                crypto.GetNonZeroBytes(data);
            }
            StringBuilder builder = new StringBuilder(size);
            foreach (byte b in data)
            {
                // Each nonzero byte, 1 to 255, is reduced modulo 36 to pick a lowercase letter or
                // a digit.
                builder.Append(chars[b % (chars.Length)]);
            }
            return builder.ToString();
        }
    }
}
