/*
 * Serves a WAV media file named in the query string, looking first in a site-specific folder and
 * then in a shared folder under the configured media directory. ProcessRequest decodes four query
 * values and rejects a filename, folder or language that is missing where required or carries a
 * path part. It then builds each candidate path, checks with IsUnderDirectory that it resolves
 * inside the media directory, and streams the file if it exists. Bad input gets a 400, a file
 * found in neither place a 404, and a thrown exception a 500 before it is logged and rethrown.
 */
using System;
using System.Web;
using System.IO;
using jaltaRen.Framework.Common.Logging;
using System.ServiceModel.Security;
using DalvoRia;

namespace DalvoRia
{
    public class MediaHandler : IHttpHandler
    {
        private const string mFileNameQueryString = "names";
        private const string mLanguageQueryString = "language";
        private const string mFolderNameQueryString = "folderName";
        private const string mSiteRefIdQueryString = "siteRefId";

        #region IHttpHandler Members

        public void ProcessRequest(HttpContext context)
        {
            string filename = HttpUtility.UrlDecode(HttpUtility.UrlDecode(context.Request.QueryString[mFileNameQueryString]));
            string languareCulture = HttpUtility.UrlDecode(HttpUtility.UrlDecode(context.Request.QueryString[mLanguageQueryString]));
            string folderName = HttpUtility.UrlDecode(HttpUtility.UrlDecode(context.Request.QueryString[mFolderNameQueryString]));
            string siteRefIdStr = HttpUtility.UrlDecode(HttpUtility.UrlDecode(context.Request.QueryString[mSiteRefIdQueryString]));

            // Declared outside the try so the catch block can log the last path tried; it is still
            // null if validation throws before any path is built.
            string fullFilename = null;
            try
            {                
                // Path.GetFileName strips any directory or drive part, so "sub\a.wav" comes back
                // as "a.wav", fails the equality and is refused here before AssertSafeName looks
                // for invalid file-name characters.
                if (String.IsNullOrEmpty(filename) || Path.GetFileName(filename) != filename)
                {
                    context.Response.Write("Invalid filename: " + HttpUtility.HtmlEncode(filename));
                    context.Response.StatusCode = 400; // BadRequest
                    return;
                }
                // AssertSafeName throws SecurityAccessDeniedException on an invalid character, and
                // the catch block turns that into a 500 and rethrows it rather than answering 400.
                UtilityCS.AssertSafeName(filename);

                //using folderName is optional
                if (!String.IsNullOrEmpty(folderName) && Path.GetFileName(folderName) != folderName)
                {
                    UtilityCS.AssertSafePath(folderName);
                    context.Response.Write("Invalid folderName: " + HttpUtility.HtmlEncode(folderName));
                    context.Response.StatusCode = 400; // BadRequest
                    return;
                }

                if (!String.IsNullOrEmpty(languareCulture) && Path.GetFileName(languareCulture) == languareCulture)
                {
                    UtilityCS.AssertSafeName(languareCulture);
                    UtilityCS.AssertSafePath(languareCulture);
                    // The else branch returns, so from here on folderName always ends in a
                    // backslash; a null or empty folder name becomes just "\".
                    folderName += @"\";
                }
                else
                {
                    context.Response.Write("Invalid language: " + HttpUtility.HtmlEncode(languareCulture));
                    context.Response.StatusCode = 400; // BadRequest
                    return;
                }

                bool sendFile = false;
                Guid siteRefId = Guid.Empty;
                // The all-zero GUID and any unparsable text skip the site-specific lookup and go
                // straight to the shared location; the path is built from siteRefIdStr as sent,
                // not from the parsed value.
                if (siteRefIdStr != Guid.Empty.ToString() && Guid.TryParse(siteRefIdStr, out siteRefId))
                {
                    fullFilename = String.Format(@"{0}{1}{2}\{3}\{4}",
                        jaltaRen.BAL.Settings.Common.MediaDir.EndsWith(@"\") ? jaltaRen.BAL.Settings.Common.MediaDir : jaltaRen.BAL.Settings.Common.MediaDir + @"\",
                        folderName, siteRefIdStr, languareCulture, filename);

                    if (!IsUnderDirectory(fullFilename, jaltaRen.BAL.Settings.Common.MediaDir))
                    {
                        context.Response.Write("Invalid media path");
                        context.Response.StatusCode = 400; // BadRequest
                        return;
                    }

                    if (System.IO.File.Exists(fullFilename))
                    {
                        sendFile = true;
                        context.Response.ContentType = "audio/wav";
                        context.Response.TransmitFile(fullFilename);
                    }
                    else
                    {
                        Logger.Log(Level.Warn, "MediaHandler - Unable to locate the following media file {0}. Looking in default location.", fullFilename);
                    }
                }

                if (!sendFile)
                {
                    fullFilename = String.Format(@"{0}{1}{2}\{3}",
                        jaltaRen.BAL.Settings.Common.MediaDir.EndsWith(@"\") ? jaltaRen.BAL.Settings.Common.MediaDir : jaltaRen.BAL.Settings.Common.MediaDir + @"\",
                        folderName, languareCulture, filename);

                    if (!IsUnderDirectory(fullFilename, jaltaRen.BAL.Settings.Common.MediaDir))
                    {
                        context.Response.Write("Invalid media path");
                        context.Response.StatusCode = 400; // BadRequest
                        return;
                    }

                    if (System.IO.File.Exists(fullFilename))
                    {
                        sendFile = true;
                        context.Response.ContentType = "audio/wav";
                        context.Response.TransmitFile(fullFilename);
                    }
                }

                if (!sendFile)
                {
                    // Reached only when neither candidate existed; fullFilename then holds the
                    // shared-location path, the last one tried.
                    context.Response.StatusCode = 404;
                    Logger.Log(Level.Error, "MediaHandler - Unable to locate the following media file {0}", fullFilename);
                }
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                Logger.Log(Level.Error, "Error with file {0} {1} ", fullFilename, ex.ToString());
                throw;
            }


         }


        /// <summary>
        /// Both paths go through Path.GetFullPath so ".." segments are resolved before comparing,
        /// and the base always gets a trailing backslash. With MediaDir "C:\media" the prefix is
        /// "C:\media\", so "C:\mediaX\a.wav" does not match. Case is ignored.
        /// </summary>
        private static bool IsUnderDirectory(string path, string baseDir)
        {
            string basePath = Path.GetFullPath(baseDir.EndsWith(@"\") ? baseDir : baseDir + @"\");
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsReusable
        {
            get { return false; }
        }

        #endregion
    }
}
