using System.Windows.Controls;

namespace MultimediaExtension.Views
{
    /// <summary>
    /// The multimedia feature's own view (it stood nowhere; written from Feature, which creates it
    /// when it initializes): its content is the feature handed in as DataContext, drawn by its data
    /// template.
    /// </summary>
    public class FeatureView : ContentControl
    {
        public FeatureView()
        {
            this.SetBinding(ContentProperty, new System.Windows.Data.Binding());
        }
    }
}
