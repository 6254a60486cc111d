using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace RealtimeExtension.Views
{
	/// <summary>
	/// Interaction logic for CardStatView.xaml
	/// </summary>
	public partial class CardStatView : UserControl
	{
		/// <summary>
		/// Loads the XAML-defined TextBlock part.
		/// </summary>
		public CardStatView()
		{
			this.InitializeComponent();
		}
	}
}
