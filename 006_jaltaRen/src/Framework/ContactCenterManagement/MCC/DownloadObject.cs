/*
 * Times one download and the later conversion of its data with two separate stopwatches and keeps
 * the results in public fields. Callers run BeginDownload, optionally GotFirstResponse while the
 * download runs, then EndDownload, and separately BeginConverstion then EndConverstion.
 * GetTotalTimeInTicks adds the two stored durations, so it stays 0 until the End methods have run.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace jaltaRen.Framework.ContactCenterManagement.MCC
{
    public class DownloadObject
    {
        public DownloadObject()
        {
            Data = null;
            Name = String.Empty;
            DownloadStopwatch = new Stopwatch();
            ConvertionStopwatch = new Stopwatch();
            FirstResponseFound = false;
        }

        public DownloadObject(String name) : this()
        {
            Name = name;
        }

        public MemoryStream Data;
        public String Name;
        public Stopwatch DownloadStopwatch;
        public Stopwatch ConvertionStopwatch;

        public DateTime StartTime;
        public DateTime EndTime;

        public Boolean FirstResponseFound;

        /// <summary>
        /// All tick fields hold Stopwatch ticks, which count in units of Stopwatch.Frequency rather
        /// than the 100 ns ticks of TimeSpan.
        /// </summary>
        public Int64 FirstResponseTimeInTicks;
        public Int64 DataTransferTimeInTicks;
        public Int64 DataConvertionTimeInTicks;

        public void BeginDownload()
        {
            StartTime = DateTime.Now;
            // The stopwatch is never reset, so starting it again after EndDownload adds to the
            // earlier elapsed time.
            DownloadStopwatch.Start();
        }

        public Int64 EndDownload()
        {
            DownloadStopwatch.Stop();
            EndTime = DateTime.Now;
            DataTransferTimeInTicks = DownloadStopwatch.ElapsedTicks;
            return DataTransferTimeInTicks;
        }

        public void BeginConverstion()
        {
            ConvertionStopwatch.Start();
        }

        public Int64 EndConverstion()
        {
            ConvertionStopwatch.Stop();
            DataConvertionTimeInTicks = ConvertionStopwatch.ElapsedTicks;
            return DataConvertionTimeInTicks;
        }

        /// <summary>
        /// Reads the elapsed time while the download stopwatch is still running; if that field has
        /// been set to null it returns 0 and leaves FirstResponseFound false.
        /// </summary>
        public Int64 GotFirstResponse()
        {
            if (DownloadStopwatch == null)
            {
                return 0;
            }
            FirstResponseFound = true;
            FirstResponseTimeInTicks = DownloadStopwatch.ElapsedTicks;
            return FirstResponseTimeInTicks;
        }

        public Int64 GetTotalTimeInTicks()
        {
            return DataTransferTimeInTicks + DataConvertionTimeInTicks;
        }
    }
}
