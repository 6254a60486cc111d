/*
 * Shows phone number groups in a split view, with the group list page in one panel and the
 * selected group's detail page in the other. LoadState hands this page's DataSourceContainer to
 * the embedded list page, so both work on the same data, then loads the list page, then the base
 * page. Under site-based security, the list's add, edit and delete buttons are shown only to
 * enterprise admins. Resets flow from the base page down to the list page.
 */
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using Csla;
using Csla.Validation;


using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

using jaltaRen.Framework.Common;
using jaltaRen.Routing.Common;

using YourSiteExplorer.ObjectModel;

using YourSiteExplorer.Utils;

using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class PhoneNumberGroupCategorySplitLayoutPage : DataSplitLayoutPageBase
    {
        public override CategoryPageBase CategoryPage
        {
            get
            {
                return this.phoneNumberGroupCategoryPage;
            }
        }

        public PhoneNumberGroupCategorySplitLayoutPage()
        {
            InitializeComponent();

        }

        public override void LoadState()
        {
            BindingSuspended = true;

            // The container must be set before the list page's LoadState, or the list would load
            // against its own container instead of the shared one.
            this.phoneNumberGroupCategoryPage.DataSourceContainer = this.DataSourceContainer;
            this.phoneNumberGroupCategoryPage.LoadState();

            base.LoadState();

            // Be sure that Site Admin Security is observed.
            SetupForSiteBasedSecurity();
        }

        private void SetupForSiteBasedSecurity()
        {
            // When site-based security is off, the buttons keep the settings they already have.
            if (LookUpManager.Enterprise.UseSiteBasedSecurity == true)
            {
                bool IsEnterpriseAdmin = App.UserIsEnterpriseAdmin();

                // A chained assignment gives all three buttons the same value, so a non-admin
                // loses add, edit and delete together.
                this.CategoryPage.GroupingFilteredList.ShowEditButton =
                this.CategoryPage.GroupingFilteredList.ShowDeleteButton =
                this.CategoryPage.GroupingFilteredList.ShowAddButton = IsEnterpriseAdmin;
            }
        }

        public override void ResetState()
        {
            base.ResetState();

            // The list page is reset only if it exists.
            if (this.phoneNumberGroupCategoryPage != null)
            {
                this.phoneNumberGroupCategoryPage.ResetState();
            }
        }


        public override DisplayLayout PageLayout
        {
            get
            {
                // Extended is included here, while the single phone number page offers only
                // Horizontal and Vertical.
                return DisplayLayout.Horizontal | DisplayLayout.Vertical | DisplayLayout.Extended;
            }
        }
    }
}
