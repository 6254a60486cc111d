using System.Windows.Controls;

namespace MultimediaExtension.Views
{
	/// <summary>
	/// Interaction logic for AdvancedSortView.xaml
	/// </summary>
	public partial class AdvancedSortView : UserControl
	{
		/// <summary>
		/// Loads the XAML-defined sort caption.
		/// </summary>
		public AdvancedSortView()
		{
			this.InitializeComponent();
		}
	}
}
