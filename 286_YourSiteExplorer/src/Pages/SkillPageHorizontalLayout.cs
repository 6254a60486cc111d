/*
 * Skill editor for the horizontal layout; it differs from SkillPageBase only by a smaller
 * recommended size of 300.
 */
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.CCS;

namespace YourSiteExplorer.Pages
{
    public partial class SkillPageHorizontalLayout : SkillPageBase
    {
        public SkillPageHorizontalLayout()
        {
            InitializeComponent();
        }

        public override int RecommendedSize { get { return 300; } }
    }

}
