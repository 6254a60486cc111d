/*
 * Creates a numbered range of teams in one run. RunButtonClicked parses the start and end boxes
 * and stops with a warning if either cannot be parsed. Otherwise it fills the inherited fields: a
 * status message, a QuickSetupInfoTeam built from the range, prefix, postfix, start text length
 * and the client's associated site, and TeamCollection.QuickSetUp as the setup function, and then
 * calls the base handler. The constructor flag decides whether the designer layout is built.
 * updateHeader sets the heading and image.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using System;
using System.Drawing;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class TeamQuickSetupPage : QuickSetupBasePage
    {
        #region data

        private System.ComponentModel.IContainer components;

        #endregion data

        #region Constructor, Destructor, Overrides

        #region Constructors
        public TeamQuickSetupPage( ) : this( true )
        {
        }

        public TeamQuickSetupPage( bool initialize ) : base( initialize )
        {
            // With initialize false, InitializeComponent is skipped and components stays null,
            // which Dispose checks for.
            if( initialize )
            {
                InitializeComponent( );
            }
        }

        #endregion Constructors
        #endregion Constructor, Destructor, Overrides

        #region Methods

        #region Header


        protected override void updateHeader( )
        {
            // The heading is the team resource text and the quick setup text joined by one space.
            kryptonHeader.Values.Heading = Resources.Team + " " + Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

        #region Quick set up

        protected override void RunButtonClicked( object sender, EventArgs e )
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            // Because || short-circuits, end is parsed only after start parses; if either fails,
            // the method stops here.
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                // The warning uses the current heading as its caption, and the early return leaves
                // the inherited quick setup fields and the base handler untouched.
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            mQuickSetupStatusMessage = Resources.QuickSetupTeamsProcessing;

            // The count includes both ends, so start 5 and end 9 give 5 teams.
            int qty = end - start + 1;

            // The length of the typed start text is passed, not the number of its digits: typing
            // "007" gives 3 while start is 7.
            mQuickSetupInfo = new QuickSetupInfoTeam( start,
                                                        end,
                                                        txtPrefix.Text,
                                                        txtPostfix.Text,
                                                        txtStart.Text.Length,
                                                        ClientContext.AssociatedSite );

            // The status message, the setup info and this function are all assigned before
            // base.RunButtonClicked is called.
            mQuickSetupFunc = jaltaRen.Configuration.BusinessObjects.TeamCollection.QuickSetUp;

            base.RunButtonClicked( sender, e );
        }
        #endregion

        #endregion

        protected override void Dispose( bool disposing )
        {
            // components may still be null, so it is disposed only when it was assigned.
            if( disposing && components != null )
                components.Dispose( );

            base.Dispose( disposing );
        }
        #endregion Methods

    }
}
