using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    partial class PhoneNumberGroupPage
    {
        // Methods
        #region "Methods - Protected"

        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();

            // Check if the DualGridMembershipControl Grids have been initialized
            if (IsLoaded)
                return;

            this.dualGridMembershipControl.AddAllButtonVisible = true;
            this.dualGridMembershipControl.RemoveAllButtonVisible = true;

            LoadColumns(this.dualGridMembershipControl.GridMembers, MEMBER_GRID);
            LoadColumns(this.dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);

            this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;

            this.dualGridMembershipControl.Tag = "Membership";
            
        }
        #endregion

        // Inherited Method Implementations
        #region "Methods - Overrides"

        public override void ResetState()
        {
            base.ResetState();

            this.textBoxName.Text = String.Empty;
            this.textBoxReporting.Text = String.Empty;
        }

        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            this.AddBoundControl(new BindingInfo(this.textBoxName, "Name"));
            this.AddBoundControl(new BindingInfo(this.textBoxReporting, "Reporting",false,true,labelReporting));
           

            base.LoadState();

            DisabledForNonEntAdminInTenanting();
        }
        #endregion



        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PhoneNumberGroupPage));
            this.textBoxReporting = new TextBox();
            this.labelReporting = new Label();
            this.textBoxName = new TextBox();
            this.labelName = new Label();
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
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.labelName);
            this.panelContentContainer.Controls.Add(this.labelReporting);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            this.panelContentContainer.Controls.Add(this.textBoxReporting);
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            // 
            // textBoxReporting
            // 
            resources.ApplyResources(this.textBoxReporting, "textBoxReporting");
            this.textBoxReporting.Name = "textBoxReporting";
            // 
            // labelReporting
            // 
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.Name = "labelReporting";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";

            //
            // PhoneNumberGroupPage
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PhoneNumberGroupPage";
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageMembership.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.ResumeLayout(false);

        }

      

        #endregion

        #region "Controls - Private"

        private TextBox textBoxReporting;
        private Label labelReporting;

        private TextBox textBoxName;
        private Label labelName;
        #endregion
      }
}
