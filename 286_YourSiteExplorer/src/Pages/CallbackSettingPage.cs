/*
 * Edits the global callback settings held in a CallbackGlobal object. The page has two abandon
 * checkboxes, an hourly per-address limit, a default outbound subroutine and a default queue
 * destination. LoadState registers each control's binding, sets up the two entity pickers and then
 * calls base.LoadState. The pickers show names resolved from ids through LookUpManager, and their
 * launch buttons open selection dialogs in BrowseEntityUtil on the same DataSource and property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.Utils;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using static jaltaRen.Configuration.BusinessObjects.Enterprise;

namespace YourSiteExplorer.Pages
{
    public class CallbackSettingPage : DataPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.NumericUpDown numericUpDownWebCallbackHourlyLimit;
        private YourSiteExplorer.Controls.EntityCollectionControl ucDefaultQueueDestination;
        private YourSiteExplorer.Controls.EntityCollectionControl ucDefaultOutboundSubroutine;
        private System.Windows.Forms.Label labelWebCallbackHourlyLimit;
        private System.Windows.Forms.CheckBox checkBoxAbandonCallback;
        private System.Windows.Forms.CheckBox checkBoxShortAbandonCallback;
        private System.Windows.Forms.Label labelDefaultOutboundSubroutine;
        private System.Windows.Forms.Label labelDefaultQueueDestination;
        private System.Windows.Forms.Label labelWebCallbackHourlyLimitNote;

        #region Properties

        /// <summary>
        /// Uses an "as" cast, so this is null whenever the base data source is not a
        /// CallbackGlobal.
        /// </summary>
        public CallbackGlobal DataSource => base.DataSource as CallbackGlobal;

        #endregion Properties

        public CallbackSettingPage()
        {
            InitializeComponent();

            // Hides the base header panel, so the Krypton header and information bar set up in
            // InitializeComponent are not shown.
            panelBaseHeader.Visible = false;
        }

        public override void FocusFirstControl()
		{
		}

		public override void LoadState()
		{
			// Each binding is added before base.LoadState at the end of this method, so they are
			// all in place when the base loads.
			AddBoundControl(new BindingInfo(checkBoxAbandonCallback, CallbackGlobal.Properties.AllowCallbackRequestOnAbandon));
			AddBoundControl(new BindingInfo(checkBoxShortAbandonCallback, CallbackGlobal.Properties.AllowCallbackRequestOnShortAbandon));
			AddBoundControl(new BindingInfo(numericUpDownWebCallbackHourlyLimit, CallbackGlobal.Properties.CallbacksAllowedPerHourIPAddress));
            
            #region Outbound Subroutines

            AddBoundControl(new BindingInfo(ucDefaultOutboundSubroutine, CallbackGlobal.Properties.OutboundCallbackWorfklowIdForAbandon.Name, false, true, labelDefaultOutboundSubroutine));
            // Maps a stored Guid to a display name; if the lookup yields null, the control shows
            // an empty string instead of failing.
            ucDefaultOutboundSubroutine.DisplayMemberFunc = new Func<Guid, string>
                (id => jaltaRen.Configuration.BusinessObjects.LookUpManager.
                SubroutineAll[id]?.Name ?? string.Empty);
            // These settings turn on the clear and launch buttons, which InitializeComponent
            // leaves off, and make the text box read-only so a value can only come from the
            // dialog.
            ucDefaultOutboundSubroutine.ShowClearButton = true;
            ucDefaultOutboundSubroutine.ShowLaunchButton = true;
            ucDefaultOutboundSubroutine.ShowDialableTextbox = false;
            ucDefaultOutboundSubroutine.TextDialable.ReadOnly = true;
            // Removing the handler before adding it keeps a single subscription even if LoadState
            // runs more than once.
            ucDefaultOutboundSubroutine.LaunchSelectionDialog -= OnDefaultOutboundSubroutineSelectionButtonPressed;
            ucDefaultOutboundSubroutine.LaunchSelectionDialog += OnDefaultOutboundSubroutineSelectionButtonPressed;
            #endregion Outbound Subroutines

            #region Queue Destination

            AddBoundControl(new BindingInfo(ucDefaultQueueDestination, Enterprise.Properties.VWMDefaultDestination));
            AddBoundControl(new BindingInfo(ucDefaultQueueDestination, CallbackGlobal.Properties.QueueIdForCallbackAbandon.Name));
            ucDefaultQueueDestination.DisplayMemberFunc = new Func<Guid, string>
                (id => LookUpManager.Queue[id]?.Name ?? string.Empty);
            ucDefaultQueueDestination.ShowClearButton = true;
            ucDefaultQueueDestination.ShowLaunchButton = true;
            ucDefaultQueueDestination.ShowDialableTextbox = false;
            ucDefaultQueueDestination.TextDialable.ReadOnly = true;
            ucDefaultQueueDestination.LaunchSelectionDialog -= OnDefaultQueueDestinationSelectionButtonPressed;
            ucDefaultQueueDestination.LaunchSelectionDialog += OnDefaultQueueDestinationSelectionButtonPressed;

            #endregion Queue Destination

            // Called last, after all bindings and picker settings are in place.
            base.LoadState();
		}

        /// <summary>
        /// Gives callers direct access to the outbound subroutine picker.
        /// </summary>
        public EntityCollectionControl DefaultOutboundSubroutine
        {
            get { return ucDefaultOutboundSubroutine; }
        }

        private void OnDefaultQueueDestinationSelectionButtonPressed(object sender, EventArgs e)
        {
           // Passes the bound object and the QueueIdForCallbackAbandon property, so the dialog
           // works on the same field the picker is bound to.
           BrowseEntityUtil.LaunchVoiceQueueSelectionDialog(DataSource,
                CallbackGlobal.Properties.QueueIdForCallbackAbandon);
        }

        private void OnDefaultOutboundSubroutineSelectionButtonPressed(object sender, EventArgs e)
        {
            // Works like the queue handler, but for OutboundCallbackWorfklowIdForAbandon and the
            // subroutine dialog.
            BrowseEntityUtil.LaunchOutboundSubroutineSelectionDialog(DataSource,
                 CallbackGlobal.Properties.OutboundCallbackWorfklowIdForAbandon);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code

        /// <summary>
        /// Builds the layout mostly from resources. It caps the hourly limit at 500, and the picker
        /// buttons start off here until LoadState turns them on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallbackSettingPage));
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.numericUpDownWebCallbackHourlyLimit = new System.Windows.Forms.NumericUpDown();
            this.ucDefaultQueueDestination = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.ucDefaultOutboundSubroutine = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.labelWebCallbackHourlyLimit = new System.Windows.Forms.Label();
            this.checkBoxAbandonCallback = new System.Windows.Forms.CheckBox();
            this.checkBoxShortAbandonCallback = new System.Windows.Forms.CheckBox();
            this.labelDefaultOutboundSubroutine = new System.Windows.Forms.Label();
            this.labelDefaultQueueDestination = new System.Windows.Forms.Label();
            this.labelWebCallbackHourlyLimitNote = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWebCallbackHourlyLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HorizontalCenter;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.numericUpDownWebCallbackHourlyLimit, 2, 4);
            this.tableLayoutPanel4.Controls.Add(this.ucDefaultQueueDestination, 3, 3);
            this.tableLayoutPanel4.Controls.Add(this.ucDefaultOutboundSubroutine, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.labelWebCallbackHourlyLimit, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.checkBoxAbandonCallback, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.checkBoxShortAbandonCallback, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelDefaultOutboundSubroutine, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.labelDefaultQueueDestination, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.labelWebCallbackHourlyLimitNote, 1, 5);
            this.tableLayoutPanel4.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // numericUpDownWebCallbackHourlyLimit
            // 
            this.numericUpDownWebCallbackHourlyLimit.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownWebCallbackHourlyLimit.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.numericUpDownWebCallbackHourlyLimit, "numericUpDownWebCallbackHourlyLimit");
            this.numericUpDownWebCallbackHourlyLimit.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDownWebCallbackHourlyLimit.Name = "numericUpDownWebCallbackHourlyLimit";
            // 
            // ucDefaultQueueDestination
            // 
            this.ucDefaultQueueDestination.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucDefaultQueueDestination, "ucDefaultQueueDestination");
            this.ucDefaultQueueDestination.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucDefaultQueueDestination.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucDefaultQueueDestination.CustomHandlingOfClear = false;
            this.ucDefaultQueueDestination.Name = "ucDefaultQueueDestination";
            this.ucDefaultQueueDestination.ShowClearButton = false;
            this.ucDefaultQueueDestination.ShowClearButtonOnDisabled = false;
            this.ucDefaultQueueDestination.ShowLaunchButton = false;
            this.ucDefaultQueueDestination.ShowLaunchButtonOnDisabled = false;
            // 
            // ucDefaultOutboundSubroutine
            // 
            this.ucDefaultOutboundSubroutine.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.ucDefaultOutboundSubroutine, "ucDefaultOutboundSubroutine");
            this.ucDefaultOutboundSubroutine.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ucDefaultOutboundSubroutine.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucDefaultOutboundSubroutine.CustomHandlingOfClear = false;
            this.ucDefaultOutboundSubroutine.Name = "ucDefaultOutboundSubroutine";
            this.ucDefaultOutboundSubroutine.ShowClearButton = false;
            this.ucDefaultOutboundSubroutine.ShowClearButtonOnDisabled = false;
            this.ucDefaultOutboundSubroutine.ShowLaunchButton = false;
            this.ucDefaultOutboundSubroutine.ShowLaunchButtonOnDisabled = false;
            // 
            // labelWebCallbackHourlyLimit
            // 
            resources.ApplyResources(this.labelWebCallbackHourlyLimit, "labelWebCallbackHourlyLimit");
            this.labelWebCallbackHourlyLimit.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelWebCallbackHourlyLimit.Name = "labelWebCallbackHourlyLimit";
            // 
            // checkBoxAbandonCallback
            // 
            resources.ApplyResources(this.checkBoxAbandonCallback, "checkBoxAbandonCallback");
            this.tableLayoutPanel4.SetColumnSpan(this.checkBoxAbandonCallback, 3);
            this.checkBoxAbandonCallback.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxAbandonCallback.Name = "checkBoxAbandonCallback";
            this.checkBoxAbandonCallback.UseVisualStyleBackColor = true;
            // 
            // checkBoxShortAbandonCallback
            // 
            resources.ApplyResources(this.checkBoxShortAbandonCallback, "checkBoxShortAbandonCallback");
            this.tableLayoutPanel4.SetColumnSpan(this.checkBoxShortAbandonCallback, 2);
            this.checkBoxShortAbandonCallback.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxShortAbandonCallback.Name = "checkBoxShortAbandonCallback";
            this.checkBoxShortAbandonCallback.UseVisualStyleBackColor = true;
            // 
            // labelDefaultOutboundSubroutine
            // 
            resources.ApplyResources(this.labelDefaultOutboundSubroutine, "labelDefaultOutboundSubroutine");
            this.labelDefaultOutboundSubroutine.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelDefaultOutboundSubroutine.Name = "labelDefaultOutboundSubroutine";
            // 
            // labelDefaultQueueDestination
            // 
            resources.ApplyResources(this.labelDefaultQueueDestination, "labelDefaultQueueDestination");
            this.labelDefaultQueueDestination.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelDefaultQueueDestination.Name = "labelDefaultQueueDestination";
            // 
            // labelWebCallbackHourlyLimitNote
            // 
            resources.ApplyResources(this.labelWebCallbackHourlyLimitNote, "labelWebCallbackHourlyLimitNote");
            this.tableLayoutPanel4.SetColumnSpan(this.labelWebCallbackHourlyLimitNote, 2);
            this.labelWebCallbackHourlyLimitNote.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelWebCallbackHourlyLimitNote.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelWebCallbackHourlyLimitNote.Name = "labelWebCallbackHourlyLimitNote";
            // 
            // CallbackSettingPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CallbackSettingPage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWebCallbackHourlyLimit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Designer Generated Code
    }
}
