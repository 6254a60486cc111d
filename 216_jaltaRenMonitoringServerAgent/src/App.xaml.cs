/*
 * Creates and shows the main window at startup and then starts the server monitor, so
 * ServerMonitor must be assigned before startup runs or the last call throws.
 */
using System.Windows;

namespace jaltaRen.Monitoring.ServerAgent
{
	public partial class App : System.Windows.Application
	{
		public ServerMonitor ServerMonitor { get; set; }

		protected override void OnStartup ( StartupEventArgs aArgs )
		{
			this.MainWindow = new MainWindow ();
			this.MainWindow.Show ();

			base.OnStartup ( aArgs );

			this.ServerMonitor.StartMonitoring ();
		}
	}
}
