/*
 * Sets up the SMS queue page: labels for the dialable field, a visible password, and a binding
 * from the requeue timeout control to HoldRequeueTimeOut. All of this happens before
 * base.LoadState runs.
 */
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages.Queues
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class SMSQueuePage : MultimediaQueuePageBase
    {

        public SMSQueuePage()
        {
            InitializeComponent();
        }

        public override void LoadState()
        {
            ChangeDialableLabel(Resources.PhoneNumber);
            mPasswordIsVisible = true;

            AddBoundControl(new BindingInfo(mRequeueTimeout, SMSQueue.Properties.HoldRequeueTimeOut));

            // Overwrites the text just set, so the label ends up showing TelephoneNumber.
            mDialableLabel.Text = Resources.TelephoneNumber;
            base.LoadState();
        }
    }
}
