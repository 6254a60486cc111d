/*
 * Extension methods that read typed values from a WinForms DataGridViewRow by column name, where
 * each column is named after a PropertyName or ContactPropertyName enum member. GetFilePath
 * combines several of these readers to work out where a row's file lives. It uses the archive path
 * if one is set; otherwise it builds a folder under the search storage root and creates that
 * folder when it is missing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;

namespace Mi.GridComponent
{
    public static class DataGridViewRowExtension
    {
        public static string GetId(this DataGridViewRow row)
        {
            return row.Cells[PropertyName.Id.ToString()].Value as string;
        }

        public static string GetMedia(this DataGridViewRow row)
        {
            return row.Cells[PropertyName.Media.ToString()].Value as string;
        }

        public static DateTime? GetDateCreated(this DataGridViewRow row)
        {
            return row.Cells[PropertyName.DateCreated.ToString()].Value as DateTime?;
        }

        public static Guid GetSiteKey(this DataGridViewRow row)
        {
            // A missing or non-Guid cell yields Guid.Empty, which GetFilePath treats as a row with
            // no site.
            return row.Cells[PropertyName.SiteKey.ToString()].Value as Guid? ?? Guid.Empty;
        }

        public static string GetArchivePath(this DataGridViewRow row)
        {
            return row.Cells[PropertyName.ArchivePath.ToString()].Value as string;
        }

        public static bool IsEmail(this DataGridViewRow row)
        {
            return row.Cells[PropertyName.Media.ToString()].Value.ToString().Equals(jaltaRen.Storage.Common.Models.MediaType.Email.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsChat(this DataGridViewRow row)
        {
            return row.Cells[PropertyName.Media.ToString()].Value.ToString().Equals(jaltaRen.Storage.Common.Models.MediaType.Chat.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public static string GetContactId(this DataGridViewRow row)
        {
            return row.Cells[ContactPropertyName.Id.ToString()].Value as string;
        }

        public static string GetValue(this DataGridViewRow row, PropertyName propertyName)
        {
            // Unlike the typed readers, returns the text of any named column, and null when the
            // cell value is null.
            return row.Cells[propertyName.ToString()].Value?.ToString();
        }

        public static string GetFilePath(this DataGridViewRow row, string searchStorage)
        {
            var id = row.GetId();
            var dateCreated = row.GetDateCreated();
            var siteKey = row.GetSiteKey();

            var archivePath = row.GetArchivePath();

            // The file name is the Id with invalid characters replaced, plus the extension unless
            // the name already ends with it: Id "a<b" becomes "a_b" followed by the extension.
            var filePath = CleanFileName(id);
            var ext = jaltaRen.Storage.Common.Helpers.HelperCommon.GetExtension();
            if (!filePath.EndsWith(ext))
            {
                filePath = $"{filePath}{ext}";
            }

            // Order of precedence: an archive path wins; next, a row without a site key goes
            // straight under searchStorage; only after that is a dated folder built.
            if (!string.IsNullOrEmpty(archivePath))
            {
                return Path.Combine(archivePath, filePath);
            }
            if (siteKey == Guid.Empty)
            {
                return Path.Combine(searchStorage, filePath);
            }
            // A missing or MinValue date falls back to the current UTC time, so the file goes into
            // the current year and month folder.
            if (dateCreated == null || dateCreated == DateTime.MinValue)
                dateCreated = DateTime.UtcNow;

            var year = dateCreated.Value.Year.ToString(CultureInfo.InvariantCulture);
            var month = dateCreated.Value.Month.ToString(CultureInfo.InvariantCulture);

            // Builds searchStorage, site key, year, month and file name as nested parts; the month
            // is not zero-padded, so month 3 gives a folder named "3", not "03".
            var searchPath = Path.Combine(searchStorage, siteKey.ToString(), year, month, filePath);
            var spDirectory = Path.GetDirectoryName(searchPath);
            if (string.IsNullOrEmpty(spDirectory))
            {
                return Path.Combine(searchStorage, filePath);
            }

            if (!Directory.Exists(spDirectory))
            {
                try
                {
                    Directory.GetCreationTime(spDirectory);
                    Directory.CreateDirectory(spDirectory);
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "Error trying to access folder {0}: {1}", spDirectory, e.Message);
                }
            }
            return searchPath;
        }

        private static string CleanFileName(string name)
        {
            var invChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            var invRegStr = string.Format(@"[{0}]+", invChars);

            // Each run of invalid characters becomes a single underscore, so "a<>b" becomes "a_b".
            return Regex.Replace(name, invRegStr, "_");
        }
    }
}
