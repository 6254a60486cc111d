using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Replay;
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    /// <summary>
    /// The run of a health check: sets up the context (validators, then the configuration from the
    /// config loader), then starts the record source (InternalStart), hands each parsed record to
    /// the distributor as an SMDR or ACD record, and stops the validators when the records end.
    /// </summary>
    public class StandardEngineCore
    {
        public delegate void EngineEventDelegate();

        public event EngineEventDelegate OnRunStarting;
        public event EngineEventDelegate OnRecordsLoaded;
        public event EngineEventDelegate OnRunComplete;

        protected List<DateTime> dates;
        protected Stopwatch runTimer;
        protected Replay replay;
        protected int numberOfRecordsProcessed;
        protected int numberOfRecordsToProcess;
        private readonly ConfigLoader configLoader;

        public Context Context { get; set; }
        public RecordDistributor Distributor { get; protected set; }
        public bool IsRunning { get; protected set; }

        /// <summary>
        /// A first date of DateTime.MinValue asks for all the data there is.
        /// </summary>
        public bool IsRunningAllData
        {
            get { return dates != null && dates.Count > 0 && dates[0] == DateTime.MinValue; }
        }

        public StandardEngineCore()
        {
        }

        public StandardEngineCore(List<DateTime> dates, ConfigLoader configLoader)
        {
            runTimer = new Stopwatch();
            runTimer.Start();
            this.dates = dates;
            this.configLoader = configLoader;
            Distributor = new RecordDistributor();
        }

        public void Start()
        {
            Context = new Context();
            PreConfigLoad();
            if (configLoader != null)
            {
                Context.YourSiteConfig = configLoader.LoadConfig();
                Context.License = configLoader.LoadLicense();
            }
            PostSetup();
            InternalStart();
        }

        public virtual void Stop()
        {
        }

        protected virtual void PreConfigLoad()
        {
        }

        protected virtual void PostSetup()
        {
        }

        /// <summary>
        /// Starts the record source; an engine that reads records overrides it.
        /// </summary>
        protected virtual void InternalStart()
        {
        }

        protected void InvokeOnRunStarting()
        {
            numberOfRecordsProcessed = 0;
            if (OnRunStarting != null)
                OnRunStarting();
        }

        protected void InvokeOnRecordsLoaded()
        {
            numberOfRecordsToProcess = replay.TotalRecords;
            if (OnRecordsLoaded != null)
                OnRecordsLoaded();
        }

        /// <summary>
        /// The replay's parsed records, by media ID: SMDR and ACD records go to the distributor.
        /// </summary>
        protected void RecordReceived(object sender, ParserEventArgs e)
        {
            numberOfRecordsProcessed++;
            int mediaId;
            if (!int.TryParse(e.MediaServer, out mediaId))
                return;

            var smdrParser = e.Parser as ISMDRParser;
            var acdParser = e.Parser as IACDParser;
            if (smdrParser != null)
                Distributor.HandleSmdrRecord(mediaId, new WrappedSmdrRecord(smdrParser.Record) { WrappedParser = smdrParser });
            else if (acdParser != null)
                Distributor.HandleAcdRecord(mediaId, new WrappedAcdRecord(acdParser.Record) { WrappedParser = acdParser });
        }

        protected void OnRecordProcesssingComplete(object sender, ReplayProcessingCompleted e)
        {
            Stop();
            runTimer.Stop();
            if (OnRunComplete != null)
                OnRunComplete();
        }

        /// <summary>
        /// Replaces the dates with every day from the first to the last day that has a data file
        /// (S or A yyyyMMdd.txt in a node folder of the data directory).
        /// </summary>
        protected void FindStartAndEndDatesForData()
        {
            DateTime first = DateTime.MaxValue, last = DateTime.MinValue;
            string root = RawDataFile.GetRootDataDir();
            if (Directory.Exists(root))
            {
                foreach (string file in Directory.GetFiles(root, "*.txt", SearchOption.AllDirectories))
                {
                    DateTime day;
                    string name = Path.GetFileNameWithoutExtension(file);
                    if (name.Length == 9 && "SsAa".IndexOf(name[0]) >= 0 &&
                        DateTime.TryParseExact(name.Substring(1), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
                    {
                        if (day < first) first = day;
                        if (day > last) last = day;
                    }
                }
            }

            dates = new List<DateTime>();
            for (DateTime day = first; day <= last; day = day.AddDays(1))
            {
                dates.Add(day);
            }
        }
    }
}
