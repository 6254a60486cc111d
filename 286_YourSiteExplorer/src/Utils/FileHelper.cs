/*
 * Produces numbered copy names, builds the enterprise media share path and deletes files, logging
 * under the "FileHelper" header. getNewFileName splits off the extension and passes the bare name
 * to addEnumeratorToTheString, which appends "(1)" or increments a trailing "(n)", before the
 * extension is re-added. GetMediaDirectory and DeleteFile log failures and swallow them. Neither
 * returns an error to the caller: the first returns an empty string and the second simply returns.
 */
using System;
using System.IO;
using System.Linq;
using YourSiteExplorer.Utils;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;

namespace YourSiteExplorer.Utils
{
    internal static class FileHelper
    {

        /// <summary>
        /// Returns a bare file name, because Path.GetFileNameWithoutExtension drops the directory.
        /// For example, a path ending in "clip.wav" gives "clip(1).wav", and one ending in
        /// "clip(1).wav" gives "clip(2).wav".
        /// </summary>
        internal static string getNewFileName(string existingDestination)
        {
            string newDestinationFile = string.Empty;
            string existingDestinationFileName = Path.GetFileNameWithoutExtension(existingDestination);
            string existingDestinationFileExt = Path.GetExtension(existingDestination);

            newDestinationFile = string.Format("{0}{1}", addEnumeratorToTheString(existingDestinationFileName), existingDestinationFileExt);
            return newDestinationFile;
        }

        /// <summary>
        /// originalString must be non-empty, because Substring(Length - 1, 1) throws on an empty
        /// string. For example, "song" gives "song(1)" and "song(4)" gives "song(5)". "song(x)"
        /// ends in ")" but "x" does not parse, so it keeps its full text and becomes "song(x)(1)".
        /// </summary>
        internal static string addEnumeratorToTheString(string originalString)
        {
            string returnString = string.Empty;
            int enumerator = 1;
            if ((originalString.Substring(originalString.Length - 1, 1) == ")"))
            {
                string trimmedString = originalString.Remove(originalString.Length - 1, 1);

                // With several "(" in the name, only the last one starts the counter:
                // "x(y)(2)" becomes "x(y)(3)".
                var stringArray = trimmedString.Split('(');

                if(stringArray.Length > 0)
                {
                    string toIntParse = stringArray.Last();
                    int parsedEnumerator;

                    // Only a numeric last segment is replaced. Otherwise the enumerator stays 1
                    // and originalString is left as it was.
                    if (int.TryParse(toIntParse, out parsedEnumerator))
                    {
                        enumerator = parsedEnumerator + 1;
                        // The name is rebuilt from every segment before the last "(". For example,
                        // "(3)" splits into "" and "3" and gives "(4)". When there is no "(" at
                        // all, as in "5)", the single segment "5" parses and the result is "5(6)".
                        originalString = stringArray.Length > 1 ? string.Join("(", stringArray.Take(stringArray.Length - 1)) : stringArray.First();
                    }
                }                
            }

            returnString = string.Format("{0}({1})", originalString, enumerator);
            return returnString;
        }

        /// <summary>
        /// Returns an empty string when there is no enterprise, when its ID is Guid.Empty, or when
        /// an exception occurs. Otherwise it returns two backslashes, the enterprise IP address, a
        /// backslash and the enterprise media directory name.
        /// </summary>
        public static string GetMediaDirectory()
        {
            string mediaDirectory = string.Empty;

            try
            {
                var enterprise = LookUpManager.Enterprise;
                if (enterprise != null && enterprise.ID != Guid.Empty)
                {
                    var enterpriseMediaDirectoryName = enterprise.MediaDirectory;
                    mediaDirectory = @"\\"+Common.EnterpriseIPAddress + "\\" + enterpriseMediaDirectoryName;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged at CRITICAL and swallowed, so callers see only the empty
                // string.
                Logger.Log(Level.CRITICAL, header, string.Format(
                    "Error retreiving the name of Media Directory from the Enterprise table. Make sure that MediaDirectory field is not empty. Error: {0}",
                     ex));
            }

            return mediaDirectory;
        }

        /// <summary>
        /// An empty path does nothing, while a null path throws from the instance Equals call
        /// before the try block is reached.
        /// </summary>
        public static void DeleteFile(string lFilePath)
        {
            if (!lFilePath.Equals(string.Empty))
            {
                try
                {
                    Logger.Log(Level.HIGH, header, string.Format("Trying to delete the file at {0}...", lFilePath));
                    // File.Delete does not throw for a file that does not exist, so the success
                    // message is also logged in that case.
                    File.Delete(lFilePath);
                    Logger.Log(Level.HIGH, header, string.Format("File {0} was deleted successfully.", Path.GetFileName(lFilePath)));
                }
                catch (UnauthorizedAccessException unauthorizedFileDeletionEx)
                {
                    Logger.Log(Level.CRITICAL, header, string.Format("Error deleting the file due to an unauthorized access. Make sure that the user has Delete permissions. Error: {0}",
                        unauthorizedFileDeletionEx));
                }
                catch (NotSupportedException invalidFilePathEx)
                {
                    Logger.Log(Level.CRITICAL, header, string.Format("Error deleting the file due to an invalid file path. Error: {0}",
                        invalidFilePathEx));
                }
                catch (DirectoryNotFoundException dirNotFoundEx)
                {
                    Logger.Log(Level.CRITICAL, header, string.Format("Error deleting the file. Directory not found. Error: {0}",
                        dirNotFoundEx));
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.CRITICAL, header, string.Format("Error deleting the file. Error: {0}",
                        ex));
                }
            }
        }

        /// <summary>
        /// The static initializer sets this log source name before any method of the class runs.
        /// </summary>
        private static string header = "FileHelper";
    }
}
