/*
 * Creates a numbered range of time-off types. RunButtonClicked parses the start and end boxes and
 * stops with a warning if either fails. Otherwise it sets the inherited status message, a
 * QuickSetupInfoTimeOff built from the range, prefix, postfix and start text length, and
 * TimeOffCollection.QuickSetUp as the setup function, and then calls the base handler.
 * updateHeader sets only the heading text.
 */
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using System;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
	public partial class TimeOffQuickSetupPage : QuickSetupBasePage
	{
		public TimeOffQuickSetupPage() : this(true)	{
		}

		/// <summary>
		/// The initialize flag is passed to the base constructor only; this class does nothing
		/// further with it.
		/// </summary>
		public TimeOffQuickSetupPage( bool initialize ) : base(initialize)
		{
		}

		#region Header

		protected override void updateHeader()
		{
			// The heading is the time-off resource text and the quick setup text joined by one
			// space.
			this.kryptonHeader.Values.Heading	= Resources.TimeOff + " " + Resources.QuickSetup_Text;
		}

		#region Quick set up

		protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            // end is parsed only if start parses, because || short-circuits.
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                // The warning is captioned with the current heading, and the return leaves the
                // inherited quick setup fields unset.
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            mQuickSetupStatusMessage = Resources.QuickSetupTeamsProcessing;

            // The count includes both ends, for example 1 to 10 gives 10.
            int qty = end - start + 1;

            // The start text length is passed as typed: "01" gives 2 while start is 1. No site is
            // passed here.
            mQuickSetupInfo = new QuickSetupInfoTimeOff( start,
                                                        end,
                                                        this.txtPrefix.Text,
                                                        this.txtPostfix.Text,
                                                        this.txtStart.Text.Length );

            // The status message, the setup info and this function are all set before
            // base.RunButtonClicked runs.
            mQuickSetupFunc = jaltaRen.Configuration.BusinessObjects.CCS.TimeOffCollection.QuickSetUp;
            
            base.RunButtonClicked( sender, e );
        }
        #endregion

        #endregion

	}
}
