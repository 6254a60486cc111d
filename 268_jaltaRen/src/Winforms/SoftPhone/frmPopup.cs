using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using jaltaRen.Client.CallControl;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// The softphone's incoming call toaster: one small window a ringing call, showing the call's
    /// details (name, number, queue …) or the screen pop connector's own display control. The open
    /// toasters are kept by the call's global call ID, so call information and annotations that
    /// arrive later are added to the toaster of their call. A toaster that the user drags sets where
    /// the next one opens.
    /// </summary>
    public class frmPopup : Form
    {
        private static readonly List<frmPopup> s_popups = new List<frmPopup>();
        private static Point s_lastLocation = Point.Empty;

        private readonly string m_strGlobalCallID;
        private readonly string m_strLine;
        private readonly NameValueCollection m_details = new NameValueCollection();
        private readonly CallDisplayInfo m_displayInfo;
        private ListView lvDetails;
        private bool m_bShown;

        private frmPopup(LineState lineState, string globalCallId, NameValueCollection details, CallDisplayInfo info)
        {
            m_strGlobalCallID = globalCallId;
            m_strLine = lineState != null ? lineState.Line : string.Empty;
            m_displayInfo = info;
            InitializeComponent();
            this.Text = m_strLine;
            if (info != null && info.DisplayControl != null)
            {
                this.ClientSize = info.DisplaySize;
                info.DisplayControl.Dock = DockStyle.Fill;
                this.Controls.Add(info.DisplayControl);
                info.CloseRequested += displayInfo_CloseRequested;
            }
            else
            {
                this.Controls.Add(this.lvDetails);
                addDetails(details);
            }
        }

        private void InitializeComponent()
        {
            this.lvDetails = new ListView();
            this.SuspendLayout();
            this.lvDetails.Dock = DockStyle.Fill;
            this.lvDetails.View = View.Details;
            this.lvDetails.HeaderStyle = ColumnHeaderStyle.None;
            this.lvDetails.FullRowSelect = true;
            this.lvDetails.Columns.Add(string.Empty, 100);
            this.lvDetails.Columns.Add(string.Empty, 160);
            this.ClientSize = new Size(270, 140);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        private void addDetails(NameValueCollection details)
        {
            if (details == null)
            {
                return;
            }
            foreach (string key in details.AllKeys)
            {
                m_details[key] = details[key];
                ListViewItem item = lvDetails.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == key);
                if (item == null)
                {
                    lvDetails.Items.Add(new ListViewItem(new[] { key, details[key] }));
                }
                else
                {
                    item.SubItems[1].Text = details[key];
                }
            }
        }

        private void displayInfo_CloseRequested(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if (m_bShown)
            {
                s_lastLocation = this.Location;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (m_displayInfo != null)
            {
                m_displayInfo.CloseRequested -= displayInfo_CloseRequested;
            }
            lock (s_popups)
            {
                s_popups.Remove(this);
            }
        }

        private static Point show(frmPopup popup)
        {
            Point location = s_lastLocation;
            if (location == Point.Empty)
            {
                // bottom right of the working area, above the toasters already open
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                int open;
                lock (s_popups)
                {
                    open = s_popups.Count;
                }
                location = new Point(area.Right - popup.Width, System.Math.Max(area.Top, area.Bottom - popup.Height * (open + 1)));
            }
            popup.Location = location;
            lock (s_popups)
            {
                s_popups.Add(popup);
            }
            popup.Show();
            popup.m_bShown = true;
            Logger.Log(Level.Info, "frmPopup::ShowIncomingCall - toaster for line {0}, call {1}", popup.m_strLine, popup.m_strGlobalCallID);
            return popup.Location;
        }

        private static frmPopup find(string globalCallId)
        {
            lock (s_popups)
            {
                return s_popups.FirstOrDefault(p => !string.IsNullOrEmpty(globalCallId) && p.m_strGlobalCallID == globalCallId);
            }
        }

        /// <summary>Shows the call's details for the ringing line.</summary>
        public static Point ShowIncomingCall(SoftPhoneState state, LineState lineState, NameValueCollection details)
        {
            return show(new frmPopup(lineState, null, details, null));
        }

        /// <summary>Shows the screen pop connector's display for the ringing call.</summary>
        public static Point ShowIncomingCall(SoftPhoneState state, LineState lineState, string globalCallId,
            SoftPhoneConfigData.tblCallForwardDestinationDataTable forwardDestinations, CallDisplayInfo info, bool canForward)
        {
            return show(new frmPopup(lineState, globalCallId, null, info));
        }

        /// <summary>Shows the call's details for the ringing call.</summary>
        public static Point ShowIncomingCall(SoftPhoneState state, LineState lineState, string globalCallId,
            SoftPhoneConfigData.tblCallForwardDestinationDataTable forwardDestinations, ref NameValueCollection details, bool canForward)
        {
            return show(new frmPopup(lineState, globalCallId, details, null));
        }

        /// <summary>Whether any toaster is open.</summary>
        public static bool PopupDisplayed()
        {
            lock (s_popups)
            {
                return s_popups.Count > 0;
            }
        }

        public static void CloseAllPopups()
        {
            frmPopup[] popups;
            lock (s_popups)
            {
                popups = s_popups.ToArray();
            }
            foreach (frmPopup popup in popups)
            {
                if (popup.InvokeRequired)
                {
                    popup.BeginInvoke(new MethodInvoker(popup.Close));
                }
                else
                {
                    popup.Close();
                }
            }
        }

        /// <summary>The line whose toaster shows the call, or an empty string.</summary>
        public static string GetLineByGlobalCallID(string globalCallId)
        {
            frmPopup popup = find(globalCallId);
            return popup != null ? popup.m_strLine : string.Empty;
        }

        /// <summary>
        /// Adds the call information to the call's toaster and returns all the details it shows now;
        /// null when no toaster shows the call.
        /// </summary>
        public static NameValueCollection AppendCallInformation(string globalCallId, NameValueCollection details)
        {
            frmPopup popup = find(globalCallId);
            if (popup == null || popup.m_displayInfo != null)
            {
                return null;
            }
            popup.invoke(() => popup.addDetails(details));
            return new NameValueCollection(popup.m_details);
        }

        /// <summary>Adds the annotation's author and text to the call's toaster.</summary>
        public static void AppendCallAnnotation(string globalCallId, CallAnnotation annotation)
        {
            frmPopup popup = find(globalCallId);
            if (popup == null || popup.m_displayInfo != null || annotation == null)
            {
                return;
            }
            NameValueCollection note = new NameValueCollection();
            note.Add(annotation.CreatedBy ?? string.Empty, annotation.Text);
            popup.invoke(() => popup.addDetails(note));
        }

        private void invoke(Action action)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
