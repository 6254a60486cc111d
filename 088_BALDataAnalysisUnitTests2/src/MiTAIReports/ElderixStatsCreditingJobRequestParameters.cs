using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>One call that the Elderix stats crediting job reads.</summary>
    public class ElderixStatsCreditingCall
    {
        public DateTime Start;
        public int DurationSeconds;
        public string From;
        public string To;
        public string IpName;
    }

    /// <summary>The named IP users that a crediting job may be limited to.</summary>
    public static class Numbers
    {
        public const string Lucier = "Lucier";
    }

    /// <summary>
    /// The Elderix stats crediting job's request: the call dates and times of day it credits,
    /// the shortest and longest call (in "Sec", "Min" or "Hour"), and what it found: the number
    /// of creditable calls and their duration. A bound left empty, or a date that is no calendar
    /// date, does not limit the calls; the runtime configuration's maximum call duration does.
    /// </summary>
    public class ElderixStatsCreditingJobRequestParameters
    {
        private static readonly string[] DateFormats = { "d-MMM-yyyy", "dd-MMM-yyyy" };

        [DisplayName("Start Call Date")] public string StartCallDate { get; set; }
        [DisplayName("End Call Date")] public string EndCallDate { get; set; }
        [DisplayName("Start Time")] public string StartTime { get; set; }
        [DisplayName("End Time")] public string EndTime { get; set; }
        [DisplayName("Min Call Duration")] public string MinCallDuration { get; set; }
        [DisplayName("Min Call Duration Unit")] public string MinCallDurationUnit { get; set; }
        [DisplayName("Max Call Duration")] public string MaxCallDuration { get; set; }
        [DisplayName("Max Call Duration Unit")] public string MaxCallDurationUnit { get; set; }
        [DisplayName("Num Of Calls")] public int NumOfCalls { get; set; }
        [DisplayName("Call Duration (sec)")] public long CallDuration { get; set; }

        /// <summary>Credits the calls: NumOfCalls and CallDuration become those of the creditable ones.</summary>
        public List<ElderixStatsCreditingCall> CreditCalls(IEnumerable<ElderixStatsCreditingCall> calls, string ipName)
        {
            var credited = calls.Where(c => Credits(c) && (string.IsNullOrEmpty(ipName) || c.IpName == ipName)).ToList();
            NumOfCalls = credited.Count;
            CallDuration = credited.Sum(c => (long)c.DurationSeconds);
            return credited;
        }

        public bool Credits(ElderixStatsCreditingCall call)
        {
            var date = call.Start.Date;
            if (TryDate(StartCallDate, out var first) && date < first) return false;
            if (TryDate(EndCallDate, out var last) && date > last) return false;
            if (TryTime(StartTime, out var from) && call.Start.TimeOfDay < from) return false;
            if (TryTime(EndTime, out var to) && call.Start.TimeOfDay > to) return false;
            if (TrySeconds(MinCallDuration, MinCallDurationUnit, out var min) && call.DurationSeconds < min) return false;
            if (TrySeconds(MaxCallDuration, MaxCallDurationUnit, out var max) && call.DurationSeconds > max) return false;
            var runtimeMax = jaltaRen.Configuration.Configuration.Instance.GetRuntimeConfiguration(jaltaRen.Configuration.ConfigurationParameters.ElderixStatsCreditingMaximumDurationOfCallInSeconds);
            if (TrySeconds(runtimeMax, "Sec", out var maxSeconds) && call.DurationSeconds > maxSeconds) return false;
            return true;
        }

        /// <summary>The first moment the request credits: its start date at its start time.</summary>
        public DateTime FirstCreditedTime()
        {
            TryDate(StartCallDate, out var date);
            TryTime(StartTime, out var time);
            return date + time;
        }

        private static bool TryDate(string text, out DateTime date)
        {
            return DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        private static bool TryTime(string text, out TimeSpan time)
        {
            var ok = DateTime.TryParseExact(text, "h:mm tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out var moment);
            time = ok ? moment.TimeOfDay : TimeSpan.Zero;
            return ok;
        }

        private static bool TrySeconds(string text, string unit, out int seconds)
        {
            var ok = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out seconds);
            seconds *= unit == "Hour" ? 3600 : unit == "Min" ? 60 : 1;
            return ok;
        }
    }
}
