/*
 * Designer on the shared template base that loads its markup, raises its minimum width to 150 and
 * stores the resulting height.
 */
using System.Windows.Controls;
using System.Windows;
using Elderix.Routing.Workflow.Presentation;
using System.Activities.Presentation.Model;
using Elderix.Routing.Workflow.Presentation.Controls;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using jaltaRen.Configuration.BusinessObjects;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    public partial class OfferToPreferredAgentDesigner : MiActivityDesignerTemplate
    {
        double mHeight; // to make the warning height collapse work

        /// <summary>
        /// Not assigned in this class, so it keeps its default of 0.
        /// </summary>
        protected double branchCounter;

        public OfferToPreferredAgentDesigner()
        {
            InitializeComponent();
            MinWidth = 150;
            // Taken after InitializeComponent so the markup's height is captured.
            mHeight = Height;
        }

    }
}
