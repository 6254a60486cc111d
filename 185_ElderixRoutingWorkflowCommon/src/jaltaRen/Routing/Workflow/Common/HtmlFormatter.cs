using Microsoft.Security.Application;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Encoder = Microsoft.Security.Application.Encoder;

namespace jaltaRen.Routing.Workflow.Common
{
    /// <summary>
    /// Handles formatting of transcripts and links
    /// </summary>
    public static class HtmlFormatter
    {
        private const string HyperlinkTemplate = "<a rel=\"nofollow external\" target=\"_blank\" href=\"{0}\" title=\"{1}\">{1}</a>";

        /// <summary>
        /// A list of the possible message delimters
        /// </summary>
        private static readonly List<string> ParaDelimeters = new List<string> { "\n\n", "\r\n\r\n" };

        /// <summary>
        /// The URI pattern matching according to RFC 3986.
        /// </summary>
        private static readonly Regex UrlPatternNotAfterEqualSignQuotes = new Regex(
            @"(?i)(?<!(?:=(\\)?(""|')(\s)?))\s\b((?:[a-z][\w-]+:(?:/{1,3}|[a-z0-9%])|www\d{0,3}[.]|[a-z0-9.\-]+[.][a-z]{2,4}/)(?:[^\s()<>]+|\(([^\s()<>]+|(\([^\s()<>]+\)))*\))+(?:\(([^\s()<>]+|(\([^\s()<>]+\)))*\)|[^\s`!()\[\]{};:'"".,<>?«»“”‘’]))",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        #region "Extension Methods"

        /// <summary>
        /// Converts the input text to nicer looking HTML. Converts links into "a" tags. Converts newlines into "br /".
        /// </summary>
        /// <param name="txt">The string to convert</param>
        /// <param name="convertHyperLinks">Should the hyperlinks be converted? Hyperlinks are not HTML encoded.</param>
        /// <param name="qualifyHyperLinks">If <paramref name="convertHyperLinks"/> is set to true does this return qualified hyperlinks. Meaning they will have http:// added to href's.</param>
        /// <param name="qualifyImgSrcAttributes">
        /// If <paramref name="convertHyperLinks"/> is set to true does this return qualified src attribute in img tag. 
        /// Meaning they will have http:// added to src attribute.
        /// </param>
        /// <returns></returns>
        public static string ToHtml(this string txt, bool convertHyperLinks, bool qualifyHyperLinks, bool qualifyImgSrcAttributes)
        {
            var lStringBuilder = new StringBuilder();
            var lIndex = 0;
            var lDelimiter = ParaDelimeters[0];

            if (!ParaDelimeters.Contains(Environment.NewLine + Environment.NewLine))
            {
                ParaDelimeters.Add(Environment.NewLine + Environment.NewLine);
            }

            foreach (var lOption in ParaDelimeters)
            {
                if (txt.IndexOf(lOption) != -1)
                {
                    lDelimiter = lOption;

                    break;
                }
            }

            while (lIndex < txt.Length)
            {
                var lIndexOld = lIndex;
                lIndex = txt.IndexOf(lDelimiter, lIndexOld);

                if (lIndex < 0)
                {
                    lIndex = txt.Length;
                }

                var lParagraph = txt.Substring(lIndexOld, lIndex - lIndexOld).Trim();

                if (lParagraph.Length > 0)
                {
                    EncodeParagraph(lParagraph, lStringBuilder, convertHyperLinks, qualifyHyperLinks, qualifyImgSrcAttributes);
                }

                lIndex += lDelimiter.Length;
            }

            return lStringBuilder.ToString();
        }

        /// <summary>
        /// This function is used to strip the HTML markup
        /// </summary>
        /// <param name="input">The HTML markup</param>
        /// <returns>A string of filtered characters</returns>
        public static string StripHtml(this string input)
        {
            return Regex.Replace(input, "<.*?>", string.Empty);
        }
        #endregion "Extension Methods"

        #region Private Methods
        /// <summary>
        /// Encodes the paragraph.
        /// </summary>
        /// <param name="txt">The text to encode.</param>
        /// <param name="sb">The sb.</param>
        /// <param name="encodeHyperLinks">Should the hyperlinks be encoded to anchors (links).</param>
        /// <param name="qualifyHyperLinks">Should the relative hyperlinks be encoded as absolute links.</param>
        /// <param name="qualifyImgSrcAttributes">
        /// Should the relative src attribute in img tag be encoded as absolute links.
        /// </param>
        private static void EncodeParagraph(string txt, StringBuilder sb, bool encodeHyperLinks, bool qualifyHyperLinks, bool qualifyImgSrcAttributes)
        {
            sb.AppendLine("<p>");
            txt = ConvertTextWithNewLinesUsingBR(txt);

            sb.Append(txt);

            if (encodeHyperLinks)
            {
                EncodeLinks(txt, sb, qualifyHyperLinks ? UriKind.Absolute : UriKind.RelativeOrAbsolute);
            }

            sb.AppendLine("</p>");
        }

        /// <summary>
        /// Encodes the links.
        /// </summary>
        /// <param name="txt">The string containing the links.</param>
        /// <param name="sb">Address this for the StringBuilder containing the final result).</param>
        /// <param name="urikind">The kind of URI (relative, absolute, none). This is used to assist in validation.</param>
        private static void EncodeLinks(string txt, StringBuilder sb, UriKind urikind)
        {
            sb.Replace(txt, UpdateUrlsToHyperlinks(txt, urikind));
        }

        /// <summary>
        /// Updates the URLS to hyperlinks.
        /// </summary>
        /// <param name="txt">The string containing the URLs.</param>
        /// <param name="urikind">The kind of URI (relative, absolute, none). This is used to assist in validation.</param>
        /// <returns>Returns an updated string, where the URLs have be replaced with anchors.</returns>
        private static string UpdateUrlsToHyperlinks(string txt, UriKind urikind)
        {
            return UrlPatternNotAfterEqualSignQuotes.Replace(txt, m =>
            {
                var updatedValue = HttpUtility.HtmlDecode(m.Value);

                if (urikind == UriKind.Absolute && !updatedValue.Contains("://"))
                {
                    updatedValue = "http://" + updatedValue;
                }

                if (Uri.IsWellFormedUriString(updatedValue, urikind))
                {
                    return string.Format(CultureInfo.InvariantCulture, HyperlinkTemplate, Encoder.HtmlAttributeEncode(updatedValue), m.Value);
                }

                return m.Value;
            });
        }

        /// <summary>
        /// Converts the text with new lines using BR.
        /// </summary>
        /// <param name="s">The text to convert.</param>
        /// <returns>System.String.</returns>
        private static string ConvertTextWithNewLinesUsingBR(string s)
        {
            const string Pattern = @"(\r\n?|\n)";
            var lRegex = new Regex(Pattern);

            if (!string.IsNullOrWhiteSpace(s))
            {
                return lRegex.Replace(s, "<br />");
            }

            return s;
        }
        #endregion Private Methods
    }
}
