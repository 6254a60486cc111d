using System.Windows;
using System.Windows.Interactivity;

namespace Ignite.Extensibility.Triggers
{
	/// <summary>
	/// The Behaviors SDK (up to the presented version 1.0 RC) 'EventTrigger' currently has a bug which
	/// does not correctly obey the requirement that the supplied event arguments must be of type
	/// 'RoutedEventArgs' and that the event should be 'Handled'. This is causing infinite recursion
	/// errors in the software when, for example, Command on TouchDown bound to a link button, execution
	/// Command defined to Click() the button, which in turn raises the TouchDown event etc.
	/// </summary>
	public class HandlingEventTrigger : System.Windows.Interactivity.EventTrigger
	{
		/// <summary>
		/// Marking routed events as handled before the actions run stops them from routing further.
		/// This prevents an action that raises the same event from re-entering without end, for
		/// example a command that clicks a button and so raises TouchDown again.
		/// </summary>
		protected override void OnEvent(System.EventArgs eventArgs)
		{
			// Declare the RoutedEventArgs
			RoutedEventArgs args = eventArgs as RoutedEventArgs;

			// If we have an event then set the Handled property to true
			if (args != null) args.Handled = true;

			// Now execute as normal.
			base.OnEvent(eventArgs);
		}
	}
}
