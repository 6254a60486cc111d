using System;
using jaltaRen.Configuration.BusinessObjects;
using System.Windows.Forms;
using System.ComponentModel;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class EmployeeDivisionPage : DataGroupPageBase
    {
        #region Private Data Members
        private IContainer components;
        #endregion

        #region Properties

        public EmployeeDivision DataSource
        {
            get { return (base.DataSource as EmployeeDivision); }
        }

        #endregion Properties

        public EmployeeDivisionPage()
        {
            InitializeComponent();
        }

        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();

            if (IsLoaded)
            {
                return;
            }

            LoadColumns(this.dualGridMembershipControl.GridMembers, DataGroupPageBase.MEMBER_GRID);
            LoadColumns(this.dualGridMembershipControl.GridNonMembers, DataGroupPageBase.NONMEMBER_GRID);

            this.dualGridMembershipControl.GridMembers.Grid.BindToCurrencyManager = false;
            this.dualGridMembershipControl.GridMembers.Grid.AutoPopulateRelations = false;
            this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = true;
            this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = true;
            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;
            this.dualGridMembershipControl.Tag = "Membership";
        }

        public override void ResetState()
        {
            base.ResetState();
            this.textBoxName.Text = String.Empty;
            this.textBoxReporting.Text = string.Empty;
        }

        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        public override void LoadState()
        {
            BindingSuspended = true;            
            AddBoundControl(new BindingInfo(textBoxName, "Name"));
            AddBoundControl(new BindingInfo(textBoxReporting, "Reporting", false, true, labelReporting));
            base.LoadState();        
        }

        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmployeeDivisionPage));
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
            this.tabControlAdv.TabStop = false;
            // 
            // dualGridMembershipControl
            // 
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
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.GlassBottomLeft;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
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
            // this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "DivisionPage";
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Label labelName;
        private TextBox textBoxName;
        private Label labelReporting;
        private TextBox textBoxReporting;
    }
}
