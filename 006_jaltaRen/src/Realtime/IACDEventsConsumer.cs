using System;

namespace jaltaRen.Realtime
{
	/// <summary>
	/// Implemented on a class which consumes events from the ICD Switch.
	/// This should allow for a Unit Test to be written somewhat easily
    /// </summary>
	public interface IACDEventsConsumer
	{
        /// <summary>
        /// Id used by the configuration server to assign data streams to streaming servers.
        /// </summary>
        Guid Id { get; }
	}
}
