/*
 * Represents one raw SIP text data file whose path has the form
 * ...\Node_<id>\<prefix><yyyyMMdd>..., from which the constructor takes the node id and the day.
 * Compress rebuilds the raw .txt and .zip paths from those two values under the configured data
 * root. It then creates or repairs the archive with SharpZipLib and tests it. The raw file is
 * deleted only when a tested archive exists and the day is not today. The root data folder is the
 * DataDir setting, or else a DataDirectory folder under the install folder or the local
 * application data folder.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;

namespace jaltaRen.Services.SipBroadcaster
{
    public class RawSipFile
    {
        #region Member Variables
        /// <summary>
        /// Character placed before the date in every file name that Compress builds.
        /// </summary>
        private const char c_SIP_FILEPREFIX = 'p';
        /// <summary>
        /// Folder-name prefix. Parsing looks for it case-sensitively in the given path, and rebuilt
        /// paths place the padded id after it.
        /// </summary>
        private const string c_NODEDIRPREFIX = "Node_";
        private const string c_DATADIRECTORY = "DataDirectory";

        protected string m_Filename;
        protected DateTime m_day;
        /// <summary>
        /// Node id with leading zeros removed, kept as a string. GetDataDir parses it back to an
        /// int to choose the padding.
        /// </summary>
        protected string m_mediaID;
        private string m_shortFileName;
        #endregion

        #region Properties
        public DateTime Day
        {
            get
            {
                return m_day;
            }
        }
        public string ShortFileName
        {
            get
            {
                return m_shortFileName;
            }
        }
        #endregion

        /// <summary>
        /// Parsing runs in the constructor, so a path that cannot be parsed throws here and no
        /// object is created.
        /// </summary>
        public RawSipFile(string filename)
        {
            m_Filename = filename;
            ParseFileName(filename);
        }

        #region Public Methods
        public bool IsCurrentDay
        {
            get
            {
                // Compares calendar days in local time. Compress uses this so that today's raw
                // file is never deleted.
                return Day.Date == DateTime.Now.Date; 
            }
        }
        /// <summary>
        /// Compresses text data files
        /// </summary>
        /// <param name="deleteRawFileAfterCompression"></param>
        /// <returns></returns>
        public string Compress(bool deleteRawFileAfterCompression)
        {
            // set the dir with raw data, the file name and full path to raw file
            char filePrefix = c_SIP_FILEPREFIX;
            // The path is rebuilt from the node id and day under the configured root, not taken
            // from m_Filename. The file is looked for there even if the constructor was given
            // another location.
            string filePath = GetFullFileNameWithExtn(m_mediaID, m_day, filePrefix);
            // Only the archive path is lowercased, so the zip is created with a lowercase
            // directory and name.
            string zippedFilePath = GetFullZipFileNameWithExtn(m_mediaID, m_day, filePrefix).ToLower();
            bool performZip = false;
            bool zipArchiveGoodData = false;

            // DefaultCodePage is a static SharpZipLib setting, so this changes the entry-name
            // encoding for every zip operation in the process.
            ZipConstants.DefaultCodePage = 850;    // Set extracted file name encoding

            // compress the file if the archive does not already exist

            if (!File.Exists(filePath))
            {
                // If the raw file is gone but the archive exists, nothing is done. performZip and
                // zipArchiveGoodData both stay false, so no deletion follows and the zip path is
                // returned.
                if (!File.Exists(zippedFilePath))
                {
                    // FileUtil catches this exception type and records the file instead of
                    // aborting its loop.
                    throw new FileNotFoundException("Neither raw or compressed data file was found", zippedFilePath);
                }
            }
            // We must not have been able to compress this so lets try again            
            else if (!File.Exists(zippedFilePath))
            {
                // Raw file without an archive: it is compressed now.
                performZip = true;
                Logger.Log(Level.Debug, "Raw file with no zip. We need to compress it. " + filePath);
            }
            else
            {
                // Need to test the zip if raw file exists
                FileInfo uncompressInfo = null;
                ZipFile testZip = null;
                ZipEntry entry = null;
                Logger.Log(Level.Debug, "Raw file with zip archive. We need to test it. " + filePath);
                try
                {
                    uncompressInfo = new FileInfo(filePath);
                    testZip = new ZipFile(zippedFilePath);
                    // TestArchive(true) checks the stored data including CRCs. A failing test
                    // leads to a rebuild.
                    zipArchiveGoodData = testZip.TestArchive(true);
                    if (!zipArchiveGoodData)
                    {
                        Logger.Log(Level.Warning, "TestArchive() FAILED. Both files exist. Attempt to re-zip archive " + zippedFilePath);
                        performZip = true; // We will rebuild the archive
                    }
                    else
                    {
                        Logger.Log(Level.Debug, "TestArchive() PASSED " + zippedFilePath);
                    }

                    // Check the size
                    entry = testZip.GetEntry(uncompressInfo.Name);
                    if (entry != null)
                    {
                        // Compares the raw file's length with the uncompressed size stored for its
                        // entry. For example, a raw file that grew from 1000 to 1200 bytes since
                        // it was zipped forces recompression.
                        if (uncompressInfo.Length != entry.Size)
                        {
                            Logger.Log(Level.Warning, "The size of the file in the zip is different. We will compress it again " + zippedFilePath);
                            performZip = true;
                            zipArchiveGoodData = false; // We will rebuild the archive
                        }
                    }
                    else
                    {
                        // No entry carries the raw file's name, so the archive is rebuilt.
                        // zipArchiveGoodData may still be true from TestArchive, but the rebuild
                        // sets it again.
                        performZip = true;
                    }
                }
                catch (ZipException zex)
                {
                    // A ZipException from opening or testing the archive means it is unreadable.
                    // The archive is rebuilt instead of failing the call.
                    Logger.Log(Level.Error, "Failed to load zipped file. We will try to recompress this one. {0} {1}", filePath, zex);
                    performZip = true;
                    zipArchiveGoodData = false; // We will rebuild the archive
                }
                finally
                {
                    uncompressInfo = null;
                    if (testZip != null)
                    {
                        // Closing releases the handle on the archive, so File.Create below can
                        // overwrite it.
                        testZip.Close();
                        testZip = null;
                    }
                }
            }
            if (performZip)
            {
                Logger.Log(Level.Debug, "Compressing raw data file : " + filePath);
                FileInfo uncompressInfo = new FileInfo(filePath);
                ZipOutputStream zipStream = null;
                System.IO.FileStream fs = null;
                try
                {
                    // File.Create truncates any existing archive, so a bad one is replaced rather
                    // than appended to.
                    zipStream = new ZipOutputStream(File.Create(zippedFilePath));
                    // Compression level 5 on SharpZipLib's 0 to 9 scale.
                    zipStream.SetLevel(5);

                    // FileShare.ReadWrite lets the raw file be read while another process still
                    // has it open for writing.
                    fs = new FileStream(uncompressInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // The whole raw file is read into one buffer, so the file must fit in memory
                    // and in an int-sized array.
                    byte[] bytes = new byte[fs.Length];
                    int total = 0, read;
                    // Read may return fewer bytes than requested, so the loop runs until the
                    // buffer is full or Read returns 0. Only total bytes are written, in case the
                    // file shrank meanwhile.
                    while (total < bytes.Length && (read = fs.Read(bytes, total, bytes.Length - total)) > 0)
                        total += read;

                    // The entry takes the raw file's short name, which is the name the size check
                    // above looks up on later runs.
                    ZipEntry zipEntry = new ZipEntry(uncompressInfo.Name);
                    zipStream.PutNextEntry(zipEntry);
                    zipStream.Write(bytes, 0, total);
                }

                catch (Exception)
                {
                    //when an exception is caught, throws it upstream.
                    throw;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs = null;
                    }
                    if (zipStream != null)
                    {
                        // Finish writes the zip's closing directory records, which the archive
                        // test below needs.
                        zipStream.Finish();
                        zipStream.Close();
                        zipStream = null;
                    }
                }
                ZipFile test = null;
                // Now we need to test the zip file before we allow the raw data to be deleted
                try
                {
                    // Reopens the archive just written and tests it before the raw copy may be
                    // removed.
                    test = new ZipFile(zippedFilePath);
                    zipArchiveGoodData = test.TestArchive(true);
                    if (!zipArchiveGoodData)
                    {
                        throw new Exception("Bad zip file. TestArchive() FAILED " + zippedFilePath);
                    }
                    else
                    {
                        Logger.Log(Level.Debug, "Good zip TestArchive() PASSED : " + zippedFilePath);
                    }
                }
                finally
                {
                    uncompressInfo = null;
                    if (test != null)
                    {
                        test.Close();
                        test = null;
                    }
                    // A failed test deletes the freshly written archive so no bad zip is left
                    // beside the raw file. Errors from that delete are ignored, so the original
                    // exception still propagates.
                    if (!zipArchiveGoodData)
                    {
                        try
                        {
                            File.Delete(zippedFilePath);
                        }
                        catch (Exception) { }
                    }
                }
            }
            // Raw data is deleted only when a tested archive exists, and never for today's file.
            // When the archive already existed and passed its checks, zipArchiveGoodData is still
            // true from the first test.
            if (deleteRawFileAfterCompression && !IsCurrentDay)
            {
                try
                {
                    // Following code is for deleting raw data file
                    // Check if the file exists and there is a zip that was tested good
                    if (File.Exists(zippedFilePath) && zipArchiveGoodData)
                    {
                        Logger.Log(Level.Info, "Deleting raw data file. .zip exists and TestArchive() PASSED " + zippedFilePath);
                        // A delete failure is logged and swallowed, and the zip path is still
                        // returned.
                        File.Delete(filePath);
                    }
                }
                catch (Exception Ex)
                {
                    Logger.Log(Level.Error, "Failed to delete raw data file. After compression {0} {1}", filePath, Ex);
                }
            }
            // Returns the lowercased archive path whether or not any compression took place.
            return zippedFilePath;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Parse the file name and get media ID and date.
        /// </summary>
        /// <param name="fileName">the file name to be parsed</param>
        private void ParseFileName(string fileName)
        {                
            try
            {
                // Pull out the name and locate the mediaID
                string dirNameFromRawFile = fileName.Substring(fileName.IndexOf(c_NODEDIRPREFIX)).ToLower();
                // Takes the text between 'node_' and the first backslash after it; for
                // ...\Node_0012\p<8 digits>.txt this gives '0012'. Without 'Node_' in the path,
                // IndexOf returns -1 and Substring throws.
                m_mediaID = dirNameFromRawFile.Substring(c_NODEDIRPREFIX.Length, dirNameFromRawFile.IndexOf("\\") - c_NODEDIRPREFIX.Length);
                // Leading zeros are removed, so '0012' becomes '12'. An all-zero id such as '00'
                // would trim to empty, so it is kept as '00'.
                string trimmedMediaID = m_mediaID.TrimStart(new char[] { '0' });
                if (!String.IsNullOrEmpty(trimmedMediaID))
                    m_mediaID = trimmedMediaID;

                // Extract the date from the file name
                string dayString = dirNameFromRawFile.Substring(dirNameFromRawFile.IndexOf("\\") + 1).ToLower().Substring(1, 8);
                // The eight characters after the first character of the name following that
                // backslash must form a valid yyyyMMdd date, or ParseExact throws FormatException.
                m_day = DateTime.ParseExact(dayString, "yyyyMMdd", null);
                
                m_shortFileName = GetFileShortName(fileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the full file name (full path and file name) for the text data file.
        /// 
        /// NOTE: This is used when copying data from the original media server.
        /// </summary>
        /// <param name="mediaServer">Media server.</param>
        /// <param name="date">Date.</param>
        /// <returns></returns>
        private string GetFullFileNameWithExtn(string mediaServer, DateTime date, char filePrefix)
        {
            // Raw file path: the node folder, a backslash, the name from GetFileName, then .txt.
            return GetDataDir(mediaServer) + @"\" + GetFileName(date, filePrefix) + ".txt";
        }

        private string GetFullZipFileNameWithExtn(string mediaServer, DateTime date, char filePrefix)
        {
            return GetDataDir(mediaServer) + @"\" + GetFileName(date, filePrefix) + ".zip";
        }

        private string GetFileName(DateTime date, char filePrefix)
        {
            // Month and day are zero-padded to two digits and the year is written unpadded. For
            // example, prefix 'p', month 3 and day 7 give 'p', the year, '03' and '07'.
            return string.Format("{0}{1}{2}{3}", filePrefix, date.Year, date.Month.ToString("00"), date.Day.ToString("00"));
        }

        private string GetFileShortName(string fileFullName)
        {
            FileInfo fi = new FileInfo(fileFullName);
            return fi.Name;
        }
        private static string GetDataDir(string mediaID)
        {
            string dirToCreate = GetRootDataDir();

            // With an empty root, no node folder is added and the empty string is returned.
            if (0 < dirToCreate.Length)
            {
                // Ids below 100 are padded to two digits and larger ones to four: '7' becomes
                // Node_07, '12' stays Node_12, '150' becomes Node_0150. int.Parse throws for a
                // non-numeric id.
                if (int.Parse(mediaID) < 100)
                {
                    dirToCreate = dirToCreate + @"\" + c_NODEDIRPREFIX + mediaID.PadLeft(2, '0');
                }
                else
                {
                    dirToCreate = dirToCreate + @"\" + c_NODEDIRPREFIX + mediaID.PadLeft(4, '0');
                }
            }
            return @dirToCreate;
        }
        private static string GetRootDataDir()
        {
            string dirToCreate = BAL.Settings.Common.DataDir;
            // An empty DataDir setting falls back to DataDirectory under the install folder.
            if (dirToCreate.Length == 0)
            {
                dirToCreate = Path.Combine(GetInstallDir(), c_DATADIRECTORY);
            }
            return @dirToCreate;
        }
        private static string GetInstallDir()
        {
            string dirToCreate;
            if (BAL.Settings.Common.IsServer)
            {
                // On a server, the configured install folder is used with trailing backslashes and
                // spaces removed.
                dirToCreate = BAL.Settings.Server.InstallDir.TrimEnd(new char[] { '\\', ' ' });
            }
            else
            {
                // Otherwise the current user's local application data folder is the base.
                dirToCreate = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            return dirToCreate;
        }
        #endregion
    }
}
