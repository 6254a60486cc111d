/*
 * Binds a text box to a Skill's Name and exposes the typed record and a recommended editor size,
 * which the split layout page uses to place its splitter.
 */
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;
using DataSourcesLayer = jaltaRen.Configuration.BusinessObjects;
using ObjectModel = YourSiteExplorer.ObjectModel;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Common;

namespace YourSiteExplorer.Pages
{
    public partial class SkillPageBase : DataPageBase
    {
        public SkillPageBase()
        {
            InitializeComponent();
        }

        public jaltaRen.Configuration.BusinessObjects.CCS.Skill DataSource
        {
            get
            {
                // The as cast yields null when the base data source is not a Skill.
                return base.DataSource as jaltaRen.Configuration.BusinessObjects.CCS.Skill;
            }
        }

        /// <summary>
        /// The default is 500, and the horizontal layout overrides it with 300.
        /// </summary>
        public virtual int RecommendedSize { get { return 500; } }

        #region STATE
        public override void LoadState()
        {
            BindingSuspended = true;
            // The binding is registered before base.LoadState, so the base load includes it.
            AddBoundControl(new BindingInfo(skillNameTextBox, "Name", false, true, labelName));
            base.LoadState();
        }

        #endregion

        #region EVENTS
        public override void FocusFirstControl()
        {
            skillNameTextBox.Focus();
        }

        #endregion

    }
}
