/*
 * Runs a timer-driven cycle that collects historical reporting data in fixed periods and can
 * upload it by FTP, leaving the data work to derived classes through CollectData and
 * SendCollectedDataToFTPServer. The constructor reads its settings from RegistryManager and forces
 * the demand interval (minutes), the non-demand interval (hours) and the collecting offset
 * (minutes) onto a quarter-hour and whole-hour grid. Start arms a one-shot timer for the first due
 * point. Each tick then aligns its time to a quarter hour and subtracts the offset to get a period
 * end, and StartCollectionProcess decides which periods are due, advances their start times and
 * calls CollectData behind a gate shared with the queue-device reload.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Data.SqlClient;
using System.Timers;
using System.Runtime.CompilerServices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WFM.Controller.Common.Types;

namespace jaltaRen.WFM.Controller.Common
{
    public abstract class HistoricalDataCollector
    {
        #region Member Variables

        /// <summary>
        /// Quarter-hour grid size in minutes. It is the smallest offset allowed, and the offset
        /// forced when demand collection is off.
        /// </summary>
        private const int TargetStatsInterval = 15; // minutes

        /// <summary>
        /// Minutes the timer fires after a period ends; it is subtracted from the tick time to
        /// recover that period end. After the constructor it is at least 15 and, with demand on, a
        /// multiple of the demand interval.
        /// </summary>
        private int m_CollectingOffset;
        private System.Timers.Timer m_TimerCollectStats;
        /// <summary>
        /// Start of the demand period still open. It is default(DateTime) when demand collection is
        /// off, and moves to each collected period end.
        /// </summary>
        private DateTime m_CollectingStartDateTime_Demand;
        /// <summary>
        /// Start of the open non-demand period, on an hour that is a multiple of the non-demand
        /// interval.
        /// </summary>
        protected DateTime m_CollectingStartDateTime_NonDemand;
        /// <summary>
        /// Demand period length in minutes. After the constructor it is 0 (off), 15, 30 or a
        /// multiple of 60.
        /// </summary>
        protected int m_CollectingInterval_Demand;
        /// <summary>
        /// Non-demand period length in hours. After the constructor it is 0 (off) or a divisor of
        /// 24.
        /// </summary>
        protected int m_CollectingInterval_NonDemand;
        /// <summary>
        /// Minutes that shift the non-demand boundaries. It is zero from the constructor; it is
        /// added to the start before the due check and subtracted from the end when the start
        /// advances.
        /// </summary>
        protected int m_CollectingInterval_NonDemandOffset;
        protected string m_ReportFolder;
        protected string m_ReportFolder_KeepLocalfiles;
        protected string m_FTPServerAddress;
        protected int m_FTPServerPort;
        protected string m_FTPServerUsername;
        protected string m_FTPServerPassword;
        protected string m_FTPServerBasePath;
        protected string m_Rennovan_Include_Multimedia_Data;
        protected FTPManager m_FTPClient;
        protected Dictionary<Guid, QueueDevice> m_QueueDevices;

        /// <summary>
        /// Before processing each chunk of Reporting Data, Collector has to wait for ES Configuration Data to be fully loaded
        /// This is handled by using this WaitHandle.
        /// </summary>
        private AutoResetEvent m_CollectorGate = new AutoResetEvent(true);

        /// <summary>
        /// Supplies the queue-device map, and its VoiceQueuesChanged event triggers a reload
        /// through the gate.
        /// </summary>
        protected YSMgr m_YSManager = new YSMgr();

        /// <summary>
        /// Holds the chosen period start until the gated CollectData call. StartCollectionProcess
        /// is synchronized, so each enqueue is matched by the very next dequeue.
        /// </summary>
        protected Queue<DateTime> m_QueuePeriodStart = new Queue<DateTime>();

        #endregion

        #region Abstract Members

        /// <summary>
        /// periodStart is the demand start when demand data is due, otherwise the non-demand start.
        /// The two flags say which kinds of data the period covers, and both can be false.
        /// </summary>
        protected abstract void CollectData(DateTime periodStart, bool isTimeToCollectDemandData, bool isTimeToCollectNonDemandData);

        /// <summary>
        /// Called after each timer tick and after Recollect, but only when an FTP server address is
        /// configured.
        /// </summary>
        protected abstract void SendCollectedDataToFTPServer();

        #endregion

        #region Properties

        public int CollectingInterval_Demand
        {
            get { return m_CollectingInterval_Demand; }
        }

        public int CollectingInterval_NonDemand
        {
            get { return m_CollectingInterval_NonDemand; }
        }

        #endregion

        #region Contructors and Destructors

        public HistoricalDataCollector()
        {
            // The devices are loaded before the handler is subscribed, so a change event is never
            // handled before the first map exists.
            m_QueueDevices = m_YSManager.GetQueueDevices();
            m_YSManager.VoiceQueuesChanged += VoiceQueueDataChanged;
            this.m_CollectingInterval_NonDemandOffset = 0;

            RegistryManager regMan = RegistryManager.GetInstance();

            this.m_CollectingOffset = regMan.CollectingOffset;
            this.m_CollectingInterval_Demand = regMan.CollectingInterval_Demand;
            this.m_CollectingInterval_NonDemand = regMan.CollectingInterval_NonDemand;
            this.m_FTPServerAddress = regMan.FTPServerAddress;
            this.m_FTPServerPort = regMan.FTPServerPort;
            this.m_FTPServerUsername = regMan.FTPServerUsername;
            this.m_FTPServerPassword = regMan.FTPServerPassword;
            this.m_FTPServerBasePath = regMan.FTPServerBasePath;
            this.m_Rennovan_Include_Multimedia_Data = regMan.Rennovan_Include_Multimedia;
            string xceedLicenseKey = regMan.XceedLicenseKey;

            Logger.Log(Level.INFO, "HistoricalDataCollector: m_CollectingInterval_Demand {0}, m_CollectingInterval_NonDemand {1}, m_CollectingOffset {2}",
                this.m_CollectingInterval_Demand, this.m_CollectingInterval_NonDemand, this.m_CollectingOffset);

            // Raises the offset to at least one quarter hour; a configured 0 or 5 becomes 15.
            if (this.m_CollectingOffset < TargetStatsInterval) {
                this.m_CollectingOffset = TargetStatsInterval;
            }

            // A negative interval switches demand collection off.
            if (this.m_CollectingInterval_Demand < 0)
            {
                this.m_CollectingInterval_Demand = 0;
            }
            else if (this.m_CollectingInterval_Demand != 0 &&
                this.m_CollectingInterval_Demand != 15 &&
                this.m_CollectingInterval_Demand != 30 &&
                this.m_CollectingInterval_Demand % 60 > 0)
            {
                // Rounds down onto 15, 30 or a multiple of 60. For example, 20 gives 20 / 15 = 1,
                // so 15; 45 gives 30; and 90 gives 90 / 60 = 1, so 60. Values 1 to 14 give 0,
                // which switches demand collection off.
                if (this.m_CollectingInterval_Demand < 30)
                {
                    this.m_CollectingInterval_Demand = Convert.ToInt32(this.m_CollectingInterval_Demand / 15) * 15;
                }
                else if (this.m_CollectingInterval_Demand < 60)
                {
                    this.m_CollectingInterval_Demand = 30;
                }
                else
                {
                    this.m_CollectingInterval_Demand = Convert.ToInt32(this.m_CollectingInterval_Demand / 60) * 60;
                }
                Logger.Log(Level.INFO,
                    "Historical Data Collector 'Demand' interval was not allowed: it must be 15, 30, or a multiple of 60. It was changed to {0} minutes",
                    this.m_CollectingInterval_Demand);
            }

            // The non-demand interval must divide 24 so its periods tile a day. Values 1, 2, 3, 4,
            // 6, 8, 12 and 24 are kept, while 5 or 48 (24 % 48 = 24) become 24, and negatives
            // switch it off.
            if (this.m_CollectingInterval_NonDemand < 0)
            {
                this.m_CollectingInterval_NonDemand = 0;
            }
            else if (this.m_CollectingInterval_NonDemand != 0 && 24 % this.m_CollectingInterval_NonDemand > 0)
            {
                this.m_CollectingInterval_NonDemand = 24;
                Logger.Log(Level.INFO,
                    "Historical Data Collector 'Non-Demand' interval was not a valid number. It was changed to 24 hours");
            }

            // With demand off, the timer runs on the hourly grid and the offset is held at 15.
            // With demand on, the offset must be a multiple of the interval: with demand 60 and
            // offset 15, 15 % 60 = 15, so the offset becomes 60.
            if (this.m_CollectingInterval_Demand == 0)
            {
                if (this.m_CollectingOffset != TargetStatsInterval)
                {
                    this.m_CollectingOffset = TargetStatsInterval;
                    Logger.Log(Level.INFO,
                        "Historical Data Collecting 'Offset' was not allowed: it must be 15 (the Collecting Interval for Demand work is not set)");
                }
            }
            else if (this.m_CollectingOffset == 0 || this.m_CollectingOffset % this.m_CollectingInterval_Demand > 0)
            {
                this.m_CollectingOffset = this.m_CollectingInterval_Demand;
                Logger.Log(Level.INFO,
                    "Historical Data Collecting 'Offset' was not allowed: it must be a multiple of the Collecting Interval for Demand work. It was changed to {0} minutes",
                    this.m_CollectingOffset);
            }

            Logger.Log(Level.INFO, "HistoricalDataCollector values adjusted: m_CollectingInterval_Demand {0}, m_CollectingInterval_NonDemand {1}, m_CollectingOffset {2}",
                this.m_CollectingInterval_Demand, this.m_CollectingInterval_NonDemand, this.m_CollectingOffset);

            // An empty result disables collection until a later ReportFolderChanged event supplies
            // a usable folder.
            this.m_ReportFolder = SetupNewReportFolder(regMan.ReportFolder);
            regMan.ReportFolderChanged += new RegistryManager.ReportFolderChangedHandler(OnReportFolderChanged);

            this.m_FTPClient = new FTPManager(xceedLicenseKey);
        }

        #endregion

        #region Report Folder

        /// <summary>
        /// Returns the folder only when it is set and already exists or could be created. In every
        /// other case it logs an error and returns an empty string, which StartCollectionProcess
        /// treats as no folder.
        /// </summary>
        private static string SetupNewReportFolder(string reportFolder)
        {
            // If no report folder set, there isn't much we can
            // do about it at this point.
            if (reportFolder == string.Empty)
            {
                Logger.Log(Level.ERROR,
                    "The report folder (folder where collected data is stored) is not set yet. Historical Data Collection will not work properly.");
                return string.Empty;
            }

            // OK, report folder is set, but this doesn't mean
            // that it physically exists.
            if (!Directory.Exists(reportFolder))
            {
                try
                {
                    Directory.CreateDirectory(reportFolder);
                }
                catch (Exception)
                {
                    Logger.Log(Level.ERROR,
                        "Unable to create a report folder [{0}], please check WFM configuration and/or file system",
                        reportFolder);
                    return string.Empty;
                }
            }
            return reportFolder;
        }

        private void OnReportFolderChanged(object sender, EventArgs e)
        {
            // Re-reads the folder from the registry singleton rather than from the event
            // arguments.
            this.m_ReportFolder = SetupNewReportFolder(RegistryManager.GetInstance().ReportFolder);
        }

        #endregion

        #region Public Interface

        public void Start()
        {
            try
            {
                // Now is read once, so the minute, hour and date used below stay consistent with
                // each other.
                DateTime vNow = DateTime.Now;
                Logger.Log(Level.INFO, "Historical Data Collector starting.");

                int currentMinute = vNow.Minute;
                int startMinute;
                // With demand turned off, the timer runs on the hourly grid so that the first
                // period end falls on a whole hour.
                int demandInterval = (this.m_CollectingInterval_Demand == 0) ? 60 : this.m_CollectingInterval_Demand;

                // startMinute is the start of the demand period that contains now. At 10:37 it is
                // 30 with demand 15 or 30, and 0 with demand 60 or more.
                if (currentMinute >= 0 && currentMinute <= 14)
                {
                    startMinute = 0;
                }
                else if (currentMinute >= 15 && currentMinute <= 29)
                {
                    startMinute = (demandInterval == 15) ? 15 : 0;
                }
                else if (currentMinute >= 30 && currentMinute <= 44)
                {
                    startMinute = (demandInterval == 15 || demandInterval == 30) ? 30 : 0;
                }
                else if (demandInterval == 15)
                {
                    startMinute = 45;
                }
                else if (demandInterval == 30)
                {
                    startMinute = 30;
                }
                else
                {
                    startMinute = 0;
                }

                // Calculate number of minutes the timer need to wait for
                int minPart = startMinute + demandInterval + this.m_CollectingOffset - currentMinute;
                // With demand turned off, the first period end is the end of the current
                // non-demand period, not just the next whole hour.
                if (this.m_CollectingInterval_Demand == 0 && this.m_CollectingInterval_NonDemand > 0)
                {
                    // Adds the whole hours left in the current non-demand period. With demand off,
                    // non-demand 24 and offset 15 at 10:37: 38 + (24 - 1 - 10) * 60 = 818 minutes,
                    // so the tick comes at 00:15 for the period ending at midnight.
                    minPart += (this.m_CollectingInterval_NonDemand - 1 - vNow.Hour % this.m_CollectingInterval_NonDemand) * 60;
                }

                if (this.m_CollectingInterval_Demand > 0)
                {
                    this.m_CollectingStartDateTime_Demand = new DateTime(vNow.Year, vNow.Month, vNow.Day, vNow.Hour, startMinute, 0);
                    Logger.Log(Level.INFO, "Collector demand data start date/time: {0}", this.m_CollectingStartDateTime_Demand.ToString());
                }
                else
                {
                    this.m_CollectingStartDateTime_Demand = default(DateTime);
                    Logger.Log(Level.WARNING, "Collector Demand not configured.");
                }

                if (this.m_CollectingInterval_NonDemand > 0)
                {
                    // Floors the hour to a multiple of the interval; at 10:37 with 4 hours, 10 / 4
                    // = 2, so the start is 08:00.
                    int startHour = Convert.ToInt32(vNow.Hour / this.m_CollectingInterval_NonDemand) * this.m_CollectingInterval_NonDemand;
                    this.m_CollectingStartDateTime_NonDemand = new DateTime(vNow.Year, vNow.Month, vNow.Day, startHour, 0, 0);
                    Logger.Log(Level.INFO, "Collector non-demand data start date/time: {0}", this.m_CollectingStartDateTime_NonDemand.ToString());
                }
                else
                {
                    this.m_CollectingStartDateTime_NonDemand = default(DateTime);
                    Logger.Log(Level.WARNING, "Collector Non-Demand not configured.");
                }

                this.m_TimerCollectStats = new System.Timers.Timer();
                this.m_TimerCollectStats.Elapsed += new ElapsedEventHandler(this.TimerCollectStats_Elapsed);
                // The timer is kept disabled until AutoReset and Interval are set, so it cannot
                // fire with defaults.
                this.m_TimerCollectStats.Enabled = false;
                this.m_TimerCollectStats.AutoReset = false; // So, the first tick occurs when the collection data is due
                // Converts minutes to milliseconds. The handler reads AutoReset being false as the
                // sign of the first tick.
                this.m_TimerCollectStats.Interval = minPart * 60 * 1000;
                this.m_TimerCollectStats.Enabled = true;

                Logger.Log(Level.INFO, "{0}: Historical Data Collector ready to collect statistics. It will start processing in {1} minutes.",
                    DateTime.Now.ToString(), minPart.ToString());
            }
            catch (Exception exception)
            {
                // Failures are only logged. If one occurs before the timer is enabled, no
                // collection is scheduled until Start succeeds.
                Logger.Log(Level.ERROR, "{0}: Historical Data Collector unknown error: {1}.", DateTime.Now.ToString(), exception.ToString());
            }
        }

        public void Stop()
        {
            try
            {
                // The timer is null if Start never ran. After Dispose, a new Start builds a fresh
                // timer.
                if (this.m_TimerCollectStats != null)
                {
                    this.m_TimerCollectStats.Enabled = false;
                    this.m_TimerCollectStats.Dispose();
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.ERROR, string.Format("Historical Data Collector unknown error: {0}.", exception.ToString()));
            }
        }

        /// <summary>
        /// Locks this instance, the same lock StartCollectionProcess takes, so timer ticks wait
        /// while a recollection runs; the nested calls re-enter the lock on the same thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Recollect(DateTime collectingStartDateTime, DateTime collectingEndDateTime)
        {
            try
            {
                if (collectingStartDateTime != collectingEndDateTime)
                {
                    // The live non-demand start is restored after the replay. The demand start is
                    // not restored and is left at the last replayed period end.
                    DateTime liveStartNonDemand = this.m_CollectingStartDateTime_NonDemand;
                    if (this.m_CollectingInterval_Demand > 0)
                    {
                        this.m_CollectingStartDateTime_Demand =
                            new DateTime(collectingStartDateTime.Year, collectingStartDateTime.Month,
                                collectingStartDateTime.Day, collectingStartDateTime.Hour,
                                collectingStartDateTime.Minute, 0);
                    }
                    else
                    {
                        this.m_CollectingStartDateTime_Demand = default(DateTime);
                    }

                    if (this.m_CollectingInterval_NonDemand > 0)
                    {
                        int startHour = Convert.ToInt32(collectingStartDateTime.Hour / this.m_CollectingInterval_NonDemand) * this.m_CollectingInterval_NonDemand;
                        this.m_CollectingStartDateTime_NonDemand =
                            new DateTime(collectingStartDateTime.Year, collectingStartDateTime.Month,
                                collectingStartDateTime.Day, startHour, 0, 0);
                    }
                    else
                    {
                        this.m_CollectingStartDateTime_NonDemand = default(DateTime);
                    }

                    DateTime tmpDateTime = collectingStartDateTime;
                    // Replay step: the demand interval, or the non-demand hours converted to
                    // minutes when demand is off.
                    int checkMinutes = (this.m_CollectingInterval_Demand > 0) ? this.m_CollectingInterval_Demand : this.m_CollectingInterval_NonDemand * 60;

                    // A do-while, so at least one period is processed. With start 08:00, end 09:00
                    // and demand 15, the period ends 08:15, 08:30, 08:45 and 09:00 each go to
                    // StartCollectionProcess.
                    do
                    {
                        tmpDateTime = tmpDateTime.AddMinutes(checkMinutes);
                        StartCollectionProcess(tmpDateTime);
                    }
                    while (DateTime.Compare(tmpDateTime, collectingEndDateTime) < 0);
                    this.m_CollectingStartDateTime_NonDemand = liveStartNonDemand;

                    if (this.m_FTPServerAddress != string.Empty)
                    {
                        SendCollectedDataToFTPServer();
                    }
                }
                else
                {
                    Logger.Log(Level.ERROR, "Collecting interval not set (start date = end date).");
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is logged; nothing is rethrown to the caller.
                Logger.Log(Level.ERROR, string.Format("Failed to recollect Historical Data. Error message: {0}.", exception.Message));
            }
        }

        #endregion

        #region Timer Handling

        private bool IsTimeToCollectDemandData(DateTime endDateTime)
        {
            bool isTime = false;
            if (this.m_CollectingInterval_Demand > 0)
            {
                Logger.Log(Level.INFO, string.Format("IsTimeToCollectDemandData: endDateTime {0}, m_CollectingStartDateTime_Demand {1}",
                    endDateTime.ToString(), this.m_CollectingStartDateTime_Demand.ToString()));

                TimeSpan diffTime = endDateTime - this.m_CollectingStartDateTime_Demand;
                // TotalMinutes is rounded to whole minutes before the comparisons.
                int diffMinutes = Convert.ToInt32(diffTime.TotalMinutes);
                Logger.Log(Level.INFO, string.Format("Amount of minutes since last demand data collection: {0}", diffMinutes));

                // Due when the gap is within 5 minutes of the interval; with 15, that is any gap
                // from 10 to 20. A gap beyond interval plus offset is also due, but the start
                // moves to one interval before the end. With offset 15, start 09:00 and end 10:15,
                // the gap is 75, so the start becomes 10:00. Gaps between these bands are not due.
                if (diffMinutes >= this.m_CollectingInterval_Demand - 5 && diffMinutes <= this.m_CollectingInterval_Demand + 5)
                {
                    isTime = true;
                }
                else if (diffMinutes > (this.m_CollectingInterval_Demand + this.m_CollectingOffset))
                {
                    isTime = true;
                    this.m_CollectingStartDateTime_Demand = endDateTime.AddMinutes(-this.m_CollectingInterval_Demand);
                }
            }
            return isTime;
        }

        private bool IsTimeToCollectNonDemandData(DateTime endDateTime)
        {
            bool isTime = false;
            if (this.m_CollectingInterval_NonDemand > 0)
            {
                Logger.Log(Level.INFO, string.Format("IsTimeToCollectNonDemandData: endDateTime {0}, m_CollectingStartDateTime_NonDemand {1}, m_CollectingInterval_NonDemandOffset {2}",
                    endDateTime.ToString(), this.m_CollectingStartDateTime_NonDemand.ToString(), this.m_CollectingInterval_NonDemandOffset));

                // The start is shifted by the offset before measuring. The gap must then be within
                // 5 minutes of the interval times 60, which is 1435 to 1445 for 24 hours. There is
                // no catch-up branch: outside that window the result is false and the start stays
                // unchanged.
                TimeSpan diffTime = endDateTime - this.m_CollectingStartDateTime_NonDemand.AddMinutes(this.m_CollectingInterval_NonDemandOffset);
                int diffMinutes = Convert.ToInt32(diffTime.TotalMinutes);
                Logger.Log(Level.INFO, string.Format("Amount of hours since last non-demand data collection: {0}", Convert.ToInt32(diffTime.TotalHours)));

                if (diffMinutes >= this.m_CollectingInterval_NonDemand * 60 - 5 && diffMinutes <= this.m_CollectingInterval_NonDemand * 60 + 5)
                {
                    isTime = true;
                }
            }
            return isTime;
        }

        private void TimerCollectStats_Elapsed(object sender, ElapsedEventArgs e)
        {
            Logger.Log(Level.INFO, string.Format("Timer Elapsed: SignalTime {0}", e.SignalTime.ToString()));

            DateTime signalTime = e.SignalTime;
            DateTime intervalEndDateTime;

            // AutoReset is false only before the first tick. A one-shot timer stops after firing,
            // so the regular period is set and the timer restarted here.
            if (!m_TimerCollectStats.AutoReset)
            {
                // This is the first time around, so set the regular interval from now on
                int nextInterval = (this.m_CollectingInterval_Demand > 0) ? this.m_CollectingInterval_Demand : this.m_CollectingInterval_NonDemand * 60;

                m_TimerCollectStats.Interval = nextInterval * 60 * 1000;
                m_TimerCollectStats.AutoReset = true;

                this.m_TimerCollectStats.Start();
            }

            // Aligns a late tick back to a quarter hour using the minute of its UTC form: 11:02
            // becomes 11:00 and 10:47 becomes 10:45. Seconds are kept.
            if (signalTime.ToUniversalTime().ToString("mm") != "00" &&
                signalTime.ToUniversalTime().ToString("mm") != "15" &&
                signalTime.ToUniversalTime().ToString("mm") != "30" &&
                signalTime.ToUniversalTime().ToString("mm") != "45")
            {
                // Align the signal time to the previous quarter hour mark
                int idealNowMinutes = int.Parse(signalTime.ToUniversalTime().ToString("mm"));
                int markMinutes;
                // The final else covers minutes 46 to 59, since 0, 15, 30 and 45 never reach this
                // block.
                if (idealNowMinutes >= 1 && idealNowMinutes <= 14) { markMinutes = idealNowMinutes; }
                else if (idealNowMinutes >= 16 && idealNowMinutes <= 29) { markMinutes = idealNowMinutes - 15; }
                else if (idealNowMinutes >= 31 && idealNowMinutes <= 44) { markMinutes = idealNowMinutes - 30; }
                else { markMinutes = idealNowMinutes - 45; }

                signalTime = signalTime.Subtract(new TimeSpan(0, markMinutes, 0));
            }

            // The period end is the aligned tick minus the offset, so 11:00 with offset 15 gives
            // 10:45.
            intervalEndDateTime = signalTime.Subtract(new TimeSpan(0, this.m_CollectingOffset, 0));

            Logger.Log(Level.INFO, string.Format("{0}: Attempting to collect historical data now. Interval end date/time: {1}",
                signalTime.ToString(), intervalEndDateTime.ToString()));

            StartCollectionProcess(intervalEndDateTime);

            // The upload runs on the timer thread after collection has finished.
            if (this.m_FTPServerAddress != string.Empty)
            {
                SendCollectedDataToFTPServer();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void StartCollectionProcess(DateTime collectingEndDateTime)
        {
            // With no report folder, the period is skipped and both start times stay unchanged.
            if (this.m_ReportFolder != string.Empty)
            {
                // Both checks compare against the current starts, so they run before either start
                // moves. The demand check may itself move the demand start during catch-up.
                bool isTimeToCollectDemandData = IsTimeToCollectDemandData(collectingEndDateTime);
                bool isTimeToCollectNonDemandData = IsTimeToCollectNonDemandData(collectingEndDateTime);

                Logger.Log(Level.INFO, string.Format("StartCollectionProcess: collectingEndDateTime {0}, isTimeToCollectDemandData {1}, isTimeToCollectNonDemandData {2}",
                    collectingEndDateTime.ToString(), isTimeToCollectDemandData, isTimeToCollectNonDemandData));

                // Read after the checks so that a catch-up adjustment is included. When neither
                // kind is due, the non-demand start is used and CollectData still runs.
                DateTime periodStart = isTimeToCollectDemandData ? this.m_CollectingStartDateTime_Demand : this.m_CollectingStartDateTime_NonDemand;
                m_QueuePeriodStart.Enqueue(periodStart);

                // The starts advance before CollectData runs, so a period whose collection throws
                // is not offered again on the next tick.
                if (isTimeToCollectDemandData)
                {
                    this.m_CollectingStartDateTime_Demand = collectingEndDateTime;
                    Logger.Log(Level.INFO, string.Format("New collector demand data start date/time: {0}", this.m_CollectingStartDateTime_Demand.ToString()));
                }

                if (isTimeToCollectNonDemandData)
                {
                    // Subtracting the offset cancels its addition in IsTimeToCollectNonDemandData,
                    // so the next gap is measured from this period end.
                    this.m_CollectingStartDateTime_NonDemand = collectingEndDateTime.Subtract(new TimeSpan(0, this.m_CollectingInterval_NonDemandOffset, 0));
                    Logger.Log(Level.INFO, string.Format("New collector non-demand data start date/time: {0}", this.m_CollectingStartDateTime_NonDemand.ToString()));
                }

                try
                {
                    // Blocks while a queue-device reload holds the gate. Being auto-reset, the
                    // gate lets one waiter through until the finally block sets it again.
                    m_CollectorGate.WaitOne();

                    DateTime dequeuedDateTime = m_QueuePeriodStart.Dequeue();
                    // Exceptions from CollectData are logged and not rethrown, so the tick handler
                    // still goes on to the FTP upload.
                    this.CollectData(dequeuedDateTime, isTimeToCollectDemandData, isTimeToCollectNonDemandData);
                }
                catch (SqlException sqlException)
                {
                    Logger.Log(Level.ERROR, string.Format("Failed to write Historical reports. SQL error encountered - message: {0}.", sqlException.Message));
                }
                catch (Exception exception)
                {
                    Logger.Log(Level.ERROR, string.Format("Failed to write Historical reports. Error message: {0}.", exception.Message));
                }
                finally
                {
                    // Releases the gate even after a failure; without this, every later collection
                    // and reload would block forever.
                    m_CollectorGate.Set();
                }
            }
            else
            {
                Logger.Log(Level.ERROR, "Report folder path not set in the registry hive.");
            }
        }

        #endregion

        #region Configuration Changes

        private void VoiceQueueDataChanged(object sender, EventArgs e)
        {
            Logger.Log(Level.INFO, "ESConfigurationDataChanged: Entry.");

            // Takes the same gate as StartCollectionProcess so the map is never replaced while
            // CollectData runs. The finally block reopens the gate even if GetQueueDevices throws.
            m_CollectorGate.WaitOne();
            try
            {
                Logger.Log(Level.INFO, "ESConfigurationDataChanged: GetQueueDevices.");

                m_QueueDevices = m_YSManager.GetQueueDevices();

                Logger.Log(Level.INFO, "ESConfigurationDataChanged: Setting Collector Gate.");
            }
            finally
            {
                m_CollectorGate.Set();
            }
        }

        #endregion

        #region Helper methods

        protected int CalculateInterval(DateTime time)
        {
            // Index of the day's 15-minute slot, from 0 to 95; 10:37 gives (600 + 37) / 15 = 42 by
            // integer division.
            int currentInterval = ((time.Hour*60) + time.Minute)/15;
            return currentInterval;
        }

        #endregion
    }
}
