/*
 * Extends the multimedia queue page with an extra tab holding two address text boxes and a command
 * text box, each with a label; the constructor builds these controls, then calls HideDialable and
 * hides that tab.
 */
using System.Windows.Forms;

namespace YourSiteExplorer.Pages.Queues
{
	public class OpenMediaQueuePage
		: MultimediaQueuePageBase
	{
		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Tools.TabPageAdv mFaxOptionsTab;
		private System.Windows.Forms.TextBox mEmailAddressForFaxRepliesTextBox;
		private System.Windows.Forms.Label mEmailAddressForFaxRepliesLabel;
		private System.Windows.Forms.TextBox mEmailAddressForRepliesTextBox;
		private System.Windows.Forms.Label mEmailAddressForEmailRepliesLabel;
		private System.Windows.Forms.TextBox mGfiCommandsTextBox;
		private System.Windows.Forms.Label mGFIReplyCommandsLabel;

		public OpenMediaQueuePage()
		{
			InitializeComponent();

			HideDialable();
			// Must follow InitializeComponent, which creates this tab and adds it to the tab
			// control.
			mFaxOptionsTab.TabVisible = false;
		}

		public override void LoadState()
		{
			// Only the base page's state is loaded; the extra tab's text boxes are not filled
			// here.
			base.LoadState();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenMediaQueuePage));
			this.mFaxOptionsTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.mGfiCommandsTextBox = new System.Windows.Forms.TextBox();
			this.mGFIReplyCommandsLabel = new System.Windows.Forms.Label();
			this.mEmailAddressForFaxRepliesTextBox = new System.Windows.Forms.TextBox();
			this.mEmailAddressForFaxRepliesLabel = new System.Windows.Forms.Label();
			this.mEmailAddressForRepliesTextBox = new System.Windows.Forms.TextBox();
			this.mEmailAddressForEmailRepliesLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).BeginInit();
			this.tabControlAdv.SuspendLayout();
			this.mGeneralTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
			this.panelContentContainer.SuspendLayout();
			this.panelBaseHeader.SuspendLayout();
			this.mFaxOptionsTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlAdv
			// 
			this.tabControlAdv.Controls.Add(this.mFaxOptionsTab);
			resources.ApplyResources(this.tabControlAdv, "tabControlAdv");
			this.tabControlAdv.Controls.SetChildIndex(this.mAgentWorkflowTab, 0);
			this.tabControlAdv.Controls.SetChildIndex(this.tabPageMembership, 0);
			this.tabControlAdv.Controls.SetChildIndex(this.mQueueSpectrumTab, 0);
			this.tabControlAdv.Controls.SetChildIndex(this.mRoutingTabPage, 0);
			this.tabControlAdv.Controls.SetChildIndex(this.mGeneralTab, 0);
			this.tabControlAdv.Controls.SetChildIndex(this.mFaxOptionsTab, 0);
			// 
			// dualGridMembershipControl.GridMembers
			// 
			this.dualGridMembershipControl.GridMembers.AllowDrop = true;
			this.dualGridMembershipControl.GridMembers.AllwaysDisableDeleteButton = false;
			this.dualGridMembershipControl.GridMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoScroll")));
			this.dualGridMembershipControl.GridMembers.AutoSize = ((bool)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSize")));
			this.dualGridMembershipControl.GridMembers.AutoSizeMode = ((System.Windows.Forms.AutoSizeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.AutoSizeMode")));
			this.dualGridMembershipControl.GridMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.dualGridMembershipControl.GridMembers.Cursor = System.Windows.Forms.Cursors.Default;
			this.dualGridMembershipControl.GridMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridMembers.Dock")));
			this.dualGridMembershipControl.GridMembers.EnableAddButton = true;
			this.dualGridMembershipControl.GridMembers.EnableGroupButton = true;
			this.dualGridMembershipControl.GridMembers.EnableUngroupButton = true;
			this.dualGridMembershipControl.GridMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControl.GridMembers.Font")));
			this.dualGridMembershipControl.GridMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
			this.dualGridMembershipControl.GridMembers.GroupByNothingText = "";
			this.dualGridMembershipControl.GridMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControl.GridMembers.ImeMode")));
			this.dualGridMembershipControl.GridMembers.IsInSelectAllCheckboxToggle = false;
			this.dualGridMembershipControl.GridMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridMembers.Location")));
			this.dualGridMembershipControl.GridMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridMembers.Margin")));
			this.dualGridMembershipControl.GridMembers.MinimumSize = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.MinimumSize")));
			this.dualGridMembershipControl.GridMembers.Name = "groupingFilteredListMembers";
			this.dualGridMembershipControl.GridMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControl.GridMembers.RightToLeft")));
			this.dualGridMembershipControl.GridMembers.ShowAddButton = false;
			this.dualGridMembershipControl.GridMembers.ShowDeleteButton = false;
			this.dualGridMembershipControl.GridMembers.ShowExportButton = false;
			this.dualGridMembershipControl.GridMembers.ShowGroupByToolBar = false;
			this.dualGridMembershipControl.GridMembers.ShowImportButton = false;
			this.dualGridMembershipControl.GridMembers.ShowQuickSetup = false;
			this.dualGridMembershipControl.GridMembers.ShowSearchToolBar = false;
			this.dualGridMembershipControl.GridMembers.ShowToolStripTopContainer = false;
			this.dualGridMembershipControl.GridMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridMembers.Size")));
			this.dualGridMembershipControl.GridMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridMembers.TabIndex")));
			// 
			// dualGridMembershipControl.GridNonMembers
			// 
			this.dualGridMembershipControl.GridNonMembers.AllowDrop = true;
			this.dualGridMembershipControl.GridNonMembers.AllwaysDisableDeleteButton = false;
			this.dualGridMembershipControl.GridNonMembers.AutoScroll = ((bool)(resources.GetObject("dualGridMembershipControl.GridNonMembers.AutoScroll")));
			this.dualGridMembershipControl.GridNonMembers.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.dualGridMembershipControl.GridNonMembers.Cursor = System.Windows.Forms.Cursors.Default;
			this.dualGridMembershipControl.GridNonMembers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Dock")));
			this.dualGridMembershipControl.GridNonMembers.EnableAddButton = true;
			this.dualGridMembershipControl.GridNonMembers.EnableGroupButton = true;
			this.dualGridMembershipControl.GridNonMembers.EnableUngroupButton = true;
			this.dualGridMembershipControl.GridNonMembers.Font = ((System.Drawing.Font)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Font")));
			this.dualGridMembershipControl.GridNonMembers.GridTopCaptionText = "{TableName}: {RecordCount} Items";
			this.dualGridMembershipControl.GridNonMembers.GroupByNothingText = "";
			this.dualGridMembershipControl.GridNonMembers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dualGridMembershipControl.GridNonMembers.ImeMode")));
			this.dualGridMembershipControl.GridNonMembers.IsInSelectAllCheckboxToggle = false;
			this.dualGridMembershipControl.GridNonMembers.Location = ((System.Drawing.Point)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Location")));
			this.dualGridMembershipControl.GridNonMembers.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Margin")));
			this.dualGridMembershipControl.GridNonMembers.Name = "groupingFilteredListNonMembers";
			this.dualGridMembershipControl.GridNonMembers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dualGridMembershipControl.GridNonMembers.RightToLeft")));
			this.dualGridMembershipControl.GridNonMembers.ShowAddButton = false;
			this.dualGridMembershipControl.GridNonMembers.ShowDeleteButton = false;
			this.dualGridMembershipControl.GridNonMembers.ShowExportButton = false;
			this.dualGridMembershipControl.GridNonMembers.ShowGroupByToolBar = false;
			this.dualGridMembershipControl.GridNonMembers.ShowImportButton = false;
			this.dualGridMembershipControl.GridNonMembers.ShowQuickSetup = false;
			this.dualGridMembershipControl.GridNonMembers.ShowSearchToolBar = false;
			this.dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = false;
			this.dualGridMembershipControl.GridNonMembers.Size = ((System.Drawing.Size)(resources.GetObject("dualGridMembershipControl.GridNonMembers.Size")));
			this.dualGridMembershipControl.GridNonMembers.TabIndex = ((int)(resources.GetObject("dualGridMembershipControl.GridNonMembers.TabIndex")));
			// 
			// mSyncIncompleteTimer
			// 
			this.mSyncIncompleteTimer.Enabled = false;
			// 
			// mUpdateInformationBarTimer
			// 
			this.mUpdateInformationBarTimer.Enabled = false;
			// 
			// kryptonHeader
			// 
			this.kryptonHeader.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
			this.kryptonHeader.Name = "kryptonHeader";
			this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
			this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
			this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterPixel;
			this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
			this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
			this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
			// 
			// informationBarControl
			// 
			this.informationBarControl.FixItVisible = true;
			// 
			// panelBaseHeader
			// 
			this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
			this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
			// 
			// mFaxOptionsTab
			// 
			this.mFaxOptionsTab.Controls.Add(this.mGfiCommandsTextBox);
			this.mFaxOptionsTab.Controls.Add(this.mGFIReplyCommandsLabel);
			this.mFaxOptionsTab.Controls.Add(this.mEmailAddressForFaxRepliesTextBox);
			this.mFaxOptionsTab.Controls.Add(this.mEmailAddressForFaxRepliesLabel);
			this.mFaxOptionsTab.Controls.Add(this.mEmailAddressForRepliesTextBox);
			this.mFaxOptionsTab.Controls.Add(this.mEmailAddressForEmailRepliesLabel);
			this.mFaxOptionsTab.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.mFaxOptionsTab, "mFaxOptionsTab");
			this.mFaxOptionsTab.Image = null;
			this.mFaxOptionsTab.ImageSize = new System.Drawing.Size(16, 16);
			this.mFaxOptionsTab.Name = "mFaxOptionsTab";
			this.mFaxOptionsTab.ShowCloseButton = true;
			this.mFaxOptionsTab.TabBackColor = System.Drawing.Color.Transparent;
			this.mFaxOptionsTab.ThemesEnabled = true;
			// 
			// mGfiCommandsTextBox
			// 
			this.mGfiCommandsTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
			resources.ApplyResources(this.mGfiCommandsTextBox, "mGfiCommandsTextBox");
			this.mGfiCommandsTextBox.Name = "mGfiCommandsTextBox";
			// 
			// mGFIReplyCommandsLabel
			// 
			resources.ApplyResources(this.mGFIReplyCommandsLabel, "mGFIReplyCommandsLabel");
			this.mGFIReplyCommandsLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.mGFIReplyCommandsLabel.Name = "mGFIReplyCommandsLabel";
			// 
			// mEmailAddressForFaxRepliesTextBox
			// 
			this.mEmailAddressForFaxRepliesTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
			resources.ApplyResources(this.mEmailAddressForFaxRepliesTextBox, "mEmailAddressForFaxRepliesTextBox");
			this.mEmailAddressForFaxRepliesTextBox.Name = "mEmailAddressForFaxRepliesTextBox";
			// 
			// mEmailAddressForFaxRepliesLabel
			// 
			resources.ApplyResources(this.mEmailAddressForFaxRepliesLabel, "mEmailAddressForFaxRepliesLabel");
			this.mEmailAddressForFaxRepliesLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.mEmailAddressForFaxRepliesLabel.Name = "mEmailAddressForFaxRepliesLabel";
			// 
			// mEmailAddressForRepliesTextBox
			// 
			this.mEmailAddressForRepliesTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
			resources.ApplyResources(this.mEmailAddressForRepliesTextBox, "mEmailAddressForRepliesTextBox");
			this.mEmailAddressForRepliesTextBox.Name = "mEmailAddressForRepliesTextBox";
			// 
			// mEmailAddressForEmailRepliesLabel
			// 
			resources.ApplyResources(this.mEmailAddressForEmailRepliesLabel, "mEmailAddressForEmailRepliesLabel");
			this.mEmailAddressForEmailRepliesLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.mEmailAddressForEmailRepliesLabel.Name = "mEmailAddressForEmailRepliesLabel";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FaxQueuePage";
			((System.ComponentModel.ISupportInitialize)(this.tabControlAdv)).EndInit();
			this.tabControlAdv.ResumeLayout(false);
			this.mGeneralTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
			this.panelContentContainer.ResumeLayout(false);
			this.panelBaseHeader.ResumeLayout(false);
			this.panelBaseHeader.PerformLayout();
			this.mFaxOptionsTab.ResumeLayout(false);
			this.mFaxOptionsTab.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
