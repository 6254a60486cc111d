/*
 * Edits a single DNIS group: a name box and a reporting-number box bound to the group, and a
 * membership tab with member and non-member grids. LoadState registers the two bindings before the
 * base load. The membership grids get add-all and remove-all buttons, their columns and a
 * media-server lookup cell, and this setup runs only until the page is loaded. A private helper
 * reloads the member and non-member lists and starts both paging controls on page 1. A change to
 * the Name property refreshes the header.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using YourSiteExplorer.Dialogs;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using ComponentFactory.Krypton.Toolkit;
using YourSiteExplorer.Properties;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class DNISGroupPage : DataGroupPageBase
    {
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip;
        /// <summary>
        /// Bound to the group's Reporting field, with labelReportingNumber passed along in the
        /// binding.
        /// </summary>
        private TextBox textBoxReportingNumber;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelReportingNumber;

        /// <summary>
        /// Advertises horizontal, vertical and extended layouts together as one flag set.
        /// </summary>
        public override ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                return ObjectModel.Types.DisplayLayout.Horizontal | ObjectModel.Types.DisplayLayout.Vertical | ObjectModel.Types.DisplayLayout.Extended;
            }
        }

        /// <summary>
        /// Returns null when the base data source is not a DNISGroup, because of the as cast.
        /// </summary>
        public DNISGroup DataSource
        {
            get { return base.DataSource as DNISGroup; }
        }

        public DNISGroupPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Members are loaded only for a group that already exists, while non-members are reloaded
        /// every time. Each list is cleared before it is loaded. Each paging control gets 1, the
        /// loaded count and the total record count; for example, 50 loaded of 230 total gives
        /// Initialize(1, 50, 230).
        /// </summary>
        private void initializeDNISMemberShipControlDataSources()
        {
            if (!this.DataSource.IsNew)
            {
                this.DataSource.Members.Clear();
                this.DataSource.LoadMembers();
            }
            
            this.DataSource.NonMembers.Clear();
            this.DataSource.LoadNonMembers();
            this.dualGridMembershipControl.MembersPagingControl.Initialize(1, this.DataSource.Members.Count, this.DataSource.Members.TotalNumberOfRecords);
            this.dualGridMembershipControl.NonMembersPagingControl.Initialize(1, this.DataSource.NonMembers.Count, this.DataSource.NonMembers.TotalNumberOfRecords);
        }

        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();

            // Base setup runs on every call, but the settings below are applied only before the
            // page is loaded, so columns are not added twice.
            if (this.IsLoaded == true)
            {
                return;
            }

            this.dualGridMembershipControl.AddAllButtonVisible = true;
            this.dualGridMembershipControl.RemoveAllButtonVisible = true;

            // The member and non-member grids each load columns under their own grid constant.
            this.LoadColumns(this.dualGridMembershipControl.GridMembers, MEMBER_GRID);
            this.LoadColumns(this.dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);
            // Only the non-member grid shows its top tool strip.
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControl.Tag = "Membership";
        }

        protected override void InitializeCustomCellModels()
        {
            // Both grids get a browse button on the MediaServerRefId column, which opens a
            // media-server picker listing the Name field.
            base.InitializeCustomCellModels();

            //add a media server lookup button
            AddLookupBrowseButtonCellToBothMembershipGrids<MediaServerCollection, MediaServerBase>(DNIS.Properties.MediaServerRefId.Name, "MediaServerLookup", DNIS.Properties.MediaServerRefId.Name, new BrowseEntityCollectionDialogInfo(Resources.SelectMediaServerTitle, ((string[])(new string[] { MediaServerBase.Properties.Name.FieldName }))));
        }

        public override void LoadState()
        {
            this.BindingSuspended = true;

            // Bindings are registered before base.LoadState, so the base load has them.
            this.AddBoundControl(new BindingInfo(this.textBoxName, "Name"));
            this.AddBoundControl(new BindingInfo(this.textBoxReportingNumber, "Reporting", false, true, this.labelReportingNumber));

            base.LoadState();
        }

        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        protected override void SaveState()
        {
            base.SaveState();
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            // The null check comes before Equals, and only a Name change refreshes the header;
            // other properties leave it as it is.
            if (e.ChangedPropertyName != null && e.ChangedPropertyName.Equals("Name"))
            {
                this.updateHeader();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                // superToolTip is not added to components, so it has to be disposed here on its
                // own.
                superToolTip.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNISGroupPage));
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
            this.superToolTip = new Syncfusion.Windows.Forms.Tools.SuperToolTip((Control)null);
            this.textBoxReportingNumber = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelReportingNumber = new System.Windows.Forms.Label();
            this.tabControlAdv.SuspendLayout();
            this.tabPageMembership.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlAdv
            // 
            resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
            this.tabControlAdv.TabStop = false;
            // 
            // dualGridMembershipControl
            // 
            this.dualGridMembershipControl.AddAllButtonVisible = true;
            this.dualGridMembershipControl.RemoveAllButtonVisible = true;
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            this.dualGridMembershipControl.TabStop = false;
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HorizontalLarge;
            this.kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.labelName);
            this.panelContentContainer.Controls.Add(this.textBoxReportingNumber);
            this.panelContentContainer.Controls.Add(this.labelReportingNumber);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // textBoxReportingNumber
            // 
            resources.ApplyResources(this.textBoxReportingNumber, "textBoxReportingNumber");
            this.textBoxReportingNumber.Name = "textBoxReportingNumber";
            toolTipInfo1.BackColor = Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            toolTipInfo1.Body.Text = resources.GetString("resource.Text");
            toolTipInfo1.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo1.Header.Text = resources.GetString("resource.Text1");
            this.superToolTip.SetToolTip(this.textBoxReportingNumber, toolTipInfo1);
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            toolTipInfo2.BackColor = Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(249)))));
            toolTipInfo2.Body.Text = resources.GetString("resource.Text2");
            toolTipInfo2.Header.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            toolTipInfo2.Header.Text = resources.GetString("resource.Text3");
            this.superToolTip.SetToolTip(this.textBoxName, toolTipInfo2);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Name = "labelName";
            // 
            // labelReportingNumber
            // 
            resources.ApplyResources(this.labelReportingNumber, "labelReportingNumber");
            this.labelReportingNumber.BackColor = System.Drawing.Color.Transparent;
            this.labelReportingNumber.Name = "labelReportingNumber";
            // 
            // DNISGroupPage
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "DNISGroupPage";
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
