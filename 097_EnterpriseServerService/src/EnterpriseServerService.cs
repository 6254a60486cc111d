using System.Net;
using System.ServiceProcess;
using System.ComponentModel;
using System.Configuration.Install;
using jaltaRen.Services.EnterpriseServer;
namespace EnterpriseServerService
{
	/// <summary>
	/// This class is used to start the enterprise server as a service when used with InstallUtil.exe
	/// </summary>
	public partial class EnterpriseServerService : ServiceBase
	{
		/// <summary>
		/// Component container to be used during the service lifetime
		/// </summary>
		private Container components;

		/// <summary>
		/// Initializes a new instance of the <see cref="EnterpriseServerService"/> class.
		/// </summary>
		public EnterpriseServerService()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Components By Designer

		/// <summary>
		/// The main entry point for the process
		/// </summary>
		private static void Main()
		{
			// Sets the process-wide protocol list before Run, so every outbound connection the
			// server opens after start can negotiate TLS 1.0 through 1.3 rather than the framework
			// default.
			ServicePointManager.SecurityProtocol =
				SecurityProtocolType.Tls |
				SecurityProtocolType.Tls11 |
				SecurityProtocolType.Tls12 |
				SecurityProtocolType.Tls13;

			// Run blocks until the Service Control Manager stops the service; the callbacks below
			// run on its threads.
			Run(new EnterpriseServerService ());
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container ();
			ServiceName = "jaltaRen .Net Enterprise Server";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}
		#endregion

		#region Overrides of ServiceBase
		/// <summary>
		/// When implemented in a derived class, executes when a Start command is sent to the service by the Service Control Manager (SCM) or when the operating system starts (for a service that starts automatically). Specifies actions to take when the service starts.
		/// </summary>
		/// <param name="args">Data passed by the start command.</param>
		protected override void OnStart (string[] args)
		{
			// Bootstraps create the enterprise server.
			Bootstrap serverBootstrap = new Bootstrap ();
			// The server comes from the bootstrap, and Start receives the same bootstrap, so the
			// two must not be built separately.
			m_enterpriseServer = serverBootstrap.EnterpriseServer;
			m_enterpriseServer.Start (serverBootstrap);
		}

		/// <summary>
		/// When implemented in a derived class, executes when a Stop command is sent to the service by the Service Control Manager (SCM). Specifies actions to take when a service stops running.
		/// </summary>
		protected override void OnStop ()
		{
			// Assumes OnStart completed; if it threw before assigning the field, this call fails.
			m_enterpriseServer.Stop ();
		}

		/// <summary>
		/// New shutdown commands used to control the enterprise server during run and idle states.
		/// By using these commands we can ensure that a timeout isn't encountered during the requestion/request processing
		/// of an individiual task.
		/// </summary>
		/// <param name="command"></param>
		override protected void OnCustomCommand (int command)
		{
			// The Service Control Manager only passes custom command values from 128 to 255, so
			// every ServiceCommands value must lie in that range.
			switch (command)
			{
				case (int)ServiceCommands.RestartServer:
					{
						// Commands go to the singleton from GetInstance, not to the field set in
						// OnStart, so they assume that singleton is the running server.
						jaltaRen.Services.EnterpriseServer.EnterpriseServer.GetInstance ().RequestRestart ();
						break;
					}
				case (int)ServiceCommands.KillWatchDog:
					{
						jaltaRen.Services.EnterpriseServer.EnterpriseServer.GetInstance ().StopWatchDogPulsing ();
						break;
					}
				case (int)ServiceCommands.OfferExitEvents:
					{
						jaltaRen.Services.EnterpriseServer.EnterpriseServer.GetInstance ().RequestInstantDeath ();
						break;
					}
				case (int)ServiceCommands.LiveITEvents:
					{
						jaltaRen.Services.EnterpriseServer.EnterpriseServer.GetInstance ().DelayOfferedEvent ();
						break;
					}
				// Values not matched above are handed to the base handler, so unknown commands are
				// never silently dropped here.
				default:
					{
						// Value not defined in ServiceCommands, so let the default handler look at it.
						base.OnCustomCommand (command);
						break;
					}
			}
		}
		#endregion
	}
}
