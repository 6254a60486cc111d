/*
 * Emits markup for a YUI button: stylesheet and script includes from ScriptResources.y, then a
 * script that builds a YAHOO.widget.Button on DOM ready, then the holder div the button is placed
 * in. The parameters are id (required), label, callback and href. Supplying href switches the
 * button from a submit button to a link. Unlike the other formatters, it implements RSBFormatter
 * directly and takes a string array as its first argument.
 */
using System;
using MelmeTro;

namespace RssFormatters {
    internal class YuiButtonFormatter : RSBFormatter {
        public string Info() {
            string rss =
            "<rsb:info title='[rss:attr | yuibutton(id[, label][, callback][, href])]' desc='Creates a button UI element.'>" +
            "<ns prefix=HTML             name=http://www.rssbus.com/formatters/html />" + 
            "<input name='id' desc='Unique Id for the button element.' required='true' default=''/>" +
            "<input name='label' desc='If specified, sets the label of the button.' default=''/>" +
            "<input name='callback' desc='Name of a JavaScript function to call on click.' default=''/>" +
            "<input name='href' desc='If specified, assigns destination of the button click event. If not specified a submit button is created.' default=''/>" +
            "<output desc='YUI button element.'/>" +
            "</rsb:info>";

            return (rss);
        }
        public String Format(string[] str, string[] _params) {
            string html = "";

            string label = "";
            string id = "";
            string type = "submit";
            string callback = "";
            string href = "";

            // A missing id raises an RSBException, whose label comes from
            // FormatterHelpers.GD(this).
            if (_params.Length < 1)
                throw new MelmeTro.RSBException(FormatterHelpers.GD(this), "YuiSplitButton Formatter requires an Id parameter.");
            if (_params.Length > 0)
                id = _params[0];
            if (_params.Length > 1)
                label = _params[1];
            // Only a fourth parameter turns on link mode, so three parameters set a callback on a
            // submit button.
            if (_params.Length > 3)
            {
                type = "link";
                href = _params[3];
            }
            if (_params.Length > 2)
                callback = _params[2];

            html += ScriptResources.y("/build/menu/assets/skins/sam/menu.css,/build/button/assets/skins/sam/button.css", "css");

            html += ScriptResources.y("/build/yahoo-dom-event/yahoo-dom-event.js,/build/container/container_core-min.js,/build/menu/menu-min.js,/build/element/element-min.js,/build/button/button-min.js", "javascript");

            html += ScriptResources.y("clearBody", "clearBody");

            TextBuilder sb = new TextBuilder();

            sb.vf("</div>\r\n");

            sb.vf("<script>\r\n");

            sb.vf("    YAHOO.util.Event.onDOMReady(function(){\r\n");

            // The JavaScript variable name is the id with every character other than a word
            // character or '$' replaced by '_', plus "Button": id "save-btn" gives save_btnButton.
            sb.vf("        var " + System.Text.RegularExpressions.Regex.Replace(id, @"[^\w$]", "_") + "Button = new YAHOO.widget.Button({\r\n");

            sb.vf("            type: '" + type + "',\r\n");

            // Values placed inside single-quoted JavaScript strings are escaped with
            // JavaScriptStringEncode.
            sb.vf("            label: '" + System.Web.HttpUtility.JavaScriptStringEncode(label) + "',\r\n");


            sb.vf("            id: '" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "',\r\n");

            sb.vf("            name: '" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "',\r\n");

            // A link button gets the href, and a submit button gets the id followed by "value" as
            // its value, for example "savevalue" for the id "save".
            if (type.ToLower().Equals("link"))
                sb.vf(" href: '" + System.Web.HttpUtility.JavaScriptStringEncode(href) + "',\r\n");
            else 
                sb.vf(" value: '" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "value',\r\n");

            // The container name is the id plus "Holder", matching the div written at the end.
            sb.vf("container: '" + System.Web.HttpUtility.JavaScriptStringEncode(id) + "Holder'\r\n");

            sb.vf("});\r\n");

            // The click handler is added only when FormatterHelpers.Ve(callback) is false, and it
            // reuses the sanitized variable name from the constructor line.
            if (!FormatterHelpers.Ve(callback))
                sb.vf(System.Text.RegularExpressions.Regex.Replace(id, @"[^\w$]", "_") + "Button.on('click', '" + System.Web.HttpUtility.JavaScriptStringEncode(callback) + "');\r\n");

            sb.vf("});\r\n");

            sb.vf("</script>\r\n");

            // This div comes after the script. The button is built inside the onDOMReady callback,
            // by which time the holder is in the page. Here the id is HTML-encoded rather than
            // JavaScript-encoded.
            sb.vf("<div id='" + System.Net.WebUtility.HtmlEncode(id) + "Holder'></div>\r\n");

            // The result is the include markup followed by the script and div text collected in
            // sb.
            string result = html + sb.ToString();
            return result;
        }
    }
}
