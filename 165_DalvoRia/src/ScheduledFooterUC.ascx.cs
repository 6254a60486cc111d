/*
 * Sets the captions of the footer's three hyperlinks from resource strings on the control's first
 * load, using a Load handler the constructor wires up.
 */
namespace DalvoRia
{
    public partial class usercontrols_ScheduledFooterUC : System.Web.UI.UserControl
    {
        public usercontrols_ScheduledFooterUC()
        {
            this.Load += Page_Load;
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Captions are looked up only on the first request, not again on postbacks.
            if (!IsPostBack)
            {
                SetUpFormLanguage();
            }
        }

        private void SetUpFormLanguage()
        {
            lnkMainMenu.Text = ResourceHelper.getResString(383, new string[0]);
            lnkAddReport.Text = ResourceHelper.getResString(384, new string[0]);
            lnkManageSchedule.Text = ResourceHelper.getResString(359, new string[0]);
        }
    }
}
