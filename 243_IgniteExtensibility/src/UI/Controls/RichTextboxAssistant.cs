/*
 * Attached property that binds a RichTextBox's content to an HTML string. The stored value is
 * HTML: reading it converts it to XAML, and writing converts XAML back to HTML. A change to the
 * property reloads the box's document from the converted XAML. Edits flow back through a LostFocus
 * or TextChanged handler, chosen from the binding's UpdateSourceTrigger, which serialises the
 * document to XAML and stores it through SetBoundDocument.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;
using Ignite.Extensibility.Utilities;
using Ignite.Extensibility.Utilities.XamlToHTML;
using jaltaRen.Framework.Common.Logging;
using System.Text;
using System.IO;

namespace Ignite.Extensibility.UI.Controls
{
    public static class RichTextboxAssistant
    {
        /// <summary>
        /// Holds HTML text and is two-way by default, so edits reach the bound source.
        /// </summary>
        public static readonly DependencyProperty BoundDocument =
            DependencyProperty.RegisterAttached("BoundDocument", typeof(string), typeof(RichTextboxAssistant),
            new FrameworkPropertyMetadata((string)null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnBoundDocumentChanged));

        /// <summary>
        /// Returns an empty string for a null or empty value, otherwise the HTML converted to XAML.
        /// </summary>
        public static string GetBoundDocument(DependencyObject dp)
        {
            var value = dp.GetValue(BoundDocument) as string;
            var rtc = string.Empty;

            if (!string.IsNullOrEmpty(value))
            {
                rtc = HtmlToXamlConverter.ConvertHtmlToXaml(value, false);
            }

            return rtc;
        }

        public static void SetBoundDocument(DependencyObject dp, string value)
        {
            var host = dp as System.Windows.FrameworkElement;
            var parent = host.TryFindParent<RichTextEditor>();
            // Inside a read-only RichTextEditor the edit is dropped and the stored HTML stays as
            // it was.
            if (parent != null && parent.IsReadOnly)
            {
                return;
            }

            string html = Ignite.Extensibility.Utilities.XamlToHTML.HtmlFromXamlConverter.ConvertXamlToHtml(value, false);
            dp.SetValue(BoundDocument, html);
        }

        private static void OnBoundDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = d as RichTextBox;

            if (box == null)
            {
                return;
            }

            try
            {
                // Detached first because clearing and refilling the blocks raises TextChanged,
                // which would write the half-loaded document back into the property.
                RemoveEventHandler(box);

                string value = GetBoundDocument(d);

                box.Document.Blocks.Clear();

                if (!string.IsNullOrEmpty(value))
                {
                    // The converted XAML is read as ASCII bytes; the converter writes any non-ASCII
                    // character as a character reference, so it is carried through.
                    using (MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes(value)))
                    {
                        ParserContext context = new ParserContext();
                        // Maps the default and x prefixes so XAML elements without their own
                        // namespace declarations resolve to WPF types.
                        context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                        context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");

                        Section section = XamlReader.Load(stream, context) as Section;

                        box.Document.Blocks.Add(section);
                    }
                }

                AttachEventHandler(box);
            }
            catch (Exception exception)
            {
                Logger.Log(Level.ERROR, "Error OnBoundDocumentChanged: {0}", exception);
                // After a failed load the handlers stay detached, so later edits in this box are
                // no longer written back.
                RemoveEventHandler(box);
            }
        }

        private static void AttachEventHandler(RichTextBox box)
        {
            var binding = BindingOperations.GetBinding(box, RichTextboxAssistant.BoundDocument);
            if (binding != null)
            {
                // Default is treated like LostFocus; RemoveEventHandler applies the same test so
                // it unhooks exactly the handler hooked here.
                if (binding.UpdateSourceTrigger == UpdateSourceTrigger.Default || binding.UpdateSourceTrigger == UpdateSourceTrigger.LostFocus)
                {
                    box.LostFocus += HandleLostFocus;
                }
                else
                {
                    box.TextChanged += HandleTextChanged;
                }
            }
        }

        private static void RemoveEventHandler(RichTextBox box)
        {
            var binding = BindingOperations.GetBinding(box, RichTextboxAssistant.BoundDocument);
            if (binding != null)
            {
                if (binding.UpdateSourceTrigger == UpdateSourceTrigger.Default || binding.UpdateSourceTrigger == UpdateSourceTrigger.LostFocus)
                {
                    box.LostFocus -= HandleLostFocus;
                }
                else
                {
                    box.TextChanged -= HandleTextChanged;
                }
            }
        }


        private static void HandleLostFocus(object sender, RoutedEventArgs e)
        {
            var box = sender as RichTextBox;
            if (box == null)
            {
                return;
            }

            TextRange range = new TextRange(box.Document.ContentStart, box.Document.ContentEnd);
            using (MemoryStream stream = new MemoryStream())
            {
                // Serialises the whole document as XAML; SetBoundDocument turns it into HTML, and
                // a changed value makes OnBoundDocumentChanged reload the box from it.
                range.Save(stream, System.Windows.DataFormats.Xaml);
                string xamlText = Encoding.Default.GetString(stream.ToArray());
                RichTextboxAssistant.SetBoundDocument(box, xamlText);
            }
        }

        private static void HandleTextChanged(object sender, RoutedEventArgs e)
        {
            var box = sender as RichTextBox;
            if (box == null)
            {
                return;
            }

            TextRange range = new TextRange(box.Document.ContentStart, box.Document.ContentEnd);
            using (MemoryStream stream = new MemoryStream())
            {
                // Same round trip as HandleLostFocus, run on every text change.
                range.Save(stream, System.Windows.DataFormats.Xaml);
                string xamlText = Encoding.Default.GetString(stream.ToArray());
                RichTextboxAssistant.SetBoundDocument(box, xamlText);
            }
        }
    }
}
