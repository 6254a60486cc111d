using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Helpers;

namespace jaltaRen.MCCWA
{
    /// <summary>
    /// The site's settings (Web.config appSettings) and file helpers that the e-mail provider and the attachment
    /// controllers read.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// How long a message lock is waited for: appSettings MutexTimeoutSeconds, 30 when unset.
        /// </summary>
        public static int GetMutexTimeoutSeconds() => ReadInt("MutexTimeoutSeconds", 30);

        /// <summary>
        /// The largest e-mail the site lets an agent build: appSettings EmailSizeLimitMB (10 when unset), in bytes.
        /// </summary>
        public static long GetEmailSizeLimitBytes() => ReadInt("EmailSizeLimitMB", 10) * 1024L * 1024L;

        /// <summary>
        /// The same limit as the agent reads it, e.g. "10 MB".
        /// </summary>
        public static string GetEmailSizeLimitMBytesString() => ReadInt("EmailSizeLimitMB", 10) + " MB";

        /// <summary>
        /// The folder that holds an interaction's attachment files: appSettings AttachmentsFolder (the temp folder
        /// when unset), then the interaction id.
        /// </summary>
        public static string GetInteractionAttachmentFolder(string interactionId)
        {
            var root = ConfigurationManager.AppSettings["AttachmentsFolder"];
            return Path.Combine(string.IsNullOrEmpty(root) ? Path.GetTempPath() : root, interactionId);
        }

        /// <summary>
        /// Deletes the uploaded files that were saved for an attach request; a failure is logged.
        /// </summary>
        public static void ClearAttachmentsFolder(List<string> filePaths)
        {
            try
            {
                if (filePaths != null)
                {
                    foreach (var file in filePaths.Where(File.Exists))
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.Error, "Error clearing attachment folder: {0}", e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error clearing attachment folder: {0}", e);
            }
        }

        /// <summary>
        /// True when the text is one well-formed e-mail address.
        /// </summary>
        public static bool CheckValidEmail(string email) => new RegexUtility().IsValidEmail(email);

        private static int ReadInt(string key, int defaultValue) =>
            int.TryParse(ConfigurationManager.AppSettings[key], out var value) ? value : defaultValue;
    }
}
