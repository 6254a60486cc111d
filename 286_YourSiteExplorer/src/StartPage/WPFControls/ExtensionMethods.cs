using System;
using System.Linq;
using System.IO;
using System.Windows.Controls;
using System.Reflection;

namespace YourSiteExplorer.StartPage.WPFControls
{
    public static class ExtensionMethods
    {
        public static void LoadFromTextFile(this System.Windows.Documents.FlowDocument aDoc, String aPath)
        {
            // A missing file is silently ignored and the document is left unchanged.
            if (File.Exists(aPath))
            {
                aDoc.LoadFromText(File.ReadAllText(aPath));
            }
        }

        public static void LoadFromText(this System.Windows.Documents.FlowDocument aDoc, String aText)
        {
            // Replaces the whole content with plain text, so any existing blocks and formatting
            // are lost.
            System.Windows.Documents.TextRange tr = new System.Windows.Documents.TextRange(aDoc.ContentStart, aDoc.ContentEnd);
            tr.Text = aText;
        }

        public static void SuppressScriptErrors(this WebBrowser aWebBroswer, Boolean Hide)
        {
            // Get a reference to the 'IWebBrowser2' from the
            // WebBrowser control. This is a protected field
            // so requires Reflection to access.
            FieldInfo axIWebBrowser2 = typeof(WebBrowser).GetField("_axIWebBrowser2",
                BindingFlags.NonPublic | BindingFlags.Instance);
            // If the private field is not found, nothing is set and no error is raised.
            if (axIWebBrowser2 != null)
            {
                // call 'IWebBrowser2.Silent' property using Reflection
                object objBrowser = axIWebBrowser2.GetValue(aWebBroswer);
                // Null until the control has created its underlying browser, so an earlier call
                // has no effect.
                if (objBrowser != null)
                {
                    // Silent=true suppresses script error dialogs, and false shows them again.
                    objBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objBrowser, new object[] { Hide });
                }
            }
        }

        public static void SuppressScriptErrors(this EO.Wpf.WebControl aWebBroswer, Boolean Hide)
        {
            // Get a reference to the 'IWebBrowser2' from the
            // WebBrowser control. This is a protected field
            // so requires Reflection to access.
            FieldInfo axIWebBrowser2 = typeof(EO.Wpf.WebControl).GetField("_axIWebBrowser2",
                BindingFlags.NonPublic | BindingFlags.Instance);
            // The same field name is looked up on EO.Wpf.WebControl. If it is not found, the call
            // does nothing.
            if (axIWebBrowser2 != null)
            {
                // call 'IWebBrowser2.Silent' property using Reflection
                object objBrowser = axIWebBrowser2.GetValue(aWebBroswer);
                if (objBrowser != null)
                {
                    objBrowser.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, objBrowser, new object[] { Hide });
                }
            }
        }

    }
}
