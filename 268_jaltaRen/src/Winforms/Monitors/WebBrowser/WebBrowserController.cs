/*
 * A UIP controller for the web browser task. It switches between the "browser" and "properties"
 * views by navigation name and exposes the task state typed as WebBrowserState. Showing the
 * browser also pushes the current state into every open browser monitor view of the task.
 */
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForms.Monitors.WebBrowser
{
    public class WebBrowserController : ControllerBase
    //--------------------------------------------------
    {
        //--------------------------------------------------------------------
        public WebBrowserController(Navigator aNavigator) : base(aNavigator) { }
        /// <summary>
        /// The cast throws InvalidCastException if the task was started with a state of another
        /// type.
        /// </summary>
        public WebBrowserState State { get { return (WebBrowserState)base.State; } }
        //--------------------------------------------------------------------
        public void ShowBrowser()
        //--------------------------------------------------
        {
            Navigate("browser");

            // After navigating, each open WebBrowserMonitor of this task reloads its settings so
            // that edits saved in the properties view take effect. Views of other types are
            // skipped.
            foreach (WindowsFormView lView in WindowsFormViewManager.GetCurrentViews(State.TaskId).Values)
            {
                WebBrowserMonitor lWebBrowserMonitor = lView as WebBrowserMonitor;
                if (lWebBrowserMonitor != null)
                    lWebBrowserMonitor.LoadStateProperties();
            }
        }
        //--------------------------------------------------------------------
        public void ShowProperties()
        //--------------------------------------------------
        {
            Navigate("properties");
        }
    }
}
