/*
 * Window code-behind that loads its XAML, then caps the window height at the maximized primary
 * screen height.
 */
using System.Windows;

namespace MultimediaExtension.Views
{
	/// <summary>
	/// Interaction logic for CallConversationWindow.xaml
	/// </summary>
	public partial class CallConversationWindow : Window
	{
		public CallConversationWindow()
		{
			this.InitializeComponent();
			this.MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight;
		}
	}
}
