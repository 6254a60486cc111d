/*
 * Notification action with an enabled flag, title, source object, and a delegate that receives the
 * action itself.
 */
using System;

namespace Ignite.Extensibility.UI
{
    public interface INotificationAction
    {
        bool IsEnabled { get; set; }
        object Source { get; }
        string Title { get; }
        Action<INotificationAction> Action { get; }
    }
}
