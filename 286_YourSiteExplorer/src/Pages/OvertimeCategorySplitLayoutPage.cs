namespace YourSiteExplorer.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using jaltaRen.Configuration.BusinessObjects.CCS;

    /// <summary>
    /// Allows configuration of overtime profile set up.
    /// </summary>
    public class OvertimeCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The category page for this split layout page.
        /// </summary>
        private OvertimeCategoryPage overtimeCategoryPage;

        /// <summary>
        /// Initializes a new instance of the OvertimeCategorySplitLayoutPage class.
        /// </summary>
        public OvertimeCategorySplitLayoutPage()
        {
            // Panel2 is fixed, so when the page resizes the property panel keeps its size and the
            // grid takes up the change.
            InitializeComponent();

            // Setup splitters for the different layouts available.
            splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }

        #region Public Methods

        /// <summary>
        /// Gets the category page.
        /// </summary>
        public override CategoryPageBase CategoryPage
        {
            get { return this.overtimeCategoryPage; }
        }

        /// <summary>
        /// Loads items to the grid.
        /// </summary>
        public override void LoadState()
        {
            // Suspend bindings until data source is assigned to the category page controls.
            this.BindingSuspended = true;

            // Assign the data source to the grid.
            this.overtimeCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.overtimeCategoryPage.LoadState();

            // Load the category page data, then the child page data.
            base.LoadState();
        }

        /// <summary>
        /// Resets the state of the page and child pages.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            this.overtimeCategoryPage.ResetState();
        }

        /// <summary>
        /// Gets the Split Page layout options supported by this page.
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the appropriate UIEditor for the selected structure type
        /// </summary>
        /// <param name="selectionType">Selection type.</param>
        /// <returns>A type representing the appropriate UIEditor based off the selection type.</returns>
        protected override System.Type getUIEditorTypeFor(Type selectionType)
        {
            Type[] uiEditors = ObjectModel.App.GetAllUIEditorTypesFor(typeof(Overtime));
            // Index 1 is the default editor; getting here needs at least three editor types
            // registered for overtime, or index 2 fails.
            Type uiEditorToUse = uiEditors[1];

            if (YourSiteExplorer.ObjectModel.App.Options.DisplayLayout == ObjectModel.Types.DisplayLayout.Vertical)
            {
                uiEditorToUse = uiEditors[1];
            }
            else if (YourSiteExplorer.ObjectModel.App.Options.DisplayLayout == ObjectModel.Types.DisplayLayout.Horizontal ||
                YourSiteExplorer.ObjectModel.App.Options.DisplayLayout == ObjectModel.Types.DisplayLayout.Extended)
            {
                // The horizontal and extended layouts share the third editor type.
                uiEditorToUse = uiEditors[2];
            }

            return uiEditorToUse;
        }

        /// <summary>
        /// Creates an instance of the appropriate UIEditor for the selection type.
        /// </summary>
        /// <param name="selectionType">Selection type.</param>
        /// <returns>A control representing a user interface editor.</returns>
        protected override Control createUIEditorFor(Type selectionType)
        {
            // The cast yields null if the editor type is not a Control.
            return Activator.CreateInstance(this.getUIEditorTypeFor(selectionType)) as Control;
        }

        /// <summary>
        /// Changes the display mode.
        /// </summary>
        protected override void ChangeDisplayLayout()
        {
            // With no property page there is nothing to resize, and only the base layout change
            // runs.
            if (this.m_propertyPage != null)
            {
                // Save edits that have been made to selected items before processing layout changes.
                // This is done to ensure that any changes made are not overwritten when the layout changes.
                this.processSelectedRecords();

                switch (YourSiteExplorer.ObjectModel.App.Options.DisplayLayout)
                {
                    case ObjectModel.Types.DisplayLayout.Vertical:
                        this.splitContainer.Orientation = Orientation.Horizontal;
                        this.splitContainer.Panel2Collapsed = false;

                        if (this.m_propertyPage is OvertimePageVerticalLayout)
                        {
                            // The property page keeps its recommended size beside the grid; when
                            // the container is narrower than that size the splitter goes to zero.
                            this.splitContainer.SplitterDistance = (this.splitContainer.Width < (this.m_propertyPage as OvertimePageVerticalLayout).RecommendedSize ? 0 : this.Width - (this.m_propertyPage as OvertimePageVerticalLayout).RecommendedSize);
                        }

                        break;
                    case ObjectModel.Types.DisplayLayout.Horizontal:
                        this.splitContainer.Orientation = Orientation.Vertical;
                        this.splitContainer.Panel2Collapsed = false;

                        if (this.m_propertyPage is OvertimePageHorizontalLayout)
                        {
                            // Same rule by height: for example a height of 600 and a recommended
                            // size of 200 puts the splitter at 400.
                            this.splitContainer.SplitterDistance = (this.splitContainer.Height < (this.m_propertyPage as OvertimePageHorizontalLayout).RecommendedSize ? 0 : this.splitContainer.Height - (this.m_propertyPage as OvertimePageHorizontalLayout).RecommendedSize);
                        }

                        break;
                    case ObjectModel.Types.DisplayLayout.Extended:
                        this.splitContainer.Orientation = Orientation.Vertical;
                        // The extended layout hides the side panel, leaving the grid alone; the
                        // editor lives in the grid.
                        this.splitContainer.Panel2Collapsed = true;
                        break;
                    default:
                        this.splitContainer.Orientation = Orientation.Vertical;
                        break;
                }
            }

            base.ChangeDisplayLayout();
        }

        /// <summary>
        /// Releases unmanaged and managed resources.
        /// </summary>
        /// <param name="disposing">Value indicating whether to dispose managed and unmanaged resources,
        /// or unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OvertimeCategorySplitLayoutPage));
            this.overtimeCategoryPage = new YourSiteExplorer.Pages.OvertimeCategoryPage();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_selectionTimer
            // 
            this.m_selectionTimer.Enabled = false;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.overtimeCategoryPage);
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.FormMainHeader;
            this.kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // m_panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // overtimeCategoryPage
            // 
            resources.ApplyResources(this.overtimeCategoryPage, "overtimeCategoryPage");
            this.overtimeCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.overtimeCategoryPage.BackColor = System.Drawing.Color.White;
            this.overtimeCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.overtimeCategoryPage.FillLastColumn = true;
            this.overtimeCategoryPage.HeaderVisible = false;
            this.overtimeCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.overtimeCategoryPage.Name = "overtimeCategoryPage";
            this.overtimeCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("overtimeCategoryPage.StandardColumns")));
            // 
            // OvertimeCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OvertimeCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
    }
}
