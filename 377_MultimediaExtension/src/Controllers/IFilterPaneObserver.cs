/*
 * Callback contract notified when a filter pane is shown or hidden.
 */
using System.Windows;
namespace MultimediaExtension.Controllers
{
    public interface IFilterPaneObserver
    {
        void OnFilterPaneShownOrHidden(object sender, RoutedEventArgs e);
    }
}
