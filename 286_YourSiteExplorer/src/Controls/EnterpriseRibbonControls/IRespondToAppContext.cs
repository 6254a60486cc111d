/*
 * Contract for a control that responds to application context changes through an
 * EventHandler-shaped method, with calls to hook and unhook that response.
 */
using System;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Ribbon;

using YourSiteExplorer.Plugins;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    public interface IRespondToAppContext
    {
        void OnAppContext_Changed(Object sender, EventArgs args);

        void HookAppResponse();
        void UnhookAppResponse();
    }
}
