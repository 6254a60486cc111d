/*
 * Designer on the shared template base that loads its markup, enforces a minimum width and records
 * its height. It exposes a constant group name key and a bookmark name string.
 */
using System.Windows;
using System.Windows.Controls;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    public partial class OfferToAgentGroupDesigner : MiActivityDesignerTemplate
    {

        double mHeight; // to make the warning height collapse work

        public const string mSelectAgentGroupName = "AnsweringAgentGroup";

        protected double branchCounter;

        #region "Bookmark names"
        public static string BookmarkName = "WaitingForOfferToAgentToBeFired";
        #endregion

        public OfferToAgentGroupDesigner()
        {
            InitializeComponent();
            MinWidth = 150;
                        // Read after InitializeComponent, so it holds the markup's height, or NaN
                        // when the markup sets none.
                        mHeight = Height;
        }
    }
}
