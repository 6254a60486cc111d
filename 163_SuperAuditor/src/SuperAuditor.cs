/*
 * Hosts the auditor as a Windows service: Main sets the allowed TLS versions and runs it, and
 * start, stop and custom memory commands go to the shared instance returned by
 * SuperAuditorService.GetInstance.
 */
using System.ServiceProcess;
using System.Net;

using jaltaRen.Services.SuperAuditor;

namespace SuperAuditor {
	public class SuperAuditor : System.ServiceProcess.ServiceBase {
		/// <summary>
		/// Windows accepts custom service command codes only from 128 to 255, so these two sit at
		/// the bottom of that range.
		/// </summary>
		private enum ServiceCustomCommands {
			ConsumeMemory = 128,
			ReleaseMemory = 129
		}
		private System.ComponentModel.Container components = null;

		public SuperAuditor() {
    InitializeComponent();
    }

		static void Main() {
			
			// Set before Run so HTTPS connections the service opens later may negotiate TLS 1.0
			// through 1.3.
			ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls|System.Net.SecurityProtocolType.Tls11|System.Net.SecurityProtocolType.Tls12|System.Net.SecurityProtocolType.Tls13; 
			System.ServiceProcess.ServiceBase.Run( new SuperAuditor() );

		}

		private void InitializeComponent() {
			this.ServiceName = "jaltaRen .NET SuperAuditor Service";
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					 components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override void OnStart( string[] args ) {
			// Skips Start when the shared instance already reports running.
			if (! SuperAuditorService.GetInstance().IsRunning) {
				SuperAuditorService.GetInstance().Start();
			}
		}

		protected override void OnStop() {
			SuperAuditorService.GetInstance().Stop();
		}

		protected override void OnCustomCommand(int command) {
			switch ((ServiceCustomCommands)command) {
				case ServiceCustomCommands.ConsumeMemory: {
					SuperAuditorService.GetInstance().ConsumeMemory();
					break;
				}

				case ServiceCustomCommands.ReleaseMemory: {
					SuperAuditorService.GetInstance().ReleaseMemory();
					break;
				}

				default: {
					// Unrecognized codes go to the base handler.
					base.OnCustomCommand(command);
					break;
				}
			}
		}
	}
}
