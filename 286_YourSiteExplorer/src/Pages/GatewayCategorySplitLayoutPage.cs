/*
 * Places a GatewayCategoryPage in Panel1 of a split container and shares the page's
 * DataSourceContainer with it. LoadState and ResetState pass the load and reset cycle on to that
 * child in a fixed order. ChangeDisplayLayout turns App.Options.DisplayLayout into a splitter
 * orientation and a collapsed or visible Panel2, then lets the base finish the switch.
 */
namespace YourSiteExplorer.Pages
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms.Tools;

    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.Properties;

    /// <summary>
    /// A class for Gateways splitlayout page. 
    /// </summary>
    public class GatewayCategorySplitLayoutPage : DataSplitLayoutPageBase
    {

        #region Fields (2)

        /// <summary>
        /// Nothing in this class assigns this container, so Dispose skips it while it stays null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The embedded grid page is created in InitializeComponent and exposed through
        /// CategoryPage.
        /// </summary>
        private GatewayCategoryPage gatewayCategoryPage;

        #endregion Fields

        #region Constructors (1)

        /// <summary> 
        /// Constructor for GatewaysCategory split page. 
        /// </summary>
        public GatewayCategorySplitLayoutPage()
            : base()
        {
            InitializeComponent();

            // Panel2 keeps its size when the page is resized, and Panel1 takes up the change.
            splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }

        #endregion Constructors

        #region Properties and Indexers (2)

        /// <summary>
        /// Gets the category page control for gateways.
        /// </summary>
        /// <value> The Category page control.</value>
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return this.gatewayCategoryPage;
            }
        }

        /// <summary>
        /// Gets the vertical layout of gateway attribute custom page.
        /// </summary>
        /// <value>The display layout attribute value.</value>
        public override DisplayLayout PageLayout
        {
            get
            {
                // All three layout flags are combined, so every layout is offered for this page.
                return DisplayLayout.Horizontal |
                    DisplayLayout.Vertical |
                    DisplayLayout.Extended;
            }
        }

        #endregion Properties

        #region Methods (8)

        /// <summary>
        /// Override the Load State
        /// </summary>
        public override void LoadState()
        {
            this.BindingSuspended = true;
            // The child gets the same container before it loads, so both pages work on one data
            // source. The child then loads before the base.
            this.gatewayCategoryPage.DataSourceContainer = base.DataSourceContainer;
            this.gatewayCategoryPage.LoadState();
            base.LoadState();
        }

        /// <summary>
        /// Resets the state.
        /// </summary>
        public override void ResetState()
        {
            // The base resets first, then the child grid page.
            base.ResetState();
            this.gatewayCategoryPage.ResetState();
        }

        /// <summary>
        /// Toggles the display.
        /// </summary>
        protected override void ChangeDisplayLayout()
        {
            // Orientation changes only when a property page exists; otherwise only the base layout
            // change runs.
            if (this.m_propertyPage != null)
            {
                this.processSelectedRecords();

                switch (App.Options.DisplayLayout)
                {
                    // The Vertical layout maps to Horizontal orientation and Horizontal maps to
                    // Vertical; both cases show Panel2.
                    case DisplayLayout.Vertical:
                        this.splitContainer.Orientation = Orientation.Horizontal;
                        this.splitContainer.Panel2Collapsed = false;
                        break;
                    case DisplayLayout.Horizontal:
                        this.splitContainer.Orientation = Orientation.Vertical;
                        this.splitContainer.Panel2Collapsed = false;
                        break;
                    // Extended collapses Panel2, so only the grid panel is shown.
                    case DisplayLayout.Extended:
                        this.splitContainer.Orientation = Orientation.Vertical;
                        this.splitContainer.Panel2Collapsed = true;
                        break;
                    // Only the orientation is set here, so Panel2Collapsed keeps its previous
                    // value; after Extended, Panel2 stays collapsed.
                    default:
                        this.splitContainer.Orientation = Orientation.Vertical;
                        break;
                }
            }
            base.ChangeDisplayLayout();
        }

        /// <param name="disposing">true if managed resources should be disposed; otherwise,
        /// false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the child page is created before layout is suspended and is added to
        /// Panel1. Its StandardColumns come from the resource file, and the header text comes from
        /// the AnswerByPosition resource.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GatewayCategorySplitLayoutPage));
            this.gatewayCategoryPage = new YourSiteExplorer.Pages.GatewayCategoryPage();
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
            this.splitContainer.Panel1.Controls.Add(this.gatewayCategoryPage);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = global::ComponentFactory.Krypton.Toolkit.PaletteImageStyle.LinearVertical;
            this.kryptonHeader.Values.Description = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = global::YourSiteExplorer.Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // gatewayCategoryPage
            // 
            resources.ApplyResources(this.gatewayCategoryPage, "holidayCategoryPage");
            this.gatewayCategoryPage.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.gatewayCategoryPage.BackColor = System.Drawing.Color.White;
            this.gatewayCategoryPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gatewayCategoryPage.FillLastColumn = true;
            this.gatewayCategoryPage.HeaderVisible = false;
            this.gatewayCategoryPage.MinimumSize = new System.Drawing.Size(2, 2);
            this.gatewayCategoryPage.Name = "holidayCategoryPage";
            this.gatewayCategoryPage.StandardColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("holidayCategoryPage.StandardColumns")));
            // 
            // GatewayCategorySplitLayoutPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HolidayCategorySplitLayoutPage";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Methods
    }
}
