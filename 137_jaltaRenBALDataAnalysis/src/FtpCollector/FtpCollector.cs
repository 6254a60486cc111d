/*
 * Pulls SMDR and traffic text files from FTP servers into local folders and reports progress
 * through events. FtpCollector hands media ids to its NodeMgr and then asks it for a date range.
 * FtpClient, created with a BaseFTPStream, lists a remote folder and picks files by dates that
 * FilenameParser reads from their names. It then receives each file and calls the stream's
 * OnFileTransferred with the local copy. Each transfer batch raises the collector's events in a
 * fixed order: one begin event with the file count, one file event per received file, then one end
 * event. Traffic files are deleted from the server after receipt, while files taken by
 * ReceiveFilesOlderThan are left in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Diagnostics;
using Xceed.Ftp;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.FtpCollector.FtpStreams;


using jaltaRen.BAL.DataAnalysis;

namespace jaltaRen.BAL.DataAnalysis.FtpCollector
{
    //-------------------------------------------------------------------------
	/// <summary>
	/// A class that implements an SMDR collector using FTP as a transport mechanism.
	/// </summary>
	//-------------------------------------------------------------------------
    public class FtpCollector : IDisposable
    {
        /// <summary>
        /// The media are loaded into the node manager before it is asked for the date range. Both
        /// calls go to the same NodeMgr instance that the constructor created.
        /// </summary>
        public void GetData(Guid[] medias, DateTime startDay, DateTime endDay)
        {
            m_nodeMgr.Load(medias);
            m_nodeMgr.GetData(startDay, endDay);
        }

        public FtpCollector(ObjectLinkerMgr objectLinker)
        {            
            // Passing this collector lets the node manager hold a reference back to it.
            m_nodeMgr = new NodeMgr(objectLinker, this);            
        }

        public delegate void BeginTransfer(object server, BeginTransferEventArgs args);

        public event BeginTransfer OnBeginTransfer;

        /// <summary>
        /// Raised once before a batch with the number of files picked for it. Files later skipped
        /// still count in this total, so handlers may see fewer file events than announced.
        /// </summary>
        internal void FireBeginTransferEvent(int total)
        {
            if (OnBeginTransfer != null)
            {
                OnBeginTransfer(this, new BeginTransferEventArgs(total));
            }
        }

        public delegate void TransferFile(object server, FileEventArgs args);

        public event TransferFile OnFileTransferred;

        /// <summary>
        /// index is the 1-based running count of files actually received in the current batch, so
        /// its last value equals the number received.
        /// </summary>
        internal void FireTransferFileEvent(string filename, int index)
        {
            if (OnFileTransferred != null)
            {
                OnFileTransferred(this, new FileEventArgs(filename, index));
            }
        }

        public delegate void EndTransfer(object server, EventArgs args);

        public event EndTransfer OnEndTransfer;

        /// <summary>
        /// Closes a batch opened by FireBeginTransferEvent and is raised even when the batch was
        /// empty.
        /// </summary>
        internal void FireEndTransferEvent()
        {
            if (OnEndTransfer != null)
            {
                OnEndTransfer(this, new EventArgs());
            }
        }

        /// <summary>
        /// Set by the first Dispose, so later calls do nothing and Cleanup runs at most once.
        /// </summary>
        protected bool m_disposed = false;

        /// <summary>
        /// Created in the constructor and disposed in Cleanup, so the collector owns its lifetime.
        /// </summary>
        internal NodeMgr m_nodeMgr = null;

        #region IDisposable Members

        /// <summary>
        /// Cleanup runs before the flag is set. If it throws, m_disposed stays false and a later
        /// Dispose tries again.
        /// </summary>
        public void Dispose()
        {
            if (!m_disposed)
            {
                Cleanup();

                GC.SuppressFinalize(this);
                
                m_disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// An override that frees more should still dispose m_nodeMgr, since nothing else here
        /// releases it.
        /// </summary>
        protected virtual void Cleanup()
        {            
            m_nodeMgr.Dispose();
        }
    }

    //----------------------------------------------------------------------
    public class BeginTransferEventArgs : EventArgs
    {
        protected int m_total;
        
        public BeginTransferEventArgs(int count)
        {
            m_total = count;
        }

        public int TotalNumberOfFiles
        {
            get { return m_total; }
        }
    }

    //----------------------------------------------------------------------
    public class FileEventArgs : EventArgs
    {
        protected int m_fileIndex;
        protected string m_fileName;
        
        public FileEventArgs(string fileName, int index)
        {
            m_fileName = fileName;
            m_fileIndex = index;
        }

        public string FileName
        {
            get { return m_fileName; }
        }

        public int FileIndex
        {
            get { return m_fileIndex; }
        }
    }

    public static class FilenameParser
    {
        // format name will be: 
        // (mediaId).(MAC).(ip:port).(FR run #).(YYYYMMDD).txt
        public static DateTime GetDateFromFilename(string filename)
        {
            //Trim off ".txt" from end of filename and walk backwards
            //Remove the run ID, if there is one.

            //Is this a run file or a traffic file?
            int numberOfDigits = 0;
            // Ends as the position of the leftmost digit in the unbroken run of digits directly
            // before the four-character extension.
            int index = 0;

            //Start at 4 to account for the 4 character extension
            for (int i = filename.Length - ".txt".Length - 1; i >= 0; --i)
            {
                if (!Char.IsDigit(filename[i]))
                {
                    break;
                }
                ++numberOfDigits;
                index = i;
            }

            // No digits directly before the extension means no date can be read.
            if (numberOfDigits == 0)
            {
                return DateTime.MinValue;
            }
            //Now index is either
            //a) the start of a traffic YYYYMMDDHHMM value
            //b) the start of the FR Run ID
            //So lets assume we are at (b), then we can get the YYYYMMDD sub-string
            //If we were at (a), then we would capture the first 14 digits of the string
            //              YYYYMMDDHHMM, and drop the seconds, which is no good.
            string part = filename.Substring(index, System.Math.Min(14, (numberOfDigits)));
            // part holds at most 14 digits. Eight digits give a date at midnight, 12 add hour and
            // minute, and 14 add seconds; a longer run is cut to its first 14. Fields not covered
            // by part stay 0, and a single leftover odd digit is ignored.
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int secs = 0;
            int minute = 0;
            // Parts shorter than 4 leave the year at 0; such parts, and digits that do not form a
            // valid date, give MinValue.
            if (part.Length >= 4)
            {
                year = int.Parse(part.Substring(0, 4));
            }
            if (part.Length >= 6)
            {
                month = int.Parse(part.Substring(4, 2));
            }
            if (part.Length >= 8)
            {
                day = int.Parse(part.Substring(6, 2));
            }
            if (part.Length >= 10)
            {
                hour = int.Parse(part.Substring(8, 2));
            }
            if (part.Length >= 12)
            {
                minute = int.Parse(part.Substring(10, 2));
            }
            if (part.Length >= 14)
            {
                secs = int.Parse(part.Substring(12, 2));
            }

            // Short-circuit order matters here: year and month are range-checked before
            // DaysInMonth, which throws for a year below 1 or a month outside 1 to 12. For
            // example, day 30 in month 2 exceeds DaysInMonth and gives MinValue.
            if (year < 1 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month) ||
                hour > 23 || minute > 59 || secs > 59)
            {
                return DateTime.MinValue;
            }

            return new DateTime(year, month, day, hour, minute, secs);
        }

        /// <summary>
        /// Expects "traffic" plus a four-digit year, a three-letter month abbreviation in any case
        /// and a two-digit day, optionally behind a backslash path, and returns that date at
        /// midnight. A bad year or day gives FormatException and an unknown month gives
        /// ArgumentException. GetRemoteTrafficDataLookup does not catch either.
        /// </summary>
        public static DateTime GetDateFromTrafficFilename(string filename)
        {
            string filenameInTrafficFormat = RemoveCharactersFromFront(filename);
            
            int y = 0; 
            // Each field is read only when the remainder reaches it. A field left at 0 makes the
            // DateTime constructor throw.
            if(filenameInTrafficFormat.Length >= 4)
            {
                if(!int.TryParse(filenameInTrafficFormat.Substring(0, 4), out y))
                {
                    throw new FormatException(string.Format("Failed to parse year of file {0}", filename));
                }
            }

            int m = 0; 
            if (filenameInTrafficFormat.Length >= 6)
            {
                // The month sits at offsets 4 to 6, right after the year, and the day follows at 7
                // and 8.
                string month = filenameInTrafficFormat.Substring(4,3);
                switch(month.ToLower())
                {
                    case "jan": m = 1; break;
                    case "feb": m = 2; break;
                    case "mar": m = 3; break;
                    case "apr": m = 4; break;
                    case "may": m = 5; break;
                    case "jun": m = 6; break;
                    case "jul": m = 7; break;
                    case "aug": m = 8; break;
                    case "sep": m = 9; break;
                    case "oct": m = 10; break;
                    case "nov": m = 11; break;
                    case "dec": m = 12; break;
                    default:
                        {
                            throw new ArgumentException(string.Format("Unable to determine month in {0}", filename));
                        }
                }
            }

            int d = 0; 
            if (filenameInTrafficFormat.Length >= 8)
            {
                string day = filenameInTrafficFormat.Substring(7, 2);
                if (!int.TryParse(day, out d))
                {
                    throw new FormatException(string.Format("Failed to parse day of file {0}", filename));
                }
            }

            return new DateTime(y,m,d);
        }

        /// <summary>
        /// The path is removed before the prefix check, so a name inside a backslash path is still
        /// accepted.
        /// </summary>
        static string RemoveCharactersFromFront(string filename)
        {
            return ChopTrafficFromFilename(StripPathFromFront(filename));
        }

        /// <summary>
        /// Returns the text after the last backslash. A name with no backslash, or whose only
        /// backslash is its first character, comes back unchanged. Forward slashes are not treated
        /// as separators.
        /// </summary>
        static string StripPathFromFront(string filename)
        {
            int lastSlashPos = filename.LastIndexOf('\\');
            if (lastSlashPos <= 0)
            {
                return filename;
            }
            return filename.Substring(lastSlashPos + 1);
        }

        static string ChopTrafficFromFilename(string filename)
        {
            if(filename == null)
            {
                throw new ArgumentNullException();
            }

            // The check ignores case, so "Traffic" and "TRAFFIC" also pass. The null culture makes
            // the comparison use the current culture.
            if(!filename.StartsWith("traffic", true, null)) //this function is neither inside a locale context or outside a locale context, therefore pass null
            {
                throw new ArgumentException(string.Format("Filename \"{0}\" does not start with \"traffic\"", filename));
            }

            // Drops exactly the seven characters of "traffic".
            return filename.Substring(7);
        }

        /// <summary>
        /// Reads hour and minute at offsets 9-10 and 11-12 of the prefix-free name, just after the
        /// year, month and day, and needs more than 13 characters. Values are not range-checked, so
        /// an hour of 25 gives a TimeSpan over a day rather than an error. A short name or
        /// non-digit text gives ArgumentException.
        /// </summary>
        public static TimeSpan GetTimeFromTrafficFilename(string filename)
        {
            string filenameInTrafficFormat = RemoveCharactersFromFront(filename);

            int hours;
            int mins;

            if(filenameInTrafficFormat.Length > 13)
            {
                if(int.TryParse(filenameInTrafficFormat.Substring(9,2), out hours) &&
                   int.TryParse(filenameInTrafficFormat.Substring(11,2), out mins))
                {
                    return new TimeSpan(0, hours, mins, 0, 0);
                }
            }

            throw new ArgumentException(string.Format("Unable to parse time from filename: {0}", filename));
        }
    }

    //-----------------------------------------------------------------------------
    internal class FtpItemInfoComparer : IComparer<FtpItemInfo>
    {
        #region IComparer<FtpItemInfo> Members

        /// <summary>
        /// Orders items by their server timestamp, earliest first; names play no part.
        /// </summary>
        public int Compare(FtpItemInfo x, FtpItemInfo y)
        {
            FtpItemInfo rh = x;
            FtpItemInfo lh = y;
            return rh.DateTime.CompareTo(lh.DateTime);
        }

        #endregion
    }

    //-----------------------------------------------------------------------------
    internal class FtpClient
    {
        /// <summary>
        /// The stream is kept so that each received file can be reported to it, and so that its
        /// ParentNode supplies the node Id and the collector for events.
        /// </summary>
        public FtpClient(BaseFTPStream ftpStream)
        {
            Licenser.LicenseKey = "<XCEED_FTP_LICENSE_KEY>";

            m_ftpClient = new Xceed.Ftp.FtpClient();            

            m_parentStream = ftpStream;            
        }
                
        public bool IsConnected
        {
            get { return m_ftpClient.Connected; }
        }

        /// <summary>
        /// Any open session is dropped first. A failure to connect or log in is logged and the
        /// connection reset, but it is not rethrown, so callers learn of it only through
        /// IsConnected or CurrentState.
        /// </summary>
        public void Connect(string host, int port, string userName, string password)
        {
            Reset();

            try
            {
                m_ftpClient.Connect(host, port);

                m_ftpClient.Login(userName, password);                 
            }
            catch (Exception exc)
            {
                Logger.Log(Level.Error, "{0} {1}", exc.Message, exc.StackTrace);                
                Reset();
            }
        }

        public void Disconnect()
        {
            Reset();
        }
        
        public FtpClientState CurrentState
        {
            get { return m_ftpClient.State; }
        }

        /// <summary>
        /// Works in the node's own subfolder under remoteDir, named Node_ plus the node Id padded
        /// to two digits, or to four when the Id is 100 or more. Id 7 gives Node_07 and Id 123
        /// gives Node_0123.
        /// </summary>
        public void ReceiveTrafficFiles(string remoteDir, string localDir, List<TrafficFileInfo> requestedDates)
        {
            //Starting SMDR-62, we place traffic and run files in their own sub-folders.    
            string remoteFolder = m_parentStream.ParentNode.Id >= 100 ? string.Format("Node_{0:0000}", m_parentStream.ParentNode.Id) : string.Format("Node_{0:00}", m_parentStream.ParentNode.Id);
            // Any failure to enter the subfolder is taken to mean it is missing, so it is created
            // and entered. The listing and the bare-name receives and deletes that follow all
            // depend on this current folder.
            try
            {
                m_ftpClient.ChangeCurrentFolder(String.Format(@"{0}\{1}", remoteDir, remoteFolder));
            }
            catch
            {
                m_ftpClient.ChangeCurrentFolder(remoteDir);
                m_ftpClient.CreateFolder(remoteFolder);
                m_ftpClient.ChangeCurrentFolder(remoteFolder);
            }

            Dictionary<DateTime, List<FtpItemInfo>> remoteLookup = GetRemoteTrafficDataLookup(requestedDates);

            ReceiveFiles(remoteDir, localDir, requestedDates, remoteLookup);
        }

        /// <summary>
        /// Creates localDir if needed, then receives the files picked by GetFilesOlderThan from
        /// remoteDir in ascending server-time order. Remote files are not deleted, so a later call
        /// fetches them again unless dateOfLastFileTransferred has moved past the date in their
        /// names.
        /// </summary>
        public void ReceiveFilesOlderThan(string remoteDir, string localDir, DateTime dateOfLastFileTransferred, DateTime endDay, TimeSpan timeZoneDiff)
        {
            if (!Directory.Exists(localDir))
            {
                Directory.CreateDirectory(localDir);
            }
                        
            List<FtpItemInfo> filesToTransfer = GetFilesOlderThan(remoteDir, dateOfLastFileTransferred, endDay, timeZoneDiff);

            string warpSourcePath, targetPath, fileName;

            long totalBytesTransfered = 0;
            int numberOfFilesTransferred = 0;
            DateTime start = DateTime.Now;

            m_parentStream.ParentNode.NodeMgr.Collector.FireBeginTransferEvent(filesToTransfer.Count); 

            foreach (FtpItemInfo item in filesToTransfer)
            {
                fileName = item.Name;
                warpSourcePath = remoteDir + @"\" + fileName;
                targetPath = localDir + @"\" + fileName;

                // Names that would resolve anywhere but directly inside localDir, such as one
                // holding ".." or a subfolder, are logged and skipped. No file event is raised for
                // them and the running index does not advance.
                if (!IsInsideFolder(localDir, targetPath))
                {
                    Logger.Log(Level.Error, "Skipping remote file {0}: it does not resolve to a location inside {1}", fileName, localDir);
                    continue;
                }

                // An exception from ReceiveFile or OnFileTransferred leaves the loop, so the end
                // event is not raised and nothing is logged.
                m_ftpClient.ReceiveFile(warpSourcePath, targetPath);
                m_parentStream.OnFileTransferred(targetPath); 
                
                m_parentStream.ParentNode.NodeMgr.Collector.FireTransferFileEvent(fileName, ++numberOfFilesTransferred);

                // The size comes from the remote listing, not from the local file.
                totalBytesTransfered += item.Size; 
            }

            m_parentStream.ParentNode.NodeMgr.Collector.FireEndTransferEvent();

            if (numberOfFilesTransferred > 0 || totalBytesTransfered > 0)
            {
                Logger.Log(Level.Debug, "Transferred a total of {0} SMDR files, total size = {1} bytes, in {2} milliseconds",
                           numberOfFilesTransferred, totalBytesTransfered,
                           (DateTime.Now - start).TotalMilliseconds);
            }
        }
                
        protected void InitFTPClient()
        {
            m_ftpClient = new Xceed.Ftp.FtpClient();
        }

        /// <summary>
        /// Both paths are made absolute. The base gets a trailing backslash so that a sibling such
        /// as data2 beside data fails the prefix test. The last test accepts only a direct child:
        /// for base data, data\a.txt passes, data\sub\a.txt fails because its parent differs, and
        /// data\..\a.txt resolves outside data and fails the prefix test.
        /// </summary>
        private static bool IsInsideFolder(string localDir, string targetPath)
        {
            string baseFull = Path.GetFullPath(localDir + @"\");
            string targetFull = Path.GetFullPath(targetPath);
            return targetFull.Length > baseFull.Length &&
                   targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(Path.GetDirectoryName(targetFull).TrimEnd('\\') + @"\", baseFull, StringComparison.OrdinalIgnoreCase);
        }
        
        /// <summary>
        /// Disconnects only when a session is open, so it can be called at any time, including
        /// before the first Connect.
        /// </summary>
        protected void Reset()
        {
            if (m_ftpClient.Connected)
            {
                m_ftpClient.Disconnect();
            }
        }

        /// <summary>
        /// Keeps files ending in .txt, in any case, whose name date from GetDateFromFilename is
        /// later than dateOfLastFileTransferred and whose server timestamp is at least 30 minutes
        /// old. Age is measured against local time shifted by timeZoneDiff, so that shift has to
        /// bring local time to the server's clock. Names with no readable date parse to MinValue
        /// and are never picked. The client's current folder is left at remoteDir.
        /// </summary>
        protected List<FtpItemInfo> GetFilesOlderThan(string remoteDir, DateTime dateOfLastFileTransferred, DateTime endDay, TimeSpan timeZoneDiff)
        {
            List<FtpItemInfo> filteredList = new List<FtpItemInfo>();

            TimeSpan MinimumFileAge = new TimeSpan(0, 30, 0);

            DateTime now = DateTime.Now + timeZoneDiff;

            m_ftpClient.ChangeCurrentFolder(remoteDir); 

            foreach (FtpItemInfo item in m_ftpClient.GetFolderContents())
            {
                if (item.Type.Equals(FtpItemType.File) && 
                    item.Name.ToLower().EndsWith(".txt") &&
                    FilenameParser.GetDateFromFilename(item.Name) > dateOfLastFileTransferred &&
                    now - item.DateTime >= MinimumFileAge)
                {
                    filteredList.Add(item);
                }
            }

            //Sort them
            filteredList.Sort(new FtpItemInfoComparer());

            return filteredList;
        }
        
        /// <summary>
        /// Groups the traffic files in the current remote folder by the date in their names, keyed
        /// at midnight, keeping only dates between the first and last requested entries inclusive.
        /// The bounds come from the first and last list items rather than a minimum and maximum, so
        /// requestedDates has to be in ascending order, and an empty list throws.
        /// </summary>
        protected Dictionary<DateTime, List<FtpItemInfo>> GetRemoteTrafficDataLookup(List<TrafficFileInfo> requestedDates)
        {
            DateTime firstDate = requestedDates[0].ReportDate;
            DateTime lastDate = requestedDates[requestedDates.Count - 1].ReportDate;

            Dictionary<DateTime, List<FtpItemInfo>> remoteLookup = new Dictionary<DateTime, List<FtpItemInfo>>();
            foreach (FtpItemInfo item in m_ftpClient.GetFolderContents())
            {
                // The prefix and extension are compared in lower case, which matches the
                // case-insensitive prefix check in FilenameParser.
                if (item.Type.Equals(FtpItemType.File) &&
                    item.Name.ToLower().StartsWith("traffic") &&
                    item.Name.ToLower().EndsWith(".txt"))
                {
                    DateTime dt = FilenameParser.GetDateFromTrafficFilename(item.Name);
                    if (dt.Date < firstDate.Date || dt.Date > lastDate.Date)
                    {
                        // Out of the requested date range, ignore it
                        continue;
                    }

                    if (!remoteLookup.ContainsKey(dt))
                    {
                        remoteLookup.Add(dt, new List<FtpItemInfo>());
                    }
                    remoteLookup[dt].Add(item);
                }
            }

            return remoteLookup;
        }

        /// <summary>
        /// Builds one queue from the requested entries in list order. An entry at exactly midnight
        /// takes every file of that day. Any other entry takes only files whose name time is
        /// strictly later than its time of day: for an entry at 14:30, a file named for 14:30 is
        /// skipped and one for 14:45 is queued. A day requested twice has its files queued twice.
        /// </summary>
        protected void ReceiveFiles(string remoteDir, string localDir, List<TrafficFileInfo> requestedDates, Dictionary<DateTime, List<FtpItemInfo>> remoteLookup)
        {
            TimeSpan zeroTimeSpan = TimeSpan.FromSeconds(0);

            Queue<FtpItemInfo> transferQueue = new Queue<FtpItemInfo>();

            foreach (TrafficFileInfo dateTime in requestedDates)
            {              
                if (dateTime.ReportDate.TimeOfDay == zeroTimeSpan)
                {                    
                    if (remoteLookup.ContainsKey(dateTime.ReportDate))
                    {
                        foreach (FtpItemInfo item in remoteLookup[dateTime.ReportDate])
                        {
                            transferQueue.Enqueue(item);
                        }
                    }
                }
                else
                {                    
                    if (remoteLookup.ContainsKey(dateTime.ReportDate.Date))
                    {
                        TimeSpan timeOfDay = dateTime.ReportDate.TimeOfDay;

                        foreach (FtpItemInfo item in remoteLookup[dateTime.ReportDate.Date])
                        {
                            // Throws ArgumentException for a name too short to hold a time, which
                            // ends the queue build before any file is received.
                            TimeSpan dt = FilenameParser.GetTimeFromTrafficFilename(item.Name);
                            if (dt > timeOfDay)
                            {
                                transferQueue.Enqueue(item);
                            }
                        }
                    }
                }
            }

            ReceiveQueuedItems(remoteDir, localDir, transferQueue);
        }

        /// <summary>
        /// Receives each file by bare name, relative to the remote folder selected in
        /// ReceiveTrafficFiles. Each file is deleted from the server right after it has been
        /// received and handed to the stream. Skipped files stay on the server.
        /// </summary>
        protected void ReceiveQueuedItems(string remoteDir, string localDir, Queue<FtpItemInfo> transferQueue)
        {                    
            long totalBytesTransfered = 0;
            int numberOfFilesTransferred = 0;
            DateTime start = DateTime.Now;

            m_parentStream.ParentNode.NodeMgr.Collector.FireBeginTransferEvent(transferQueue.Count);

            while (transferQueue.Count > 0)
            {
                FtpItemInfo item = transferQueue.Dequeue();

                string fileName = item.Name;

                string warpSourcePath = fileName;
                string targetPath = String.Format("{0}{1}{2}", localDir, @"\", fileName);

                if (!IsInsideFolder(localDir, targetPath))
                {
                    Logger.Log(Level.Error, "Skipping remote file {0}: it does not resolve to a location inside {1}", fileName, localDir);
                    continue;
                }

                m_ftpClient.ReceiveFile(warpSourcePath, targetPath);
                m_parentStream.OnFileTransferred(targetPath);

                // Deletion follows OnFileTransferred, so if the receive or that callback throws,
                // the remote file stays where it is.
                m_ftpClient.DeleteFile(warpSourcePath);

                m_parentStream.ParentNode.NodeMgr.Collector.FireTransferFileEvent(fileName, ++numberOfFilesTransferred);

                totalBytesTransfered += item.Size; 
            }

            m_parentStream.ParentNode.NodeMgr.Collector.FireEndTransferEvent();

            if (numberOfFilesTransferred > 0 || totalBytesTransfered > 0)
            {
                Logger.Log(Level.Debug, "Transferred a total of {0} Traffic files, total size = {1} bytes, in {2} milliseconds", numberOfFilesTransferred, totalBytesTransfered,
                                        (DateTime.Now - start).TotalMilliseconds);
            }
        }

        /// <summary>
        /// The stream that created this client. Its ParentNode gives the node Id for the remote
        /// folder and the collector for events.
        /// </summary>
        protected BaseFTPStream m_parentStream;

        /// <summary>
        /// Created in the constructor and reused across Connect and Disconnect calls.
        /// </summary>
        protected Xceed.Ftp.FtpClient m_ftpClient;        
    }
}
