using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using jaltaRen.Common;
using jaltaRen.CustomControls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Page for using spread sheet data
    /// </summary>
    public class AccountCodeGroupQuickSetupPage : QuickSetupBasePage
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AccountCodeGroupQuickSetupPage() : this(true)
        {
        }

        /// <summary>
        /// Constructor with indication if initialize is called or not.
        /// </summary>
        /// <param name="initialize">Indicates whether initialize is called.</param>
        public AccountCodeGroupQuickSetupPage(bool initialize)
            : base(initialize)
        {
            // With initialize false, InitializeComponent is skipped and components stays null, so
            // Dispose does not touch it.
            if (initialize)
            {
                InitializeComponent();
            }
        }

        #endregion

        #region Methods (Public)

        /// <summary>
        /// Loads data to all controls bound to the data source.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            base.LoadState();
        }
        #endregion Methods (Public)

        #region Methods (Published)

        /// <summary>
        /// Updates the header.
        /// </summary>
        protected override void updateHeader()
        {
            kryptonHeader.Values.Heading = Resources.AccountCodeGroups + " " + Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

        /// <summary>
        /// Performs All Run Logic.
        /// </summary>
        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            int start;
            int end;
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                MessageBox.Show(this, "Start and end must be whole numbers.", Resources.QuickSetup_Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            mQuickSetupStatusMessage = Resources.QuickSetupAccountCodeGroupProcessing;
            int differenceInNumber = (end - start) + 1;

            // Start and end are parsed above; text that is not a whole number in the int range
            // is rejected. The length passed is the typed length of
            // the start text, so "007" passes 3 where "7" passes 1.
            mQuickSetupInfo = new jaltaRen.Configuration.BusinessObjects.QuickSetup.QuickSetupInfoAccountCodeGroup
                (
                start,
                end,
                txtPrefix.Text,
                txtPostfix.Text,
                txtStart.Text.Length,
                jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite
                );


            // Get the QS method for this particular dataset so it can be used
            // when attempting responses
            mQuickSetupFunc = jaltaRen.Configuration.BusinessObjects.AccountCodeGroupCollection.QuickSetUp;
            base.RunButtonClicked(sender, e);
        }

        #endregion Methods (Protected)

        private IContainer components = null;

        /// <summary>
        /// Releases the resources used by the <see cref="AccountCodeGroupQuickSetupPage"/> class.
        /// </summary>
        /// <param name="disposing">Indicates whether to release the managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
