using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Common.EventBroker
{
	/// <summary>
	/// Events named by a topic ("event://..."): Subscribe adds a handler under a topic once,
	/// Unsubscribe takes it off, and Execute calls the topic's handlers in the order they came.
	/// </summary>
	public static class EventBroker
	{
		private static readonly Dictionary<String, Delegate> mTopics = new Dictionary<String, Delegate>();

		public static void Subscribe(String aTopic, GlobalEventHandler aHandler)
		{
			lock (mTopics)
			{
				Delegate lHandlers;
				mTopics.TryGetValue(aTopic, out lHandlers);
				mTopics[aTopic] = lHandlers.AddHandler(aHandler);
			}
		}

		public static void Unsubscribe(String aTopic, GlobalEventHandler aHandler)
		{
			lock (mTopics)
			{
				Delegate lHandlers;
				if (mTopics.TryGetValue(aTopic, out lHandlers))
				{
					lHandlers = lHandlers.RemoveHandler(aHandler);
					if (lHandlers == null)
						mTopics.Remove(aTopic);
					else
						mTopics[aTopic] = lHandlers;
				}
			}
		}

		/// <summary>
		/// Calls the handlers of the topic with the sender and arguments; a topic that nobody
		/// subscribed to does nothing.
		/// </summary>
		public static void Execute(String aTopic, Object aSender, GlobalEventEventArgs aEventArgs)
		{
			Delegate lHandlers;
			lock (mTopics)
			{
				mTopics.TryGetValue(aTopic, out lHandlers);
			}
			var lHandler = lHandlers as GlobalEventHandler;
			if (lHandler != null)
				lHandler(aSender, aEventArgs);
		}
	}
}
