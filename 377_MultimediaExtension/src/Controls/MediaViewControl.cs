using System.Windows.Controls;

namespace MultimediaExtension.Controls
{
    /// <summary>
    /// The view of one media item, shared per media type by MediaViewControlFactory: its content is
    /// the MediaViewModel handed in as DataContext, drawn by the model's data template.
    /// </summary>
    public class MediaViewControl : ContentControl
    {
        public MediaViewControl()
        {
            this.SetBinding(ContentProperty, new System.Windows.Data.Binding());
        }
    }
}
