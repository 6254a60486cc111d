/*
 * Shows the details of one synchronization job as label pairs in a table and lets the user open a
 * help page for a failed job. Callers fill the values through the string properties or the
 * GetDetailsFrom overloads, and switch the optional end time, duration and error rows on or off
 * with the Show and Hide pairs. On failure, ShowError turns the exception into an error code and
 * description and stores a help address on the link, which the click handler opens.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.PbxConfig;

namespace YourSiteExplorer.Controls
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class SyncJobDetails : UserControl
    {
        #region Properties

        /// <summary>
        /// Each property reads and writes its value label's Text directly; the attributes keep it
        /// out of the property grid and stop the designer from serializing it into
        /// InitializeComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SynchronizatonType
        {
            get { return lblSyncTypeValue.Text; }
            set { lblSyncTypeValue.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RequestedBy
        {
            get { return lblRequestedByValue.Text; }
            set { lblRequestedByValue.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string StartTime
        {
            get { return lblStartTimeValue.Text; }
            set { lblStartTimeValue.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AutoCommit
        {
            get { return lblAutoCommitValue.Text; }
            set { lblAutoCommitValue.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RequestId
        {
            get { return lblRequestIdValue.Text; }
            set { lblRequestIdValue.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MediaServers
        {
            get { return lblMediaServersValue.Text; }
            set { lblMediaServersValue.Text = value; }
        }

        #endregion Properties

        #region Constructors

        public SyncJobDetails()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public void ShowError(ProgressUpdateEventArgs args)
        {
            lblError.Visible = mErrorLinkLabel.Visible = true;

            // A null FailedException becomes an empty description and falls through to the last,
            // catch-all branch of InterpretError.
            ZenvafenSystemMessage systemMessage = InterpretError(args.FailedException);
            mErrorLinkLabel.Text = string.Format("{0}:  {1}", systemMessage.ErrorCode, systemMessage.Description);
            // The stored address is read back by OnErrorLinkLabelLinkClicked, so the link opens
            // the page for this exact error code.
            mErrorLinkLabel.Links[0].LinkData = "http://support.example/kb/SystemMessages/" + systemMessage.ErrorCode;
        }

        public void HideError()
        {
            lblError.Visible = mErrorLinkLabel.Visible = false;
        }

        public void ShowEndTime(DateTime aEndTime)
        {
            lblEndTime.Visible = lblEndTimeValue.Visible = true;
            // Uses the same 12-hour pattern with an AM/PM marker as StartTime, so the two rows
            // read alike.
            lblEndTimeValue.Text = string.Format("{0:MMM d yyyy hh:mm:ss tt}", aEndTime);
        }

        public void HideEndTime()
        {
            lblEndTime.Visible = lblEndTimeValue.Visible = false;
        }

        public void ShowDuration(TimeSpan aDuration)
        {
            lblDuration.Visible = lblDurationValue.Visible = true;
            // TimeSpan.ToString gives hh:mm:ss with a day prefix when needed, so 90 seconds shows
            // as 00:01:30.
            lblDurationValue.Text = aDuration.ToString();
        }

        public void HideDuration()
        {
            lblDuration.Visible = lblDurationValue.Visible = false;
        }

        /// <summary>
        /// A null message leaves the RequestedBy, AutoCommit and type rows as they were.
        /// </summary>
        public void GetDetailsFrom(MisyncMessage misyncMessage)
        {
            if (misyncMessage != null)
            {
                // Any failure while parsing the requester identity is caught and shown as Unknown
                // instead of escaping to the caller.
                try
                {
                    ServiceIdentifier requester = new ServiceIdentifier(misyncMessage.RequesterIdentity);
                    RequestedBy = string.Format("{0} - {1}", requester.ServiceName, requester.ComputerName);
                }
                catch
                {
                    RequestedBy = Resources.Unknown;
                }
                AutoCommit = misyncMessage.CommitChanges ? Resources.True : Resources.False;
                // SyncDevices selects the Full label; otherwise the job is shown as
                // PBX-settings-only.
                SynchronizatonType = misyncMessage.SyncDevices ? Resources.Full : Resources.PBXSettings;
            }
        }

        /// <summary>
        /// Fills only the start time and request id; a null row changes nothing.
        /// </summary>
        public void GetDetailsFrom(JobHistoryRow aJobHistoryRow)
        {
            if (aJobHistoryRow != null)
            {
                StartTime = string.Format("{0:MMM d yyyy hh:mm:ss tt}", aJobHistoryRow.StartTime);
                RequestId = aJobHistoryRow.Id.ToString();
            }
        }

        /// <summary>
        /// Unlike the other overloads this one has no null check, so the collection must not be
        /// null.
        /// </summary>
        public void GetDetailsFrom(MediaServerCollection mediaServerCollection)
        {
            StringBuilder builder = new StringBuilder();

            for (int x = 0; x < mediaServerCollection.Count; x++)
            {
                // The break comes before indices 4, 9, 14 and so on, so the first line holds four
                // addresses and later lines five. With six servers the text is "a, b, c, d, " then
                // a new line, then "e, f ".
                if ((x + 1) % 5 == 0)
                {
                    builder.AppendLine();
                }
                // The comma goes after every address but the last, and each entry ends with a
                // space.
                builder.AppendFormat("{0}{1} ", mediaServerCollection[x].IPAddress, (x + 1 < mediaServerCollection.Count) ? "," : String.Empty);
            }
            MediaServers = builder.ToString();
        }

        #endregion Methods

        #region Private

        private static ZenvafenSystemMessage InterpretError(ESException exception)
        {
            // Matching runs on the exception's full text, so the engine name can appear anywhere
            // in it.
            string exceptionDescription = exception == null ? string.Empty : exception.ToString();

            // The checks run in order and the first match wins; text naming several engines gets
            // the code of whichever is tested first.
            if (exceptionDescription.Contains("MixmlSynchronizationEngine"))
                return new ZenvafenSystemMessage("DSS0003", "MiXML synchronization failure", Level.Error);
            else if (exceptionDescription.Contains("OaiSynchronizationEngine"))
                return new ZenvafenSystemMessage("DSS0004", "Callator synchronization failure", Level.Error);
            else if (exceptionDescription.Contains("ActiveDirectorySyncEngine"))
                return new ZenvafenSystemMessage("DSS0005", "Active Directory synchronization failure", Level.Error);
            else if (exceptionDescription.Contains("DeviceSyncEngine"))
                return new ZenvafenSystemMessage("DSS0006", "Commit synchronization failure", Level.Error);
            else
                return new ZenvafenSystemMessage("DSS0007", "Unknown synchronization failure", Level.Error);
        }

        private void OnErrorLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
        {
            // LinkData was set in ShowError; the system starts the address with its default
            // handler.
            Process.Start(args.Link.LinkData as string);
        }

        #endregion Private
    }
}
