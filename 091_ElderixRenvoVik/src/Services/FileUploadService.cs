/*
 * Stores uploaded files, received as base64 text, in a per-id folder under the site's uploads
 * folder and maps them back to web paths. DecodedAndSaveFile checks the extension against the
 * FileExtension enum names, builds a unique file path, writes the decoded bytes, and then returns
 * the web path from GetUserFileById, which yields null if the file is not on disk. Every physical
 * path is resolved through the current HTTP request's MapPath and tested with
 * IsInsideUploadsFolder, so these methods need a live HttpContext. RemoveOldFile and
 * GetUserFileById share BuildPhysicalPath, which returns null for any path that escapes the
 * uploads root.
 */
using FileType = Elderix.DralelioConfig.Models.FileType;
using FileExtension = Elderix.DralelioConfig.Models.FileExtension;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Elderix.RenvoVik.Models;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.RenvoVik.Services
{
    public class FileUploadService : IFileUploadService
    {
        public void RemoveOldFile(string id, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                // A null path here means the name escaped the uploads root; File.Exists returns
                // false for null, so nothing is deleted.
                var filepath = BuildPhysicalPath(id, fileName);
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }
            }
        }

        public string DecodedAndSaveFile(string id, string base64String, FileConfigModel config)
        {
            if (!IsValidExtension(config.Extension))
            {
                var message = string.Format("Unaccepted file extentions {0}, uploaded by user {1}", config.Extension, id);
                Logger.Log(this, Level.Warning, message);
                throw new Exception(message);
            }

            var path = BuildFilepath(id, config);
            // An invalid base64 string makes Convert.FromBase64String throw a FormatException, and
            // by then BuildFilepath may already have created the folder.
            var fileBytes = Convert.FromBase64String(base64String);
            SaveFileToDisk(fileBytes, path);
            return GetUserFileById(id, Path.GetFileName(path));
        }

        public string GetUserFileById(string id, string fileName)
        {
            var filePath = BuildPhysicalPath(id, fileName);
            return File.Exists(filePath) ? $"/RenvoVik/uploads/{id}/{fileName}" : null;
        }

        private void SaveFileToDisk(byte[] fileBytes, string path)
        {
            using var memoryStream = new MemoryStream();
            using var stream = File.Create(path);
            memoryStream.Write(fileBytes, 0, fileBytes.Length);
            memoryStream.Seek(0, SeekOrigin.Begin);
            memoryStream.CopyTo(stream);
        }

        private string BuildFilepath(string id, FileConfigModel config)
        {
            var folder = $@"~\uploads\{id}";
            var serverPath = HttpContext.Current.Server.MapPath(folder);

            // The name joins FileType, id, a 14-digit local timestamp and 20 random characters
            // before the extension, so two uploads by the same id within one second still get
            // different names.
            var fileName = $"{config.FileType}_{id}_{DateTime.Now.ToString("yyyyMMddHHmmss")}{GetRandomString(20)}.{config.Extension}";
            var filePath = Path.Combine(serverPath, fileName);
            if (!IsInsideUploadsFolder(filePath))
            {
                var message = string.Format("Invalid upload path for user {0}", id);
                Logger.Log(this, Level.Warning, message);
                throw new Exception(message);
            }

            // The folder is created only after the containment check passes.
            if (!Directory.Exists(serverPath)) Directory.CreateDirectory(serverPath);

            return filePath;
        }

        private bool IsValidExtension(string ext)
        {
            return Enum.GetNames(typeof(FileExtension)).ToList().Exists(extention =>
                string.Equals(extention, ext, StringComparison.OrdinalIgnoreCase));
        }

        private string BuildPhysicalPath(string id, string fileName)
        {
            var folder = $@"~\uploads\{id}";
            var filePath = Path.Combine(HttpContext.Current.Server.MapPath(folder), fileName);
            return IsInsideUploadsFolder(filePath) ? filePath : null;
        }

        private static bool IsInsideUploadsFolder(string path)
        {
            var root = Path.GetFullPath(HttpContext.Current.Server.MapPath(@"~\uploads"))
                .TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private static string GetRandomString(int size)
        {
            var chars = "abcdefghijklmnopqrstuvwxyz1234567890".ToCharArray();
            var data = new byte[size];

            using (var crypto = new RNGCryptoServiceProvider())
            {
                crypto.GetNonZeroBytes(data);
            }

            var result = new StringBuilder(size);
            foreach (var b in data)
            {
                // Each byte maps by modulo 36 to a character; for example, byte 37 gives 37 % 36 =
                // 1, which is 'b'.
                result.Append(chars[b % (chars.Length)]);
            }

            return result.ToString();
        }
    }
}
