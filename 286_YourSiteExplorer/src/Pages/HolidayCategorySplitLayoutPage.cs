/*
 * Places a HolidayCategoryPage grid in the first panel of a split container, with an editor for
 * the selected holiday in the second panel. LoadState passes this page's DataSourceContainer to
 * the embedded grid before either one loads. The editor type is picked by indexing App's UI editor
 * types for Holiday, and the picked type is created with Activator. ChangeDisplayLayout sets the
 * splitter's orientation, collapse state and distance to match App.Options.DisplayLayout.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.Enums;
using Syncfusion.Windows.Forms.Layout;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.CCS;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// page with split layout to show holidays
    /// </summary>
    public partial class HolidayCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region Fields
        #endregion

        #region CTor
        /// <summary>
        /// constructor
        /// </summary>
        public HolidayCategorySplitLayoutPage()
        {
            InitializeComponent();
            // The second panel, which holds the editor, keeps its size when the container is
            // resized.
            splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }
        #endregion

        #region Properties

        public override CategoryPageBase CategoryPage
        {
            get
            {
                // This returns the grid page created in InitializeComponent.
                return holidayCategoryPage;
            }
        }

        /// <summary>
        /// called to load initial state information
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            // The embedded grid must share this page's DataSourceContainer before its own
            // LoadState runs, so both work on one data source.
            holidayCategoryPage.DataSourceContainer = DataSourceContainer;
            holidayCategoryPage.LoadState();

            base.LoadState();
        }

        /// <summary>
        /// restores the original values
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // The base class resets first, and then the embedded grid resets.
            holidayCategoryPage.ResetState();
        }

        /// <summary>
        /// property to return the display modes associated with this page
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get
            {
                // The three layouts are returned as combined flags.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #endregion

        #region Methods
        protected override Type getUIEditorTypeFor(Type selectionType)
        {
            Type[] uiEditorTypes = App.GetAllUIEditorTypesFor(typeof(Holiday));
            // Index 1 is the default and is kept for Vertical and for any other layout. Horizontal
            // and Extended use index 2, so the array must hold at least three entries.
            // selectionType plays no part in the choice.
            Type propertyPageType = uiEditorTypes[1];
            if (App.Options.DisplayLayout == DisplayLayout.Vertical)
            {
                propertyPageType = uiEditorTypes[1];
            }
            else if (App.Options.DisplayLayout == DisplayLayout.Horizontal || App.Options.DisplayLayout == DisplayLayout.Extended)
            {
                propertyPageType = uiEditorTypes[2];
            }
            return propertyPageType;
        }

        /// <summary>
        /// factory method for creating a selection editor
        /// </summary>
        /// <param name="selectionType">the type to view</param>
        /// <returns>view control for object selected</returns>
        protected override System.Windows.Forms.Control createUIEditorFor(Type selectionType)
        {
            // The type needs a parameterless constructor. The "as" cast yields null if the created
            // object is not a Control.
            return Activator.CreateInstance(getUIEditorTypeFor(selectionType)) as Control;
        }

        /// <summary>
        /// how to handle the display layout when it changes requiring a rearrangement of the property page
        /// </summary>
        protected override void ChangeDisplayLayout()
        {
            // Layout is rearranged only once a property page exists, but the base call below runs
            // either way.
            if (m_propertyPage != null)
            {
                processSelectedRecords();
                HolidayPageVerticalLayout verticalLayout = null;
                HolidayPageHorizontalLayout horizontalLayout = null;
                switch (App.Options.DisplayLayout)
                {
                    case DisplayLayout.Vertical:
                        // In the Vertical layout the container is split with a horizontal
                        // orientation.
                        splitContainer.Orientation = Orientation.Horizontal;
                        splitContainer.Panel2Collapsed = false;
                        verticalLayout = m_propertyPage as HolidayPageVerticalLayout;
                        if (verticalLayout != null)
                        {
                            // If the container is narrower than the editor's RecommendedSize, the
                            // splitter goes to 0. Otherwise the distance is this page's Width
                            // minus that size: 800 and 300 give 500.
                            splitContainer.SplitterDistance = splitContainer.Width < verticalLayout.RecommendedSize ? 0 : Width - verticalLayout.RecommendedSize;
                        }
                        break;
                    case DisplayLayout.Horizontal:
                        splitContainer.Orientation = Orientation.Vertical;
                        splitContainer.Panel2Collapsed = false;
                        horizontalLayout = m_propertyPage as HolidayPageHorizontalLayout;
                        if (horizontalLayout != null)
                        {
                            // If the container is shorter than RecommendedSize, the distance is 0.
                            // Otherwise it is the height minus that size: 600 and 250 give 350.
                            splitContainer.SplitterDistance = splitContainer.Height < horizontalLayout.RecommendedSize ? 0 : splitContainer.Height - horizontalLayout.RecommendedSize;
                        }
                        break;
                    case DisplayLayout.Extended:
                        splitContainer.Orientation = Orientation.Vertical;
                        // The Extended layout collapses the editor panel, so only the grid shows.
                        splitContainer.Panel2Collapsed = true;
                        break;
                    default:
                        splitContainer.Orientation = Orientation.Vertical;
                        break;
                }
            }

            base.ChangeDisplayLayout();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// called to dispose
        /// </summary>
        /// <param name="disposing">true, if called from managed code</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on an explicit dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
