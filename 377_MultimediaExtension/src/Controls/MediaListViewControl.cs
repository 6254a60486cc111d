using MultimediaExtension.ViewModels;
using System.Windows.Controls;
using System.Windows.Data;

namespace MultimediaExtension.Controls
{
    /// <summary>
    /// The list view of a folder's content (FolderContentViewModel.InitializeDataListView): a ListView of
    /// the folder's media that hands itself to OnContentListViewLoaded once loaded.
    /// </summary>
    public class MediaListViewControl : UserControl
    {
        public MediaListViewControl()
        {
            var list = new ListView { SelectionMode = SelectionMode.Extended };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Content"));
            Content = list;
            list.Loaded += (sender, args) => (DataContext as FolderContentViewModel)?.OnContentListViewLoaded(list);
        }
    }
}
