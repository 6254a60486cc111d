/*
 * A notification action bundles a source object, a title, a callback that receives the action
 * itself, and an enabled flag. ImplNotificationAction fixes the first three at construction and
 * starts enabled. It raises PropertyChanged for IsEnabled through the base class's
 * SetPropertyValue, so bound views follow changes to it.
 */
using System;
using Ignite.Extensibility.UI;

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

namespace Ignite.Extensibility.Models
{
    public class ImplNotificationAction : ImplNotifyPropertyChanged, INotificationAction
    {
        public ImplNotificationAction(object source, string title, Action<INotificationAction> action)
        {
            Source = source;
            Title = title;
            Action = action;
            IsEnabled = true;
        }

        /// <summary>
        /// A public field: writing it directly skips the PropertyChanged that the IsEnabled setter
        /// raises.
        /// </summary>
        public bool mIsEnabled;

        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set { SetPropertyValue(value, ref mIsEnabled, "IsEnabled"); }
        }

        public object Source { get; private set; }
        public string Title { get; private set; }

        public Action<INotificationAction> Action { get; private set; }
    }
}
