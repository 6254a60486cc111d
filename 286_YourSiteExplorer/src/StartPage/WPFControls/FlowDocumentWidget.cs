/*
 * A widget that fills a WPF FlowDocument from one source and opens the document's hyperlinks in an
 * external process, redirected to a configured server. Callers set the source properties first and
 * then call BuildFlowDocument, which returns the widget so calls can be chained.
 */
using System;
using System.Windows.Documents;
using System.Diagnostics;
using System.IO;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows;

namespace YourSiteExplorer.StartPage.WPFControls
{
    public class FlowDocumentWidget : Widget
    {
        public FlowDocumentWidget()
        {
            FlowDocument = new FlowDocument();
            ImageSource = @"Images/Info.png";
            ServerIPAddress = "127.0.0.1";
        }

        public FlowDocument FlowDocument { get; set; }

        public string SourceFilePath { get; set; }

        public Uri SourceUri { get; set; }

        public string ServerIPAddress { get; set; }

        public FlowDocumentWidget BuildFlowDocument()
        {
            // Sources are checked in this order: file path, then resource URI, then Description.
            // The first one that is set wins.
            if (!String.IsNullOrEmpty(SourceFilePath))
            {
                FlowDocument.LoadFromTextFile(SourceFilePath);
            }
            else if (SourceUri != null)
            {
                using (Stream stream = Application.GetResourceStream(SourceUri).Stream)
                {
                    // The as cast gives null when the XAML root is not a FlowDocument. The null
                    // check below skips the handler in that case.
                    FlowDocument = XamlReader.Load(stream) as FlowDocument;
                }
            }
            else
            {
                FlowDocument.LoadFromText(Description);
            }
            if (FlowDocument != null)
                FlowDocument.AddHandler(Hyperlink.RequestNavigateEvent, new RequestNavigateEventHandler(RequestNavigateHandler));
            return this;
        }

        void RequestNavigateHandler(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri.Replace("localhost", ServerIPAddress)));
            e.Handled = true;
        }

    }
}
