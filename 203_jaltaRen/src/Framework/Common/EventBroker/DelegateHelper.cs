using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Framework.Common.EventBroker
{
	/// <summary>
	/// Provides helper methods on delegates.
	/// </summary>
	public static class DelegateHelper
	{
		/// <summary>
		/// Adds the specified handler to an event handler.
		/// </summary>
		/// <param name="aHandlerList">Event handler where handler will be added.</param>
		/// <param name="aValue">Handler to add to event.</param>
		/// <returns>Delegate representing event handler with added value.</returns>
		public static Delegate AddHandler(this Delegate aHandlerList, Delegate aValue)
		{
			// A handler already present is not added a second time. For a null list, Combine
			// returns the value itself.
			if (Contains(aHandlerList, aValue))
				return aHandlerList;
			else
				return Delegate.Combine(aHandlerList, aValue);
		}

		/// <summary>
		/// Determines if the specified value is contained within the specified delegate.
		/// </summary>
		/// <param name="aHandlerList">Delegate to test for delegate.</param>
		/// <param name="aValue">Delegate for which to look.</param>
		/// <returns>True if delegate is contained within; otherwise false.</returns>
		public static bool Contains(this Delegate aHandlerList, Delegate aValue)
		{
			if (aHandlerList == null)
				return false;
			else
				return aHandlerList.GetInvocationList().Any(aDelegate => aValue == aDelegate);
		}

		/// <summary>
		/// Removes the specified handler from an event handler.
		/// </summary>
		/// <param name="aHandlerList">Event handler where handler will be removed.</param>
		/// <param name="aValue">Handler to remove from event.</param>
		/// <returns>Delegate representing event handler with value removed.</returns>
		public static Delegate RemoveHandler(this Delegate aHandlerList, Delegate aValue)
		{
			if (aHandlerList != null)
			{
				// The invocation list is a copy, and Delegate.Remove returns a new delegate. This
				// removes every matching entry, not only the last one. The result is null once no
				// handlers remain.
				List<Delegate> lDelegates = aHandlerList.GetInvocationList().ToList();
				foreach (Delegate lDelegate in lDelegates.FindAll(aDelegate => aValue == aDelegate))
					aHandlerList = Delegate.Remove(aHandlerList, lDelegate);
			}
			return aHandlerList;
		}

		/// <summary>
		/// Triggers a delegate, passing the event arguments.
		/// </summary>
		/// <param name="aDelegate">The delegate to trigger.</param>
		/// <param name="aEventArgs">The event arguments to pass to the delegate.</param>
		public static void Trigger(this Delegate aDelegate, params Object[] aEventArgs)
		{
			if (aDelegate != null)
			{
				// DynamicInvoke goes through reflection. The arguments must match the delegate's
				// signature, and a handler's exception arrives wrapped in
				// TargetInvocationException.
				aDelegate.DynamicInvoke(aEventArgs);
			}
		}
	}
}
