/*
 * Edits one account code group through a name text box and a reporting number text box bound to
 * the data source, plus a membership control whose two grids list members and non-members.
 * LoadState registers both bindings and then calls base.LoadState. Grid columns are loaded only
 * while IsLoaded is false.
 */
using System.ComponentModel;
using System.Windows.Forms;

using jaltaRen.Common;
using jaltaRen.CustomControls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Page for account code groups.
    /// </summary>
    public class AccountCodeGroupPage : DataGroupPageBase
    {
        public AccountCodeGroup DataSource
        {
            get
            {
                // as yields null when the base data source is not an AccountCodeGroup, so callers
                // get null rather than an exception.
                return base.DataSource as AccountCodeGroup;
            }
        }

        #region Data Members

        private IContainer components = null;
        private Label labelReportingNumber;
        private TextBox textBoxName;
        private TextBox textBoxReportingNumber;
        private Label labelName;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public AccountCodeGroupPage()
        {
            InitializeComponent();
        }

        #endregion
        #region methods for populating grids

        /// <summary>
        ///     All grids should be set up here        
        /// </summary>
        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();

            // The base setup runs on every call, but the column loading below runs only while the
            // page is not yet loaded.
            if(IsLoaded) return;

            // Set standard columns and add any custom columns.
            LoadColumns(dualGridMembershipControl.GridMembers, MEMBER_GRID);
            // The member and non-member grids take their columns from MEMBER_GRID and
            // NONMEMBER_GRID; only the non-member grid shows its top tool strip.
            LoadColumns(dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);
            dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControl.Tag = "Membership";
        }
        #endregion

        #region Methods (Public)

        /// <summary>
        /// Resets All Controls
        /// </summary>       
        public override void ResetState()
        {
            base.ResetState();

            // Only the name box is cleared after the base reset.
            textBoxName.Text = string.Empty;
        }

        /// <summary>
        /// Positions the cursor to the firstcontrol after data has been loaded.  
        /// </summary>
        public override void FocusFirstControl()
        {
            textBoxName.Focus();
        }

        /// <summary>
        /// Loads data to all bound controls.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            // Bindings are added before base.LoadState runs. The two differ only in their third
            // argument, true for Name and false for Reporting, and each ties a text box to its
            // label.
            AddBoundControl(new BindingInfo(textBoxName, "Name", true, true, labelName));
            AddBoundControl(new BindingInfo(textBoxReportingNumber, "Reporting", false, true, labelReportingNumber));
            
            base.LoadState();
        }

        #endregion

        #region Methods (Protected)

        /// <summary>
        /// Releases the resources used by the <see cref="AccountCodeGroupPage"/> class.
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
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountCodeGroupPage));
            this.labelReportingNumber = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxReportingNumber = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            //
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
            // 
            // dualGridMembershipControl
            // 
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.ButtonListItem;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");

            this.panelContentContainer.Controls.Add(this.labelReportingNumber);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            this.panelContentContainer.Controls.Add(this.textBoxReportingNumber);
            this.panelContentContainer.Controls.Add(this.labelName);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // labelReportingNumber
            // 
            resources.ApplyResources(this.labelReportingNumber, "labelReportingNumber");
            this.labelReportingNumber.BackColor = System.Drawing.Color.Transparent;
            this.labelReportingNumber.Name = "labelReportingNumber";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // textBoxReportingNumber
            // 
            resources.ApplyResources(this.textBoxReportingNumber, "textBoxReportingNumber");
            this.textBoxReportingNumber.Name = "textBoxReportingNumber";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Name = "labelName";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AccountCodeGroupPage";
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code                                         
    }
}
