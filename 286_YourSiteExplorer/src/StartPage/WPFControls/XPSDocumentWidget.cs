using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using System.IO.Packaging;
using System.IO;

namespace YourSiteExplorer.StartPage.WPFControls
{
    public class XPSDocumentWidget : Widget
    {
        public FixedDocumentSequence Document { get; set; }
        public Uri SourceUri { get; set; }

        //This property was added to allow resources to be imported from outside of the application.
        public string SourceFilePath { get; set; }

        private XpsDocument openDocument;

        public XPSDocumentWidget()
        {
            this.ImageSource = "Images/xpsDocument.png";
        }

        /// <summary>
        /// Builds a widget from either a file path or a resource Uri. If SourceFilePath exists, it will be prioritized over the widget Uri;
        /// </summary>
        /// <returns>XPSDocumentWidget</returns>
        public XPSDocumentWidget BuildDocument()
        {
            XpsDocument xpsDocument = null;

            // A non-empty SourceFilePath takes precedence. If that file is missing, SourceUri is
            // not tried and Document keeps its earlier value.
            if (!string.IsNullOrEmpty(this.SourceFilePath))
            {
                if (File.Exists(this.SourceFilePath))
                {
                    xpsDocument = new XpsDocument(this.SourceFilePath, FileAccess.Read);
                }
            }
            else
            {
               // With no file path, SourceUri must name an application resource.
               Package package = PackageStore.GetPackage(this.SourceUri);
               if (package == null)
               {
                   Stream resourceStream = System.Windows.Application.GetResourceStream(this.SourceUri).Stream;
                
                   package = Package.Open(resourceStream);
                   // Registers the package under SourceUri so that XpsDocument can resolve it by that
                   // URI.
                   PackageStore.AddPackage(this.SourceUri, package);
               }
               xpsDocument = new XpsDocument(package, CompressionOption.Maximum, this.SourceUri.AbsoluteUri);
            }

            if(xpsDocument != null)
            {
                this.Document = xpsDocument.GetFixedDocumentSequence();
                // The document stays open so its pages can load on demand; the previous one is closed.
                if (this.openDocument != null)
                {
                    this.openDocument.Close();
                }
                this.openDocument = xpsDocument;
            }
            return this;
        }

    }
}
