/*
 * Hosts a SkillCategoryPage grid in the first split panel beside a skill property editor, arranged
 * for the app's current display layout. LoadState hands the grid page the shared
 * DataSourceContainer before loading it. ChangeDisplayLayout re-lays out the grid, then sets the
 * splitter orientation, collapse state and position from the editor's RecommendedSize before the
 * base layout change runs.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.CCS;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Common;

namespace YourSiteExplorer.Pages
{
    public partial class SkillCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        #region INITIALIZE
        public SkillCategorySplitLayoutPage()
        {
            InitializeComponent();
            // Panel2 keeps its size when the container resizes, and Panel1, which holds the grid
            // page, absorbs the change.
            splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel2;
        }

        public override CategoryPageBase CategoryPage
        {
            get
            {
                return skillCategoryPage;
            }
        }

        #endregion
        #region STATE
        public override void LoadState()
        {
            BindingSuspended = true;
            // The child page must get the container before its LoadState, so both pages work on
            // the same data source.
            skillCategoryPage.DataSourceContainer = DataSourceContainer;
            skillCategoryPage.LoadState();
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            skillCategoryPage.ResetState();
        }
        #region Data Binding and Validation

        public override DisplayLayout PageLayout
        {
            get
            {
                // The flags are combined, so this page supports all three layouts.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }

        #endregion
        #region CONFIGURATION
        /// <summary>
        /// Editor types always come from those registered for Skill, whatever selectionType is, and
        /// the array needs at least three entries. Index 1 serves as the default and for Vertical;
        /// Horizontal or Extended picks index 2.
        /// </summary>
        protected override Type getUIEditorTypeFor(Type selectionType)
        {
            Type[] uiEditorTypes = ObjectModel.App.GetAllUIEditorTypesFor(typeof(Skill));
            Type uiEditorType = uiEditorTypes[1];
            if (ObjectModel.App.Options.DisplayLayout == DisplayLayout.Vertical)
            {
                uiEditorType = uiEditorTypes[1];
            }
            else if (ObjectModel.App.Options.DisplayLayout == DisplayLayout.Horizontal || ObjectModel.App.Options.DisplayLayout == DisplayLayout.Extended)
            {
                uiEditorType = uiEditorTypes[2];
            }
            return uiEditorType;
        }

        protected override System.Windows.Forms.Control createUIEditorFor(Type selectionType)
        {
            // The chosen type needs a public parameterless constructor; if it is not a Control,
            // the as cast returns null.
            return Activator.CreateInstance(getUIEditorTypeFor(selectionType)) as Control;
        }

        protected override void ChangeDisplayLayout()
        {
            skillCategoryPage.ChangeLayout(ObjectModel.App.Options.DisplayLayout);
            // Splitter settings are applied only once a property editor exists;
            // base.ChangeDisplayLayout runs in either case.
            if (m_propertyPage != null)
            {
                processSelectedRecords();
                switch (ObjectModel.App.Options.DisplayLayout)
                {
                    case DisplayLayout.Vertical:
                        splitContainer.Orientation = Orientation.Horizontal;
                        splitContainer.Panel2Collapsed = false;
                        if (m_propertyPage is SkillPageVerticalLayout)
                        {
                            // The distance leaves RecommendedSize for the editor: with a width of
                            // 1200 and the base size of 500 it is 700, and a container narrower
                            // than 500 gets 0.
                            splitContainer.SplitterDistance = splitContainer.Width < (m_propertyPage as SkillPageVerticalLayout).RecommendedSize ? 0 : this.Width - (m_propertyPage as SkillPageVerticalLayout).RecommendedSize;
                        }
                        break;
                    case DisplayLayout.Horizontal:
                        splitContainer.Orientation = Orientation.Vertical;
                        splitContainer.Panel2Collapsed = false;
                        if (m_propertyPage is SkillPageHorizontalLayout)
                        {
                            // The same rule applies on height with the horizontal editor's 300: a
                            // height of 800 gives 500, and a height of 250 gives 0.
                            splitContainer.SplitterDistance = splitContainer.Height < (m_propertyPage as SkillPageHorizontalLayout).RecommendedSize ? 0 : this.Height - (m_propertyPage as SkillPageHorizontalLayout).RecommendedSize;
                        }
                        break;
                    case DisplayLayout.Extended:
                        splitContainer.Orientation = Orientation.Vertical;
                        splitContainer.Panel2Collapsed = true;
                        break;
                    default:
                        // Other values only reset the orientation; the collapse state and splitter
                        // position stay as they were.
                        splitContainer.Orientation = Orientation.Vertical;
                        break;
                }
            }

            base.ChangeDisplayLayout();
        }
        #endregion
        #endregion
    }
}
