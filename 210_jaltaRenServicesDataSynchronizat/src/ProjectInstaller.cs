/*
 * Marked RunInstaller(true) so install tooling picks up the service installers that the
 * constructor builds.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace jaltaRen.Services.DataSynchronizationService
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            this.InitializeComponent();
        }
    }
}
