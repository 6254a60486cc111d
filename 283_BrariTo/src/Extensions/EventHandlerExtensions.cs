/*
 * Raises an event only when it has subscribers, so callers need not null-check the delegate.
 */
using System;

namespace BrariTo.Extensions
{
    public static class EventHandlerExtensions
    {
        public static void SafeInvoke<T>(this EventHandler<T> evt, object sender, T e)
            where T : EventArgs
        {
            // The parameter is a copy of the delegate reference, so it cannot turn null between
            // this check and the call.
            if (evt != null)
            {
                evt(sender, e);
            }
        }

        public static void SafeInvoke(this EventHandler evt, object sender, EventArgs e)
        {
            if (evt != null)
            {
                evt(sender, e);
            }
        }
    }
}
