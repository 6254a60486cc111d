using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Ignite.Extensibility.Utilities.XamlToHTML {
    /// <summary>
    /// Converts Html into flow-document XAML: p, div, h1-h6, ul/ol/li become blocks; b/strong, i/em,
    /// u, span, a and br inlines; text outside a block gets its own Paragraph. Other tags pass their
    /// content on; head, script, style and title are dropped.
    /// </summary>
    public static class HtmlToXamlConverter {
        private const string PresentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly HashSet<string> VoidTags = new HashSet<string> { "br", "img", "hr", "meta", "link", "input", "col", "area", "base", "param" };
        private static readonly HashSet<string> BlockTags = new HashSet<string> { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "ul", "ol", "li" };
        private static readonly HashSet<string> DroppedTags = new HashSet<string> { "head", "script", "style", "title" };
        private static readonly int[] HeadingSizes = { 24, 20, 18, 16, 14, 12 };
        private static readonly Regex Whitespace = new Regex("[ \t\r\n\f]+");

        /// <summary>
        /// Gives a Section with no xmlns (the reader supplies the presentation namespace), or with
        /// asFlowDocument a FlowDocument that names it. Characters beyond ASCII are written as
        /// character references.
        /// </summary>
        public static string ConvertHtmlToXaml(string htmlString, bool asFlowDocument) {
            HtmlNode root = Parse(htmlString);
            var xaml = new StringBuilder();
            xaml.Append(asFlowDocument ? "<FlowDocument xmlns=\"" + PresentationNamespace + "\" xml:space=\"preserve\">" : "<Section xml:space=\"preserve\">");
            WriteBlocks(root.Children, xaml);
            xaml.Append(asFlowDocument ? "</FlowDocument>" : "</Section>");
            return xaml.ToString();
        }

        private static HtmlNode Parse(string html) {
            var lexer = new HtmlLexer(html);
            var root = new HtmlNode("#root");
            var open = new List<HtmlNode> { root };
            while (lexer.NextToken() != HtmlTokenType.EOF) {
                if (lexer.TokenType == HtmlTokenType.Text) {
                    open.Last().Children.Add(new HtmlNode(null) { Text = Whitespace.Replace(WebUtility.HtmlDecode(lexer.Value), " ") });
                } else if (lexer.TokenType == HtmlTokenType.OpeningTagStart && lexer.NextToken() == HtmlTokenType.Name) {
                    var node = new HtmlNode(lexer.Value);
                    string attribute = null;
                    while (lexer.NextToken() != HtmlTokenType.TagEnd && lexer.TokenType != HtmlTokenType.EmptyTagEnd && lexer.TokenType != HtmlTokenType.EOF) {
                        if (lexer.TokenType == HtmlTokenType.Name) {
                            attribute = lexer.Value;
                            node.Attributes[attribute] = string.Empty;
                        } else if (lexer.TokenType == HtmlTokenType.Atom && attribute != null) {
                            node.Attributes[attribute] = WebUtility.HtmlDecode(lexer.Value);
                        }
                    }
                    if (BlockTags.Contains(node.Name)) {
                        CloseImplied(open, node.Name);
                    }
                    open.Last().Children.Add(node);
                    if (!VoidTags.Contains(node.Name) && lexer.TokenType == HtmlTokenType.TagEnd) {
                        open.Add(node);
                    }
                } else if (lexer.TokenType == HtmlTokenType.ClosingTagStart && lexer.NextToken() == HtmlTokenType.Name) {
                    string name = lexer.Value;
                    while (lexer.NextToken() != HtmlTokenType.TagEnd && lexer.TokenType != HtmlTokenType.EOF) {
                    }
                    // A closing tag with no open match is ignored; one with a match closes all inside it.
                    int index = open.FindLastIndex(n => n.Name == name);
                    if (index > 0) {
                        open.RemoveRange(index, open.Count - index);
                    }
                }
            }
            return root;
        }

        /// <summary>
        /// A block closes an open p; a li closes the open li of its own list.
        /// </summary>
        private static void CloseImplied(List<HtmlNode> open, string name) {
            int index = open.FindLastIndex(n => n.Name == "p");
            if (name == "li") {
                int list = open.FindLastIndex(n => n.Name == "ul" || n.Name == "ol");
                int item = open.FindLastIndex(n => n.Name == "li");
                index = item > list ? item : index;
            }
            if (index > 0 && open.Skip(index + 1).All(n => !BlockTags.Contains(n.Name) || n.Name == "p")) {
                open.RemoveRange(index, open.Count - index);
            }
        }

        private static void WriteBlocks(List<HtmlNode> nodes, StringBuilder xaml) {
            var inlines = new List<HtmlNode>();
            foreach (HtmlNode node in Flatten(nodes, true)) {
                if (node.Name != null && BlockTags.Contains(node.Name)) {
                    WriteImpliedParagraph(inlines, xaml);
                    WriteBlock(node, xaml);
                } else {
                    inlines.Add(node);
                }
            }
            WriteImpliedParagraph(inlines, xaml);
        }

        private static void WriteImpliedParagraph(List<HtmlNode> inlines, StringBuilder xaml) {
            if (inlines.Any(n => n.Name != null || n.Text.Trim().Length > 0)) {
                xaml.Append("<Paragraph>");
                WriteInlines(inlines, xaml);
                xaml.Append("</Paragraph>");
            }
            inlines.Clear();
        }

        private static void WriteBlock(HtmlNode node, StringBuilder xaml) {
            switch (node.Name) {
                case "p":
                    xaml.Append("<Paragraph>");
                    WriteInlines(node.Children, xaml);
                    xaml.Append("</Paragraph>");
                    break;
                case "div":
                case "li":
                    // A li outside any list keeps only its content.
                    xaml.Append("<Section>");
                    WriteBlocks(node.Children, xaml);
                    xaml.Append("</Section>");
                    break;
                case "ul":
                case "ol":
                    xaml.Append(node.Name == "ol" ? "<List MarkerStyle=\"Decimal\">" : "<List MarkerStyle=\"Disc\">");
                    var loose = new List<HtmlNode>();
                    foreach (HtmlNode child in Flatten(node.Children, true)) {
                        if (child.Name == "li") {
                            WriteListItem(loose, xaml);
                            WriteListItem(child.Children, xaml);
                        } else {
                            loose.Add(child);
                        }
                    }
                    WriteListItem(loose, xaml);
                    xaml.Append("</List>");
                    break;
                default:
                    // h1 to h6: a bold paragraph, from 24 down to 12 points.
                    xaml.Append("<Paragraph FontWeight=\"Bold\" FontSize=\"" + HeadingSizes[node.Name[1] - '1'] + "pt\">");
                    WriteInlines(node.Children, xaml);
                    xaml.Append("</Paragraph>");
                    break;
            }
        }

        private static void WriteListItem(List<HtmlNode> content, StringBuilder xaml) {
            if (content.Any(n => n.Name != null || n.Text.Trim().Length > 0)) {
                xaml.Append("<ListItem>");
                WriteBlocks(content, xaml);
                xaml.Append("</ListItem>");
            }
            content.Clear();
        }

        private static void WriteInlines(IEnumerable<HtmlNode> nodes, StringBuilder xaml) {
            foreach (HtmlNode node in Flatten(nodes, false)) {
                string element = null;
                string attributes = string.Empty;
                switch (node.Name) {
                    case null:
                        xaml.Append("<Run>").Append(Escape(node.Text)).Append("</Run>");
                        continue;
                    case "br":
                        xaml.Append("<LineBreak/>");
                        continue;
                    case "b":
                    case "strong":
                        element = "Bold";
                        break;
                    case "i":
                    case "em":
                        element = "Italic";
                        break;
                    case "u":
                        element = "Underline";
                        break;
                    case "a":
                        element = "Hyperlink";
                        Uri uri;
                        string href;
                        if (node.Attributes.TryGetValue("href", out href) && Uri.TryCreate(href, UriKind.RelativeOrAbsolute, out uri)) {
                            attributes = " NavigateUri=\"" + Escape(href) + "\"";
                        }
                        break;
                    default:
                        element = "Span";
                        break;
                }
                xaml.Append("<").Append(element).Append(attributes).Append(">");
                WriteInlines(node.Children, xaml);
                xaml.Append("</").Append(element).Append(">");
            }
        }

        /// <summary>
        /// Drops head, script, style and title, and puts the content of other tags that are neither
        /// block nor inline (html, body, font, table …) in their place; inside a paragraph, blocks too.
        /// </summary>
        private static IEnumerable<HtmlNode> Flatten(IEnumerable<HtmlNode> nodes, bool keepBlocks) {
            foreach (HtmlNode node in nodes) {
                if (node.Name == null || (keepBlocks && BlockTags.Contains(node.Name))
                    || node.Name == "br" || node.Name == "b" || node.Name == "strong" || node.Name == "i"
                    || node.Name == "em" || node.Name == "u" || node.Name == "span" || node.Name == "a") {
                    yield return node;
                } else if (!DroppedTags.Contains(node.Name)) {
                    foreach (HtmlNode child in Flatten(node.Children, keepBlocks)) {
                        yield return child;
                    }
                }
            }
        }

        private static string Escape(string text) {
            var escaped = new StringBuilder();
            for (int i = 0; i < text.Length; i++) {
                char c = text[i];
                if (c == '&') escaped.Append("&amp;");
                else if (c == '<') escaped.Append("&lt;");
                else if (c == '>') escaped.Append("&gt;");
                else if (c == '"') escaped.Append("&quot;");
                else if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1])) {
                    escaped.Append("&#x").Append(char.ConvertToUtf32(c, text[++i]).ToString("X")).Append(';');
                } else if (c > 127) escaped.Append("&#x").Append(((int)c).ToString("X")).Append(';');
                else escaped.Append(c);
            }
            return escaped.ToString();
        }

        private class HtmlNode {
            public HtmlNode(string name) {
                Name = name;
                Children = new List<HtmlNode>();
                Attributes = new Dictionary<string, string>();
            }

            /// <summary>The tag name, or null for text.</summary>
            public string Name { get; private set; }
            public string Text { get; set; }
            public List<HtmlNode> Children { get; private set; }
            public Dictionary<string, string> Attributes { get; private set; }
        }
    }
}
