/*
 * Sets this widget's icon path and provides navigation handlers that turn off script error
 * reporting on the web control that raised the event.
 */
using System.Windows.Navigation;

namespace YourSiteExplorer.StartPage.WPFControls
{
    public class WebBrowserWidget : UrlWidget
    {
        public WebBrowserWidget()
        {
            this.ImageSource = "Images/Website.ico";    
        }

        /// <summary>
        /// Both navigation handlers cast the sender to the web control and call
        /// SuppressScriptErrors(true), so they expect to be attached to events raised by that
        /// control type.
        /// </summary>
        public void WebBrowser_Navigated(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            EO.Wpf.WebControl widget = sender as EO.Wpf.WebControl;
            widget.SuppressScriptErrors(true);
        }

        public void WebBrowser_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            EO.Wpf.WebControl widget = sender as EO.Wpf.WebControl;
            widget.SuppressScriptErrors(true);
        }

        public void Webbrowser_LoadCompleted(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            EO.Wpf.WebControl widget = sender as EO.Wpf.WebControl;
        }
    }
}
