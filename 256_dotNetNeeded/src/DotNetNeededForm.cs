/*
 * Shows a fixed dialog saying a framework is needed, with its texts taken from project resources
 * after the designer builds the controls. If the user is a local administrator, it also tries to
 * start a local Windows service. The close button dismisses the dialog, and the link opens a web
 * page in a browser.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
using System.ServiceProcess;
using System.Security.Principal;

namespace dotNetNeeded
{
    public partial class DotNetNeededForm : Form
    {
        public DotNetNeededForm()
        {
            InitializeComponent();
            // This runs after InitializeComponent so that these resource strings replace the
            // designer's default texts.
            lblDescription.Text = dotNetNeeded.Properties.Resources.dotNetErrorMessage;
            lnkRemote.Text = dotNetNeeded.Properties.Resources.dotNetRemoteLinkText;
            lblAlreadyInstalled.Text = dotNetNeeded.Properties.Resources.dotNetAlreadyThere;

            // Any failure, such as a missing service or too few rights, is ignored so the dialog
            // still opens.
            try
            {
                var wi = WindowsIdentity.GetCurrent();
                if (wi != null)
                {
                    var wp = new WindowsPrincipal(wi);
                    if (wp.IsInRole("BUILTIN\\Administrators"))
                    {
                        // MachineName "." is the local computer.
                        using (var sc = new ServiceController {MachineName = ".", ServiceName = "UpdaterService"})
                        {
                            sc.Start();
                        }
                    }
                }
            }
            catch (Exception) { }
        }


        #region Event Handlers
        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }


        private void LnkRemoteLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            const string mAppToLaunch = "IExplore";
            const string mRemoteLinkLocation = "http://go.microsoft.com/fwlink/?linkid=249113";
            // Passes the address to the browser executable as its command-line argument.
            Process.Start(mAppToLaunch, mRemoteLinkLocation);
        }
        #endregion

        
    }
}
