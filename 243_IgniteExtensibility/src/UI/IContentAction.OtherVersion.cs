using Ignite.Extensibility.UI;
using System;
using System.Windows.Media;
using Ignite.Extensibility.Themes;
using System.Windows;

namespace Ignite.Extensibility.UI
{
    public interface IContentAction
    {
        ActionName Key { get; }
        DelegateCommand Command { get; }
        string Title { get; set; }
        Geometry Glyph { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool Selected { get; set; }
        bool ShowCustomBackground { get; set; }
        Brush ForegroundColor { get; set; }
        bool Blink { get; set; }
        void InvokeAction();
    }
}
