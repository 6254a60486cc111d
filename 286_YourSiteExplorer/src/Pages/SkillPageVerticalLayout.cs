/*
 * Skill editor for the vertical layout; it keeps SkillPageBase's behaviour and its default
 * recommended size of 500.
 */
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.CCS;

namespace YourSiteExplorer.Pages
{
    public partial class SkillPageVerticalLayout : SkillPageBase
    {
        public SkillPageVerticalLayout()
        {
            InitializeComponent();
        }
    }
}
