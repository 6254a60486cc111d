/*
 * Edits one Trunk: its name, reporting text and media server. LoadState registers the three bound
 * controls with their labels and gives the media server picker a function that turns the stored
 * Guid into a display name. The base load then runs. For a new trunk, if exactly one voice-only
 * media server exists, it is preselected. ResetState unhooks events and clears the name and picker
 * while binding is suspended.
 */
namespace YourSiteExplorer.Pages
{
    using Csla;
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.Controls;
    using YourSiteExplorer.Dialogs;
    using YourSiteExplorer.Utils;
    using YourSiteExplorer.Properties;

    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.Messages;
    using YourSiteExplorer.ObjectModel.Types;
    using Syncfusion.Windows.Forms.Grid.Grouping;

    public class TrunkPage : DataPageBase
    {
        #region Member Variables

        private const string pbxDeviceTag = "pbxDeviceTag";

        #endregion

        #region Constructor

        public TrunkPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// This hides the base property with a typed view, and it is null whenever the base data
        /// source is not a Trunk.
        /// </summary>
        public new Trunk DataSource => base.DataSource as Trunk;

        #endregion

        #region Methods

        public override void ResetState()
        {
            // Events are unhooked before the base reset and the clearing, so clearing the controls
            // happens with them detached.
            unhookEvents();

            base.ResetState();
            // The name box and picker are cleared between suspending and resuming binding.
            BindingSuspended = true;

            this.textBoxName.Text = string.Empty;
            this.ucMediaServer.ResetState();

            BindingSuspended = false;
        }

        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        public override void LoadState()
        {
            BindingSuspended = true;

            // Binds textBoxName to the trunk's Name property, with labelName as its label.
            AddBoundControl(new BindingInfo(textBoxName, "Name", true, true, labelName));
            AddBoundControl(new BindingInfo(textBoxReporting, "Reporting", false, true, lblReporting));
            
            // The picker stores a Guid. This function finds the matching name in the cached media
            // server lookup list for display.
            ucMediaServer.DisplayMemberFunc = (Guid id) =>
                                                LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(id);
             
            // The bound property name comes from Trunk.Properties, not from a string literal.
            AddBoundControl(new BindingInfo(ucMediaServer, Trunk.Properties.MediaServerRefId.Name, true, true, labelMediaServer));

            // The preselect runs after the base load. It applies only when the trunk is new and
            // exactly one voice-only server exists; with two or more, the user must pick one.
            base.LoadState();

            // when the screen is first launched for a new trunk, preselect the media server if there is only one.
            if(this.DataSource.IsNew && LookUpManager.MediaServerVoiceOnly.Count == 1)
            {
                // set to only one is in the collection.
                this.DataSource.MediaServerRefId = LookUpManager.MediaServerVoiceOnly.First().ID;
            }
        }

        #region Event Handlers

        private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // The browse dialog opens from the trunk's current media server and is filtered to
            // voice-only servers. A null result leaves the current value unchanged.
            var mMediaServer = BrowseEntityUtil.ShowBrowseDialogFor(this.DataSource.GetMediaServerLookupValue(), BrowseEntityUtil.MediaServerFilterType.VoiceOnly);
            if (mMediaServer != null)
            {
                this.ucMediaServer.Value = mMediaServer.ID;
            }
        }

        #endregion //Event Handlers

        #endregion //Methods

        #region Private Member Variables

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblReporting;
        private System.Windows.Forms.TextBox textBoxReporting;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelMediaServer;
        private System.Windows.Forms.TextBox textBoxName;
        private EntityCollectionControl ucMediaServer;

        /// <summary>
        /// Builds the content panel with the name, reporting and media server fields, and wires the
        /// picker's LaunchSelectionDialog event to the handler above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TrunkPage));
            lblReporting = new Label();
            textBoxReporting = new TextBox();
            labelName = new Label();
            labelMediaServer = new Label();
            textBoxName = new TextBox();
            ucMediaServer = new EntityCollectionControl();
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.HeaderForm;
            kryptonHeader.Values.Description = Resources.AnswerByPosition;
            kryptonHeader.Values.Heading = Resources.AnswerByPosition;
            kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(informationBarControl, "informationBarControl");
            informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            panelContentContainer.Controls.Add(ucMediaServer);
            panelContentContainer.Controls.Add(lblReporting);
            panelContentContainer.Controls.Add(textBoxReporting);
            panelContentContainer.Controls.Add(labelName);
            panelContentContainer.Controls.Add(labelMediaServer);
            panelContentContainer.Controls.Add(textBoxName);
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            // 
            // lblReporting
            // 
            resources.ApplyResources(lblReporting, "lblReporting");
            lblReporting.Name = "lblReporting";
            // 
            // textBoxReporting
            // 
            resources.ApplyResources(textBoxReporting, "textBoxReporting");
            textBoxReporting.Name = "textBoxReporting";
            // 
            // labelName
            // 
            resources.ApplyResources(labelName, "labelName");
            labelName.BackColor = Color.Transparent;
            labelName.Name = "labelName";
            // 
            // labelMediaServer
            // 
            resources.ApplyResources(labelMediaServer, "labelMediaServer");
            labelMediaServer.BackColor = Color.Transparent;
            labelMediaServer.Name = "labelMediaServer";
            // 
            // textBoxName
            // 
            resources.ApplyResources(textBoxName, "textBoxName");
            textBoxName.Name = "textBoxName";
            // 
            // ucMediaServer
            // 
            resources.ApplyResources(ucMediaServer, "ucMediaServer");
            ucMediaServer.Name = "ucMediaServer";
            ucMediaServer.ShowClearButton = false;
            ucMediaServer.LaunchSelectionDialog += ucMediaServer_LaunchSelectionDialog;
            // 
            // TrunkPage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "TrunkPage";
            panelContentContainer.ResumeLayout(false);
            panelContentContainer.PerformLayout();
            ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                // The base dispose runs in finally, so it happens even if disposing the components
                // throws.
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
