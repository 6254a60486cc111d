using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using BrowserConnector.AdapterConnector;
using BrowserConnector.ConnectionListener;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Win32;

namespace BrowserConnector
{
    /// <summary>
    /// The connector's window: it lives in the notification area, with the adapter's menu and
    /// Exit, shows the listener's notices as balloon tips, and ends the program when closed
    /// (written from the start, which creates it with the listener and runs it).
    /// </summary>
    public class SalesforceCTIForm : Form
    {
        private const string RegistryKeyPath = @"Software\Salesforce.com\CTI";
        private readonly BrowserHttpListener mHttpListener;
        private readonly NotifyIcon mNotifyIcon;
        private readonly ContextMenuStrip mTrayMenu;

        public SalesforceCTIForm(BrowserHttpListener httpListener)
        {
            mHttpListener = httpListener;
            Text = "Salesforce CTI Adapter";
            ShowInTaskbar = false;
            WindowState = FormWindowState.Minimized;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;

            mTrayMenu = new ContextMenuStrip();
            mNotifyIcon = new NotifyIcon
            {
                Icon = SystemIcons.Application,
                Text = Text,
                ContextMenuStrip = mTrayMenu,
                Visible = true
            };
            UpdateTrayMenu(string.Empty);
            mHttpListener.SalesforeConnectWaitTimerExpiredEvent += OnSalesforceConnectWaitTimerExpired;
        }

        /// <summary>
        /// Applies the CTI log settings kept in the registry (LogLevel 0 to 3, and the folder of
        /// BrowserConnectorLogFile) to the connector's log. At the start the log goes to that folder,
        /// or to the standard one when none is set.
        /// </summary>
        public void SyncLoggerSettings(bool isStartup)
        {
            string logFile = null;
            int? logLevel = null;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
            {
                if (key != null)
                {
                    object value = key.GetValue("LogLevel");
                    int level;
                    if (value != null && int.TryParse(value.ToString(), out level) && level >= 0 && level <= 3)
                    {
                        logLevel = level;
                    }
                    logFile = key.GetValue("BrowserConnectorLogFile") as string;
                }
            }

            if (isStartup)
            {
                string logDir = string.IsNullOrEmpty(logFile) ? null : Path.GetDirectoryName(logFile);
                if (string.IsNullOrEmpty(logDir))
                    Logger.Detailed.SetupStandardLogging(Level.Info);
                else
                    Logger.Detailed.SetupStandardLogging(logDir, Level.Info);
            }
            if (logLevel.HasValue)
            {
                Logger.Detailed.LoggingLevel = (Level)logLevel.Value;
            }
            Logger.Log(Level.INFO, new Token("BrowserConnector"), "SalesforceCTIForm.SyncLoggerSettings: log level {0}, log file '{1}'.", (int)Logger.Detailed.LoggingLevel, logFile);
        }

        /// <summary>
        /// The adapter's menu: each ITEM element (ID, and LABEL when it has one) becomes an entry
        /// that sends its ID to the adapter; Exit always follows.
        /// </summary>
        public void UpdateTrayMenu(string menuXml)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(UpdateTrayMenu), menuXml);
                return;
            }

            mTrayMenu.Items.Clear();
            if (!string.IsNullOrEmpty(menuXml))
            {
                try
                {
                    var menu = new XmlDocument();
                    menu.LoadXml(menuXml);
                    foreach (XmlElement item in menu.GetElementsByTagName("ITEM"))
                    {
                        string id = item.GetAttribute("ID");
                        string label = item.HasAttribute("LABEL") ? item.GetAttribute("LABEL") : id;
                        mTrayMenu.Items.Add(label, null, (sender, e) => AdapterLink.SendCommand(id));
                    }
                    mTrayMenu.Items.Add(new ToolStripSeparator());
                }
                catch (XmlException ex)
                {
                    Logger.Log(Level.WARNING, new Token("BrowserConnector"), "SalesforceCTIForm.UpdateTrayMenu: the adapter's menu is not valid XML.", ex);
                }
            }
            mTrayMenu.Items.Add("Exit", null, (sender, e) => Close());
        }

        private void OnSalesforceConnectWaitTimerExpired(object sender, SalesforeConnectWaitTimerExpiredEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<SalesforeConnectWaitTimerExpiredEventArgs>(OnSalesforceConnectWaitTimerExpired), sender, e);
                return;
            }
            mNotifyIcon.ShowBalloonTip(10000, Text, e.Message, ToolTipIcon.Warning);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            mHttpListener.SalesforeConnectWaitTimerExpiredEvent -= OnSalesforceConnectWaitTimerExpired;
            mNotifyIcon.Visible = false;
            mNotifyIcon.Dispose();
            base.OnFormClosed(e);
        }
    }
}
