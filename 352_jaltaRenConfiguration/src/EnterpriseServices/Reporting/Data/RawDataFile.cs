/*
 * Manages one day's raw reporting data for a media node. It builds or parses paths of the form
 * root\Node_NN\<prefix>yyyyMMdd with a .txt or .zip extension, opens either the raw text file or
 * the matching zip entry as a line reader, and hands out lines one at a time through Peak and Pop.
 * On a client, Open(mediaID, streamType, day) first downloads the zip through the data web service
 * into the node directory, and Close or Dispose removes that downloaded copy while the static
 * delete flag is set. Compress zips the raw file, and rebuilds an existing archive when it fails
 * its test, lacks the entry, holds different first data or differs in size. Init resets the
 * per-file reader state and is called by every constructor and by Close.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xceed.FileSystem;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data
{
    /// <summary>
    /// Holds at most one reader at a time; Close or Dispose releases it and removes a zip this
    /// instance downloaded.
    /// </summary>
    public class RawDataFile : IDisposable
    {
        #region Constants
        /// <summary>
        /// The first character of each data file name selects its stream type; parseFileName
        /// compares these lower-cased, so the 'C' prefix also matches names starting with 'c'.
        /// </summary>
        private const char c_ACD_FILEPREFIX = 'a';
        private const char c_SMDR_FILEPREFIX = 's';
        private const char c_TRAFFIC_FILEPREFIX = 't';
        private const char c_CONV_EVENT_FILEPREFIX = 'C';

        /// <summary>
        /// Per-node subdirectory under the root data directory; GetDataDir appends the media ID
        /// padded to two digits below 100 and to four otherwise.
        /// </summary>
        private const string c_NODEDIRPREFIX = "Node_";

        private const string c_COMPRESSEDFILESUFFIX = ".zip";
        private const string c_RAWDATAFILESUFFIX = ".txt";

        /// <summary>
        /// Subfolder appended to the install or local application data folder when no data
        /// directory is configured.
        /// </summary>
        private const string c_DATADIRECTORY = "DataDirectory";
        // 10 MB max
        private const long c_MAX_BUFFER_SIZE = 10000000;

        /// <summary>
        /// Compared, after decoding both sides with the system default encoding, against the start
        /// of zip and raw data so a leading byte order mark can be skipped when comparing or
        /// merging content.
        /// </summary>
        private static readonly byte[] c_UTF8_BOM = new byte[] { 0xef, 0xbb, 0xbf };

        #endregion

        #region Member Variables
        /// <summary>
        /// Shared by all instances; RemoveRawDataFile deletes a downloaded zip only while this is
        /// true.
        /// </summary>
        protected static bool m_bDeleteDownloadedFilesUponExit = true;

        protected bool m_Disposed;
        /// <summary>
        /// Path of the zip written by RetrieveRawDataFile; empty unless a download happened in this
        /// instance.
        /// </summary>
        protected string m_DownloadedFile;
        /// <summary>
        /// Full path of the file in use; OpenStreamReader overwrites it with the zip or txt path it
        /// actually opened, or leaves it empty when nothing opened.
        /// </summary>
        protected string m_Filename;
        /// <summary>
        /// One-line lookahead filled by Peak and cleared by Pop; null means the next line has not
        /// been read yet.
        /// </summary>
        protected string m_PeakRecord;
        protected StreamReader m_RawDataFileReader;
        protected long m_RecordsRead;
        /// <summary>
        /// True only after RetrieveRawDataFile wrote a zip; RemoveRawDataFile clears it before
        /// deleting.
        /// </summary>
        protected bool m_bDownloaded;
        protected DateTime m_day;
        /// <summary>
        /// Set only by the two-argument constructor; makes Compress derive the zip name from the
        /// file name instead of from media, stream type and day.
        /// </summary>
        protected bool m_isCallControlEventFile;

        protected string m_mediaID;
        protected StreamTypes m_streamType;

        /// <summary>
        /// Set only by parseFileName, so it stays null for the other constructors.
        /// </summary>
        private string m_shortFileName;
        #endregion

        #region Class Methods

        static public bool DeleteDownloadedFilesUponExit
        {
            get { return m_bDeleteDownloadedFilesUponExit; }
            set { m_bDeleteDownloadedFilesUponExit = value; }
        }
        /// <summary>
        /// Deletes the whole root data directory, with everything in it, on clients only, and only
        /// when its path contains the local application data folder; a configured directory
        /// elsewhere is not touched, and on a server nothing happens.
        /// </summary>
        static public void CleanUpDataFiles()
        {
            if (!BAL.Settings.Common.IsServer)
            {
                string mgrDataDir = RawDataFile.GetRootDataDir();
                if (mgrDataDir.IndexOf(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)) >= 0)
                {
                    if (Directory.Exists(mgrDataDir))
                    {
                        Directory.Delete(mgrDataDir, true);
                    }
                }
            }
        }

        /// <summary>
        /// On a server, the configured install directory with trailing backslashes and spaces
        /// removed; on a client, the per-user local application data folder.
        /// </summary>
        protected static String GetInstallDir()
        {
            string val = String.Empty;

            // if this is server then it's the actual install directory
            if (BAL.Settings.Common.IsServer)
            {
                val = jaltaRen.BAL.Settings.Server.InstallDir.TrimEnd(new char[] { '\\', ' ' });
            }
            else
            {
                val = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }

            return val;
        }

        #endregion

        #region Public Members
        public string FileName { get { return m_Filename; } }

        /// <summary>
        /// A file counts as open exactly while a reader exists; Init and Dispose set the reader
        /// back to null.
        /// </summary>
        public bool IsOpen { get { return m_RawDataFileReader != null; } }

        public long RecordsRead { get { return m_RecordsRead; } }

        /// <summary>
        /// Counts lines by opening a second reader on the current file and reading it to the end,
        /// so every call costs a full pass and does not move the Peak/Pop position; returns 0 when
        /// no file is open.
        /// </summary>
        public long TotalRecords
        {
            get
            {
                if (IsOpen)
                {
                    long total = 0;
                    // OpenStreamReader clears m_Filename and sets it again to the path it opens,
                    // so if this second open fails m_Filename is left empty.
                    StreamReader sr = OpenStreamReader(m_Filename);
                    if (sr != null)
                    {
                        while (sr.ReadLine() != null)
                        {
                            total++;
                        }
                        sr.Close();
                    }
                    return total;
                }
                else
                {
                    return 0;
                }
            }
        }
        public bool IsDownloaded
        {
            get
            {
                return m_bDownloaded;
            }
            set
            {
                m_bDownloaded = value;
            }
        }

        /// <summary>
        /// Compares dates only, in local time; CompressFile uses it to keep today's raw file after
        /// compression.
        /// </summary>
        public bool IsCurrentDay
        {
            get
            {
                return Day.Date == DateTime.Now.Date;
            }
        }

        /// <summary>
        /// True when Day is the calendar day before today in local time; the time of day in Day is
        /// ignored.
        /// </summary>
        public bool IsPreviousDay
        {
            get
            {
                return Day.Date == DateTime.Now.Date.Subtract(new TimeSpan(1, 0, 0, 0));
            }
        }


        public StreamTypes StreamType { get { return m_streamType; } }

        public DateTime Day { get { return m_day; } }
        public string MediaID { get { return m_mediaID; } }

        public string ShortFileName
        {
            get { return m_shortFileName; }
        }

        public bool IsCallControlEventFile
        {
            get { return m_isCallControlEventFile; }
        }

        /// <summary>
        /// Creates an unbound instance; Open supplies the file later.
        /// </summary>
        public RawDataFile()
        {
            m_Disposed = false;
            Init();
        }

        /// <summary>
        /// Parses media ID, stream type and day from a path under a Node_ directory and throws when
        /// the path does not match that layout; the file is not opened here.
        /// </summary>
        public RawDataFile(string filename)
        {
            m_Disposed = false;
            Init();
            m_Filename = filename;
            parseFileName(filename);
        }

        /// <summary>
        /// Resolves m_Filename to the existing .txt, else the existing .zip, else empty; nothing is
        /// opened or downloaded here.
        /// </summary>
        public RawDataFile(string mediaID, StreamTypes streamType, DateTime day)
        {
            m_Disposed = false;
            Init();
            m_mediaID = mediaID;
            m_streamType = streamType;
            m_day = day;
            char filePrefix = GetFilePrefixByStreamType(m_streamType);
            m_Filename = GetFullFileName(m_mediaID, m_day, filePrefix);

        }

        /// <summary>
        /// For call control event files the day comes from the name instead of parseFileName, and
        /// Compress later takes the CompressCallControlEventFile path.
        /// </summary>
        public RawDataFile(string filename, bool isCallControlEventFile)
        {
            m_Disposed = false;
            Init();
            m_Filename = filename;
            m_isCallControlEventFile = isCallControlEventFile;
            FindCallControlDay();
        }

        /// <summary>
        /// Reads the text after the MiTAIEvents marker (11 is the marker's length) up to the first
        /// hyphen and parses it as MMddyy; ParseExact throws when that text is not exactly six
        /// digits in that form, and a name with no hyphen makes Substring throw.
        /// </summary>
        private void FindCallControlDay()
        {
            string file = m_Filename.Substring(m_Filename.IndexOf("MiTAIEvents") + 11).ToLower();
            string date = file.Substring(0, file.IndexOf("-"));

            m_day = DateTime.ParseExact(date, "MMddyy", null);
        }

        /// <summary>
        /// Closes any current file first, which also deletes a previously downloaded zip; the name
        /// may end in .zip or .txt and OpenStreamReader picks whichever form is usable.
        /// </summary>
        public bool Open(string filename)
        {
            this.Close();
            this.m_RawDataFileReader = this.OpenStreamReader(filename);
            return IsOpen;
        }

        /// <summary>
        /// On a client the zip is downloaded first; on a server RetrieveRawDataFile returns true at
        /// once and the existing local zip or txt is read. Media, stream type and day are stored
        /// only when retrieval succeeds.
        /// </summary>
        public bool Open(string mediaID, StreamTypes streamType, DateTime day)
        {
            Close();
            if (RetrieveRawDataFile(mediaID, streamType, day))
            {
                m_mediaID = mediaID;
                m_streamType = streamType;
                m_day = day;

                // The zip path is passed, but GetFilenames also derives the txt path, so a larger
                // or newer raw file is read instead of the zip.
                this.m_RawDataFileReader =
                    this.OpenStreamReader(GetFullZipFileNameWithExtn(mediaID, day, GetFilePrefixByStreamType(streamType)));

                if (m_RawDataFileReader == null)
                    Logger.Log(Level.ErrorLevel, new Token(typeof(RawDataFile)), "Couldn't open {0} file for media: {1}, day: {2}", streamType, mediaID, day);
            }
            return IsOpen;
        }

        /// <summary>
        /// The reader is closed before the downloaded zip is removed, and Init runs last so
        /// RemoveRawDataFile still sees m_bDownloaded and m_DownloadedFile. Media ID, stream type
        /// and day survive Close.
        /// </summary>
        public void Close()
        {
            if (m_RawDataFileReader != null)
                m_RawDataFileReader.Close();

            RemoveRawDataFile();
            Init();

        }

        /// <summary>
        /// Reads a line only when the lookahead is empty, so repeated calls return the same line
        /// without advancing; returns false when closed (record unchanged) or at end of file
        /// (record set to null).
        /// </summary>
        public bool Peak(ref string record)
        {
            if (!this.IsOpen)
            {
                return false;
            }

            if (m_PeakRecord == null)
                m_PeakRecord = m_RawDataFileReader.ReadLine();

            record = m_PeakRecord;

            return m_PeakRecord != null;
        }


        /// <summary>
        /// Consumes the line Peak returned; clearing the lookahead makes the next Peak read a new
        /// line, and RecordsRead counts only consumed lines.
        /// </summary>
        public bool Pop(ref string record)
        {
            bool ret = Peak(ref record);
            if (ret)
            {
                m_PeakRecord = null;
                m_RecordsRead++;
            }
            return ret;
        }

        public string Compress()
        {
            return Compress(false);
        }

        /// <summary>
        /// Builds both paths from media, stream type and day rather than from m_Filename, so an
        /// instance created from a path compresses using the values parsed from it; the returned
        /// zip path is lower-cased.
        /// </summary>
        public string Compress(bool deleteRawFileAfterCompression)
        {
            if (IsCallControlEventFile)
            {
                return CompressCallControlEventFile(deleteRawFileAfterCompression);
            }
            char filePrefix = GetFilePrefixByStreamType(m_streamType);
            // compress the raw data file
            string rawFileName = GetFullFileNameWithExtn(m_mediaID, m_day, filePrefix);
            string zipFileName = GetFullZipFileNameWithExtn(m_mediaID, m_day, filePrefix).ToLower();

            CompressFile(rawFileName, zipFileName, deleteRawFileAfterCompression);

            return zipFileName;
        }

        /// <summary>
        /// Decides whether to rebuild the zip: neither file present throws; raw without zip
        /// compresses; both present tests the archive and compares its first line and size with the
        /// raw file; zip without raw does nothing. After compressing, the new zip is re-tested and
        /// deleted if the test fails, then the raw file is optionally deleted once the zip is known
        /// good.
        /// </summary>
        private void CompressFile(string rawFileName, string zipFileName, bool deleteRawFileAfterCompression)
        {
            // compress says the zip must be rebuilt; tested records whether the zip on disk passed
            // TestArchive and later gates deletion of the raw file.
            bool compress = false;
            bool tested = false;


            if (!File.Exists(rawFileName))
            {
                if (!File.Exists(zipFileName))
                {
                    throw new FileNotFoundException("Neither raw or compressed data file was found", zipFileName);
                }
            }
            else if (!File.Exists(zipFileName))
            {
                compress = true;
                Logger.Log(Level.InfoLevel, "Raw file with no zip. We need to compress it. " + rawFileName);
            }
            else
            {
                FileInfo rawDataFileInfo = null;
                ZipFile origZipFile = null;
                ZipEntry zipEntry = null;
                Logger.Log(Level.InfoLevel, "Raw file with zip archive. We need to test it. " + rawFileName);

                try
                {
                    rawDataFileInfo = new FileInfo(rawFileName);
                    origZipFile = new ZipFile(zipFileName);
                    // TestArchive(true) checks entry data against stored CRCs; a failure already
                    // forces a rebuild, yet the content checks below still run.
                    tested = origZipFile.TestArchive(true);

                    if (!tested)
                    {
                        Logger.Log(Level.WarnLevel,
                            "TestArchive() FAILED. Both files exist. Attempt to re-zip archive " + zipFileName);
                        compress = true; // it does not work check the file we have;
                    }
                    else
                    {
                        Logger.Log(Level.InfoLevel, "TestArchive() PASSED " + zipFileName);
                    }

                    // The entry is looked up by the raw file's bare name; a zip without that entry
                    // is rebuilt, while tested keeps its TestArchive result until the rebuild
                    // overwrites it.
                    zipEntry = origZipFile.GetEntry(rawDataFileInfo.Name);

                    if (zipEntry != null)
                    {
                        try
                        {
                            // Equal first lines leave only a size difference as a reason to rezip;
                            // different first lines make WriteTheNewDataToOld rewrite the raw file
                            // as the zipped content followed by the current raw content before
                            // rezipping.
                            if (IsFirstEventsMatch(rawDataFileInfo, origZipFile))
                            {
                                if (rawDataFileInfo.Length != zipEntry.Size)
                                {
                                    Logger.Log(Level.WarnLevel,
                                        "The size of the file in the zip is different. We will compress it again " +
                                        zipFileName);
                                    compress = true;
                                    tested = false;
                                }
                            }
                            else
                            {
                                Logger.Log(Level.WarnLevel,
                                    "The first events don't match. The new data will be written to the old file. We will compress it again " +
                                    zipFileName);
                                WriteTheNewDataToOld(rawDataFileInfo, origZipFile);
                                compress = true;
                                tested = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while comparing or merging still leads to a rebuild from
                            // whatever raw file is on disk.
                            Logger.Log(Level.ErrorLevel,
                                "Failed to write new data to the old one. We will try to recompress this one. {0}", ex);
                            compress = true;
                            tested = false;
                        }
                    }
                    else
                    {
                        compress = true;
                    }
                }
                catch (ICSharpCode.SharpZipLib.Zip.ZipException zipException)
                {
                    // An archive the library cannot load is treated like one that failed its test
                    // and is rebuilt.
                    Logger.Log(Level.ErrorLevel,
                        "Failed to load zipped file. We will try to recompress this one. {0} {1}", rawFileName,
                        zipException);
                    compress = true;
                    tested = false;
                }
                finally
                {
                    // The archive is closed here because the rebuild below reopens the same path
                    // with File.Create.
                    rawDataFileInfo = null;
                    if (origZipFile != null)
                    {
                        origZipFile.Close();
                        origZipFile = null;
                    }
                }
            }
            if (compress)
            {
                // The code page set next is the library-wide default used for entry names, so it
                // applies to every later archive in the process.
                Logger.Log(Level.InfoLevel, "Compressing raw data file : " + rawFileName);
                // set default encoding mode
                ZipConstants.DefaultCodePage = 850;
                
                FileInfo rawDataFileInfo = new FileInfo(rawFileName);
                ZipOutputStream rawDataZipStream = null;
                FileStream rawDataFileStream = null;

                try
                {
                    // File.Create truncates any existing zip; level 5 is a middle setting on the
                    // library's 0 to 9 compression scale.
                    rawDataZipStream = new ZipOutputStream(File.Create(zipFileName));
                    rawDataZipStream.SetLevel(5);

                    // FileShare.ReadWrite lets the raw file be read while another handle still has
                    // it open for writing.
                    rawDataFileStream = new FileStream(rawDataFileInfo.FullName, FileMode.Open, FileAccess.Read,
                        FileShare.ReadWrite);
                    ZipEntry rawDataEntry = new ZipEntry(rawDataFileInfo.Name);
                    rawDataZipStream.PutNextEntry(rawDataEntry);
                    // Files up to 10,000,000 bytes are copied through a buffer of the exact
                    // length; larger files go through the fixed-size buffer below so memory
                    // stays bounded.
                    if (rawDataFileStream.Length <= c_MAX_BUFFER_SIZE)
                    {
                        // The loop keeps reading until the buffer is full or Read returns 0,
                        // because a single Read call may return fewer bytes than asked.
                        byte[] buffer = new byte[rawDataFileStream.Length];
                        int total = 0, read;
                        while (total < buffer.Length && (read = rawDataFileStream.Read(buffer, total, buffer.Length - total)) > 0)
                            total += read;
                        rawDataZipStream.Write(buffer, 0, total);
                    }
                    else
                    {
                        byte[] buffer = new byte[c_MAX_BUFFER_SIZE];
                        // partsCount is fractional, so the loop runs once per started chunk: a
                        // 25,000,000-byte file gives 2.5 and i = 0, 1, 2, the last pass copying
                        // the remaining 5,000,000 bytes.
                        double partsCount = rawDataFileStream.Length / (double)c_MAX_BUFFER_SIZE;
                        for (int i = 0; i < partsCount; i++)
                        {
                            // Each chunk's start is set explicitly as i times the buffer size.
                            rawDataFileStream.Position = c_MAX_BUFFER_SIZE * i;
                            if (rawDataFileStream.Length - rawDataFileStream.Position < buffer.Length)
                            {
                                int bytesRead = (int)(rawDataFileStream.Length - rawDataFileStream.Position);
                                rawDataFileStream.Read(buffer, 0, bytesRead);
                                rawDataZipStream.Write(buffer, 0, bytesRead);
                            }
                            else
                            {
                                rawDataFileStream.Read(buffer, 0, buffer.Length);
                                rawDataZipStream.Write(buffer, 0, buffer.Length);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Finish writes the archive's central directory; the file has to be closed
                    // before ZipFile reopens it for the test below.
                    if (rawDataFileStream != null)
                    {
                        rawDataFileStream.Close();
                        rawDataFileStream = null;
                    }
                    if (rawDataZipStream != null)
                    {
                        rawDataZipStream.Finish();
                        rawDataZipStream.Close();
                        rawDataZipStream = null;
                    }
                }
                ZipFile zipPkg = null;
                try
                {
                    // Reopens the new archive to verify it; a failed test throws after the finally
                    // below has deleted the bad zip, and the raw file is then kept.
                    zipPkg = new ZipFile(zipFileName);

                    tested = zipPkg.TestArchive(true);

                    if (!tested)
                        throw new Exception("Bad zip file. TestArchive() FAILED " + zipFileName);
                    Logger.Log(Level.InfoLevel, "Good zip TestArchive() PASSED : " + zipFileName);

                }
                finally
                {
                    rawDataFileInfo = null;

                    // (begin: RVDEV-21401 MpSqlBulkApp - File Access issue)
                    //doing this right after Closing the zip package so that Service
                    //has earliest access to zip package for Broadcast Posting and/or BulkSql insert
                    if (zipPkg != null)
                    {
                        zipPkg.Close();
                        zipPkg = null;
                    }

                    //if we did not pass TestArchive() deleting file at the earliest
                    //chance for Service not to pick up and process it.
                    if (!tested)
                    {
                        // Delete errors are swallowed so the exception that caused the failure, if
                        // any, is the one that propagates.
                        try
                        {
                            File.Delete(zipFileName);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    //(end: RVDEV-21401)
                } // end test zip file

            }
            // Only the current instance's Day decides the current-day rule, which for call control
            // files comes from FindCallControlDay.
            if (deleteRawFileAfterCompression)
            {
                // if it's the current day, do not delete the source file as we
                // are not sure all the calls are finished and some info may get lost in the report
                if (!this.IsCurrentDay)
                {
                    // if the file is zipped, delete raw file
                    try
                    {
                        // The raw file is deleted only when the zip exists and passed a test in
                        // this call: the original archive's test when no rebuild happened, or the
                        // new archive's test after one.
                        if ((File.Exists(zipFileName)) & (tested))
                        {
                            Logger.Log(Level.SqlInfoLevel,
                                "Deleting raw data file. .zip exists and TestArchive() PASSED " + zipFileName);
                            File.Delete(rawFileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ErrorLevel,
                            "Failed to delete raw data file. After compression {0} {1}", rawFileName, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the raw file's first line with as many bytes from the start of the zip's first
        /// entry, decoded with the default encoding; an empty or missing first line counts as a
        /// mismatch. StreamReader drops a UTF-8 BOM from the raw side by detection, so when the zip
        /// data starts with a BOM its decoded length is cut and as many further bytes are read: a
        /// 3-character first line whose first 3 zipped bytes are the BOM is compared against the
        /// next 3 bytes.
        /// </summary>
        private bool IsFirstEventsMatch(FileInfo origFile, ZipFile zipFile)
        {
            string eventInFile = "";
            string eventInZip = "";
            byte[] bytes;
            ZipEntry zipEntry;

            using (StreamReader reader = new StreamReader(origFile.FullName))
            {
                eventInFile = reader.ReadLine();
            }

            if (eventInFile == null || eventInFile == "")
            {
                return false;
            }
            
            bytes = new byte[eventInFile.Length];

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFile.Name)))
            {
                zipEntry = s.GetNextEntry();

                if (zipEntry != null && zipEntry.IsFile)
                {
                    s.Read(bytes, 0, bytes.Length);
                    eventInZip = Encoding.Default.GetString(bytes);
                    int bomLength = this.GetBOMLength(bytes);
                    if (bomLength != 0)
                    {
                        eventInZip = eventInZip.Substring(bomLength);
                        bytes = new byte[bomLength];
                        s.Read(bytes, 0, bytes.Length);
                        eventInZip += Encoding.Default.GetString(bytes);
                    }
                }
            }

            return eventInFile == eventInZip;

        }

        /// <summary>
        /// Returns 3 when the array, decoded with the default encoding, begins with the decoded
        /// UTF-8 BOM, and 0 otherwise, including for arrays too short to hold it.
        /// </summary>
        private int GetBOMLength(byte[] arr)
        {
            String test = Encoding.Default.GetString(arr);
            if (test.Length >= c_UTF8_BOM.Length && test.Substring(0, c_UTF8_BOM.Length) == Encoding.Default.GetString(c_UTF8_BOM))
            {
                // we have c_BOM_SIZE bytes of BOM to skip
                return c_UTF8_BOM.Length;
            }
            return 0;
        }

        /// <summary>
        /// Builds a uniquely named temp file beside the raw file holding the zip's first entry
        /// followed by the raw file's contents, each with a leading BOM skipped, then replaces the
        /// raw file with it; if the zip has no file entry only the raw data is written.
        /// </summary>
        private void WriteTheNewDataToOld(FileInfo origFile, ZipFile zipFile)
        {
            // Every .txt in the name is removed before the GUID and suffix are added, so a name
            // like sX.txt becomes sX_<guid>.txt.
            string tempFile = origFile.DirectoryName + "\\" +
                              origFile.Name.Replace(c_RAWDATAFILESUFFIX, "") + "_" + Guid.NewGuid().ToString() + c_RAWDATAFILESUFFIX;
            // Append mode on a fresh GUID name starts with an empty file, and the raw data below
            // is written after the zipped data.
            using (FileStream temp = new FileStream(tempFile, FileMode.Append))
            {
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFile.Name)))
                {
                    ZipEntry zipEntry = s.GetNextEntry();

                    if (zipEntry != null && zipEntry.IsFile)
                    {
                        // An entry within the buffer limit is read in one Read call; larger ones
                        // are copied chunk by chunk until Read returns 0.
                        if (s.Length <= c_MAX_BUFFER_SIZE)
                        {
                            byte[] bytes = new byte[s.Length];
                            s.Read(bytes, 0, bytes.Length);
                            int bomLength = this.GetBOMLength(bytes);
                            temp.Write(bytes, bomLength, bytes.Length - bomLength);
                        }
                        else
                        {
                            byte[] bytes = new byte[c_MAX_BUFFER_SIZE];
                            while (true)
                            {
                                int bytesRead = s.Read(bytes, 0, bytes.Length);
                                int bomLength = this.GetBOMLength(bytes);

                                if (bytesRead <= 0)
                                {
                                    break;
                                }
                                temp.Write(bytes, bomLength, bytesRead - bomLength);
                            }
                        }
                    }
                }

                using (FileStream origStream = new FileStream(origFile.FullName, FileMode.Open, FileAccess.Read,
                    FileShare.Read))
                {
                    if (origStream.Length <= c_MAX_BUFFER_SIZE)
                    {
                        byte[] bytes = new byte[origStream.Length];
                        origStream.Read(bytes, 0, bytes.Length);
                        int bomLength = this.GetBOMLength(bytes);
                        temp.Write(bytes, bomLength, bytes.Length - bomLength);
                    }
                    else
                    {
                        byte[] bytes = new byte[c_MAX_BUFFER_SIZE];
                        while (true)
                        {
                            int bytesRead = origStream.Read(bytes, 0, bytes.Length);
                            int bomLength = this.GetBOMLength(bytes);

                            if (bytesRead <= 0)
                            {
                                break;
                            }
                            temp.Write(bytes, bomLength, bytesRead - bomLength);
                        }
                    }
                }
            }

            // Delete then Move replaces the raw file; between the two calls only the temp file
            // holds the data.
            File.Delete(origFile.FullName);
            File.Move(tempFile, origFile.FullName);
        }

        /// <summary>
        /// The zip name is FileName cut at the first .txt with .zip appended; a FileName without
        /// .txt makes IndexOf return -1 and Substring throw.
        /// </summary>
        private String CompressCallControlEventFile(bool deleteRawFileAfterCompression)
        {
            string zipFileName = FileName.Substring(0, FileName.IndexOf(c_RAWDATAFILESUFFIX)) +
                                 c_COMPRESSEDFILESUFFIX;

            CompressFile(FileName, zipFileName, deleteRawFileAfterCompression);

            return zipFileName;
        }


        #region Class Functions

        /// <summary>
        /// A configured data directory is used as is; an empty setting falls back to the install
        /// directory plus DataDirectory.
        /// </summary>
        public static String GetRootDataDir()
        {
            string val = jaltaRen.BAL.Settings.Common.DataDir;
            if (val.Length == 0)
            {
                val = Path.Combine(GetInstallDir(), c_DATADIRECTORY);
            }
            return val;
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Leaves media ID, stream type, day and the call control flag untouched, so Compress still
        /// works after Close from the identity set by a constructor or Open.
        /// </summary>
        protected void Init()
        {
            m_Filename = String.Empty;
            m_DownloadedFile = String.Empty;
            m_RawDataFileReader = null;
            m_PeakRecord = null;
            m_RecordsRead = 0;
            m_bDownloaded = false;
        }

        /// <summary>
        /// Called once from Dispose after the reader is closed; being virtual, derived classes can
        /// extend the cleanup.
        /// </summary>
        protected virtual void CleanUp()
        {
            RemoveRawDataFile();
        }

        /// <summary>
        /// Creates the root directory when missing; an empty root is returned unchanged.
        /// </summary>
        protected String GetCreateRootDataDir()
        {
            string rootDir = GetRootDataDir();
            if ((0 < rootDir.Length) && (!Directory.Exists(rootDir)))
            {
                Directory.CreateDirectory(rootDir);
            }
            return rootDir;
        }

        /// <summary>
        /// Media IDs below 100 pad to two digits and others to four, so "7" gives Node_07 and "123"
        /// gives Node_0123; Int32.Parse throws for a non-numeric ID, and an empty root returns
        /// empty with no node part.
        /// </summary>
        public static String GetDataDir(string mediaID)
        {
            string mediaDir = GetRootDataDir();

            if (0 < mediaDir.Length)
            {
                if (Int32.Parse(mediaID) < 100)
                {
                    mediaDir += @"\" + c_NODEDIRPREFIX + mediaID.PadLeft(2, '0');
                }
                else
                {
                    mediaDir += @"\" + c_NODEDIRPREFIX + mediaID.PadLeft(4, '0');
                }
            }
            return mediaDir;
        }

        protected String GetCreateDataDir(string mediaID)
        {
            string mediaDir = GetDataDir(mediaID);

            if ((0 < mediaDir.Length) && (!Directory.Exists(mediaDir)))
            {
                Directory.CreateDirectory(mediaDir);
            }
            return mediaDir;
        }

        /// <summary>
        /// Unknown types log an error and return '?', which then becomes the first character of any
        /// file name built from it.
        /// </summary>
        protected char GetFilePrefixByStreamType(StreamTypes type)
        {
            char prefix = '?'; // not a valid prefix

            if (StreamTypes.ACD == type)
            {
                prefix = c_ACD_FILEPREFIX;
            }
            else if (StreamTypes.SMDR == type)
            {
                prefix = c_SMDR_FILEPREFIX;
            }
            else if (StreamTypes.TRAFFIC == type)
            {
                prefix = c_TRAFFIC_FILEPREFIX;
            }
            else if (StreamTypes.ConversationEvents == type)
            {
                prefix = c_CONV_EVENT_FILEPREFIX;
            }
            else
            {
                Logger.Log(Level.ErrorLevel, new Token(typeof(RawDataFile)), "Invalid stream type: {0}", type);
            }
            return prefix;
        }

        /// <summary>
        /// Gives prefix, four-digit year, then month and day padded to two digits each, so month 3
        /// and day 5 become "03" and "05".
        /// </summary>
        protected string GetFileName(DateTime date, char filePrefix)
        {
            return string.Format("{0}{1}{2}{3}", filePrefix, date.Year, date.Month.ToString("00"),
                date.Day.ToString("00"));
        }

        protected string GetFileNameWithExtn(DateTime date, char filePrefix)
        {
            return GetFileName(date, filePrefix) + c_RAWDATAFILESUFFIX;
        }

        protected string GetZipFileNameWithExtn(DateTime date, char filePrefix)
        {
            return GetFileName(date, filePrefix) + c_COMPRESSEDFILESUFFIX;
        }

        protected string GetFullFileNameWithExtn(string mediaServer, DateTime date, char filePrefix)
        {
            return GetDataDir(mediaServer) + @"\" + GetFileNameWithExtn(date, filePrefix);
        }

        protected string GetFullZipFileNameWithExtn(string mediaServer, DateTime date, char filePrefix)
        {
            return GetDataDir(mediaServer) + @"\" + GetZipFileNameWithExtn(date, filePrefix);
        }

        /// <summary>
        /// Prefers the raw .txt over the .zip and returns empty when neither exists.
        /// </summary>
        protected string GetFullFileName(string mediaServer, DateTime date, char filePrefix)
        {
            string fileName = string.Empty;

            string fullNameWExtn = GetFullFileNameWithExtn(mediaServer, date, filePrefix);
            if (File.Exists(fullNameWExtn))
                fileName = fullNameWExtn;
            else
            {
                string zipFullNameWExtn = GetFullZipFileNameWithExtn(mediaServer, date, filePrefix);
                if (File.Exists(zipFullNameWExtn))
                    fileName = zipFullNameWExtn;
            }

            return fileName;
        }

        /// <summary>
        /// Returns true without downloading on a server. On a client it needs a logged-in session
        /// and asks the web service for exactly one file for the media, stream type and day,
        /// writing its compressed bytes to the node's zip path. Only ACD and SMDR requests are
        /// sent; other types return false, as do all logged failures after the server check.
        /// </summary>
        protected bool RetrieveRawDataFile(string mediaID, StreamTypes streamType, DateTime day)
        {
            // Reset first so RemoveRawDataFile deletes only a file written by this call.
            m_DownloadedFile = String.Empty;
            m_bDownloaded = false;

            try
            {
                if (BAL.Settings.Common.IsServer)
                {
                    Logger.Log(Level.InfoLevel, new Token(typeof(RawDataFile)),
                        "Application resides on server. No need to download data file [Media: {0}; Day: {1}]",
                        mediaID, day);
                    return true; // make sure it doesn't take the next condition
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ErrorLevel, new Token(typeof(RawDataFile)),
                    "Error verifying if application resides on the server: {0} {1}", ex.Message, ex.StackTrace);
                // Rethrown rather than returned as false, so Open propagates this exception to its
                // caller.
                throw ex; // to prevent processing data, with hopes, that the file would be downloaded later
            }

            if (!Authentication.Instance.IsLoggedIn)
            {
                Logger.Log(Level.WarnLevel, new Token(typeof(RawDataFile)), "Not Logged into ESClient, no data downloaded for this day: [Media:{0}; Day{1}]",
                    mediaID, day);
                return false;
            }

            FileStream file = null;
            bool bRet = false;
            try
            {
                DataService proxy = new DataService();
                GetRawDataFilesRequest request = new GetRawDataFilesRequest();
                // Convert.ToInt32 throws for a non-numeric media ID; the catch below turns that
                // into a false return.
                SummarizeMedia sumMed = new SummarizeMedia(Guid.Empty, Convert.ToInt32(mediaID), string.Empty);
                request.Medias = new SummarizeMedia[] { sumMed };

                if (streamType == StreamTypes.ACD)
                {
                    request.StreamTypes = new StreamTypes[] { StreamTypes.ACD };
                }
                else if (streamType == StreamTypes.SMDR)
                {
                    request.StreamTypes = new StreamTypes[1];
                }
                else
                {
                    Logger.Log(Level.ErrorLevel, new Token(typeof(RawDataFile)), "Invalid stream type for this day: [Media:{0}; Day{1}]",
                        mediaID, day);
                    return false;
                }

                request.Dates = new DateTime[] { day };
                GetRawDataFilesResponse response = proxy.GetRawDataFiles(request);
                // Any exception from the service call or from CheckErrorsAndThrow ends in the
                // catch below and a false return.
                response.CheckErrorsAndThrow();

                // We successfully downloaded 1 of 1 files from the webservice
                if (response.HasData)
                {
                    Logger.Log(Level.InfoLevel, new Token(typeof(RawDataFile)),
                        "Successfully retrieved data from the web service for this day: [Media:{0}; Day{1}]",
                        mediaID, day);
                }
                else
                {
                    Logger.Log(Level.WarnLevel, new Token(typeof(RawDataFile)), "There is no data for this day: [Media:{0}; Day{1}]",
                        mediaID, day);
                    return false;
                }

                // make sure there's 1 and 1 one download attachment file
                if (response.RawDataFiles.Count == 1)
                {
                    Logger.Log(Level.InfoLevel, new Token(typeof(RawDataFile)),
                        "One attachment downloaded successfully from web service: [Media:{0}; Day{1}]", mediaID, day);
                }
                else
                {
                    Logger.Log(Level.ErrorLevel, new Token(typeof(RawDataFile)),
                        "Error multiple attachments downloaded from webservice: [{0}] - [Media:{1}; Day{2}]",
                        response.RawDataFiles.Count, mediaID, day);
                    return false;
                }

                // Creates the node directory if needed before the zip is written into it.
                if (String.IsNullOrEmpty(GetCreateDataDir(mediaID)))
                {
                    Logger.Log(Level.ErrorLevel, new Token(typeof(RawDataFile)),
                        "Unable to find or create data directory: [Media:{0}; Day{1}]", mediaID, day);
                    return false;
                }


                // File.Create overwrites an existing zip of the same name; m_bDownloaded is set
                // only after the bytes are written.
                m_DownloadedFile = GetFullZipFileNameWithExtn(mediaID, day, GetFilePrefixByStreamType(streamType));
                file = System.IO.File.Create(m_DownloadedFile);
                file.Write(response.RawDataFiles[0].CompressedData, 0, response.RawDataFiles[0].CompressedData.Length);
                m_bDownloaded = true;
                Logger.Log(Level.InfoLevel, new Token(typeof(RawDataFile)), "Successfully downloaded data file: [{0}]",
                    m_DownloadedFile);
                bRet = true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ErrorLevel, new Token(typeof(RawDataFile)), "{0} {1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }
            return bRet;
        }

        /// <summary>
        /// Clears m_bDownloaded before deleting, so a second call does nothing even if the delete
        /// throws; errors are logged and rethrown, so Close can throw from here.
        /// </summary>
        protected void RemoveRawDataFile()
        {
            try
            {
                if (m_bDownloaded)
                {
                    m_bDownloaded = false;
                    if (DeleteDownloadedFilesUponExit && System.IO.File.Exists(m_DownloadedFile))
                        System.IO.File.Delete(m_DownloadedFile);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ErrorLevel, new Token(typeof(RawDataFile)), "{0} {1}", ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// True only for an existing file whose text after the last dot is "zip" in any case.
        /// </summary>
        public bool IsFileCompressed(string fileName)
        {
            if (File.Exists(fileName))
            {
                string[] tokens = fileName.Split('.');
                if (1 < tokens.Length)
                {
                    return 0 == string.Compare(tokens[tokens.Length - 1], "zip", true);
                }
            }
            return false;
        }

        /// <summary>
        /// From a .zip or .txt path, matched without regard to case after trimming spaces and
        /// trailing backslashes, derives the zip path, the txt path and the txt's bare name, so
        /// "...\Node_07\a1.zip" gives "...\Node_07\a1.txt" and "a1.txt". Names of four characters
        /// or fewer, or with other extensions, log a warning and return false with the outputs
        /// unchanged.
        /// </summary>
        protected bool GetFilenames(string filename, ref string zipFullFilename, ref string regFullFilename,
            ref string regFilename)
        {
            bool bRet = false;
            string tempName = filename.Trim().TrimEnd(new char[] { '\\' });
            if (4 < tempName.Length)
            {
                int i;
                if (0 == string.Compare("zip", 0, tempName, tempName.Length - 3, 3, true))
                {
                    zipFullFilename = tempName;
                    regFullFilename = tempName.Remove(tempName.Length - 3, 3) + "txt";
                    i = regFullFilename.LastIndexOf('\\');
                    // A path with no backslash gets an empty bare name, which later makes
                    // OpenZipFile accept the first entry of any name.
                    if ((0 <= i) && (++i < regFullFilename.Length))
                    {
                        regFilename = regFullFilename.Substring(i);
                    }
                    else
                    {
                        regFilename = String.Empty;
                    }
                    bRet = true;
                }
                else if (0 == string.Compare("txt", 0, tempName, tempName.Length - 3, 3, true))
                {
                    zipFullFilename = tempName.Remove(tempName.Length - 3, 3) + "zip";
                    regFullFilename = tempName;
                    i = regFullFilename.LastIndexOf('\\');
                    if ((0 <= i) && (++i < regFullFilename.Length))
                    {
                        regFilename = regFullFilename.Substring(i);
                    }
                    else
                    {
                        regFilename = String.Empty;
                    }
                    bRet = true;
                }
                else
                {
                    Logger.Log(Level.WarnLevel, new Token(typeof(RawDataFile)), "Invalid file name extension: {0}", filename);
                }
            }
            else
            {
                Logger.Log(Level.WarnLevel, new Token(typeof(RawDataFile)), "GetFilenames() - Invalid file name: {0}", filename);
            }
            return bRet;
        }

        protected AbstractFile OpenZipFile(string zipFilename)
        {
            return OpenZipFile(zipFilename, "");
        }

        /// <summary>
        /// Returns the first top-level entry whose name matches filename ignoring case, or simply
        /// the first entry when filename is empty; null when the path is not an existing .zip or
        /// nothing matches. Reading goes through the Xceed library, while compression uses
        /// SharpZipLib.
        /// </summary>
        protected AbstractFile OpenZipFile(string zipFilename, string filename)
        {
            AbstractFile zipFileEntry = null;

            if (IsFileCompressed(zipFilename))
            {
                Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";
                AbstractFolder rawFile = new Xceed.Zip.ZipArchive(new DiskFile(zipFilename));
                AbstractFile[] zipFileEntries = rawFile.GetFiles(false, null);
                foreach (AbstractFile zipEntry in zipFileEntries)
                {
                    if ((0 >= filename.Length) || (0 == string.Compare(zipEntry.Name, filename, true)))
                    {
                        zipFileEntry = zipEntry;
                        break;
                    }
                }
            }
            return zipFileEntry;
        }

        /// <summary>
        /// Falls back to the raw file by returning null when the raw file is larger than the entry,
        /// or the same size but written later: raw 1,200 bytes against an entry of 1,000 gives
        /// null, while raw 900 against 1,000 keeps the zip.
        /// </summary>
        protected AbstractFile SmartOpenZipFile(string zipFullFilename, string regFullFilename, string regFilename)
        {
            AbstractFile zipPkg = OpenZipFile(zipFullFilename, regFilename);
            if ((zipPkg != null) && (File.Exists(regFullFilename)))
            {
                FileInfo rawInfo = new FileInfo(regFullFilename);
                if (rawInfo.Length != zipPkg.Size)
                {
                    if (rawInfo.Length > zipPkg.Size)
                    {
                        zipPkg = null;
                    }
                }
                else if (rawInfo.LastWriteTime > zipPkg.LastWriteDateTime)
                {
                    zipPkg = null;
                }
            }
            return zipPkg;
        }

        /// <summary>
        /// Reads the zip entry when SmartOpenZipFile accepts it, otherwise the raw .txt opened with
        /// FileShare.ReadWrite; both are decoded as ASCII. m_Filename ends up as the path actually
        /// opened, or empty when nothing opened.
        /// </summary>
        protected StreamReader OpenStreamReader(string filename)
        {
            m_Filename = String.Empty;

            StreamReader rawFileReader = null;
            string zipFullFilename = String.Empty, regFullFilename = String.Empty, regFilename = String.Empty;
            if (GetFilenames(filename, ref zipFullFilename, ref regFullFilename, ref regFilename))
            {
                AbstractFile zipEntry = SmartOpenZipFile(zipFullFilename, regFullFilename, regFilename);
                if (zipEntry != null)
                {
                    rawFileReader = new StreamReader(zipEntry.OpenRead(), Encoding.ASCII);
                    if (rawFileReader != null)
                        m_Filename = zipFullFilename;
                }
                else
                {
                    if (File.Exists(regFullFilename))
                    {
                        rawFileReader = new StreamReader(
                            new FileStream(regFullFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite),
                            Encoding.ASCII);
                        if (rawFileReader != null)
                            m_Filename = regFullFilename;
                    }
                }
            }

            return rawFileReader;
        }

        /// <summary>
        /// Expects a path that contains "Node_" followed by the node number; for
        /// "...\Node_07\a20240615.txt" it gives media "7", ACD and day 2024-06-15. A path without
        /// "Node_" throws, because IndexOf returns -1.
        /// </summary>
        private void parseFileName(string fileName)
        {
            try
            {
                string subPath = fileName.Substring(fileName.IndexOf(c_NODEDIRPREFIX)).ToLower();
                // The media ID is the text between Node_ and the next backslash; leading zeros are
                // trimmed unless that leaves nothing, so Node_00 keeps "00".
                m_mediaID = subPath.Substring(c_NODEDIRPREFIX.Length, subPath.IndexOf(@"\") - c_NODEDIRPREFIX.Length);
                string tempMedId = m_mediaID.TrimStart(new char[] {'0'});
                if (!String.IsNullOrEmpty(tempMedId))
                {
                    m_mediaID = tempMedId;
                }

                string strFileName = subPath.Substring(subPath.IndexOf(@"\") + 1).ToLower();
                // The stream type comes from the file name's first character; an unmatched prefix
                // leaves m_streamType as it was.
                if (strFileName.StartsWith(c_ACD_FILEPREFIX.ToString().ToLower()))
                {
                    m_streamType = StreamTypes.ACD;
                }
                else if (strFileName.StartsWith(c_SMDR_FILEPREFIX.ToString().ToLower()))
                {
                    m_streamType = StreamTypes.SMDR;
                }
                else if (strFileName.StartsWith(c_TRAFFIC_FILEPREFIX.ToString().ToLower()))
                {
                    m_streamType = StreamTypes.TRAFFIC;
                }
                else if (strFileName.StartsWith(c_CONV_EVENT_FILEPREFIX.ToString().ToLower()))
                {
                    m_streamType = StreamTypes.ConversationEvents;
                }

                // The eight characters after the prefix must be yyyyMMdd, otherwise ParseExact
                // throws.
                string date = strFileName.Substring(1, 8);
                m_day = DateTime.ParseExact(date, "yyyyMMdd", null);
                m_shortFileName = getFileShortName(fileName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private String getFileShortName(String fileFullName)
        {
            FileInfo fileInfo = new FileInfo(fileFullName);
            return fileInfo.Name;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Cleans up only once; the reader is closed and a downloaded file is removed.
        /// </summary>
        public void Dispose()
        {
            if (!m_Disposed)
            {
                if (m_RawDataFileReader != null)
                {
                    m_RawDataFileReader.Close();
                    m_RawDataFileReader = null;
                }
                // Runs even when Close already ran; RemoveRawDataFile then finds m_bDownloaded
                // false and does nothing.
                CleanUp();
                m_Disposed = true;
            }
        }

        #endregion
        #endregion
    }
}
