using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace jaltaRen.Services.SummarizeServer
{
    /// <summary>
    /// RunInstaller(true) makes installutil pick up this class and register the service.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// The process installer sets the account, and the service installer sets the names.
        /// </summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        /// <summary>
        /// Left null by the designer, so Dispose only frees it if something assigns it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ProjectInstaller()
		  {
			  // This call is required by the Designer.
			  InitializeComponent();
		  }

		  /// <summary> 
		  /// Clean up any resources being used.
		  /// </summary>
		  protected override void Dispose(bool disposing)
		  {
			  if (disposing)
			  {
				  if (components != null)
				  {
					  components.Dispose();
				  }
			  }
			  base.Dispose(disposing);
		  }

		  #region Component Designer generated code
		  /// <summary>
		  /// Required method for Designer support - do not modify 
		  /// the contents of this method with the code editor.
		  /// </summary>
		  private void InitializeComponent()
		  {
			  this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
			  this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
			  // 
			  // serviceProcessInstaller1
			  // 
			  this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			  this.serviceProcessInstaller1.Password = null;
			  this.serviceProcessInstaller1.Username = null;
			  // 
			  // serviceInstaller1
			  // 
			  this.serviceInstaller1.DisplayName = "jaltaRen Data Processor Service";
			  this.serviceInstaller1.ServiceName = "DataProcessorService";
			  // 
			  // ProjectInstaller
			  // 
			  this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});

		  }
		  #endregion
	  }
}
