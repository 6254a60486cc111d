/*
 * Labelled, bindable command with a key, display flags, a foreground brush, and Action and Update
 * delegates that each receive the action itself.
 */
using System;
using System.Windows.Media;

namespace Ignite.Extensibility.UI
{
    public interface IContentAction : IContentLabelModel
    {
        event EventHandler ActionInvoked;
        Action<IContentAction> Action { get; }
        Action<IContentAction> Update { get; }
        ActionName Key { get; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool Selected { get; set; }
        bool ShowCustomBackground { get; set; }
        bool Blink { get; set; }

        void InvokeAction();
        void InvokeUpdate();
        Brush ForegroundColor { get; set; }
    }
}
