/*
 * Writes each event to the console as text, colored by its level. LogEventHeaderLast chooses
 * between two layouts, and a stack trace, when present, is appended on a following line. Each call
 * locks the instance, saves the console colors, writes the text, then restores them. Any exception
 * becomes a false return. Reading events back is not supported, and Dispose releases nothing.
 */
using System;
using jaltaRen.Framework.Common.Logging.Core;

namespace jaltaRen.Framework.Common.Logging.Mediums
{
    /// <summary>
    /// An implementing class for ILogRepository that writes event information to 
    /// the console.
    /// </summary>
    public class ConsoleLogger : ILoggerMedium, IDisposable
    {
        /// <summary>
        /// The column width in characters that the header-last layout assumes for one tab.
        /// </summary>
        const int mTabSize = 5;
        /// <summary>
        /// The number of tab columns the message plus padding should fill before the header is
        /// written.
        /// </summary>
        const int mHeaderTabs = 15;

        private bool mLogEventHeaderLast;

        public bool LogEventHeaderLast
        {
            get
            {
                return mLogEventHeaderLast;
            }
            set
            {
                mLogEventHeaderLast = value;
            }
        }

        #region ILogRepository Members
        public string Name
        {
            get
            {
                return "ConsoleLogger";
            }
        }

        public Level LogLevel
        {
            get;
            set;
        }

        public bool LogEvent(Event eventToLog)
        {
            const int space = 1;
            bool bSuccess = true;
            string outputMassage;
            int remainder;

            // Serializes calls through this instance so one event's color change and write do not
            // interleave with another's.
            lock (this)
            {
                try
                {
                    if (mLogEventHeaderLast)
                    {
                        int blanks = space;
                        int length = eventToLog.Message.Length;
                        // Counts how many whole tab columns the message fills and drops the
                        // remainder. For example, a 23-character message gives 4, so 15 - 4 = 11
                        // tabs are added. A message of 75 characters or more gives at least 15
                        // columns and keeps a single tab. A null Message throws here, and the
                        // catch below turns that into false.
                        int numTabs = System.Math.DivRem(length, mTabSize, out remainder);

                        if (numTabs < mHeaderTabs) blanks = mHeaderTabs - numTabs;
                        string tabs = new string('\t', blanks);
                        // Produces "level: timestamp   message<tabs>(header)".
                        outputMassage = string.Format("{0}: {1}   {2}{3}({4})", LevelName.Of(eventToLog.EventLevel),
                            eventToLog.TimeStamp, eventToLog.Message, tabs, eventToLog.Header);
                    }
                    else
                    {
                        // The level is padded to 10 characters and the timestamp to 25. When the
                        // header is empty, the message moves into the header's column and the last
                        // slot is left empty.
                        outputMassage =
                            string.Format(
                                "{0,-10}{1,-25}{2}\t{3}",
                                LevelName.Of(eventToLog.EventLevel),
                                eventToLog.TimeStamp,
                                string.IsNullOrEmpty(eventToLog.Header) ? eventToLog.Message : eventToLog.Header,
                                string.IsNullOrEmpty(eventToLog.Header) ? "" : eventToLog.Message);
                    }
                    if (!string.IsNullOrEmpty(eventToLog.StackTrace))
                    {
                        // The stack trace goes on a new line, indented by three tabs.
                        outputMassage = string.Format("{0}\n\t\t\t STACK: {1}", outputMassage, eventToLog.StackTrace);
                    }

                    // The original colors are saved so they can be restored once the line has been
                    // written.
                    ConsoleColor origForeground = System.Console.ForegroundColor;
                    ConsoleColor origBackground = System.Console.BackgroundColor;

                    // Fatal is the only level that also changes the background, to white on blue.
                    // Levels not listed here are shown in green.
                    switch ((Level)eventToLog.EventLevel)
                    {
                        case Level.Fatal:
                            System.Console.ForegroundColor = ConsoleColor.White;
                            System.Console.BackgroundColor = ConsoleColor.Blue;
                            break;
                        case Level.Error:
                            System.Console.ForegroundColor = ConsoleColor.Red;
                            break;
                        case Level.Info:
                            System.Console.ForegroundColor = ConsoleColor.Green;
                            break;
                        case Level.Verbose:
                        case Level.Trace:
                            System.Console.ForegroundColor = ConsoleColor.White;
                            break;
                        case Level.Warning:
                            System.Console.ForegroundColor = ConsoleColor.Yellow;
                            break;
                        default:
                            System.Console.ForegroundColor = ConsoleColor.Green;
                            break;
                    }

                    System.Console.WriteLine(outputMassage);
                    System.Console.ForegroundColor = origForeground;
                    System.Console.BackgroundColor = origBackground;

                }
                catch
                {
                    // Any failure while formatting or writing is reported to the caller as false
                    // instead of being thrown.
                    bSuccess = false;
                }
            }

            return bSuccess;
        }

        public Event[] GetEvents()
        {
            // Both overloads throw NotImplementedException.
            throw new NotImplementedException("This method has not yet been implemented");
        }
        public Event[] GetEvents(object filter)
        {
            throw new NotImplementedException("This method has not yet been implemented");
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// The logger holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
