using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// The browser the web pages (my role, Proserve plug-in, workforce management, wallboarder
    /// configuration) host; they use only WebBrowser's own members.
    /// </summary>
    public class CustomWebBrowser : WebBrowser
    {
    }
}
