using System.Windows;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using Ignite.Views;
using Ignite.ViewModels;

namespace Ignite.Controllers
{
    /// <summary>
    /// A centralized class to manage the features view based on (optional) requirements.
    /// </summary>
    internal class FloatingWindowFactory : IDetachableContentController
    {

        /// <summary>
        /// Create the window instance.
        /// </summary>
        public Window CreateWindow()
        {
            return new FloatingContainerView();
        }

        /// <summary>
        /// A model that is not an IFeature reaches the view as null.
        /// </summary>
        public Window CreateWindow(object model)
        {
            return new FloatingContainerView(model as IFeature);
        }

        /// <summary>
        /// Rebind the window.
        /// </summary>
        /// <param name="window">The existing window.</param>
        /// <param name="model">The new model.</param>
        public void RebindModel(Window window, object model)
        {
            // Each cast is checked so that a window or model of the wrong type leaves the window
            // unchanged. Only the first dashboard view model is shown, so the feature must have at
            // least one.
            var floatingWindow = window as FloatingContainerView;
            if (floatingWindow == null) { return; }
            var windowVM = window.DataContext as FloatingViewModel;
            if (windowVM == null) { return; }
            var featureModel = model as IFeature;
            if (featureModel == null) { return; }

            //Collapse then set the detached content for a smooth transition
            floatingWindow.PART_PanelHost.Content = null;
            // Clearing the content first and then setting it forces the host to rebuild for the
            // new model.
            floatingWindow.PART_PanelHost.Content = featureModel.DashboardViewModels[0];
            windowVM.CollapseToCaption = false;
        }

        /// <summary>
        /// Collapse the given window.
        /// </summary>
        /// <param name="window">The window to collapse.</param>
        public void CollapseOnReattach(Window window)
        {
            if (!(window is FloatingContainerView)) { return; }
            var winVM = window.DataContext as FloatingViewModel;
            if (winVM == null) { return; }

            //Animate to caption only
            winVM.CollapseToCaption = true;
        }
    }
}
