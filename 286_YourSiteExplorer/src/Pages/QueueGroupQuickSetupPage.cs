using System;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class QueueGroupQuickSetupPage : QuickSetupBasePage
    {
        /// <summary>
        /// The parameterless constructor builds the controls; passing false lets a caller skip
        /// InitializeComponent.
        /// </summary>
        public QueueGroupQuickSetupPage() : this(true) { }

        public QueueGroupQuickSetupPage(bool initialize) : base(initialize)
        {
            if (initialize)
            {
                InitializeComponent();
            }
        }

        protected override void updateHeader()
        {
            kryptonHeader.Values.Heading = Resources.QueueGroup + " " + YourSiteExplorer.Properties.Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

        protected override void RunButtonClicked(object sender, System.EventArgs e)
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            mQuickSetupStatusMessage = Resources.QuickSetupQueueGroupsProcessing;
            // The start text's length is passed along with the numbers, so a start typed as 007
            // keeps its width of three even though the parsed start is 7.
            mQuickSetupInfo = new QuickSetupInfoQueueGroup
                (start,
                end,this.txtPrefix.Text, this.txtPostfix.Text,
                this.txtStart.Text.Length,
                ClientContext.AssociatedSite);
            // The base page calls this function on a background thread with mQuickSetupInfo, so
            // both must be set before the base handler runs.
            mQuickSetupFunc = QueueGroupCollection.QuickSetUp;
            base.RunButtonClicked(sender, e);
        }
    }
}
