/*
 * Colorizes markup for HTML display. Each tag found by the first regex is rebuilt as colored
 * spans, comments get their own color, and a second regex picks out quoted attribute values.
 * Colors come from a name-to-color map filled in the constructor, and text between tags passes
 * through unchanged.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace SqlFunctions
{
    internal class SyntaxHighlightFormatter : SingleValueFormatterBase, IFormatter
	{

        private Regex r;
        private Regex r2;
        /// <summary>
        /// Maps part names to CSS colors; the evaluators look up these exact keys, including "arg
        /// value".
        /// </summary>
        private NameValueCollection nvc;

        public SyntaxHighlightFormatter()
        {
            nvc = new NameValueCollection();
            nvc.Add("tag", "#0000FF");
            nvc.Add("element", "#0000FF");
            nvc.Add("args", "#0000A0");
            nvc.Add("arg value", "#FF0080");
            nvc.Add("comment", "#008000");
            nvc.Add("equals", "#000000"); 
            // Groups: a run of < and ?, an element name up to whitespace, ? or >, lazy arguments,
            // and a closing run of /, ? and - followed by >.
            r = new Regex(
                @"(?<starttag></*\?*)(?<element>[^\s?>]+)(?<args>\s*[^>]*?)(?<endtag>/*\?*-*>)",
                RegexOptions.Singleline
                );
            // Matches = and a quoted value; the class holds a double quote, | and a single quote.
            r2 = new Regex(
                @"=\s*[""|'].*?[""|']",
                RegexOptions.Compiled | RegexOptions.Singleline
                );
        }
        #region Public Methods
        /// <summary>Returns a descriptive XML excerpt for the method</summary>
        public string GetHelpXml()
        {
            string attxsd = @"<rsb:info title='[rss:attr | " + CoreHelpers.GetTypeName(this) 
                 + "()]' desc='Colorizes RSBScript for easier viewing.'>"

                 + "<ns prefix=HTML             name=http://www.melmetro.com/formatters/html />"
                 + "<output desc='The colorized HTML string.' />"
                 + "</rsb:info>";

            return attxsd;
        }
        #endregion
        private String evaluatorTag(Match m)
        {
            String re = "";
            String starttag = m.Groups["starttag"].Value;
            String element = m.Groups["element"].Value;
            String args = m.Groups["args"].Value;
            String endtag = m.Groups["endtag"].Value;

            // Only "<!-- x -->", with whitespace after "<!--", takes this branch; for "<!--x-->"
            // the element group greedily takes "!--x--" and the endtag is just ">".
            if (element == "!--" && endtag == "-->")
            {
                re += "<span style='color:" + nvc["comment"] + "'>&lt;!--" + encode(args) + "--&gt; </span>";
            } else {
                re += "<span style='color:" + nvc["tag"] + "'>" + starttag.Replace("<", "&lt;").Replace(">", "&gt;") + "</span>";
                re += "<span style='color:" + nvc["element"] + "'>" + encode(element) + "</span>";
                if (args != "")
                {
                    // Encoding first keeps the inserted spans from being escaped; encode leaves
                    // quotes intact, so r2 still finds them.
                    re += "<span style='color:" + nvc["args"] + "'>" + r2.Replace(encode(args),
                                  new MatchEvaluator(evaluatorArgValue)) + "</span>";
                }
                re += "<span style='color:" + nvc["tag"] + "'>" + endtag.Replace("<", "&lt;").Replace(">", "&gt;") + "</span>";
            }
            return re;
        }

        private static String encode(String s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private String evaluatorArgValue(Match m)
        {
            // Substring(1) drops the = that is drawn separately in the equals color.
            String re = "<span style='color:" + nvc["equals"] + "'>=</span>" +
                         "<span style='color:" + nvc["arg value"] + "'>" + m.Value.Substring(1) + "</span>";
            return re;
        }

        public override string Evaluate(string original, string[] args)
        {
            string val = original;

            val = r.Replace(val, new MatchEvaluator(evaluatorTag));

            return val;
        }
	}
}
