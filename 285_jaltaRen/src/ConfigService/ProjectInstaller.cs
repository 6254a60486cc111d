/*
 * Marks this installer for discovery by the install tooling; the constructor applies the
 * designer-built service settings.
 */
using System.ComponentModel;

namespace ConfigService {
    [RunInstaller(true)]
    public partial class ProjectInstaller
        : System.Configuration.Install.Installer {
        public ProjectInstaller() {
            InitializeComponent();
        }
    }
}
