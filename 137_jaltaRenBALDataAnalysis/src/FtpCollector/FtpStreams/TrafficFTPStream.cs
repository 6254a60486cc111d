/*
 * Downloads daily traffic reports over FTP and files each one, wrapped in interval markers, by its
 * report day. GetData truncates the range to whole days and maps local T*.txt files to days.
 * GetTrafficList then builds the download list: a whole-day entry for a day with no local file or
 * an empty file, and otherwise an entry from the last INFO trailer found. ReceiveTrafficFiles
 * connects and requests the list. OnFileTransferred reads each received file, appends a
 * "START:[..] END:[..] SIZE:[..]" trailer that ParseInfoRecord later reads back, files it and
 * deletes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.FtpCollector.FtpStreams
{
    internal struct FTPConnectionInfo
    {
        public string Host;
        public int Port;
        public string UserName;
        public string Password;
        public string RemoteDir;
        public string NetworkElementName;

        /// <summary>
        /// Empties the host, credentials and remote directory and zeroes the port.
        /// </summary>
        public void Clear()
        {
            Host = string.Empty;
            Port = 0;
            UserName = string.Empty;
            Password = string.Empty;
            RemoteDir = string.Empty;
        }
    }

    /// <summary>
    /// Stream interface for retrieving traffic data and processing it into our input streams.
    /// </summary>
    internal class TrafficFTPStream : BaseFTPStream
    {
        /// <summary>
        /// Byte position from which GetTrafficList starts scanning a local file for INFO trailers.
        /// The first line read may begin mid-line, but only lines matching the pattern count.
        /// </summary>
        private const int LAST_INFO_OFFSET = 200;

        protected static bool ParseInfoRecord(string input, out TimeSpan intervalStart, out TimeSpan intervalEnd, out int intervalSize) 
		{
            intervalStart = TimeSpan.FromTicks(0);
            intervalEnd = TimeSpan.FromTicks(0);
            intervalSize = 0;

            // SIZE must be exactly two digits, so a trailer written with size 0 for an unparsed
            // file does not match.
            Match match = Regex.Match(input, @"START:\[(?<stime>\d\d:\d\d)\] END:\[(?<etime>\d\d:\d\d)\] SIZE:\[(?<size>\d\d)\]");
            if(match.Success)
            {
                intervalStart = TimeSpan.Parse(match.Groups["stime"].Value);
                intervalEnd = TimeSpan.Parse(match.Groups["etime"].Value);
                intervalSize = int.Parse(match.Groups["size"].Value);
            }

            return match.Success;
        }

		/// <summary>
		/// Finds the first "hh:mm TO hh:mm" in a raw switch report. "08:00 TO 08:15" gives size 15.
		/// An end earlier than the start is taken to cross midnight. On no match the times stay
		/// "UNKNOWN" and the size stays 0.
		/// </summary>
		protected static bool ParseTrafficForIntervalLength(string input, out string intervalStart, out string intervalEnd, out int intervalSize)
		{
			intervalStart = "UNKNOWN";
			intervalEnd = "UNKNOWN";
			intervalSize = 0;

			Match match = Regex.Match(input, @"(?<intervalStart>\d\d:\d\d) TO (?<intervalEnd>\d\d:\d\d)", RegexOptions.Compiled);
			if(match.Success)
			{
				intervalStart = match.Groups["intervalStart"].Value;
				intervalEnd = match.Groups["intervalEnd"].Value;
				// For example, "23:45 TO 00:00" gives -1425 minutes, and adding 1440 gives 15.
				intervalSize = (int)(TimeSpan.Parse(intervalEnd) - TimeSpan.Parse(intervalStart)).TotalMinutes;
				if(intervalSize < 0)
					intervalSize += (int)TimeSpan.FromDays(1).TotalMinutes;
			}

			return match.Success;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TrafficFTPStream"/> class.
        /// </summary>
        /// <param name="connectionInfo">The FTP connection settings.</param>
        /// <param name="parent">The parent node.</param>
        /// <param name="filer">The filer.</param>
        public TrafficFTPStream(FTPConnectionInfo connectionInfo, Node parent, RecordFiler filer)
			: base(connectionInfo, parent, filer)
        {
        }

        public override void GetData(DateTime startDay, DateTime endDay)
        {
            // Time parts are dropped so that range arithmetic and dictionary lookups use
            // midnight-aligned days.
            startDay = startDay.Date;
            endDay = endDay.Date;

            Dictionary<DateTime, string> localTrafficDataLookup = GetLocalTrafficDataLookup(startDay, endDay);
            List<TrafficFileInfo> trafficList = GetTrafficList(startDay, endDay, localTrafficDataLookup);
            if(trafficList.Count > 0)
                ReceiveTrafficFiles(trafficList);
        }

		/// <summary>
		/// Called when a file is transferred.
		/// </summary>
		/// <param name="filename">The filename.</param>
		public override void OnFileTransferred(string filename)
		{
			DateTime day = FilenameParser.GetDateFromTrafficFilename(filename);
            string intervalStart, intervalEnd;
            int intervalSize;
            string trafficFileContents;

            using(StreamReader reader = new StreamReader(filename))
            {
                trafficFileContents = reader.ReadToEnd();
                // The file is still filed after a parse failure, with "UNKNOWN" times and size 0
                // in its trailer.
                if(!ParseTrafficForIntervalLength(trafficFileContents, out intervalStart, out intervalEnd, out intervalSize))
                    Logger.Log(Level.Error, "TrafficFTPStream.OnFileTransferred - Unable to find interval start/end data!");
            }

            StringBuilder sb = new StringBuilder(1000);
            sb.AppendFormat("INFO----BEGIN INTERVAL\r\n");
            sb.AppendFormat("{0}\r\n", trafficFileContents);
            sb.AppendFormat("INFO----END INTERVAL - START:[{0}] END:[{1}] SIZE:[{2}]\r\n", intervalStart, intervalEnd, intervalSize);

            m_recordFiler.File(sb.ToString(), day);

            // The reader is closed by the using block before this runs, so the delete does not hit
            // an open handle.
            File.Delete(filename);
		}

        protected Dictionary<DateTime, string> GetLocalTrafficDataLookup(DateTime startDay, DateTime endDay) 
		{
            // Ids below 100 use two digits (5 gives Node_05), and larger Ids use four (150 gives
            // Node_0150).
            string nodeDirectory = m_parentNode.Id < 100 ? string.Format(@"{0}\Node_{1}", NodeMgr.DataDirectory, m_parentNode.Id.ToString("00")) : string.Format(@"{0}\Node_{1}", NodeMgr.DataDirectory, m_parentNode.Id.ToString("0000"));
            if(Directory.Exists(nodeDirectory))
            {
                string[] trafficFileList = Directory.GetFiles(nodeDirectory, "T*.txt");
                Dictionary<DateTime, string> trafficFileDictionary = new Dictionary<DateTime, string>(trafficFileList.Length);
                // Dictionary.Add throws if two files map to the same day.
                for(int i = 0 ; i != trafficFileList.Length ; ++i)
                    trafficFileDictionary.Add(GetDayFromFile(trafficFileList[i]), trafficFileList[i]);

                return trafficFileDictionary;
            }
            else
                throw new ApplicationException("Error opening data file path!");
        }

        protected List<TrafficFileInfo> GetTrafficList(DateTime startDay, DateTime endDay, Dictionary<DateTime, string> localTrafficFiles) 
		{
            // The end day is made exclusive: Jan 1 to Jan 3 becomes Jan 1 to Jan 4, giving 3 days.
            endDay = endDay.AddDays(1);
            int totalDays = (int)(endDay - startDay).TotalDays;
            List<TrafficFileInfo> trafficList = new List<TrafficFileInfo>(totalDays);
            for(int i = 0 ; i != totalDays ; ++i)
            {
                DateTime day = startDay.AddDays(i);
                if(!localTrafficFiles.ContainsKey(day))
                {
                    //Get the whole day.
                    trafficList.Add(new TrafficFileInfo(day, 0));
                }
                else
                {
                    string fileName = localTrafficFiles[day];
                    using(StreamReader trafficFile = new StreamReader(fileName))
                    {
                        if(trafficFile.BaseStream.Length == 0)
                        {
                            trafficList.Add(new TrafficFileInfo(day, 0));
                            continue;
                        }

                        TrafficFileInfo info = new TrafficFileInfo(day, 0);

                        string infoRecord;
                        TimeSpan lastIntStart;
                        TimeSpan lastIntEnd = TimeSpan.FromTicks(0);
                        int intervalSize;

                        // A file no longer than the offset is positioned at its end, reads no
                        // lines, and keeps IntervalSize 0.
                        trafficFile.BaseStream.Position = trafficFile.BaseStream.Length > LAST_INFO_OFFSET ? LAST_INFO_OFFSET : trafficFile.BaseStream.Length;
                        while((infoRecord = trafficFile.ReadLine()) != null) 
						{
                            if(ParseInfoRecord(infoRecord, out lastIntStart, out lastIntEnd, out intervalSize)) 
							{
                                // Every matching record sets ReportDate from the day plus its
                                // start, so ReportDate ends at the last interval's start.
                                info.ReportDate = day.Add(lastIntStart);
                                info.IntervalSize = intervalSize;
                            }
                        }

                        if(info.IntervalSize == 0)
                            Logger.Log(Level.Warning, "INFO record could not be found in traffic file {0} - FTP traffic collection recently enabled?", fileName);

                        // lastIntEnd comes from the last line read, because a failed parse resets
                        // it to zero. A file with no matching trailer keeps ReportDate at 00:00
                        // against an end of zero and is left out. A last trailer of START 23:45,
                        // END 00:00 gives 23:45 against 00:00 and is added.
                        if(info.ReportDate.TimeOfDay != lastIntEnd)
                            trafficList.Add(info);
                    }
                }
            }

            return trafficList;
        }

        protected void ReceiveTrafficFiles(List<TrafficFileInfo> fileList) 
		{
            string remoteDir = @"\" + m_connectionInfo.RemoteDir;
            string localDir = NodeMgr.FtpLocalDataDirectory + @"\" + m_connectionInfo.NetworkElementName;

            // A fresh client is created per call and given this stream. If the connection fails,
            // only an error is logged and nothing is retried.
            m_ftpClient = new FtpClient(this);
            m_ftpClient.Connect(m_connectionInfo.Host, m_connectionInfo.Port, m_connectionInfo.UserName, m_connectionInfo.Password);
            if(m_ftpClient.IsConnected)
                m_ftpClient.ReceiveTrafficFiles(remoteDir, localDir, fileList);
            else
                Logger.Log(Level.Error, "Could not connect to FTP server to download traffic data.  Please verify connection settings");
        }
    }

    /// <summary>
    /// A day to fetch: ReportDate is the day alone for a whole-day entry, or the day plus the start
    /// of the last interval found locally.
    /// </summary>
    internal struct TrafficFileInfo
    {
        public DateTime ReportDate;
        public int IntervalSize;

        public TrafficFileInfo(DateTime reportDate, int intervalSize)
        {
            ReportDate = reportDate;
            IntervalSize = intervalSize;
        }
    }
}
