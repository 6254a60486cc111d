/*
 * Code-behind for a user control whose only logic is loading its XAML markup.
 */
using System.Windows.Controls;

namespace Ignite.Controls
{
	public partial class CaptionBar : UserControl
	{
		public CaptionBar()
		{
			this.InitializeComponent();
		}
	}
}
