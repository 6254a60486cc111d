/*
 * Finds, fetches, opens and compresses day files of raw records kept per node under a data
 * directory, with one text or zip file per stream type and day. A file's name comes from a
 * stream-type prefix letter and the date, inside a Node_ folder built from the media ID; the
 * constructors and Open work out these names, and on a client Open first downloads the zipped day
 * from the reporting data service. OpenStreamReader then reads either the matching zip entry or
 * the plain text file, and Peak, Pop and ReadManyLines walk its lines with a one-line lookahead.
 * Close and Dispose close the reader and delete a downloaded zip when the static delete flag is
 * set, while Compress builds or refreshes the zip beside a day's text file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using Xceed.FileSystem;

using Elderix.PlatformGateway.Messaging;

using jaltaRen.Server.Registry;

using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.BAL.DataAnalysis.Stream
{
    /// <summary>
    /// Manage raw data files to/from storage. Stores files according to 
    /// node location and day, and compresses the files according to 
    /// day.
    /// </summary>
    public class RawDataFile: IDisposable
    {
        #region Class members


        /// <summary>
        /// The first letter of a day file name gives its stream type; GetFilePrefixByStreamType
        /// maps a type to its letter and parseFileName maps the letter back.
        /// </summary>
        private const char c_ACD_FILEPREFIX = 'a';
        private const char c_SMDR_FILEPREFIX = 's';
        private const char c_TRAFFIC_FILEPREFIX = 't';
        private const char c_CONVERSATION_EVENT_FILEPREFIX = 'c';

        /// <summary>
        /// Per-node folders are named with this prefix followed by the zero-padded media ID, as
        /// GetDataDir builds them; parseFileName finds the media ID by searching for this prefix.
        /// </summary>
        private const string c_NODEDIRPREFIX = "Node_";
        /// <summary>
        /// Subfolder appended to the install directory, used only when no data directory is
        /// configured.
        /// </summary>
        private const string c_DATADIRECTORY = "DataDirectory";

        /// <summary>
        /// Assigned to the Xceed licenser each time OpenZipFile opens an archive.
        /// </summary>
        private const string c_ZIP_LICENSE_KEY = "XXXXX-XXXXX-XXXXX-XXXX";


        // setting this flag to true deletes downloaded data files when they are released
        protected static bool m_bDeleteDownloadedFilesUponExit = true;

        /// <summary>
        /// Lets Dispose run its cleanup once; later calls do nothing.
        /// </summary>
        protected bool m_Disposed;


        // raw data file I/O
        protected string m_Filename;            // data filename (could be compressed or not)
        /// <summary>
        /// Path of the zip written by RetrieveRawDataFile; RemoveRawDataFile deletes it only while
        /// m_bDownloaded is true.
        /// </summary>
        protected string m_DownloadedFile;

        /// <summary>
        /// Null means no file is open; IsOpen, Peak and Dispose all test it.
        /// </summary>
        public StreamReader m_RawDataFileReader;
        /// <summary>
        /// One-line lookahead filled by Peak and cleared by Pop; null means nothing is buffered, so
        /// the next Peak reads a fresh line.
        /// </summary>
        protected string m_PeakRecord;
        /// <summary>
        /// Counts lines consumed by Pop, not lines only peeked; Init sets it back to zero.
        /// </summary>
        protected long m_RecordsRead;


        /// <summary>
        /// True between a successful download and the next RemoveRawDataFile or Init.
        /// </summary>
        protected bool m_bDownloaded;
        #endregion        

        #region Class private properties methods

        /// <summary>
        /// Media, stream type and day are set by the constructors or by a successful Open, and Init
        /// leaves them alone, so the parameterless Open can reopen the same day after Close.
        /// </summary>
        protected StreamTypes m_streamType;
        protected DateTime m_day;
        protected string m_mediaID;

        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        protected ConversationEvent m_LastReadConversationEvent;

        #endregion

        #region Class public static methods


        /// <summary>
        /// Client only: deletes the root data directory and everything under it, but only when that
        /// path contains the local application data folder and the directory exists, so a
        /// configured data directory elsewhere is left in place.
        /// </summary>
        public static void CleanUpDataFiles()
        {
            if (!jaltaRen.BAL.Settings.Common.IsServer)
            {
                string appDataPath = GetRootDataDir();

                if (appDataPath.IndexOf(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)) >= 0 && Directory.Exists(appDataPath))
                {
                    Directory.Delete(appDataPath, true);
                }
            }
        }

        /// <summary>
        /// Static, so a change affects deletion for every instance, including downloaded files that
        /// are not yet closed.
        /// </summary>
        public static bool DeleteDownloadedFilesUponExit
        {
            get { return m_bDeleteDownloadedFilesUponExit; }
            set { m_bDeleteDownloadedFilesUponExit = value; }
        }



        // the raw data directory is based on the server
        protected static string GetInstallDir()
        {
            string installDir = "";

            if (jaltaRen.BAL.Settings.Common.IsServer)
            {
                // want install directory from registry. not the enterprise config setting.
                jaltaRen.Server.Registry.V46110ZENVAFENCommon zenvafenCommon = new jaltaRen.Server.Registry.V46110ZENVAFENCommon();
                // Trailing backslashes and spaces are removed so GetRootDataDir can append a
                // backslash and the folder name without doubling the separator.
                installDir = zenvafenCommon.InstallDir.TrimEnd('\\', ' ');
            }
            else
            {
                // On a client the data lives under local application data, which is the path
                // CleanUpDataFiles checks before deleting.
                installDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }

            return installDir;
        }

        #endregion

        #region Class methods

        #region Class Public Properties


        // standard methods
        public string FileName
        {
            get	{ return m_Filename; }
        }

        public bool IsOpen
        {
            get { return m_RawDataFileReader != null; }
        }

        public long RecordsRead
        {
            get { return m_RecordsRead; }
        }

        public long TotalRecords
        {
            get
            {
                // Counts lines by opening a second reader on FileName and reading it to the end,
                // so the open reader's position and lookahead are untouched; a closed file counts
                // as zero.
                if (!IsOpen)
                {
                    return 0;
                }

                long totalRecords = 0;
                // OpenStreamReader also rewrites m_Filename with whichever source it resolves, or
                // with an empty string if it resolves none.
                StreamReader myReader = OpenStreamReader(m_Filename);

                if (myReader != null)
                {
                    while (myReader.ReadLine() != null)
                    {
                        totalRecords = totalRecords + 1;
                    }

                    myReader.Close();
                }

                return totalRecords;
            }
        }


        // due to the compression of files, we will keep track of whether or not the class
        // instance is set to a folder where the data file has been downloaded.

        // if it has been downloaded, then it is our job to be sure the file is removed.
        public bool IsDownloaded
        {
            set
            {
                // Setting true makes the next Close or Dispose delete m_DownloadedFile when the
                // delete flag is set.
                m_bDownloaded = value;

            }
            get { return m_bDownloaded; }
        }

        public bool IsCurrentDay
        {
            get
            {
                // Compares calendar dates only, so any time on today's date counts; Compress uses
                // this to keep today's text file.
                return Day.Date == DateTime.Now.Date;
            }
        }

        public bool IsPreviousDay
        {
            get
            {
                // True when Day falls on yesterday's calendar date.
                return Day.Date == DateTime.Now.Date.Subtract(new TimeSpan(1, 0, 0, 0));
            }
        }

        public StreamTypes StreamType { get { return m_streamType; } }
        public DateTime Day { get { return m_day; } }
        public string MediaID { get { return m_mediaID; } }

        public ConversationEvent LastReadConversationEvent
        {
            get { return m_LastReadConversationEvent; }
            set { m_LastReadConversationEvent = value; }
        }

        /// <summary>
        /// Set only by the filename constructor; null for the other constructors.
        /// </summary>
        public string ShortFileName { get { return m_shortFileName; } }


        #endregion

        #region Class Constructors and Destructors

        public RawDataFile()
        {
            m_Disposed = false;
            Init();
        }

        /// <summary>
        /// Takes media ID, stream type, day and short name from the path itself; a path that does
        /// not fit the Node_ folder and prefix-plus-date layout throws from parseFileName.
        /// </summary>
        public RawDataFile(string filename)
        {
            m_Disposed = false;
            Init();
            m_Filename = filename;
            parseFileName(filename);
            
        }

        public RawDataFile(string mediaID, StreamTypes streamType, DateTime day)
        {
            m_Disposed = false;
            Init();

            m_mediaID = mediaID;
            m_streamType = streamType;
            m_day = day;

            // For a type with no prefix letter the name is built with '?', so it will not match a
            // file.
            char prefix = GetFilePrefixByStreamType(m_streamType);
            // GetFullFileName prefers an existing .txt, then an existing .zip, and returns an
            // empty string when neither exists, so FileName can be empty here.
            m_Filename = GetFullFileName(m_mediaID, m_day, prefix);
        }
        #endregion

        #region Class Public Methods

        public bool Open(string filename)
		{
			// Closing first deletes any earlier downloaded zip and resets the lookahead and record
			// count before the new file is read.
			Close();
			m_RawDataFileReader = OpenStreamReader(filename);
			return m_RawDataFileReader != null;
		}

        public virtual bool Open()
        {
            // Uses the fields kept from construction or from the last successful Open.
            return Open(m_mediaID, m_streamType, m_day);
        }

        public bool Open(string mediaID, StreamTypes streamType, DateTime day)
        {
            // Close must run before the download: its Init clears m_bDownloaded and
            // m_DownloadedFile, so calling it afterwards would lose track of the new zip and it
            // would never be deleted.
            Close();

            bool bSuccess = RetrieveRawDataFile(mediaID, streamType, day);
            // Media, type and day change only when retrieval succeeds; on failure they keep their
            // earlier values and the reader stays null.
            if (bSuccess)
            {
                m_mediaID = mediaID;
                m_streamType = streamType;
                m_day = day;

                // The zip name is passed, but OpenStreamReader also derives the matching .txt and
                // may read that instead, so a local text file with no zip still opens.
                m_RawDataFileReader = OpenStreamReader(GetFullZipFileNameWithExtn(mediaID, day, GetFilePrefixByStreamType(streamType)));

                if (m_RawDataFileReader == null)
                {
                    if (streamType == StreamTypes.SMDR)
                    {
                        bool nodeExists = true;         // VWM media nodes have no such file, so no error is logged for them

                        // Matches the media ID against NodeID.ToString(), so the ID must be
                        // written exactly as that number, without padding zeros.
                        foreach (jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_NodeRow nodeRow in Devices.Global.YoursiteDS.tblEnterpriseConfig_Node.Rows)
                        {

                            if (mediaID.Equals(nodeRow.NodeID.ToString()) && MediaTypeHelper.IsVWMMedia((NodeTypes)nodeRow.NodeType))
                            {
                                nodeExists = false;
                                break;
                            }
                        }

                        // not a VWM media node, so the error is real
                        if (nodeExists)
                        {
                            Logger.Log(Level.Error, "Couldn't open {0} file for media: {1}, day: {2}", streamType.ToString(), mediaID, day);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Error, "Couldn't open {0} file for media: {1}, day: {2}", streamType.ToString(), mediaID, day);
                    }
                }
            }
            
            // False when retrieval failed or when neither the zip entry nor the text file could be
            // opened.
            return m_RawDataFileReader != null;
		}

        public void Close()
        {
            if (m_RawDataFileReader != null)
            {
                m_RawDataFileReader.Close();
            }

            // Deletes the downloaded zip, if there is one and the delete flag is set, before Init
            // clears its path.
            RemoveRawDataFile();

            // Resets reader, lookahead, count and file names but keeps media, stream type and day.
            Init();
        }

        /// <summary>
        /// Reads at most one line ahead, so repeated calls return the same line without moving on.
        /// Returns false when no file is open or at end of file, where record is set to null.
        /// </summary>
        public bool Peak(ref string record)
        {
            if (m_RawDataFileReader == null)
            {
                return false;
            }

            if (m_PeakRecord == null)
            {
                m_PeakRecord = m_RawDataFileReader.ReadLine();
            }

            record = m_PeakRecord;

            return m_PeakRecord != null;
        }

        /// <summary>
        /// Returns what Peak returns, then empties the lookahead so the next call reads a new line.
        /// For example Peak, Peak, Pop all yield the first line and leave RecordsRead at 1.
        /// </summary>
        public bool Pop(ref string record)
        {
            bool bSuccessful = Peak(ref record);
            if (bSuccessful)
            {
                m_PeakRecord = null;
                m_RecordsRead++;
            }

            return bSuccessful;
        }

        /// <summary>
        /// Fills up to length lines into a new array of that size. When the lines run out, length
        /// is cut to the count read while the array keeps its size, so slots from the new length
        /// onward hold null. With length 10 and 3 lines left, length becomes 3 and true is
        /// returned; with none left, length becomes 0 and false is returned.
        /// </summary>
        public bool ReadManyLines(out string[] records, ref int length)
        {
            records = new string[length];

            int i = 0;
            for (; i < length; ++i)
            {
                if (!Pop(ref records[i]))
                {
                    length = i;          // found an error = end of read
                    break;
                }
            }

            return i > 0;
        }


        // compress the data file for the day
        public string Compress()
        {
            return Compress(false);
        }

        public string Compress(bool deleteRawFileAfterCompression)
        {
            // Sets SharpZipLib's process-wide default code page, which applies to every zip read
            // or written afterwards in the process.
            ICSharpCode.SharpZipLib.Zip.ZipConstants.DefaultCodePage = 850;

            // get data file names and locations
            char prefix = GetFilePrefixByStreamType(m_streamType);
            string regFullFilename = GetFullFileNameWithExtn(m_mediaID, m_day, prefix);
            // Only the zip path is lower-cased; the raw path keeps its case.
            string zipFullFilename = GetFullZipFileNameWithExtn(m_mediaID, m_day, prefix).ToLower();

            bool bDoCompression = false;

            // If neither file exists this throws. A text file alone means compress. A zip alone
            // means nothing to do, and its path is returned. If both exist, the zip is checked
            // against the text file below.
            if (!File.Exists(regFullFilename))
            {
                if (!File.Exists(zipFullFilename))
                {
                    throw (new FileNotFoundException("Neither raw or compressed data file was found", zipFullFilename));
                }
            }
            else if (!File.Exists(zipFullFilename))
            {
                // only raw data file found. Do compression
                bDoCompression = true;
            }
            else
            {
                // both files found. Rewrite the zip file if it does not match the raw file.
                FileInfo fileInf = null;
                ZipFile zipFile = null;
                ZipEntry entry = null;

                try
                {
                    fileInf = new FileInfo(regFullFilename);
                    zipFile = new ZipFile(zipFullFilename);

                    if (!zipFile.TestArchive(true))
                    {
                        throw (new Exception("Bad zip file. TestArchive() failed."));
                    }

                    // Looks up the entry by the text file's bare name, the same name used when
                    // writing. The zip is rebuilt if the entry is missing or its size differs from
                    // the text file, for example because records were appended since the last
                    // compress.
                    entry = zipFile.GetEntry(fileInf.Name);
                    if (entry != null)
                    {
                        if (fileInf.Length != entry.Size)
                        {
                            bDoCompression = true;
                        }
                    }
                    else
                    {
                        // zip file exists - but there is no entry of the raw file
                        bDoCompression = true;
                    }
                }
                catch (ZipException e)
                {
                    // A ZipException is logged and the zip is rebuilt from the raw file. Other
                    // exceptions, including the failed TestArchive, propagate.
                    Logger.Log(Level.Error, "Failed to load zipped file {0} {1}", regFullFilename, e);
                    bDoCompression = true;
                }
                finally
                {
                    fileInf = null;

                    if (zipFile != null)
                    {
                        zipFile.Close();
                        zipFile = null;
                    }
                }
            }

            if (bDoCompression)
            {
                // The whole text file is read into one buffer and written as a single entry;
                // FileShare.ReadWrite lets it be read while another writer still holds it open.
                FileInfo fileInf = new FileInfo(regFullFilename);

                ZipOutputStream zipOutStream = null;
                System.IO.FileStream fileStream = null;

                try
                {
                    zipOutStream = new ZipOutputStream(
                        File.Create(zipFullFilename));

                    zipOutStream.SetLevel(5);      // 0 - store only to 9 - means best compression

                    // Open the file as a stream
                    fileStream = new System.IO.FileStream(fileInf.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    byte[] fileBytes = new byte[fileStream.Length];

                    // Read the file's contents into the buffer
                    fileStream.Read(fileBytes, 0, fileBytes.Length);

                    // The entry is named after the text file, which is the name the check above
                    // and SmartOpenZipFile look up.
                    ZipEntry entry = new ZipEntry(fileInf.Name);
                    zipOutStream.PutNextEntry(entry);
                    zipOutStream.Write(fileBytes, 0, fileBytes.Length);
                }
                catch (Exception e)
                {
                    throw;
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }
                    if (zipOutStream != null)
                    {
                        // Finish writes the archive directory before the stream is closed.
                        zipOutStream.Finish();
                        zipOutStream.Close();
                        zipOutStream = null;
                    }
                }

                // <zip file final steps>
                ZipFile zipFile = null;

                bool bZipValid = false;

                try
                {
                    // Reopens the new archive to test it. If the test fails or opening throws,
                    // bZipValid stays false, the finally block deletes the zip, and the exception
                    // reaches the caller.
                    zipFile = new ZipFile(zipFullFilename);
                    
                    bZipValid = zipFile.TestArchive(true);

                    if (!bZipValid)
                    {
                        throw (new Exception("Bad zip file. TestArchive() failed"));
                    }
                }
                finally
                {
                    fileInf = null;

                    if (zipFile != null)
                    {
                        zipFile.Close();
                        zipFile = null;
                    }

                    if (!bZipValid)
                    {
                        try
                        {
                            // Delete the zip file. we don't want leave this behind
                            File.Delete(zipFullFilename);
                        }
                        catch (Exception) { }
                    }
                }
                // </zip file final steps>
            }

            // the current day's data file cannot be deleted
            if (deleteRawFileAfterCompression && !IsCurrentDay)
            {
                try
                {
                    // make sure data is at least compressed before deleting
                    if (File.Exists(zipFullFilename))
                    {
                        // The text file is removed only if the zip is on disk; a failed delete is
                        // logged, not thrown.
                        File.Delete(regFullFilename);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "Failed to delete raw data file. After compression {0} {1}", regFullFilename, e);
                }
            }

            // The lower-cased zip path is returned whether or not a new zip was written.
            return zipFullFilename;
        }

        #endregion

        #region Class Protected and Private Methods
        
        //////// General Methods ////////

        public static string GetRootDataDir() 
        {

            // A configured DataDirectory is used as is; otherwise the install directory plus
            // "\DataDirectory". An empty install directory gives an empty result, which callers
            // treat as no directory.
            string dataDir;

            if (!string.IsNullOrEmpty(Devices.Global.DataDirectory))
            {
                dataDir = jaltaRen.BAL.DataAnalysis.Devices.Global.DataDirectory;
            }
            else
            {
                dataDir = GetInstallDir();

                if (dataDir.Length > 0)
                {
                    dataDir += "\\" + c_DATADIRECTORY;
                }
            }

            return dataDir;
        }
        
        /// <summary>
        /// Only drops the reader reference without closing it, so callers close it first; media,
        /// stream type, day and the disposed flag are untouched.
        /// </summary>
        protected void Init()
        {
            m_Filename = string.Empty;
            m_DownloadedFile = string.Empty;
            m_RawDataFileReader = null;
            m_PeakRecord = null;
            m_RecordsRead = 0;
            m_bDownloaded = false;
        }

        protected virtual void CleanUp()
        {
            RemoveRawDataFile();
        }


        // create the data dir
        protected string GetCreateRootDataDir()
        {
            // Creates the root directory if it is missing; returns empty when no root is known.
            string dataDir = GetRootDataDir();

            if (dataDir.Length > 0)
            {
                if (!Directory.Exists(dataDir))
                {
                    Directory.CreateDirectory(dataDir);
                }
            }

            return dataDir;
        }

        /// <summary>
        /// Throws if the media ID is not an integer. For example "7" gives Node_07, "150" gives
        /// Node_0150 and "2211" gives Node_2211; an ID longer than four digits is used unpadded.
        /// </summary>
        public static string GetDataDir(string mediaID)
        {
            string dataDir = GetRootDataDir();
            
            if (dataDir.Length > 0)
            {
                // the node dir is named 'Node_###'
                // nodes below 100 are padded to 2 digits, all others to 4 digits

                if (Int32.Parse(mediaID) < 100)
                {
                    dataDir += "\\" + c_NODEDIRPREFIX + mediaID.PadLeft(2, '0');
                }
                else
                {
                    dataDir += "\\" + c_NODEDIRPREFIX + mediaID.PadLeft(4, '0');
                }

            }

            return dataDir;
        }

        /// <summary>
        /// An empty result means no root directory; RetrieveRawDataFile treats that as failure.
        /// </summary>
        protected string GetCreateDataDir(string mediaID)
        {
            string dataDir = GetDataDir(mediaID);

            if (dataDir.Length > 0)
            {
                // create the node directory if it does not exist
                if (!Directory.Exists(dataDir))
                {
                    Directory.CreateDirectory(dataDir);
                }
            }

            return dataDir;
        }

        /// <summary>
        /// An unknown type logs an error and returns '?', which gives file names that match
        /// nothing.
        /// </summary>
        protected char GetFilePrefixByStreamType(StreamTypes type)
        {
            char preFix = '?';
            if (StreamTypes.ACD == type)
            {
                preFix = c_ACD_FILEPREFIX;
            }
            else if (StreamTypes.SMDR == type)
            {
                preFix = c_SMDR_FILEPREFIX;
            }
            else if (StreamTypes.Traffic == type)
            {
                preFix = c_TRAFFIC_FILEPREFIX;
            }
            else if (StreamTypes.ConversationEvent == type)
            {
                preFix = c_CONVERSATION_EVENT_FILEPREFIX;
            }
            else
            {
                Logger.Log(Level.Error, "Invalid stream type: {0}", type.ToString());
            }

            return preFix;
        }

        protected string GetFileName(DateTime date, char filePrefix)
        {
            // The prefix letter followed by the year, two-digit month and two-digit day, so an
            // SMDR file reads 's' plus yyyyMMdd, the eight digits parseFileName reads back.
            return string.Format("{0}{1}{2}{3}", filePrefix, date.Year, date.Month.ToString("00"), date.Day.ToString("00"));
        }

        protected string GetFileNameWithExtn(DateTime date, char filePrefix)
        {
            return GetFileName(date, filePrefix) + ".txt";
        }

        protected string GetZipFileNameWithExtn(DateTime date, char filePrefix)
        {
            return GetFileName(date, filePrefix) + ".zip";
        }

        /// <summary>
        /// Full path is the node folder from GetDataDir, a backslash and the file name; with no
        /// root directory it begins with a bare backslash.
        /// </summary>
        protected string GetFullFileNameWithExtn(string mediaServer, DateTime date, char filePrefix)
        {
            return GetDataDir(mediaServer) + "\\" + GetFileNameWithExtn(date, filePrefix);
        }

        protected string GetFullZipFileNameWithExtn(string mediaServer, DateTime date, char filePrefix)
        {
            return GetDataDir(mediaServer) + "\\" + GetZipFileNameWithExtn(date, filePrefix);
        }

        /// <summary>
        /// Prefers the text file when both exist; returns an empty string when neither exists.
        /// </summary>
        protected string GetFullFileName(string mediaServer, DateTime date, char filePrefix)
        {
            string fullFileName = string.Empty;

            string regularFilename = GetFullFileNameWithExtn(mediaServer, date, filePrefix);
            if (File.Exists(regularFilename))
            {
                fullFileName = regularFilename;
            }
            else
            {
                string zipFilename = GetFullZipFileNameWithExtn(mediaServer, date, filePrefix);
                if (File.Exists(zipFilename))
                {
                    fullFileName = zipFilename;
                }
            }

            return fullFileName;
        }

        /// <summary>
        /// On the server or in test mode it returns true at once, since the files are already
        /// local. On a client it needs a logged-in session, asks the reporting data service for one
        /// media and one day, and writes the single returned attachment as the node's zip,
        /// overwriting any zip of that name. Failures after login are logged and return false, but
        /// an error in the server check is rethrown.
        /// </summary>
        protected bool RetrieveRawDataFile(string mediaID, StreamTypes streamType, DateTime day)
        {
            //if running on the server, the data file is already available
            m_DownloadedFile = string.Empty;
            // Reset before any return, so a failed call leaves nothing marked for deletion.
            m_bDownloaded = false;


            try
            {
                if (jaltaRen.BAL.Settings.Common.IsServer || Devices.Global.IsTestMode)
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, "Application resides on server. No need to download data file [Media: {0}; Day: {1}]", mediaID, day);
                    
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error verifying if application resides on the server: {0} {1}", ex.Message, ex.StackTrace);
                throw ex;
            }


            // A client that is not logged in gets false without any request being sent.
            if (!jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.IsLoggedIn)
            {
                Logger.Log(Level.Warning, "Not Logged into ESClient, no data downloaded for this day: [Media:{0}; Day{1}]", mediaID, day);
                
                return false;
            }




            System.IO.FileStream myStream = null;
            bool bSuccess = false;
            try
            {
                jaltaRen.Configuration.EnterpriseServices.Client.Reporting.DataService measurementDS = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateDataService();

                jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesRequest rawDataFilesReq = new jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesRequest();


                // Convert.ToInt32 throws for a non-numeric media ID, which the catch below logs
                // and turns into false.
                jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.SummarizeMedia summarizeMedia = new jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.SummarizeMedia(Guid.Empty, Convert.ToInt32(mediaID), string.Empty);
                rawDataFilesReq.Medias = new jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.SummarizeMedia[] { summarizeMedia };


                // Stream Type
                if (streamType == StreamTypes.ACD)
                {
                    rawDataFilesReq.StreamTypes = new jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.StreamTypes[] { jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.StreamTypes.ACD };
                }
                else if (streamType == StreamTypes.SMDR)
                {
                    rawDataFilesReq.StreamTypes = new jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.StreamTypes[] { jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.StreamTypes.SMDR };
                }
                else if (streamType == StreamTypes.ConversationEvent)
                {
                    rawDataFilesReq.StreamTypes = new jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.StreamTypes[] { jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.StreamTypes.ConversationEvent };
                }
                else
                {
                    // Traffic has no service stream type here, so it is refused; the finally block
                    // still runs.
                    Logger.Log(Level.Error, "Invalid stream type for this day: [Media:{0}; Day{1}]", mediaID, day);
                    return false;
                }




                // Date
                rawDataFilesReq.Dates = new DateTime[] { day };

                jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages.GetRawDataFilesResponse rawDataFilesResp = measurementDS.GetRawDataFiles(rawDataFilesReq);

                // Any exception from the request or from this check lands in the catch below and
                // becomes false.
                rawDataFilesResp.CheckErrorsAndThrow();



                // Data was found
                if (rawDataFilesResp.HasData)
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, "Successfully retrieved data from the web service for this day: [Media:{0}; Day{1}]", mediaID, day);
                    }
                }
                else
                {
                    Logger.Log(Level.Warning, "There is no data for this day: [Media:{0}; Day{1}]", mediaID, day);
                    return false;
                }


                // Only one attachemnt should have been sent
                if (rawDataFilesResp.RawDataFiles.Count == 1)
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, "One attachment downloaded successfully from web service: [Media:{0}; Day{1}]", mediaID, day);
                    }

                }
                else
                {
                    // Zero attachments also end here and return false.
                    Logger.Log(Level.Error, "Error multiple attachments downloaded from webservice: [{0}] - [Media:{1}; Day{2}]", rawDataFilesResp.RawDataFiles.Count, mediaID, day);
                    return false;
                }

                // save attachment to file
                if (string.IsNullOrEmpty(GetCreateDataDir(mediaID)))
                {
                    Logger.Log(Level.Error, "Unable to find or create data directory: [Media:{0}; Day{1}]", mediaID, day);
                    return false;
                }

                // The path is recorded before the file is created, but m_bDownloaded is set only
                // after the write, so RemoveRawDataFile deletes the file only once the write has
                // completed.
                m_DownloadedFile = GetFullZipFileNameWithExtn(mediaID, day, GetFilePrefixByStreamType(streamType));
                myStream = File.Create(m_DownloadedFile);
                myStream.Write(rawDataFilesResp.RawDataFiles[0].CompressedData, 0, rawDataFilesResp.RawDataFiles[0].CompressedData.Length);

                m_bDownloaded = true;

                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, "Successfully downloaded data file: [{0}]", m_DownloadedFile);
                }

                bSuccess = true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
            finally
            {
                if (myStream != null)
                {
                    myStream.Close();
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Clears m_bDownloaded before deleting, so a second call does nothing; the file is deleted
        /// only when the static delete flag is true. Errors are logged and rethrown, so Close and
        /// Dispose can throw.
        /// </summary>
        protected void RemoveRawDataFile()
        {
            try
            {
                if (m_bDownloaded)
                {
                    m_bDownloaded = false;

                    if (DeleteDownloadedFilesUponExit)
                    {
                        if (File.Exists(m_DownloadedFile))
                        {
                            File.Delete(m_DownloadedFile);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// True only for an existing file whose text after the last dot is "zip" in any case;
        /// "day.ZIP" counts, and a missing file never does.
        /// </summary>
        public bool IsFileCompressed(string fileName)
        {
            if (File.Exists(fileName))
            {
                string[] partitions = fileName.Split('.');
                if (partitions.Length > 1)
                {
                    return string.Compare(partitions[partitions.Length - 1], "zip", true) == 0;
                }

            }

            return false;
        }

        /// <summary>
        /// Trims spaces and trailing backslashes, then goes by the last three characters. A .zip
        /// name gives its .txt sibling; a .txt or .tmp name gives its .zip sibling while
        /// regFullFilename keeps the original. regFilename is the part after the last backslash, or
        /// empty when there is none. Names of four characters or fewer, and other endings, log a
        /// warning and return false with the outputs unchanged.
        /// </summary>
        protected bool GetFilenames(string filename, ref string zipFullFilename, ref string regFullFilename, ref string regFilename)
        {
            bool success = false;

            filename =	filename.Trim().TrimEnd('\\');

            if (filename.Length > 4) 
            {
                // For example ...\Node_07\a<yyyyMMdd>.zip gives regFullFilename
                // ...\Node_07\a<yyyyMMdd>.txt and regFilename a<yyyyMMdd>.txt.
                if (string.Compare("zip", 0, filename, filename.Length - 3, 3, true) == 0) 
                {
		            zipFullFilename = filename;
		            regFullFilename = filename.Remove(filename.Length - 3, 3) + "txt";

		            int lastSlash = regFullFilename.LastIndexOf('\\');
		            if (lastSlash >= 0) 
                    {
			            if ((lastSlash = lastSlash + 1) < regFullFilename.Length) 
                        {
			                regFilename = regFullFilename.Substring(lastSlash);
			            } 
                        else 
                        {
			                regFilename = string.Empty;
			            }
		            } 
                    else 
                    {
			            regFilename = string.Empty;
		            }

		            success = true;
	            } 
                else if (string.Compare("txt", 0, filename, filename.Length - 3, 3, true) == 0) 
                {
		            zipFullFilename = filename.Remove(filename.Length - 3, 3) + "zip";
		            regFullFilename = filename;
		
		            int lastSlash = regFullFilename.LastIndexOf('\\');
		            if (lastSlash >= 0) 
                    {
			            if ((lastSlash = lastSlash + 1) < regFullFilename.Length) 
                        {
			                regFilename = regFullFilename.Substring(lastSlash);
			            } 
                        else 
                        {
			                regFilename = string.Empty;
			            }
		            } 
                    else 
                    {
			            regFilename = string.Empty;
		            }

		            success = true;
	            } 
                else if (string.Compare("tmp", 0, filename, filename.Length - 3, 3, true) == 0) 
                {
		            zipFullFilename = filename.Remove(filename.Length - 3, 3) + "zip";
		            regFullFilename = filename;
		
		            int lastSlash = regFullFilename.LastIndexOf('\\');
		            if (lastSlash >= 0) 
                    {
			            if ((lastSlash = lastSlash + 1) < regFullFilename.Length) 
                        {
			                regFilename = regFullFilename.Substring(lastSlash);
			            } 
                        else 
                        {
			                regFilename = string.Empty;
			            }
		            } 
                    else 
                    {
			            regFilename = string.Empty;
		            }

		            success = true;
	            }
                else
		        {
		            Logger.Log(Level.Warning, "Invalid file name extension: {0}", filename);
		        }
            }
	        else
	        {
	            Logger.Log(Level.Warning, "GetFilenames() - Invalid file name: {0}", filename);
	        }

            return success;
        }

        protected AbstractFile OpenZipFile(string zipFilename)
        {
            // An empty entry name selects the first entry in the archive.
            return OpenZipFile(zipFilename, "");
        }

        /// <summary>
        /// Returns null when the file is missing or not named .zip, or when no entry matches; entry
        /// names are compared without regard to case.
        /// </summary>
        protected AbstractFile OpenZipFile(string zipFilename, string filename) 
        {
	        AbstractFile zipedFile = null;

	        if (IsFileCompressed(zipFilename))
	        {
	            Xceed.Zip.Licenser.LicenseKey = c_ZIP_LICENSE_KEY;

	            Xceed.Zip.ZipArchive zipFile = new Xceed.Zip.ZipArchive(new DiskFile(zipFilename));
	
	            foreach (AbstractFile file in zipFile.GetFiles(false, null))
	            {
		            if ((0 >= filename.Length) || (0 == string.Compare(file.Name, filename, true)))
		            {
		                zipedFile = file;
		                break;
		            }
	            }
	
	        }

	        return zipedFile;
        }

        /// <summary>
        /// Chooses between a zip entry and the text file beside it. The entry is kept when there is
        /// no text file, when the text file is smaller, or when both are the same size and the text
        /// file is not newer. It is dropped, so the caller reads the text file, when the text file
        /// is larger, or the same size but written later. For example a 1200-byte text file and a
        /// 1000-byte entry gives null.
        /// </summary>
        protected AbstractFile SmartOpenZipFile(string zipFullFilename, string regFullFilename, string regFilename) 
        {
	        AbstractFile file = OpenZipFile(zipFullFilename, regFilename);
	        if ((file != null) && File.Exists(regFullFilename))
	        {
		        FileInfo info = new FileInfo(regFullFilename);
		
		        if (info.Length != file.Size)
		        {
		            if (info.Length > file.Size)
		            {
		                file = null;
		            }
		        }
		        else if (info.LastWriteTime > file.LastWriteDateTime)
		        {
		            file = null;
		        }
	        }

	        return file;
        }

        /// <summary>
        /// Clears m_Filename, then reads the zip entry if SmartOpenZipFile keeps it, or else the
        /// text file if it exists, both as ASCII. m_Filename ends up naming the source actually
        /// opened; when nothing opens it stays empty and null is returned.
        /// </summary>
        protected StreamReader OpenStreamReader(string filename)
        {
	        m_Filename = string.Empty;
	
	        StreamReader streamReader = null;

            string zipFullFilename = string.Empty;
            string regFullFilename = string.Empty;
            string regFilename = string.Empty;
	
	        if (GetFilenames(filename, ref zipFullFilename, ref regFullFilename, ref regFilename))
	        {
	            AbstractFile zipFile = SmartOpenZipFile(zipFullFilename, regFullFilename, regFilename);

	            if (zipFile != null)
		        {
		            streamReader = new StreamReader(zipFile.OpenRead(), System.Text.Encoding.ASCII);
		            if (streamReader != null) 
		            {
		                m_Filename = zipFullFilename;
		            }
		        }
		        else if (File.Exists(regFullFilename))
		        {
		            // FileShare.ReadWrite lets the text file be read while another process is
		            // still writing to it.
		            streamReader = new StreamReader(new System.IO.FileStream(regFullFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), System.Text.Encoding.ASCII);
		            if (streamReader != null) 
		            {
		                m_Filename = regFullFilename;
		            }
		        }
	        }

	        return streamReader;
        }

        #endregion

        #region Class Private Properties Methods

        private string m_shortFileName;
        /// <summary>
        /// Expects a path with a Node_ folder holding a file named by prefix letter and yyyyMMdd
        /// date. Leading zeros of the media ID are stripped, an unknown prefix leaves the stream
        /// type as it was, and any parse failure is rethrown to the constructor.
        /// </summary>
        private void parseFileName(string fileName)
        {
            //String = "\\Node_2211\\t20050122.zip";
            try
            {
                // Searches the original path for Node_ case-sensitively; a path without it makes
                // Substring throw.
                string tmp = fileName.Substring(fileName.IndexOf(c_NODEDIRPREFIX)).ToLower();
                // The length comes from the original path but applies to tmp, which is its tail
                // starting at Node_. For \Node_2211\t<yyyyMMdd>.zip, Node_ is at 1 and the last
                // backslash at 10, so the length is 10-1-5 = 4, giving "2211".
                m_mediaID = tmp.Substring(c_NODEDIRPREFIX.Length, fileName.LastIndexOf('\\') - fileName.IndexOf(c_NODEDIRPREFIX) - c_NODEDIRPREFIX.Length);
                m_mediaID = m_mediaID.TrimStart('0');

                // The stream name is whatever follows the first backslash after the node folder
                // name.
                string sStreamName = tmp.Substring(tmp.IndexOf("\\") + 1).ToLower();

                if (sStreamName.StartsWith(c_ACD_FILEPREFIX.ToString().ToLower()))
                {
                    m_streamType = StreamTypes.ACD;
                }
                else if (sStreamName.StartsWith(c_SMDR_FILEPREFIX.ToString().ToLower()))
                {
                    m_streamType = StreamTypes.SMDR;
                }
                else if (sStreamName.StartsWith(c_TRAFFIC_FILEPREFIX.ToString().ToLower()))
                {
                    m_streamType = StreamTypes.Traffic;
                }
                else if (sStreamName.StartsWith(c_CONVERSATION_EVENT_FILEPREFIX.ToString().ToLower()))
                {
                    m_streamType = StreamTypes.ConversationEvent;
                }

                // The 8 characters after the prefix letter must be the date in yyyyMMdd.
                string sDate = sStreamName.Substring(1, 8);
                m_day = DateTime.ParseExact(sDate, "yyyyMMdd", null);

                m_shortFileName = getFileShortName(fileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the part after the last directory separator, through FileInfo.Name.
        /// </summary>
        private string getFileShortName(string fileFullName)
        {
            FileInfo mFi = new FileInfo(fileFullName);
            return mFi.Name;
        }


        #endregion

        #region IDisposable membersset

        /// <summary>
        /// Closes the reader and calls the virtual CleanUp, which deletes a downloaded zip when the
        /// delete flag is set; it runs only once and does not reset names or counts.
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
                CleanUp();
                m_Disposed = true;
            }            
        }

        #endregion

        #endregion


    }
}
