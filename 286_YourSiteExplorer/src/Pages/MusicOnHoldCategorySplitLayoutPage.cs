/*
 * A Windows Forms split-layout page that shows a music-on-hold playlist category list in one pane
 * and a music-on-hold page in the other, and lets the user audition the selected playlists. The
 * constructor builds the child controls and turns on the list's play button. LoadState hands this
 * page's DataSourceContainer to the category page before loading it. The hook and unhook overrides
 * attach the play handler, which joins the members of the selected playlists into one list and
 * plays it in a modal AudioForm.
 */
namespace YourSiteExplorer.Pages
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using jaltaRen.Configuration;
    using System.Collections.Generic;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.CustomControls;
    using jaltaRen.CustomControls.Types;
    using ObjectModel = YourSiteExplorer.ObjectModel;

    public class MusicOnHoldCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Fields (3) 

        /// <summary>
        /// Container that Dispose releases, only when disposing is true and it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Placed in the split container's second panel by InitializeComponent.
        /// </summary>
        private MusicOnHoldPage musicOnHoldPage;
        /// <summary>
        /// Placed in the split container's first panel; the play, state and record-selection calls
        /// below all go through its GroupingFilteredList.
        /// </summary>
        private MusicOnHoldPlaylistCategoryPage musicOnHoldCategoryPage;

        #endregion Fields 

        #region Properties (2) 

        /// <summary>
        /// Gets the category page.
        /// </summary>
        /// <value>
        /// The category page.
        /// </value>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return this.musicOnHoldCategoryPage;
            }
        }


        /// <summary>
        /// Gets the page layout.
        /// </summary>
        /// <value>
        /// The page layout.
        /// </value>
        public override ObjectModel.Types.DisplayLayout PageLayout
        {
            get
            {
                // A flag combination, so this page reports support for all three layouts at once.
                return ObjectModel.Types.DisplayLayout.Horizontal | ObjectModel.Types.DisplayLayout.Vertical | ObjectModel.Types.DisplayLayout.Extended;
            }
        }
        #endregion Properties 

        #region Constructors (1) 

        public MusicOnHoldCategorySplitLayoutPage()
            : base()
        {
            // Must run first: it creates musicOnHoldCategoryPage, so the next line would throw
            // NullReferenceException without it.
            this.InitializeComponent();

            //default the show play button because we need it
            this.musicOnHoldCategoryPage.GroupingFilteredList.ShowPlayButton = true;
        }

        #endregion Constructors 

        #region Methods (9) 

        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            this.BindingSuspended = true;
            // The category page shares this page's container, so it has to be assigned before the
            // child's LoadState runs; the base class loads last.
            this.musicOnHoldCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.musicOnHoldCategoryPage.LoadState();
            base.LoadState();
        }

        /// <summary>
        /// Resets the state.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // The base resets first, then the property page is hidden and the child is reset.
            this.m_propertyPage.Visible = false;
            this.musicOnHoldCategoryPage.ResetState();
        }

        /// <summary>
        /// Handles the selection timer elapsed.
        /// </summary>
        protected override void handleSelectionTimerElapsed()
        {
            // Defers entirely to the base class; the override adds no behavior.
            base.handleSelectionTimerElapsed();
        }

        public void SetActiveRecord(int index)
        {
            // The index is passed unchanged to the grouping list.
            this.musicOnHoldCategoryPage.GroupingFilteredList.SetActiveRecord(index);
        }
        /// <summary>
        /// Hooks up events for this instance.
        /// fires through base class's ShowContents
        /// </summary>
        protected override void hookEvents()
        {
            if (this.musicOnHoldCategoryPage != null)
            {
                // The handler is subscribed only when the category page exists, and the same guard
                // is used when unsubscribing.
                this.musicOnHoldCategoryPage.GroupingFilteredList.PlayClicked +=
                    new System.EventHandler<PlayEventArgs>(GroupingFilteredList_PlayClicked);
            }
            base.hookEvents();
        }

        private void GroupingFilteredList_PlayClicked(object sender, PlayEventArgs e)
        {
            // Flattens the selection: two selected playlists with 3 and 2 members give 5 prompts,
            // the first playlist's SortedMembers followed by the second's.
            List<IAudioFile> PromptList = new List<IAudioFile>();

            foreach (Playlist playlist in this.musicOnHoldCategoryPage.GroupingFilteredList.GetAllSelectedItems())
            {
                foreach(PlaylistMember playlistMember in playlist.SortedMembers)
                {
                    PromptList.Add(playlistMember);
                }
            }

            AudioForm audioForm = new AudioForm(PromptList);
            // The play button is unchecked before the dialog opens.
            this.musicOnHoldCategoryPage.GroupingFilteredList.PlayButtonChecked = false;//toggle for state before entering events are handled
            audioForm.ShowLanguagePanel = false;
            // ShowDialog blocks until the form closes, and a form shown modally is not disposed on
            // close, so the next line releases it.
            audioForm.ShowDialog();
            audioForm.Dispose();
        }

        /// <summary>
        /// Unhooks events for this instance.
        /// fires through base class's ShowContents
        /// </summary>
        protected override void unhookEvents()
        {
            if (this.musicOnHoldCategoryPage != null)
            {
                // A new delegate with the same target and method compares equal, so this removes
                // the handler added in hookEvents.
                this.musicOnHoldCategoryPage.GroupingFilteredList.PlayClicked -=
                    new System.EventHandler<PlayEventArgs>(GroupingFilteredList_PlayClicked);
            }
            base.unhookEvents();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs whether or not disposing is true, so the base class always gets its cleanup
            // call.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicOnHoldCategorySplitLayoutPage));
            this.musicOnHoldPage = new YourSiteExplorer.Pages.MusicOnHoldPage();
            this.musicOnHoldCategoryPage = new YourSiteExplorer.MusicOnHoldPlaylistCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // splitContainer
            // 
            this.splitContainer.Panel1.Controls.Add(this.musicOnHoldCategoryPage);
            this.splitContainer.Panel2.Controls.Add(this.musicOnHoldPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.SplitterDistance = 590;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterLeft;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // musicOnHoldPage
            // 
            resources.ApplyResources(this.musicOnHoldPage, "musicOnHoldPage");
            this.musicOnHoldPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.musicOnHoldPage.BackColor = System.Drawing.Color.White;
            this.musicOnHoldPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.musicOnHoldPage.DataSourceContainer = null;
            this.musicOnHoldPage.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            this.musicOnHoldPage.GradientStartColor = System.Drawing.Color.White;
            this.musicOnHoldPage.Image = null;
            this.musicOnHoldPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.musicOnHoldPage.Name = "musicOnHoldPage";
            // 
            // musicOnHoldCategoryPage
            // 
            resources.ApplyResources(this.musicOnHoldCategoryPage, "musicOnHoldCategoryPage");
            this.musicOnHoldCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.musicOnHoldCategoryPage.BackColor = System.Drawing.Color.White;
            this.musicOnHoldCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.musicOnHoldCategoryPage.FillLastColumn = true;
            this.musicOnHoldCategoryPage.HeaderVisible = false;
            this.musicOnHoldCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.musicOnHoldCategoryPage.Name = "musicOnHoldCategoryPage";
            this.musicOnHoldCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("musicOnHoldCategoryPage.StandardColumns")));
            this.musicOnHoldCategoryPage.UsePagingControl = true;
            // 
            // MusicOnHoldCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MusicOnHoldCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
        #endregion Methods 
    }
}
