using System.Windows.Controls;

namespace RealtimeExtension.Views
{
    /// <summary>
    /// The realtime feature's main view (it stood nowhere; Feature.Initialize creates it, the host
    /// does not read it): a plain, empty user control.
    /// </summary>
    public class FeatureView : UserControl
    {
    }
}
