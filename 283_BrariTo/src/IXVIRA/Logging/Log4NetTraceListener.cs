/*
 * Sends System.Diagnostics trace output to log4net. Trace events are mapped by severity onto a
 * logger named "TraceOutput", and plain writes go to that logger at debug level. Writes with a
 * category go to a logger named after that category.
 */
using System.Diagnostics;
using System.Globalization;

namespace IXVIRA.Logging
{
    /// <summary>
    /// Custom listener to redirect TraceOutput to Log4net framework
    /// </summary>
	public sealed class Log4NetTraceListener : TraceListener
	{
		private static readonly log4net.ILog DefaultLogger = log4net.LogManager.GetLogger("TraceOutput");

		public Log4NetTraceListener() : base()
		{
			Name = "Log4net Trace Listener";
		}

		public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
		{
			// With null args the format string is logged as is, with no brace parsing.
			var msg = (args == null) ? format : string.Format(CultureInfo.InvariantCulture, format, args);
			TraceEvent(eventCache, source, eventType, id, msg);
		}

		public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
		{
			// Other event types, such as Start, Stop, Suspend, Resume and Transfer, are dropped
			// without logging.
			switch (eventType)
			{
				case TraceEventType.Critical:
					DefaultLogger.Fatal(message);
					break;
				case TraceEventType.Error:
					DefaultLogger.Error(message);
					break;
				case TraceEventType.Information:
					DefaultLogger.Info(message);
					break;
				case TraceEventType.Warning:
					DefaultLogger.Warn(message);
					break;
				case TraceEventType.Verbose:
					DefaultLogger.Debug(message);
					break; 
			}
		}

		public override void Write(string message)
		{
			DefaultLogger.Debug(message);
		}

		public override void Write(string message, string category)
		{
			var logger = log4net.LogManager.GetLogger(category);

			logger.Debug(message);
		}

		public override void WriteLine(string message)
		{
			DefaultLogger.Debug(message);
		}

		public override void WriteLine(string message, string category)
		{
			var logger = log4net.LogManager.GetLogger(category);

			logger.Debug(message);
		}
	}
}
