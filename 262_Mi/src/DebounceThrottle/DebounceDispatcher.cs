/*
 * Wraps work that returns nothing so the bool-returning base dispatcher can debounce it: async
 * functions and plain actions become functions that yield true, and each goes to the base
 * DebounceAsync with the same token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DebounceThrottle
{
	public class DebounceDispatcher : DebounceDispatcher<bool>
	{
		public DebounceDispatcher(int interval) : base(interval) { }

		public Task DebounceAsync(Func<Task> function, CancellationToken cancellationToken = default)
		{
			return base.DebounceAsync(async () =>
			{
				await function();
				return true;
			}, cancellationToken);
		}
		
		// synchronous version - works asynchronously, but .Debounce() doesn't return anything
		public void Debounce(Action action, CancellationToken cancellationToken = default)
		{
			Func<Task<bool>> function = () =>
			{
				return Task.Run<bool>(() =>
				{
					action();
					return true;
				}, cancellationToken);
			};

			// The returned task is not awaited, so the caller of Debounce sees neither completion
			// nor errors.
			this.DebounceAsync(function, cancellationToken);
		}
	}
}
