/*
 * Static helpers for the grid component. They cover a confirmation gate used when the service bus
 * is not ready, and mapping between grid types, their string names and Elasticsearch type names.
 * They also do logged file and folder deletion and creation. The delete helpers report failure
 * through their return value, while CreateFolder rethrows.
 */
using System;
using System.Windows.Forms;
using System.IO;

using jaltaRen.Framework.Common.Logging;
using Nest;

namespace Mi.GridComponent
{
    public static class Helper
    {
        public static readonly string INDICES_ARCHIVE_FILENAME = "_indices_archive_file.zip";
        public static readonly string EMAILS_ARCHIVE_FILENAME = "_emails_archive_file.zip";

        /// <summary>
        /// Returns true without prompting when the bus is initialized; otherwise it asks, and
        /// returns false only if the user clicks No.
        /// </summary>
        public static bool CheckMassTransitReadiness(bool serviceBusInitialized)
        {
            const string WARNING_MSG = "Mass Transit has not been fully initialized yet and is unable to "
                + "publish messages. Any operations that rely on publishing messages will fail. Would you like to "
                + "continue?\n\nClick YES if you would like to continue\nClick NO to wait and try again later\n\n"
                + "Check the \"ElasticManager.log\" for more details.";

            if (!serviceBusInitialized && MessageBox.Show(WARNING_MSG, "Mass Transit not ready", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Case-insensitive substring test; for example "Cases_Copy_1" counts as a copy, and null
        /// is treated as empty and gives false.
        /// </summary>
        public static bool IsIndexCopy(string indexName)
        {
            indexName = indexName != null ? indexName.ToLower() : "";
            return indexName.Contains("copy");
        }

        /// <summary>
        /// Returns the corresponding Elasticsearch type for the grid type.
        /// </summary>
        public static string GetIndexType(GridType gridType)
        {
            // An unlisted value maps to a single space rather than null or an empty string.
            switch (gridType)
            {
                case GridType.Multimedia: return "message";
                case GridType.Voice: return "voice";
                case GridType.Case: return "case";
                case GridType.Popularity: return "popularity";
                case GridType.Contact: return "contact";
                case GridType.ReplyTemplate: return "reply_template";
                default: return " ";
            }
        }

        /// <summary>
        /// Returns the corresponding Enum GridType from the string identifier.
        /// </summary>
        public static GridType GetSelectedGridType(string gridType)
        {
            // Matching is exact and case-sensitive; any other string, including null, falls back
            // to Multimedia.
            switch (gridType)
            {
                case "Multimedia": return GridType.Multimedia;
                case "Voice": return GridType.Voice;
                case "Case": return GridType.Case;
                case "Popularity": return GridType.Popularity;
                case "Contact": return GridType.Contact;
                case "ReplyTemplate": return GridType.ReplyTemplate;
                default: return GridType.Multimedia;
            }
        }

        /// <summary>
        /// Returns true when the file was deleted or does not exist, including a null or empty
        /// path, and false only when an exception was caught and logged.
        /// </summary>
        public static bool DeleteFile(string fileToDelete)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileToDelete) && File.Exists(fileToDelete))
                {
                    // Clearing attributes first lets a read-only file be deleted.
                    File.SetAttributes(fileToDelete, FileAttributes.Normal);
                    File.Delete(fileToDelete);
                    Logger.Log(Level.Info, "Deleted '{0}'", fileToDelete);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Could not delete file '{0}'. {1}", fileToDelete, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Deletes the folder and all its contents, with the same return rules as DeleteFile.
        /// </summary>
        public static bool DeleteFolder(string folder)
        {
            try
            {
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                    Logger.Log(Level.Info, "Deleted '{0}'", folder);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Could not delete folder '{0}'. {1}", folder, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Does nothing if the folder exists. A failure is logged and rethrown as a plain Exception
        /// that carries only the original message.
        /// </summary>
        public static void CreateFolder(string folder)
        {
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                    Logger.Log(Level.Info, "Created '{0}' folder.", folder);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Failed to create folder '{0}'. {1}", folder, ex.Message);
                throw new Exception(string.Format("Failed to create folder. {0}", ex.Message));
            }
        }
    }
}
