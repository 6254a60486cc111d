namespace ConfigService {
    public partial class ProjectInstaller {
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        private void InitializeComponent() {
            serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            serviceInstaller1.Description = "MassTransit Runtime Services (Subscription, Timeout, Health Monitoring)";
            serviceInstaller1.DisplayName = "jaltaRen MassTransit Runtime Services";
            serviceInstaller1.ServiceName = "jaltaRen.Services.MassTransitRuntimeServices";
            serviceInstaller1.ServicesDependedOn = new string[] { "" };
            serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            Installers.AddRange(new System.Configuration.Install.Installer[] {
            serviceProcessInstaller1,
            serviceInstaller1});
        }
    }
    partial class ProjectInstaller {
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
