using System.Net;
using System.ServiceProcess;

namespace jaltaRen.Services.Collector
{
	/// <summary>
	/// Defines the collector's Windows service.
	/// </summary>
	public class CollectorService : System.ServiceProcess.ServiceBase
	{

		#region initialization
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectorService"/> class.
		/// </summary>
		public CollectorService()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The executable's entry point.
		/// </summary>
		static void Main()
		{
			// Set before the service runs so that every connection the collector opens can
			// negotiate TLS 1.1, 1.2 or 1.3 rather than only the framework's default protocols.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
			ServiceBase[] ServicesToRun = new ServiceBase[] { new CollectorService() };
			Run(ServicesToRun);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ServiceName = "jaltaRen Collector Service (v5)";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Only release managed components when called from Dispose, not from the finalizer.
			if( disposing )
			{
				if( components != null )
				{ components.Dispose(); }
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Handles the start event.
		/// </summary>
		/// <param name="args">Additional startup arguments.</param>
		protected override void OnStart(string[] args)
		{
			// The collector is a shared instance, so start, stop and every custom command act on
			// the same object.
			Collector.GetInstance().Start();
		}

		/// <summary>
		/// Handles the stop event.
		/// </summary>
		protected override void OnStop()
		{
			Collector.GetInstance().Stop();
		}

		/// <summary>
		/// Handles the custom command event.
		/// </summary>
		/// <param name="command">The command.</param>
		protected override void OnCustomCommand(int command)
		{
			// Windows accepts custom command codes only in the range 128-255, so every code here
			// sits in that band; codes 208 and 210 have no case and fall to the base handler.
			switch(command)
			{
				case 201:
					Collector.GetInstance().RequestRestart();
					break;
				case 202:
					Collector.GetInstance().StopWatchDogPulsing();
					break;
				case 203:
					Collector.GetInstance().RequestInstantDeath();
					break;
				case 204:
					Collector.GetInstance().SetMitaiTrapOnEventFlag();
					break;
				case 205:
					Collector.GetInstance().SetMitaiTrapOnMakeBusyFlag();
					break;
				case 206:
					Collector.GetInstance().IntroduceMitaiCommandDelay();
					break;
				case 207:
					Collector.GetInstance().TriggerMainLoopException();
					break;
				case 209:
					Collector.GetInstance().SetCongestionFlag();
					break;
				case 211:
					Collector.GetInstance().IgnoreQueueControl();
					break;
				case 212:
					Collector.GetInstance().FailQueueControl();
					break;
				case 213:
					Collector.GetInstance().CrashQueueControl();
					break;
				case 214:
					Collector.GetInstance().BlockQueueDndEvents();
					break;
				case 215:
					Collector.GetInstance().BlockAllQueueDnd();
					break;
				default:
					// Unrecognised codes are passed to the base class, which leaves them
					// unhandled.
					base.OnCustomCommand (command);
					break;
			}
		}
	}
}
