/*
 * Lets an internal type expose a settable Syncfusion DockingManager.
 */
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Controls
{
    interface ISupportDockingManager
    {
        DockingManager DockingManager { get; set; }
    }
}
