/*
 * Combines the prompt grid page and a quick setup page in the two panels of a split container, and
 * connects the grid's play, quick setup and delete controls to them. Both child pages are built by
 * InitializeComponent. LoadState gives the grid page this page's data source container before
 * loading either child, so both work on one data source. A grid click raises an event: play opens
 * a modal audio dialog for the first selected prompt, and quick setup clears the grid selection
 * and shows or hides the quick setup panel. Each selection change decides again whether delete is
 * offered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using WorkflowPrompt = Elderix.Routing.Workflow.Common.Prompt;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Prompt Category Split Layout Page Class
    /// </summary>
    public class PromptCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        /// <summary>
        /// Necessary designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid child in Panel1; CategoryPage returns it, and the hook and unhook methods attach to
        /// its list control.
        /// </summary>
        private PromptCategoryPage promptCategoryPage;
        /// <summary>
        /// Quick setup child in Panel2. It starts hidden, and the quick setup button toggles it
        /// into the property area.
        /// </summary>
        private PromptQuickSetupPage promptQuickSetupPage;

        /// <summary>
        /// Initializes a new instance of the <see cref="PromptCategorySplitLayoutPage"/> class.
        /// </summary>
        public PromptCategorySplitLayoutPage()
        {
            // Required for designer support.
            InitializeComponent();
        }

        #region Classes - Overrides Properties

        /// <summary>
        /// Gets the Category Page
        /// </summary>
        /// <value>The Category Page.</value>
        public override CategoryPageBase CategoryPage
        {
            get { return this.promptCategoryPage; }
        }

        #endregion

        #region Classes - Overrides Methods

        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            //It's possible that the view has not been loaded, so ensure binding is suspended
            BindingSuspended = true;
            // The grid page must get the shared container before its own LoadState runs, because
            // it adds new and copied prompts through DataSourceContainer.DataSource.
            promptCategoryPage.DataSourceContainer = DataSourceContainer;
            promptCategoryPage.LoadState();
            promptQuickSetupPage.LoadState();
            // Base loading runs last, after both children have loaded.
            base.LoadState();
        }

        /// <summary>
        /// Resets the state to blank.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // Hides the property area before the grid is cleared, so no details panel remains for
            // a prompt that is gone.
            m_propertyPage.Visible = false;
            // On the grid page this swaps in a new, empty prompt collection.
            this.promptCategoryPage.ResetState();
        }

        /// <summary>
        /// Gets the page layout.
        /// </summary>
        /// <value>The page layout.</value>
        public override DisplayLayout PageLayout
        {
            get
            {
                // All three layout flags are combined, so every layout is available for this page.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        /// <summary>
        /// Selection Timer Elapsed
        /// </summary>
        protected override void handleSelectionTimerElapsed()
        {
            base.handleSelectionTimerElapsed();

            // While the quick setup panel is open, the base selection handling is followed by
            // passing false to the quick setup button state.
            if (promptQuickSetupPage.Visible)
            {
                this.CategoryPage.GroupingFilteredList.SetQuickSetupButtonState(false);
            }         
        }

        /// <summary>
        /// Process the selected records.
        /// </summary>
        /// <param name="selectedObjects">The selected objects as a list.</param>
        protected override void processSelectedRecords(List<object> selectedObjects)
        {
            // Delete is offered by default, including when nothing is selected.
            bool showDeleteButton = true;

            // The read-only flag hides delete for every selection. Otherwise a single system
            // prompt in the selection is enough to hide it, and OfType skips any item that is not
            // a Prompt.
            if (App.VwmPromptDeviceReadOnlyEnabled) //ACD Prompts
                showDeleteButton = false;
            else if (selectedObjects.OfType<Prompt>().Any(item => item.IsSystem)) //Built-in Prompts
                showDeleteButton = false;

            this.CategoryPage.GroupingFilteredList.ShowDeleteButton = showDeleteButton;

            base.processSelectedRecords(selectedObjects);
        }

        /// <summary>
        /// Sets the active record.
        /// </summary>
        /// <param name="index">The row index.</param>
        public void SetActiveRecord(int index)
        {
            this.promptCategoryPage.GroupingFilteredList.SetActiveRecord(index);
        }

        /// <summary>
        /// Method to Hook the events.
        /// </summary>
        protected override void hookEvents()
        {
            if (promptCategoryPage != null)
            {
                promptCategoryPage.GroupingFilteredList.PlayClicked += new EventHandler<PlayEventArgs>(GroupingFilteredList_PlayClicked);
                promptCategoryPage.GroupingFilteredList.QuickSetupClicked += new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.hookEvents();
        }

        private void GroupingFilteredList_QuickSetupClicked(object sender, QuickSetupEventArgs e)
        {
            if (e.Checked)
            {
                // Opening quick setup clears the selection and the current record, so the grid has
                // no active prompt while the panel is shown.
                this.CategoryPage.GroupingFilteredList.Grid.Table.SelectedRecords.Clear();
                this.CategoryPage.GroupingFilteredList.Grid.Table.ResetCurrentRecord();
            }
            // The checked state chooses whether the quick setup page is shown or hidden in the
            // property area.
            togglePropertyPage(m_propertyPage, this.promptQuickSetupPage, e.Checked);
        }

        private void GroupingFilteredList_PlayClicked(object sender, PlayEventArgs e)
        {
            // Each recording is exposed to the dialog through IAudioFile.
            List<PromptRecording> recordings = GetSelectedGridMemberRecordings();
            List<IAudioFile> files = recordings.ConvertAll(obj => (IAudioFile)obj);
            AudioForm form = new AudioForm(files);
            // The play button is released before the modal dialog opens, so it is no longer shown
            // as pressed while audio plays.
            this.CategoryPage.GroupingFilteredList.PlayButtonChecked = false;
            form.ShowDialog();
            // The form is disposed only after ShowDialog returns.
            form.Dispose();
        }

        private List<PromptRecording> GetSelectedGridMemberRecordings()
        {
            List<PromptRecording> recordings = new List<PromptRecording>();
            List<object> items = this.CategoryPage.GroupingFilteredList.GetAllSelectedItems();
            // Only the first selected item is used. If it is not a Prompt, the first break returns
            // an empty list. If it is a Prompt, the break after its members ends the loop.
            foreach (object selectedItem in items)
            {
                if (!(selectedItem is Prompt))
                    break;

                foreach(PromptMember member in (selectedItem as Prompt).Members)
                {
                    // Only text-to-speech, file and call recording members become recordings, and
                    // other member types are skipped.
                    if(member.PromptType == WorkflowPrompt.PromptTypes.TextToSpeech || member.PromptType == WorkflowPrompt.PromptTypes.File || member.PromptType == WorkflowPrompt.PromptTypes.CallRecording)
                    {
                        // The path is built from the member's language, name, prompt type and site
                        // reference. The same values go into the recording, and its name is then
                        // set to the member name.
                        var recording = PromptRecording.New(PromptRecording.GetFullPath(member.Langauge, member.Name, member.PromptType, member.SiteRefId), member.Langauge, member.PromptType, member.SiteRefId);
                        recording.Name = member.Name;
                        recordings.Add(recording);
                    }
                }
                break;
            }

            return recordings;
        }

        /// <summary>
        /// Method to Unhook the events.
        /// </summary>
        protected override void unhookEvents()
        {
            // Mirrors hookEvents. Removing a new delegate for the same method and instance
            // detaches the handler that was added.
            if (promptCategoryPage != null)
            {
                promptCategoryPage.GroupingFilteredList.PlayClicked -=  new EventHandler<PlayEventArgs>(GroupingFilteredList_PlayClicked);
                promptCategoryPage.GroupingFilteredList.QuickSetupClicked -= new EventHandler<QuickSetupEventArgs>(GroupingFilteredList_QuickSetupClicked);
            }

            base.unhookEvents();
        }

        #endregion
        
        #region .NET generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null) )
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptCategorySplitLayoutPage));
            this.promptCategoryPage = new YourSiteExplorer.Pages.PromptCategoryPage();
            this.promptQuickSetupPage = new YourSiteExplorer.Pages.PromptQuickSetupPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.promptCategoryPage);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.promptQuickSetupPage);
            this.splitContainer.Size = new System.Drawing.Size(1494, 391);
            this.splitContainer.SplitterDistance = 590;
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(1494, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.Size = new System.Drawing.Size(1494, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(1494, 413);
            // 
            // mSelectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // promptCategoryPage
            // 
            this.promptCategoryPage.AutoScroll = true;
            this.promptCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.promptCategoryPage.BackColor = System.Drawing.Color.White;
            this.promptCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.promptCategoryPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.promptCategoryPage.FillLastColumn = true;
            this.promptCategoryPage.HeaderVisible = false;
            this.promptCategoryPage.Location = new System.Drawing.Point(0, 0);
            this.promptCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.promptCategoryPage.Name = "promptCategoryPage";
            this.promptCategoryPage.Size = new System.Drawing.Size(590, 391);
            this.promptCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("promptCategoryPage.StandardColumns")));
            this.promptCategoryPage.TabIndex = 0;
            this.promptCategoryPage.UsePagingControl = true;
            // 
            // promptQuickSetupPage
            // 
            this.promptQuickSetupPage.AutoScroll = true;
            this.promptQuickSetupPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.promptQuickSetupPage.BackColor = System.Drawing.Color.White;
            this.promptQuickSetupPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.promptQuickSetupPage.DataSourceContainer = null;
            this.promptQuickSetupPage.DataTableMapping = null;
            this.promptQuickSetupPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.promptQuickSetupPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.promptQuickSetupPage.GradientStartColor = System.Drawing.Color.White;
            this.promptQuickSetupPage.Image = null;
            this.promptQuickSetupPage.Location = new System.Drawing.Point(0, 0);
            this.promptQuickSetupPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.promptQuickSetupPage.Name = "promptQuickSetupPage";
            this.promptQuickSetupPage.Size = new System.Drawing.Size(897, 391);
            this.promptQuickSetupPage.TabIndex = 0;
            this.promptQuickSetupPage.Visible = false;
            // 
            // PromptCategorySplitLayoutPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PromptCategorySplitLayoutPage";
            this.Size = new System.Drawing.Size(1494, 453);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
