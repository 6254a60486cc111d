/*
 * Edits one employee group. LoadState binds the name and reporting text boxes. On first
 * initialization the membership grids get member and non-member columns, and a change to the
 * Members property reported by the data source container triggers validation of the group. Each
 * broken-rule update shows the information bar with its fix-it and close buttons hidden.
 */
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using Csla;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;
using System;

namespace YourSiteExplorer.Pages
{
    public partial class EmployeeGroupPage : DataGroupPageBase
    {
        #region "Properties"

        public new EmployeeGroup DataSource
        {
            get
            {
                // The as cast yields null when the base data source is null or not an
                // EmployeeGroup.
                return base.DataSource as EmployeeGroup;
            }
        }
        #endregion

        #region "Constructor / Destructor"

        public EmployeeGroupPage()
        {
            InitializeComponent();
        }
        #endregion

        #region "Event Handling"

        private void DataSourceContainer_DataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {

            // Only a Members change revalidates; a change reported for Name, for instance, is
            // ignored here.
            if (e.ChangedPropertyName.Equals("Members"))
            {
                DataSource.Validate();
            }
        }

        protected override void UpdateInformationBar(Csla.Validation.BrokenRule rule)
        {
            base.UpdateInformationBar(rule);
            // Set after the base update so these values override whatever it set, including the
            // FixItVisible true from the designer.
            informationBarControl.FixItVisible = false;
            informationBarControl.CloseVisible = false;
            ShowInformationBar = true;
        }

        #endregion

        #region "Helpers"

        protected override void InitializeMembershipControlGrids()
        {
            base.InitializeMembershipControlGrids();
            // Returning once the page is loaded keeps the DataSourceChanged subscription below
            // from being added again, which would validate more than once per change.
            if (IsLoaded)
            { return; }

            LoadColumns(dualGridMembershipControl.GridMembers, MEMBER_GRID);
            LoadColumns(dualGridMembershipControl.GridNonMembers, NONMEMBER_GRID);
            dualGridMembershipControl.GridNonMembers.ShowToolStripTopContainer = true;

            dualGridMembershipControl.Tag = "Membership";
            DataSourceContainer.DataSourceChanged += DataSourceContainer_DataSourceChanged;
        }
        #endregion

        #region "Overrides"

        public override void ResetState()
        {
            base.ResetState();
            // The text boxes are cleared after the base reset has run.
            textBoxName.Text = string.Empty;
            textBoxReporting.Text = string.Empty;
        }

        public override void FocusFirstControl()
        {
            textBoxName.Focus();
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(textBoxName, "Name"));
            // Unlike the Name binding, Reporting also passes two flags and labelReporting.
            AddBoundControl(new BindingInfo(textBoxReporting, "Reporting", false, true, labelReporting));

            base.LoadState();
        }
        #endregion
    }
}
