/*
 * Represents a coded system message whose constructor also counts occurrences per error code in a
 * static map shared by all instances. Each construction places the current time of day into fixed
 * intervals of SuspendedThresholdDuration, restarts the count when the interval or date changes,
 * and keeps the earlier interval's count. ToString and IsSuspended use that count to warn at the
 * threshold and drop the reference line once it is exceeded, and the Log methods pass the message
 * to Logger under a token.
 */
using System;
using System.Text;
using System.Timers;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common
{
    public class ZenvafenSystemMessage
    {
        /// <summary>
        /// Default limit per interval; a count above it makes IsSuspended true.
        /// </summary>
        public const int DefaultSuspendedCountThreshold = 5;
        public static readonly TimeSpan DefaultSuspendedThresholdDurationHours = TimeSpan.FromHours(1);
        public const string MessageCodeUrl = "http://support.example/kb/SystemMessages/";
        public const string KnowledgebaseUrl = "http://support.example/kb/";

        /// <summary>
        /// Keyed by ErrorCode and shared by all instances and subclasses, so messages with the same
        /// code share one counter.
        /// </summary>
        static readonly ThreadSafeDictionary<string, ExceptionCounter> safeExceptionMap = new ThreadSafeDictionary<string, ExceptionCounter>();
        const string mMessageCodeDirectoryUrl = "http://support.example/kb/eventmessages";
        
        public static string MessageCodeDirectoryUrl { get { return mMessageCodeDirectoryUrl; } }
        /// <summary>
        /// Zero or less disables suspension through CanBeSuspended.
        /// </summary>
        public int SuspendedCountThreshold { get; private set; }
        public TimeSpan SuspendedThresholdDuration { get; private set; }

        /// <summary>
        /// Count stored for this code during the interval before the current one.
        /// </summary>
        public int PreviousIntervalCount { get; private set; }

        private bool CanBeSuspended { get { return (SuspendedCountThreshold > 0); } }

        public string ErrorCode { get; protected set; }
        public string Description { get; protected set; }
        public string AdditionalDetails { get; protected set; }
        public bool IsSuspended
        {
            get
            {
                bool rc = false;
                if (CanBeSuspended)
                {
                    // With the default threshold of 5, the fifth occurrence in an interval is not
                    // suspended and the sixth and later are.
                    rc = EventCount > SuspendedCountThreshold;
                }
                return rc;
            }
        }
        public Level Severity { get; protected set; }
        public int EventCount { get; private set; }
        public DateTime EventDateTime { get; private set; }

        /// <summary>
        /// Uses an empty error code, so every default-constructed message shares one counter.
        /// </summary>
        public ZenvafenSystemMessage() : this("", "", Level.None)
        {}
        public ZenvafenSystemMessage(string aErrorCode, string aDescription, Level aSeverity)
            : this(aErrorCode, aDescription, "", aSeverity, DefaultSuspendedCountThreshold, DefaultSuspendedThresholdDurationHours)
        { }
        public ZenvafenSystemMessage(string aErrorCode, string aDescription, string aAdditionalDetails, Level aSeverity)
            : this(aErrorCode, aDescription, aAdditionalDetails, aSeverity, DefaultSuspendedCountThreshold, DefaultSuspendedThresholdDurationHours)
        { }

        /// <summary>
        /// Constructing a message counts as an occurrence even if it is never logged.
        /// </summary>
        public ZenvafenSystemMessage(string aErrorCode, string aDescription, string aAdditionalDetails, Level aSeverity, int aSuspendedCountThreshold, TimeSpan aSuspendedThresholdDuration)
        {
            SuspendedCountThreshold = aSuspendedCountThreshold;
            SuspendedThresholdDuration = aSuspendedThresholdDuration;
            ErrorCode = aErrorCode;
            Description = aDescription;
            AdditionalDetails = aAdditionalDetails;
            Severity = aSeverity;
            updateTypeInstanceCount();
        }

        private class ExceptionCounter
        {
            public int CurrentCount { get; set; }
            public DateTime EventDate { get; set; }
            public int PreviousIntervalCount { get; set; }
        }

        /// <summary>
        /// Reads the stored counter for ErrorCode, or seeds one dated DateTime.MinValue, then
        /// decides whether the current time falls in a new interval.
        /// </summary>
        private void updateTypeInstanceCount()
        {
            DateTime exceptionDate = DateTime.MinValue;
            int currentCount = 0;
            EventDateTime = DateTime.Now;

            if (!safeExceptionMap.ContainsKey(ErrorCode))
            {
                ExceptionCounter ec = new ExceptionCounter
                {
                    CurrentCount = currentCount,
                    EventDate = exceptionDate,
                    PreviousIntervalCount = 0
                };
                safeExceptionMap.Add(ErrorCode, ec);
            }
            else
            {
                ExceptionCounter ec = safeExceptionMap[ErrorCode];
                currentCount = ec.CurrentCount;
                exceptionDate = ec.EventDate;
                PreviousIntervalCount = ec.PreviousIntervalCount;
            }

            // Indexes count whole intervals since midnight: with one hour, 10:15 gives 36900 /
            // 3600 = 10.25, floored to 10, and 09:50 gives 9, so 10:15 after 09:50 starts a new
            // interval with EventCount 1 and PreviousIntervalCount set to the old count. A seeded
            // counter's date precedes any current date, so a code's first occurrence always starts
            // an interval.
            var intervalInSeconds = SuspendedThresholdDuration.TotalSeconds;
            var currentIndex = System.Math.Floor(EventDateTime.TimeOfDay.TotalSeconds / intervalInSeconds);
            var lastIndex = System.Math.Floor(exceptionDate.TimeOfDay.TotalSeconds / intervalInSeconds);
            bool newInterval = (currentIndex > lastIndex) || (EventDateTime.Date > exceptionDate.Date);
            if (newInterval)
            {
                PreviousIntervalCount = currentCount;
            }
            EventCount = newInterval ? 1 : currentCount + 1;
            // The entry is replaced with a new counter rather than updated in place.
            safeExceptionMap[ErrorCode] = new ExceptionCounter
            {
                CurrentCount = EventCount,
                EventDate = EventDateTime,
                PreviousIntervalCount = PreviousIntervalCount
            };
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ErrorCode);
            sb.Append(" : ");
            sb.Append(Description);
            if (!String.IsNullOrEmpty(AdditionalDetails))
            {
                sb.Append(" : ");
                sb.Append(AdditionalDetails);
            }
            sb.AppendLine();
            sb.AppendLine(string.Format("This event has occurred {0} times in the current interval ({1}). {2} times in the previous interval.", EventCount, SuspendedThresholdDuration, PreviousIntervalCount));
            // Exact equality, so the warning line appears only on the occurrence that reaches the
            // threshold.
            if (EventCount == SuspendedCountThreshold)
            {
                sb.AppendLine(string.Format("This event has reached its threshold limit of {0}. This will be the last message recorded to the event viewer until the next interval.", SuspendedCountThreshold));
            }
            
            // Suspended messages leave out the reference line for the error code.
            if (!IsSuspended)
            {
                sb.Append("Updated information regarding this error can be found by visiting ");
                sb.Append(String.Format("{0}{1}", MessageCodeUrl, ErrorCode));
            }
            return sb.ToString();
        }
        public void Log()
        {
            // The token is the runtime type's full name.
            Log(this.GetType().ToString());
        }
        public void Log(string aToken)
        {
            Logger.Log(Severity, new Token(aToken), "{0}", new object[] { this });
        }
        /// <summary>
        /// Creates a fresh T, which itself counts an occurrence under T's default error code, and
        /// logs it.
        /// </summary>
        public static void Log<T>() where T : ZenvafenSystemMessage, new()
        {
            Log<T>(typeof(T).ToString());
        }
        public static void Log<T>(string aToken) where T : ZenvafenSystemMessage, new()
        {
            T msg = new T();
            Logger.Log(msg.Severity, new Token(aToken), "{0}", new object[] { msg });
        }
    }
}
