using System;
using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Lets XAML bind an HTML string to a WebBrowser, which has no bindable content property.
    /// </summary>
    public class BrowserBehavior
    {
        public static readonly DependencyProperty HtmlProperty = DependencyProperty.RegisterAttached("Html", typeof(string), typeof(BrowserBehavior), new UIPropertyMetadata("Default", OnHtmlChanged));

        [AttachedPropertyBrowsableForType(typeof(WebBrowser))]
        public static String GetHtml(WebBrowser d)
        {
            return (String)d.GetValue(HtmlProperty);
        }

        public static void SetHtml(WebBrowser d, String value)
        {
            d.SetValue(HtmlProperty, value);
        }

        static void OnHtmlChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            WebBrowser webBrowser = dependencyObject as WebBrowser;
            string valueString = e.NewValue as string;
            // Any non-empty change navigates, including the first one away from the "Default" sentinel;
            // null or empty strings never navigate, so the fallback below is never reached.
            if (webBrowser != null && !string.IsNullOrEmpty(valueString))
            {
                webBrowser.NavigateToString(e.NewValue as string ?? "&nbsp;");
            }
        }
    }
}
