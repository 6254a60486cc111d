/*
 * A detail page for a single extension division. Two text boxes are bound to the Name and
 * Reporting properties, and a membership tab holds a member grid and a non-member grid. LoadState
 * registers the bindings before the base loads. InitializeMembershipControlGrids configures the
 * two grids only while the page is not yet loaded. ResetState clears both text boxes after the
 * base reset.
 */
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using Switch = YourSiteExplorer.Properties.Resources;
using ComModel = jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Pages
{
    public class ExtensionDivisionPage : DataGroupPageBase
    {
        #region Constructors

        public ExtensionDivisionPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Member Methods

        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();

            // After the first load the grids are already configured, so this returns before
            // loading columns again.
            if (IsLoaded)
                return;

            // MEMBER_GRID and NONMEMBER_GRID choose the column set that each grid loads.
            LoadColumns(this.dualGridMembershipControl.GridMembers, MEMBER_GRID);
            LoadColumns(this.dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);

            // Only the member grid is detached from the currency manager and has relation
            // auto-population turned off; the non-member grid keeps its settings.
            this.dualGridMembershipControl.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControl.GridMembers.Grid.AutoPopulateRelations = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = true;

            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = true;
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            // Tags the membership control with "Membership".
            this.dualGridMembershipControl.Tag = "Membership";
        }

        public override void ResetState()
        {
            base.ResetState();
            // The base reset runs first, then both text boxes are emptied.
            this.textBoxName.Text = string.Empty;
            this.textBoxReporting.Text = string.Empty;
        }

        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }
        #region Properties

        public ComModel::ExtensionDivision DataSource
        {
            get
            {
                // The "as" cast gives null whenever the base data source is not an
                // ExtensionDivision.
                return base.DataSource as ComModel::ExtensionDivision;
            }
        }

        #endregion

        public override void LoadState()
        {
            // Binding is suspended while the bindings are registered; base.LoadState runs after
            // both are added.
            BindingSuspended = true;

            AddBoundControl(new ObjectModel.Types.BindingInfo(this.textBoxName, "Name"));
            // Reporting is bound with two extra flags and with labelReporting passed as its label.
            AddBoundControl(new ObjectModel.Types.BindingInfo(this.textBoxReporting, "Reporting", false, true, this.labelReporting));

            base.LoadState();
        }

        #endregion


        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtensionDivisionPage));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelReporting = new System.Windows.Forms.Label();
            this.textBoxReporting = new System.Windows.Forms.TextBox();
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
            this.dualGridMembershipControl.AddAllButtonVisible = true;
            this.dualGridMembershipControl.GridMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
            this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridMembers.GroupByNothingText = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
            this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
            this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
            this.dualGridMembershipControl.GridMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
            this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
            this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
            this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
            this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
            this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
            this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
            this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
            this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
            this.dualGridMembershipControl.GridNonMembers.ShowAddButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowDeleteButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowExportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.ShowImportButton = false;
            this.dualGridMembershipControl.GridNonMembers.ShowQuickSetup = false;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = false;
            this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
            this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
            this.dualGridMembershipControl.RemoveAllButtonVisible = true;
            resources.ApplyResources(this.dualGridMembershipControl, "dualGridMembershipControl");
            // 
            // tabPageMembership
            // 
            resources.ApplyResources(this.tabPageMembership, "tabPageMembership");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HeaderDesktopBottom;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.labelName);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            this.panelContentContainer.Controls.Add(this.labelReporting);
            this.panelContentContainer.Controls.Add(this.textBoxReporting);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // labelReporting
            // 
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.Name = "labelReporting";
            // 
            // textBoxReporting
            // 
            resources.ApplyResources(this.textBoxReporting, "textBoxReporting");
            this.textBoxReporting.Name = "textBoxReporting";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExtensionDivisionPage";
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private variables

        private System.ComponentModel.IContainer components = null;

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelReporting;
        private System.Windows.Forms.TextBox textBoxReporting;
    }
}
