using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Ignite.Extensibility.Utilities.XamlToHTML {
    /// <summary>
    /// Converts flow-document XAML (a Section or FlowDocument, as a RichTextBox saves its content)
    /// into Html: Paragraph, Section, List/ListItem become p, div, ul or ol/li; Bold, Italic,
    /// Underline, Span, Hyperlink, LineBreak and Run become b, i, u, span, a, br and text. The
    /// FontWeight, FontStyle and TextDecorations a box saves on its runs become b, i and u.
    /// </summary>
    public static class HtmlFromXamlConverter {
        public static string ConvertXamlToHtml(string xamlString, bool asFullDocument) {
            var html = new StringBuilder();
            if (!string.IsNullOrEmpty(xamlString)) {
                XElement root = XElement.Parse(xamlString.TrimStart('\uFEFF'), LoadOptions.PreserveWhitespace);
                WriteContent(root, html, false);
            }
            return asFullDocument ? "<html><body>" + html + "</body></html>" : html.ToString();
        }

        private static void WriteContent(XElement element, StringBuilder html, bool inline) {
            foreach (XNode node in element.Nodes()) {
                var text = node as XText;
                if (text != null) {
                    if (inline) {
                        html.Append(WebUtility.HtmlEncode(text.Value));
                    }
                } else if (node is XElement) {
                    WriteElement((XElement)node, html, inline);
                }
            }
        }

        private static void WriteElement(XElement element, StringBuilder html, bool inline) {
            string name = element.Name.LocalName;
            if (name.Contains('.')) {
                // Property elements (Paragraph.TextIndent …) carry no content.
                return;
            }
            string tag;
            string attributes = string.Empty;
            switch (name) {
                case "Paragraph":
                    tag = "p";
                    inline = true;
                    break;
                case "Section":
                    tag = "div";
                    break;
                case "List":
                    string marker = (string)element.Attribute("MarkerStyle") ?? "Disc";
                    tag = marker == "Decimal" || marker.EndsWith("Latin") || marker.EndsWith("Roman") ? "ol" : "ul";
                    break;
                case "ListItem":
                    tag = "li";
                    break;
                case "Bold":
                    tag = "b";
                    break;
                case "Italic":
                    tag = "i";
                    break;
                case "Underline":
                    tag = "u";
                    break;
                case "Hyperlink":
                    tag = "a";
                    string uri = (string)element.Attribute("NavigateUri");
                    if (uri != null) {
                        attributes = " href=\"" + WebUtility.HtmlEncode(uri) + "\"";
                    }
                    break;
                case "Span":
                    tag = "span";
                    break;
                case "LineBreak":
                    html.Append("<br />");
                    return;
                case "Run":
                    tag = null;
                    inline = true;
                    break;
                default:
                    // FlowDocument, tables, containers: their content alone.
                    tag = null;
                    break;
            }
            if (element.Parent == null && name == "Section") {
                tag = null;
            }

            // A saved box writes bold, italic and underline as attributes of a paragraph or inline.
            var open = new StringBuilder();
            var close = new StringBuilder();
            if (tag != null) {
                open.Append('<').Append(tag).Append(attributes).Append('>');
            }
            if (inline && IsSet(element, "FontWeight", "Bold", "SemiBold", "DemiBold", "ExtraBold", "UltraBold", "Black", "Heavy")) {
                open.Append("<b>");
                close.Insert(0, "</b>");
            }
            if (inline && IsSet(element, "FontStyle", "Italic", "Oblique")) {
                open.Append("<i>");
                close.Insert(0, "</i>");
            }
            if (inline && ((string)element.Attribute("TextDecorations") ?? string.Empty).Contains("Underline")) {
                open.Append("<u>");
                close.Insert(0, "</u>");
            }
            if (tag != null) {
                close.Append("</").Append(tag).Append('>');
            }

            html.Append(open);
            if (name == "Run" && element.Attribute("Text") != null) {
                html.Append(WebUtility.HtmlEncode((string)element.Attribute("Text")));
            }
            WriteContent(element, html, inline);
            html.Append(close);
        }

        private static bool IsSet(XElement element, string attribute, params string[] values) {
            string value = (string)element.Attribute(attribute);
            return value != null && values.Contains(value);
        }
    }
}
