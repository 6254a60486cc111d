/*
 * Records a pair of integers and a completion handler in a shared queue state, passing to the
 * overflow path once it fills.
 */
using System;
using System.Windows.Forms;

namespace DynamoDbConnector
{
	internal partial class EntryQueue
	{
		private static void Enqueue(EntryQueue.QueueState state, int first, int second, EntryQueue.CompletionHandler handler)
		{
			EntryQueue.QueueItem item = new EntryQueue.QueueItem();
			// Count rises before the check, so items fill slots 1 to 99, and the 100th call goes
			// to HandleOverflow.
			state.Count++;
			bool hasRoom = state.Count < 100;
			if (!hasRoom)
			{
				HandleOverflow(state, handler);
			}
			else
			{
				state.Items[state.Count] = item;
				item.First = first;
				item.Second = second;
				item.Handler = handler;
			}
		}
	}
}
