/*
 * Card container shown as a slide item. Title asks the DataContext for ViewTitle, with an empty
 * default, and is empty when there is no DataContext. ViewSource is empty and View returns the
 * control itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Ignite.Extensibility.UI.Controls;
using Ignite.Extensibility.Utilities;

namespace RealtimeExtension.Views
{
	/// <summary>
	/// Interaction logic for CardsView.xaml
	/// </summary>
	public partial class CardsView : UserControl, ISlideViewerItem
	{
        public string Title => DataContext != null ? DataContext.GetProperty<string>("ViewTitle", string.Empty) : string.Empty;

        public string ViewSource => string.Empty;

        public FrameworkElement View => this;

        public CardsView()
		{
			InitializeComponent();
		}
    }
}
