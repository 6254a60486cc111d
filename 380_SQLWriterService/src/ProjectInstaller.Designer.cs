namespace SQLWriterService
{
    partial class ProjectInstaller
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 =
                new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();

            // Specify the account to use for running the service.

            this.serviceProcessInstaller1.Account =
                System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // Specify the service name and how it is started. Service name must match service in
            // other project files.

            this.serviceInstaller1.DisplayName = "jaltaRen SQLWriter (v5)";
            this.serviceInstaller1.ServiceName = "jaltaRen SQLWriter";
            this.serviceInstaller1.StartType =
                System.ServiceProcess.ServiceStartMode.Automatic;
            System.Configuration.Install.Installer[] installers = {
                                   this.serviceProcessInstaller1, this.serviceInstaller1};
            this.Installers.AddRange( installers );
        }
        #endregion Component Designer generated code
    }
}
