/*
 * Hidden form that exists only to show a tray icon and host a single background job. On load it
 * hides itself and starts a BackgroundWorker that runs ApplyDataTableIndexesTask once and logs any
 * exception. When the worker finishes, whether it succeeded or failed, the application exits. The
 * Exit item in the tray menu ends it sooner, and Dispose removes the icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using DraleLio.Installer.Core.Actions.RegistryTasks.SqlTasks;

namespace DraleLio.SqlScriptRunner
{
    public class SystemTrayDisplay : Form
    {
        private readonly NotifyIcon mTrayIcon;
        private ContextMenu mContextMenu;
        private readonly BackgroundWorker mWorker;
        
        public SystemTrayDisplay()
        {
            mWorker = new BackgroundWorker();
            mWorker.DoWork += mWorkerOnDoWork;
            mWorker.ProgressChanged += mWorkerOnProgressChanged;
            mWorker.RunWorkerCompleted += mWorkerOnRunWorkerCompleted;

            mContextMenu = new ContextMenu();
            mContextMenu.MenuItems.Add("Exit", OnExit);

            // Reads an embedded resource whose name combines the namespace and file name, so
            // renaming either breaks this lookup.
            Icon lIcon = new ManifestStreamReader().ReadIntoIcon(typeof(SystemTrayDisplay), "DraleLio.SqlScriptRunner.DraleLio_MediumGrey.ico");

            // Visible = true shows the icon as soon as the form is constructed, before OnLoad
            // runs.
            mTrayIcon = new NotifyIcon
                {
                    Text = @"MiContact Center Sql Script Runner",
                    Icon = lIcon,
                    ContextMenu = mContextMenu,
                    Visible = true
                };
        }

        private void OnExit(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Runs after DoWork returns, and because DoWork catches exceptions this happens after
        /// failures too, ending Application.Run in Main.
        /// </summary>
        private void mWorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.Exit();
        }

        private void mWorkerOnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void mWorkerOnDoWork(object sender, DoWorkEventArgs e)
        {
            Logger.Log(Level.Info, "DraleLio.SqlScriptRunner run started.");
            // DoWork runs on a thread-pool thread, so this code must not touch the form or the
            // tray icon.
            try
            {
                Logger.Log(Level.Info, "Started applying indexes to data tables.");
                new ApplyDataTableIndexesTask().Process();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "applying indexes to data tables FAILED! -- Exception:{0}", ex);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Disposing the NotifyIcon takes the icon out of the tray.
                mTrayIcon.Dispose();
            }

            base.Dispose(isDisposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Application.Run shows the form, so it is hidden here and kept off the taskbar,
            // leaving only the tray icon.
            Visible = false;
            ShowInTaskbar = false;

            base.OnLoad(e);

            // Starts the work only once the form has loaded inside the running message loop.
            mWorker.RunWorkerAsync();
        }
    }
}
