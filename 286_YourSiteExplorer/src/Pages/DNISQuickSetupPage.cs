/*
 * Reads the DNIS range inputs and the two time limits, packs them into a QuickSetupInfoDNIS and
 * hands it to the base page's run flow with DNISCollection.QuickSetUp as the setup function. The
 * media server is picked through a browse dialog, kept in mMediaServer and shown in ucMediaServer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;

namespace YourSiteExplorer.Pages
{
    public partial class DNISQuickSetupPage : QuickSetupBasePage
    {
        public DNISQuickSetupPage()
            : this(true)
        { }

        public DNISQuickSetupPage(bool initialize)
            : base(initialize)
        {
            if (initialize)
            {
                InitializeComponent();
            }
        }

        /// <summary>
        /// Stays null until a dialog choice is made, and is passed as it stands into the setup
        /// info.
        /// </summary>
        MediaServerBase mMediaServer;

        public override void LoadState()
        {
            BindingSuspended = true;
            // Defaults are 20 seconds for service level and 6 seconds for short abandon, written
            // before base.LoadState runs.
            tmServiceLevel.Value = new TimeSpan(0, 0, 20);
            tmShortAbandon.Value = new TimeSpan(0, 0, 6);
            base.LoadState();
        }

        protected override void updateHeader()
        {
            kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.DNIS + " " + YourSiteExplorer.Properties.Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = YourSiteExplorer.Properties.Resources.QuickSetupImg32x32;
        }

        protected override void RunButtonClicked(object sender, EventArgs e)
        {

            mQuickSetupStatusMessage = YourSiteExplorer.Properties.Resources.QuickSetupDNISProcessing;

            var strNameFormat = string.Empty;
            var strDescriptionFormat = string.Empty;

            // Convert.ToInt64 throws on non-numeric start or end text. The last argument is the
            // start text's length, so "0100" gives 4.
            mQuickSetupInfo = new jaltaRen.Configuration.BusinessObjects.QuickSetup.QuickSetupInfoDNIS(
                Convert.ToInt64(this.txtStart.Text),
                Convert.ToInt64(this.txtEnd.Text),
                this.txtPrefix.Text,
                this.txtPostfix.Text,
                mMediaServer,
                strNameFormat,
                strDescriptionFormat,
                this.tmShortAbandon.Value,
                this.tmServiceLevel.Value,
                txtStart.Text.Length);

            mQuickSetupFunc = DNISCollection.QuickSetUp;

            base.RunButtonClicked(sender, e);
        }

        void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            var tMediaServer = Utils.BrowseEntityUtil.ShowBrowseDialogFor(mMediaServer, Utils.BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
            // The cast to object forces a reference null check. A null result leaves the earlier
            // selection unchanged.
            if ((object)tMediaServer != null)
            {
                this.mMediaServer = tMediaServer;
                this.ucMediaServer.TextName.Text = this.mMediaServer.Name;
            }
        }
    }
}
