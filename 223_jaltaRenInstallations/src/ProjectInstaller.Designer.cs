using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.IO;
using System.Reflection;
using System.Management;
using System.Collections;
using jaltaRen.Framework.Common;


namespace jaltaRen.Installations
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            base.OnAfterInstall(savedState);

            ConnectionOptions connection = new ConnectionOptions();
            connection.Impersonation = System.Management.ImpersonationLevel.Impersonate;
            ManagementScope scope = new ManagementScope(@"root\CIMV2", connection);
            scope.Connect();

            ManagementObject service = new ManagementObject("Win32_Service.Name='" + serviceInstaller1.ServiceName + "'");

            ManagementBaseObject changeMethod = service.GetMethodParameters("Change");
            changeMethod["DesktopInteract"] = true;

            service.InvokeMethod("Change", changeMethod, null);
        }

        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);

            // Normally the updater would keep on patching, but we have completed the uninstall process which is File then RegistryClean.
            // Both programs destroy the installation directory altogether so it can't do anything else but create a new directory for a fresh install.
            // Therefore we need to cleanup our updater directories.  If the uninstall happens to fail, we get a stranded fresh updater.
            try
            {
                FileInfo updaterService = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string updaterInstallDir = Path.Combine(new DirectoryInfo(updaterService.Directory.Parent.Parent.FullName).FullName, "Updater");
                Context.LogMessage("Updater Cleanup");

                if (Directory.Exists(updaterInstallDir))
                {
                    Context.LogMessage("Updater Cleanup - removing " + updaterInstallDir);
                    Directory.Delete(updaterInstallDir, true);
                }
            }
            catch (Exception ex)
            {
                Context.LogMessage("Updater Service cleanup failed: " + ex.ToString());
            }
        }
    }
}
