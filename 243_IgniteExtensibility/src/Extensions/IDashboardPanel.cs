/*
 * Disposable dashboard panel contract giving its owning feature, a title, glyph geometry, and two
 * observable action collections for the left and right action bar.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Ignite.Extensibility.UI;

namespace Ignite.Extensibility.Extensions
{
    public interface IDashboardPanel : IDisposable
    {
        IFeature Feature { get; } 
        ObservableCollection<IContentAction> ActionBarLeftContent { get; }
        ObservableCollection<IContentAction> ActionBarRightContent { get; }

        string Title { get; }
        Geometry Glyph { get; }
    }
}
