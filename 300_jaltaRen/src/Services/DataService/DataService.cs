using System.ComponentModel;
using System.ServiceProcess;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;

using jaltaRen.BAL.DataAnalysis.SummarizeServer;

namespace jaltaRen.Services.DataService
{
	public class DataService : ServiceBase
	{
		private System.ComponentModel.Container components = null;
		jaltaRen.BAL.DataAnalysis.SummarizeServer.SummarizeServer m_svc;
		public DataService()
		{
			InitializeComponent();
			// SummarizeServer receives the service instance at construction, before the service
			// has started.
			m_svc = new jaltaRen.BAL.DataAnalysis.SummarizeServer.SummarizeServer(this);
		}

		#region Designer Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoLog = false;
			this.CanShutdown = true;
			this.ServiceName = "DataProcessorService";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		/// <summary>
		/// Start and Stop expose the protected handlers so console mode can run the same code path
		/// without the service control manager.
		/// </summary>
		public void Start()
		{
			// Passes null because console mode supplies no start parameters.
			this.OnStart(null);
		}

		public void Stop()
		{
			this.OnStop();
		}

		protected override void OnStart(string[] args)
		{
			m_svc.Start();
		}

		protected override void OnStop()
		{
			m_svc.Stop();
		}
	}
}
