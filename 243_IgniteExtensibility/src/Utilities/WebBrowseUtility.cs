using System;
using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.Utilities
{
    /// <summary>
    /// Contains utility methods regarding the <see cref="WebBrowser"/> object.
    /// </summary>
    public static class WebBrowseUtility
    {
        /// <summary>
        /// Represents a dependency property that allows binds a <see cref="WebBrowser.Source"/> property.
        /// </summary>
        public static readonly DependencyProperty BindableSourceProperty = DependencyProperty.RegisterAttached("BindableSource", typeof(string), typeof(WebBrowseUtility), new UIPropertyMetadata(null, BindableSourcePropertyChanged));

        /// <summary>
        /// Represents the dependency property getter method.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetBindableSource(DependencyObject obj)
        {
            return (string)obj.GetValue(BindableSourceProperty);
        }

        /// <summary>
        /// Represents the dependency property setter method.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetBindableSource(DependencyObject obj, string value)
        {
            obj.SetValue(BindableSourceProperty, value);
        }

        /// <summary>
        /// Represents the event property change event handled method.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        public static void BindableSourcePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Only WebBrowser targets react. On other elements the value is stored but does
            // nothing.
            var browser = o as WebBrowser;

            if (browser != null)
            {
                string uri = e.NewValue as string;
                // new Uri needs an absolute address. A relative or malformed string, including an
                // empty one, throws UriFormatException.
                browser.Source = uri != null ? new Uri(uri) : null;
            }
        }
    }
}
