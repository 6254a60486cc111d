/*
 * Holds a single pending callback to an IStateHandler. Each Queue method stores an action code and
 * its arguments; Dispatch later takes the handler's SyncRoot lock, clears the code, invokes the
 * matching handler member and calls SystemHelper2.PulseAll on that lock. There is one slot, so
 * queuing twice before Dispatch keeps only the later action, and fields the later call does not
 * set keep their older values. IsIdle reports whether the slot is empty.
 */
using System.Threading;
namespace SqlFunctions
{
	internal sealed class DeferredInvoker
	{
		private IStateHandler handler;
		private object syncRoot;
		private int pendingAction;
		private Asn1Exception error;
		private string name;
		private object firstState;
		private object secondState;
		private byte[] data;
		private string firstText;
		private string secondText;
		private string text;
		private bool[] flags;
		/// <summary>
		/// The handler must also be a CryptoConfigBase, or the cast throws; its SyncRoot becomes
		/// the lock that Dispatch uses.
		/// </summary>
		internal DeferredInvoker(IStateHandler handler)
		{
			this.handler = handler;
			this.syncRoot = ((CryptoConfigBase)handler).SyncRoot;
		}
		internal void QueueCompletion(Asn1Exception error)
		{
			this.pendingAction = 4;
			this.error = error;
		}
		internal void QueueNamed(string name, Asn1Exception error)
		{
			this.pendingAction = 7;
			this.name = name;
			this.error = error;
		}
		internal void QueueCancel(Asn1Exception error)
		{
			this.pendingAction = 5;
			this.error = error;
		}
		internal void QueueWrite(byte[] data, string firstText, string secondText, string text, bool[] flags)
		{
			this.pendingAction = 3;
			this.data = data;
			this.firstText = firstText;
			this.secondText = secondText;
			this.text = text;
			this.flags = flags;
		}
		internal void QueueText(string text)
		{
			this.pendingAction = 2;
			this.text = text;
		}
		internal void QueueReset(Asn1Exception error)
		{
			this.pendingAction = 8;
			this.error = error;
			this.firstState = null;
			this.secondState = null;
		}
		internal void Dispatch()
		{
			object obj = this.syncRoot;
			Monitor.Enter(obj);
			try
			{
				int action = this.pendingAction;
				// The slot is cleared before the callback runs, so an action the handler queues
				// during the callback stays pending instead of being wiped.
				this.pendingAction = 0;
				switch (action)
				{
				case 2:
					this.handler.fK(this.text);
					break;
				case 3:
					this.handler.c(this.data, this.firstText, this.secondText, this.text, this.flags);
					break;
				case 6:
					this.handler.li(this.error, this.firstState, this.secondState);
					break;
				case 8:
					this.handler.fZ(this.error);
					break;
				case 4:
					this.handler.oM(this.error);
					break;
				case 7:
					this.handler.rZ(this.name, this.error);
					break;
				case 5:
					this.handler.@or(this.error);
					break;
				}
				SystemHelper2.PulseAll(this.syncRoot);
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
		internal bool IsIdle()
		{
			bool result = this.pendingAction == 0;
			return result;
		}
	}
}
