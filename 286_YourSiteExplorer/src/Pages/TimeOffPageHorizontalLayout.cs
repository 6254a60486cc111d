using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using jaltaRen.Configuration.BusinessObjects.CCS;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Represents the TimeOffPageHorizontalLayout
    /// </summary>
    public partial class TimeOffPageHorizontalLayout : TimeOffPageBase
    {

        /// <summary>
        /// Initializes a new instance of <see cref="TimeOffPageHorizontalLayout"/>
        /// </summary>
        public TimeOffPageHorizontalLayout()
        {
            // The layout of the group boxes and header comes from the resource file applied by the
            // designer.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the recommeded height / Width
        /// </summary>
        public override int RecommendedSize
        {
            // This is the recommended available width or height
            // for this business objects settings
            // when dragged onto a split layout for example.
            get
            {
                // Fixed value of 340 pixels, used as the width or height this page asks for when
                // it is placed in a split layout; it does not scale with content.
                return 340;
            }
        }
    }
}
