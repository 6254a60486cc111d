/*
 * Discards every event: LogEvent reports success without writing, and both GetEvents overloads
 * return null. Name is null, and LogLevel always reads Verbose because its setter ignores the
 * value.
 */
using jaltaRen.Framework.Common.Logging.Core;

namespace jaltaRen.Framework.Common.Logging.Mediums
{
	/// <summary>
	/// An implementing class for ILogRepository that throws away events.
	/// </summary>
	class NullLogger : ILoggerMedium
	{
		#region ILogRepository Members

		public string Name
		{
			get
			{
				return null;
			}
		}

		public Level LogLevel
		{
			get
			{
				return Level.Verbose;
			}
			set
			{
			}
		}

		public bool LogEvent(Event eventToLog)
		{
			return true;
		}

		public Event[] GetEvents()
		{
			return null;
		}

		public Event[] GetEvents(object filter)
		{
			return null;
		}

		#endregion
	}
}
