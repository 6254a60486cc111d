/*
 * Runs the validators over records replayed from a Replay source and logs the results to a dated
 * file. Construction opens the log and writes its header, so dates must already be set by the base
 * constructor. LoadValidators then wires the validators to the summarize reporter instead of the
 * shared composite one. InternalStart hands the replay's records to RecordReceived and starts
 * processing; IsRunning is set there and cleared on OnRunComplete or when starting fails.
 * GetResults turns the stored results into a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Win32;
using jaltaRen.BAL.DataAnalysis.Replay;
using jaltaRen.Framework.Common.Registry;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class SummarizeValidationEngine : ValidationEngine
    {
        /// <summary>
        /// Created in InitializeLog. Every validator reports here, so results go both to the log
        /// file and to the in-memory list that GetResults reads.
        /// </summary>
        private SummarizeReporter summarizeReporter = null;
        /// <summary>
        /// The chosen log path without the ".log" extension, including any numeric suffix.
        /// </summary>
        public string LogFileName { get; private set; }

        // percent completed rounds down to a multiple of 5% to prevent too much progress stack update
        public int PercentCompleted
        {
            get
            {
                if(numberOfRecordsToProcess == 0)
                {
                    return 0;
                }
                // For 37 of 100 records: 0.37 × 20 = 7.4, truncated to 7, times 5 gives 35.
                int value = (int)(((double)numberOfRecordsProcessed / (double)numberOfRecordsToProcess) * 20.0) * 5;
                // Exactly 100, reached when all records are processed, is reported as 95.
                if(value == 100)
                {
                    return 95;
                }
                else
                {
                    return value;
                }
            }
        }


        public SummarizeValidationEngine(List<DateTime> dates, Replay summarizeReplay) : base(dates)
        {
            // Subscribing here makes the end of a run clear IsRunning, which InternalStart set.
            OnRunComplete += SummarizeValidationEngine_OnRunComplete;
            replay = summarizeReplay;
            InitializeLog();
        }


        public SummarizeValidationEngine(List<DateTime> dates, jaltaRen.Validation.HealthCheckValidator.Engine.ConfigLoader configLoader, Replay summarizeReplay) : base(dates, configLoader)
        {
            OnRunComplete += SummarizeValidationEngine_OnRunComplete;
            replay = summarizeReplay;
            InitializeLog();
        }

        private void SummarizeValidationEngine_OnRunComplete()
        {
            IsRunning = false;
        }
        /// <summary>
        /// Same as the base version but passes summarizeReporter, so InitializeLog must run first
        /// or the validators get a null reporter.
        /// </summary>
        public override void LoadValidators()
        {
            ValidatorSource.Load(Context, summarizeReporter);

            if(Context.Distributor == null)
            {
                return;
            }

            foreach(Validator validator in ValidatorSource)
            {
                Context.Distributor.AddListener(validator);
            }
        }

        protected override void InternalStart()
        {
            IsRunning = true;
            InvokeOnRunStarting();

            // For an all-data run, FindStartAndEndDatesForData is called before dates is handed to
            // the replay.
            if(IsRunningAllData)
                FindStartAndEndDatesForData();

            try
            {
                // The record callback is set before the media is opened, and the completion
                // handler is attached right after.
                replay.RecordReceivedDelegate = RecordReceived;
                replay.OpenSelectMedia(null, dates.ToArray());
                replay.OnReplayRecordProcessingCompleted += OnRecordProcesssingComplete;

                // A failure while reading TotalRecords and an empty replay both surface as "Unable
                // to load records: " followed by the inner message.
                try
                {
                    if(replay.TotalRecords == 0)
                        throw new Exception("No records to check!");
                }
                catch(Exception e)
                {
                    throw new Exception("Unable to load records: " + e.Message);
                }

                // Record processing begins only after the count check passes; OnRecordsLoaded is
                // raised after BeginProcessingRecords returns.
                replay.BeginProcessingRecords();

                InvokeOnRecordsLoaded();
            }
            catch(Exception)
            {
                // Clears IsRunning so a failed start does not leave the engine marked as running,
                // then rethrows the original exception.
                IsRunning = false;
                throw;
            }
        }

        public System.Data.DataTable GetResults()
        {
            // One row per stored result; the Additional Details column holds the result's detail
            // list object itself.
            System.Data.DataTable dataTable = new System.Data.DataTable( "Health Check Results" );
            dataTable.Columns.Add( "Result" , typeof( ValidationResultType ) );
            dataTable.Columns.Add( "Validator" , typeof( string ) );
            dataTable.Columns.Add( "Details" , typeof( string ) );
            dataTable.Columns.Add( "Additional Details" , typeof( List<ValidationResult.AdditionalDetail> ) );

            foreach( ValidationResult result in summarizeReporter.Results )
            {
                dataTable.Rows.Add( result.ResultType , result.TestLabel , result.Text , result.AdditionalDetails );
            }

            return dataTable;
        }

        public void InitializeLog()
        {

            string logsDir;
            string LogBaseFileName;
            string LogFileExtension;
            RegistryKey baseKey = Registry.LocalMachine;
            RegistryKey localKey;
            // Reads LogsDir under HKLM in the 32-bit registry view. The key is opened read-only.
            using(localKey = baseKey.OpenSubKey32Bit(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common", false))
            {
                // A registry key or value that is not present leaves logsDir empty.
                logsDir = localKey == null ? string.Empty : (string)localKey.GetValue("LogsDir", string.Empty);
            }


            // If the configured directory cannot be created, a Logs folder under the current
            // directory is used instead; a failure to create that folder propagates.
            if(!Directory.Exists(logsDir))
            {
                try
                {
                    Directory.CreateDirectory(logsDir);
                }
                catch
                {
                    logsDir = ".\\Logs";

                    if(!Directory.Exists(logsDir))
                    {
                        Directory.CreateDirectory(logsDir);
                    }
                }
            }

            // Day and month are padded to two digits and joined with the year, so each date
            // gives a distinct name.
            LogBaseFileName = logsDir + "\\" +
                           "SummarizeHealthCheckLog" +
                           "." + DateTime.Now.Day.ToString("00") +
                           DateTime.Now.Month.ToString("00") +
                           DateTime.Now.Year.ToString();
            LogFileExtension = ".log";

            LogFileName = LogBaseFileName;

            StreamWriter streamWriter = null;

            bool fileInUse = true;
            int fileExtension = 0;
            FileStream fileStream;

            // Tries base, base.1, base.2 and so on until a file opens for append. A file that
            // cannot be opened and does not exist ends the loop with the error.
            while(fileInUse)
            {
                try
                {
                    LogFileName = fileExtension == 0 ? LogBaseFileName : LogBaseFileName + "." + fileExtension.ToString();
                    // FileShare.Read lets others read the log while this engine writes to it, and
                    // Append keeps the output of earlier runs on the same day.
                    fileStream = new FileStream(LogFileName + LogFileExtension, FileMode.Append, FileAccess.Write, FileShare.Read);
                    streamWriter = new StreamWriter(fileStream);
                    // AutoFlush writes each line straight through, since nothing here flushes or
                    // closes the writer later.
                    streamWriter.AutoFlush = true;
                    fileInUse = false;
                }
                catch
                {
                    if(!File.Exists(LogFileName + LogFileExtension))
                    {
                        throw;
                    }
                    // For example, if base.log is held open elsewhere, base.1.log is tried next
                    // and LogFileName becomes base.1.
                    fileExtension++;
                }
            }
            
            summarizeReporter = new SummarizeReporter(streamWriter);

            // Writes the log header using validator versions from the current working directory;
            // the dates list must hold at least one entry.
            summarizeReporter.PrepareForReporting(dates, "Summarized Data", Directory.GetCurrentDirectory());


        }



    }

}
