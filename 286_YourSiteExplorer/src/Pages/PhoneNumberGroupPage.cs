/*
 * Shows the details of one phone number group: bound name and reporting text boxes and a two-grid
 * membership control, all set up in the designer partial. This part adds the typed data source and
 * the constructor.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Configuration;

using ComponentFactory.Krypton.Toolkit;

using Csla;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

using jaltaRen.Framework.Common;
using jaltaRen.Routing.Common;

using YourSiteExplorer.ObjectModel;

using YourSiteExplorer.Wizards;
using YourSiteExplorer.Utils;

using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public partial class PhoneNumberGroupPage : DataGroupPageBase
    {
        // Properties
        #region "Properties - Public"

        public jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberGroup DataSource
        {
            // The "as" cast gives null when the base data source is not a PhoneNumberGroup, and
            // also when no data source is set.
            get { return base.DataSource as jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberGroup; }
        }

        #endregion

        // Constructors
        #region "Constructors"

        public PhoneNumberGroupPage()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion
    }
}
