#region Using Directives

using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

#endregion Using Directives

namespace SQLWriterService
{
    /// <summary>
    /// Installs the SQL writer service.
    /// </summary>
    [RunInstaller( true )]
    public partial class ProjectInstaller : Installer
    {
        #region fields and constants
        /// <summary>
        /// Process installer for the service account, LocalSystem, with no user name or password.
        /// </summary>
        private ServiceProcessInstaller serviceProcessInstaller1;
        /// <summary>
        /// This ServiceName must match the name used by Program.StopServices and set on the service
        /// itself.
        /// </summary>
        private ServiceInstaller serviceInstaller1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        #endregion fields and constants
        #region public methods
        /// <summary>
        /// constructor 
        /// </summary>
        public ProjectInstaller()
        {
            // This call is required by the Designer.
            this.InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }
        #endregion public methods
    }
}
