using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.Event
{
	/// <summary>
	/// Eats events that are identical to the message immediately proceeding it.
	/// </summary>
	public class AdjacentIdenticalFilter : PreFilter
	{
		#region Variables

		/// <summary>
		/// The max number of JSON Strings to store.
		/// </summary>
		private const int MAX = 10;

		/// <summary>
		/// Holds at most MAX serialized events, oldest at the head, so a repeat of any of the last
		/// ten non-empty events is dropped, not just the one immediately before.
		/// </summary>
		private readonly Queue<string> m_queueItems;
		private readonly object m_syncObject;

		#endregion Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AdjacentIdenticalFilter"/> class.
		/// </summary>
		public AdjacentIdenticalFilter()
		{
			this.m_queueItems = new Queue<string>();
			this.m_syncObject = new object();
		}

		#endregion Constructor

		#region Overridden Methods

		/// <summary>
		/// Applies this filter on the specified event.
		/// </summary>
		/// <param name="cEvent">The event.</param>
		/// <returns>if the event shouldbe ignored.</returns>
		protected override bool DoInstanceFilter(global::Elderix.PlatformGateway.Messaging.ConversationEvent cEvent)
		{
			try
			{
				// QueueDetails and ResourceOverflow events are never deduplicated and never enter
				// the history, so identical copies of them always pass.
				if (cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.QueueDetails ||
					cEvent.EventType == global::Elderix.PlatformGateway.Messaging.EventType.ResourceOverflow)
				{
					return false;
				}

				lock (this.m_syncObject)
				{
					String json = cEvent.ToJson();

					if(!string.IsNullOrEmpty(json))
					{
						// Queue.Contains is a linear scan, which stays cheap because the queue
						// never exceeds MAX entries.
						if (m_queueItems.Contains(json))
						{
							// A duplicate is dropped without being re-enqueued, so its position in
							// the history does not change.
							return true;
						}

						// check if the queue has max elements
						if (m_queueItems.Count >= MAX)
						{
							this.m_queueItems.Dequeue();
						}

						//add the new item at the last position
						this.m_queueItems.Enqueue(json);
						return false;
					}
				}
			}
			catch (Exception e)
			{
				// Any failure wipes the whole history, so events seen before the failure can pass
				// again once.
				lock (this.m_syncObject)
				{
					this.m_queueItems.Clear();
				}
				Logger.Log(Level.DEBUG, "Filter threw exception. Can be ignored.");
				if (Logger.ShouldLog(Level.MAX))
				{
					Logger.Log(Level.MAX, e);
				}
			}
			// Events with an empty or null JSON form are never stored and never filtered.
			return false;
		}

		#endregion Overridden Methods
	}
}
