/*
 * Builds the HTML, CSS and script for a YUI rich text editor from positional arguments, plus a
 * fixed XML description of those arguments. BuildEditorHtml reads up to eight values, fills
 * defaults for missing or empty ones, and builds both toolbar configurations before choosing one
 * by the type argument. It then emits a style block, a textarea holding the HTML-encoded content,
 * and a script that creates the editor, optionally adds an HTML code view button, and swaps
 * between the rich view and the raw textarea. EscapeJsString is applied to every value placed
 * inside a quoted script string, but id is placed into the CSS and script unescaped.
 */
using System;
using System.Collections.Generic;

namespace SqlFunctions
{
    #region RUIElements
    /// <summary>
    /// Exposes one editor-building function; its argument order is fixed by GetDescriptionXml and
    /// read by index in BuildEditorHtml.
    /// </summary>
    internal class YuiEditorBuilder : IFunction 
    {
        /// <summary>
        /// Returns a constant XML block and has no dependence on input.
        /// </summary>
        public string GetDescriptionXml() 
        {
            // The input elements are listed in the same order that BuildEditorHtml reads values:
            // id, type, content, height, width, editor, title, imgpath.
            string e = @"<rsb:info title='[rss:attr | yuirte([id][, type][, content][, height][, width][, editor][, title][, imgpath])]' desc='Creates a Rich Text Editor (RTE) UI element.'><ns prefix=""HTML""             name=""http://www.formatters.example/formatters/html"" /><input name=""id"" desc='Unique Id for the RTE element.' default='editor'/><input name=""type"" desc='Type of RTE to create. Specify either simple or advanced.' default=''/><input name=""content"" desc='Starting content to be rendered inside the RTE.' default=''/><input name=""height"" desc='The height of the RTE.' default='300'/><input name=""width"" desc='The width of the RTE' default='600'/><input name=""editor"" desc='Should the RTE have a code view? Specify true or false.' default=''/><input name=""title"" desc='Title of the rte.' default=''/><input name='imgpath' desc='The image path of the Rich Text Editor.' default='.'/><output desc='YUI splitbutton element.'/></rsb:info>";
            return e;
        }
        /// <summary>
        /// Arguments are read from values by position only, so a caller must pass them in the order
        /// given in the description XML; values must not be null because its Length is read first.
        /// </summary>
        public string BuildEditorHtml(string[] names, string[] values) 
        {
            // Collects the resource tags that are placed ahead of the generated markup in the
            // returned string.
            string resources = "";
            string id = "editor";
            string type = "simple";
            string content = "";
            // Height and width default to pixel strings and are emitted as quoted script strings,
            // so a caller may pass any CSS length such as 50% or 20em.
            string height = "300px";
            string width = "600px";
            string editor = "true";
            string title = "";
            string jsName = "";
            string imgPath = ".";
            TextBuilder simpleToolbar, advancedToolbar;
            string iconUrl;
            TextBuilder markup;
            string result;
            // Unlike most of the later arguments, id has no empty check, so an empty first value
            // gives an empty id and a script variable named just js.
            if (values.Length > 0)
                id = values[0];

            // The id forms script identifiers and class names, so it must hold only
            // identifier-safe characters; for id editor this gives jseditor, editorstate,
            // jseditorConfig, the button value editorcode and the class editor-hidden.
            jsName = "js" + id;
            // Each optional value replaces its default only when present and not null or empty; an
            // empty string at index 1 keeps type simple.
            if (values.Length > 1)
                if (!CoreHelpers.IsNullOrEmpty(values[1]))
                    type = values[1];

            if (values.Length > 2)
                if (!CoreHelpers.IsNullOrEmpty(values[2]))
                    content = values[2];
            if (values.Length > 3)
                if (!CoreHelpers.IsNullOrEmpty(values[3]))
                    height = values[3];
            if (values.Length > 4)
                if (!CoreHelpers.IsNullOrEmpty(values[4]))
                    width = values[4];
            if (values.Length > 5)
                if (!CoreHelpers.IsNullOrEmpty(values[5]))
                    editor = values[5];
            if (values.Length > 6)
                if (!CoreHelpers.IsNullOrEmpty(values[6]))
                    title = values[6];

            // The image path has no empty check, so an empty eighth value gives an icon URL of
            // /html_editor.gif instead of ./html_editor.gif.
            if (values.Length > 7)
                imgPath = values[7];

            // Stylesheets for the menu, button, fonts, container and editor skins are requested
            // before any script, and both lists are passed as one comma-separated string with a
            // kind argument.
            resources = resources + YuiResourceBuilder.BuildResourceTags("/build/menu/assets/skins/sam/menu.css,/build/button/assets/skins/sam/button.css,/build/fonts/fonts-min.css,/build/container/assets/skins/sam/container.css,/build/editor/assets/skins/sam/editor.css", "css");
            // The yahoo-dom-event script comes first in this list because the generated script
            // reads YAHOO.util.Dom and YAHOO.util.Event before anything else.
            resources = resources + YuiResourceBuilder.BuildResourceTags("/build/yahoo-dom-event/yahoo-dom-event.js,/build/element/element-min.js,/build/container/container-min.js,/build/menu/menu-min.js,/build/button/button-min.js,/build/editor/editor-min.js", "javascript");
            // Both toolbar configurations are built on every call; only the one picked by the type
            // test is written into the markup.
            simpleToolbar = new TextBuilder();
            simpleToolbar.Append("collapse: true,\r\n");
            // The title is escaped because it sits inside a single-quoted script string; a title
            // of It's gives titlebar: 'It\'s'.
            simpleToolbar.Append("titlebar: '" + EscapeJsString(title) + "',\r\n");
            simpleToolbar.Append("draggable: false,\r\n");
            simpleToolbar.Append("buttons: [\r\n");
            simpleToolbar.Append("    { group: 'fontstyle', label: 'Font Name and Size',\r\n");
            simpleToolbar.Append("        buttons: [\r\n");
            simpleToolbar.Append("            { type: 'select', label: 'Arial', value: 'fontname', disabled: true,\r\n");
            simpleToolbar.Append("                menu: [\r\n");
            simpleToolbar.Append("                    { text: 'Arial', checked: true },\r\n");
            simpleToolbar.Append("                    { text: 'Arial Black' },\r\n");
            simpleToolbar.Append("                    { text: 'Comic Sans MS' },\r\n");
            simpleToolbar.Append("                    { text: 'Courier New' },\r\n");
            simpleToolbar.Append("                    { text: 'Lucida Console' },\r\n");
            simpleToolbar.Append("                    { text: 'Tahoma' },\r\n");
            simpleToolbar.Append("                    { text: 'Times New Roman' },\r\n");
            simpleToolbar.Append("                    { text: 'Trebuchet MS' },\r\n");
            simpleToolbar.Append("                    { text: 'Verdana' }\r\n");
            simpleToolbar.Append("                ]\r\n");
            simpleToolbar.Append("            },\r\n");
            // The font size spinner starts at 13 and allows values from 9 to 75, and is disabled
            // until the editor enables it.
            simpleToolbar.Append("            { type: 'spin', label: '13', value: 'fontsize', range: [ 9, 75 ], disabled: true }\r\n");
            simpleToolbar.Append("        ]\r\n");
            simpleToolbar.Append("    },\r\n");
            simpleToolbar.Append("    { type: 'separator' },\r\n");
            simpleToolbar.Append("    { group: 'textstyle', label: 'Font Style',\r\n");
            simpleToolbar.Append("        buttons: [\r\n");
            simpleToolbar.Append("            { type: 'push', label: 'Bold CTRL + SHIFT + B', value: 'bold' },\r\n");
            simpleToolbar.Append("            { type: 'push', label: 'Italic CTRL + SHIFT + I', value: 'italic' },\r\n");
            simpleToolbar.Append("            { type: 'push', label: 'Underline CTRL + SHIFT + U', value: 'underline' },\r\n");
            simpleToolbar.Append("            { type: 'separator' },\r\n");
            simpleToolbar.Append("            { type: 'color', label: 'Font Color', value: 'forecolor', disabled: true },\r\n");
            simpleToolbar.Append("            { type: 'color', label: 'Background Color', value: 'backcolor', disabled: true }\r\n");
            simpleToolbar.Append("        ]\r\n");
            simpleToolbar.Append("    },\r\n");
            simpleToolbar.Append("    { type: 'separator' },\r\n");
            simpleToolbar.Append("    { group: 'indentlist', label: 'Lists',\r\n");
            simpleToolbar.Append("        buttons: [\r\n");
            simpleToolbar.Append("            { type: 'push', label: 'Create an Unordered List', value: 'insertunorderedlist' },\r\n");
            simpleToolbar.Append("            { type: 'push', label: 'Create an Ordered List', value: 'insertorderedlist' }\r\n");
            simpleToolbar.Append("        ]\r\n");
            simpleToolbar.Append("    },\r\n");
            simpleToolbar.Append("    { type: 'separator' },\r\n");
            simpleToolbar.Append("    { group: 'insertitem', label: 'Insert Item',\r\n");
            simpleToolbar.Append("        buttons: [\r\n");
            simpleToolbar.Append("            { type: 'push', label: 'HTML Link CTRL + SHIFT + L', value: 'createlink', disabled: true },\r\n");
            simpleToolbar.Append("            { type: 'push', label: 'Insert Image', value: 'insertimage' }\r\n");
            simpleToolbar.Append("        ]\r\n");
            simpleToolbar.Append("    }\r\n");
            simpleToolbar.Append("]\r\n");
            // The advanced toolbar repeats the simple one and adds subscript, superscript, remove
            // formatting, hidden elements, alignment, paragraph style, and indent and outdent
            // buttons.
            advancedToolbar = new TextBuilder();
            advancedToolbar.Append("collapse: true,\r\n");
            advancedToolbar.Append("titlebar: '" + EscapeJsString(title) + "',\r\n");
            advancedToolbar.Append("draggable: false,\r\n");
            // Only the advanced configuration sets buttonType inside the toolbar object; for the
            // simple one it is set afterwards through _defaultToolbar.
            advancedToolbar.Append("buttonType: 'advanced',\r\n");
            advancedToolbar.Append("buttons: [\r\n");
            advancedToolbar.Append("    { group: 'fontstyle', label: 'Font Name and Size',\r\n");
            advancedToolbar.Append("        buttons: [\r\n");
            advancedToolbar.Append("            { type: 'select', label: 'Arial', value: 'fontname', disabled: true,\r\n");
            advancedToolbar.Append("                menu: [\r\n");
            advancedToolbar.Append("                    { text: 'Arial', checked: true },\r\n");
            advancedToolbar.Append("                    { text: 'Arial Black' },\r\n");
            advancedToolbar.Append("                    { text: 'Comic Sans MS' },\r\n");
            advancedToolbar.Append("                    { text: 'Courier New' },\r\n");
            advancedToolbar.Append("                    { text: 'Lucida Console' },\r\n");
            advancedToolbar.Append("                    { text: 'Tahoma' },\r\n");
            advancedToolbar.Append("                    { text: 'Times New Roman' },\r\n");
            advancedToolbar.Append("                    { text: 'Trebuchet MS' },\r\n");
            advancedToolbar.Append("                    { text: 'Verdana' }\r\n");
            advancedToolbar.Append("                ]\r\n");
            advancedToolbar.Append("            },\r\n");
            advancedToolbar.Append("            { type: 'spin', label: '13', value: 'fontsize', range: [ 9, 75 ], disabled: true }\r\n");
            advancedToolbar.Append("        ]\r\n");
            advancedToolbar.Append("    },\r\n");
            advancedToolbar.Append("    { type: 'separator' },\r\n");
            advancedToolbar.Append("    { group: 'textstyle', label: 'Font Style',\r\n");
            advancedToolbar.Append("        buttons: [\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Bold CTRL + SHIFT + B', value: 'bold' },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Italic CTRL + SHIFT + I', value: 'italic' },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Underline CTRL + SHIFT + U', value: 'underline' },\r\n");
            advancedToolbar.Append("            { type: 'separator' },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Subscript', value: 'subscript', disabled: true },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Superscript', value: 'superscript', disabled: true },\r\n");
            advancedToolbar.Append("            { type: 'separator' },\r\n");
            advancedToolbar.Append("            { type: 'color', label: 'Font Color', value: 'forecolor', disabled: true },\r\n");
            advancedToolbar.Append("            { type: 'color', label: 'Background Color', value: 'backcolor', disabled: true },\r\n");
            advancedToolbar.Append("            { type: 'separator' },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Remove Formatting', value: 'removeformat', disabled: true },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Show/Hide Hidden Elements', value: 'hiddenelements' }\r\n");
            advancedToolbar.Append("        ]\r\n");
            advancedToolbar.Append("    },\r\n");
            advancedToolbar.Append("    { type: 'separator' },\r\n");
            advancedToolbar.Append("    { group: 'alignment', label: 'Alignment',\r\n");
            advancedToolbar.Append("        buttons: [\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Align Left CTRL + SHIFT + [', value: 'justifyleft' },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Align Center CTRL + SHIFT + |', value: 'justifycenter' },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Align Right CTRL + SHIFT + ]', value: 'justifyright' },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Justify', value: 'justifyfull' }\r\n");
            advancedToolbar.Append("        ]\r\n");
            advancedToolbar.Append("    },\r\n");
            advancedToolbar.Append("    { type: 'separator' },\r\n");
            advancedToolbar.Append("    { group: 'parastyle', label: 'Paragraph Style',\r\n");
            advancedToolbar.Append("        buttons: [\r\n");
            advancedToolbar.Append("        { type: 'select', label: 'Normal', value: 'heading', disabled: true,\r\n");
            advancedToolbar.Append("            menu: [\r\n");
            advancedToolbar.Append("                { text: 'Normal', value: 'none', checked: true },\r\n");
            advancedToolbar.Append("                { text: 'Header 1', value: 'h1' },\r\n");
            advancedToolbar.Append("                { text: 'Header 2', value: 'h2' },\r\n");
            advancedToolbar.Append("                { text: 'Header 3', value: 'h3' },\r\n");
            advancedToolbar.Append("                { text: 'Header 4', value: 'h4' },\r\n");
            advancedToolbar.Append("                { text: 'Header 5', value: 'h5' },\r\n");
            advancedToolbar.Append("                { text: 'Header 6', value: 'h6' }\r\n");
            advancedToolbar.Append("            ]\r\n");
            advancedToolbar.Append("        }\r\n");
            advancedToolbar.Append("        ]\r\n");
            advancedToolbar.Append("    },\r\n");
            advancedToolbar.Append("    { type: 'separator' },\r\n");
            advancedToolbar.Append("    { group: 'indentlist', label: 'Indent',\r\n");
            advancedToolbar.Append("        buttons: [\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Indent', value: 'indent', disabled: true },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Outdent', value: 'outdent', disabled: true },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Create an Unordered List', value: 'insertunorderedlist' },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Create an Ordered List', value: 'insertorderedlist' }\r\n");
            advancedToolbar.Append("        ]\r\n");
            advancedToolbar.Append("    },\r\n");
            advancedToolbar.Append("    { type: 'separator' },\r\n");
            advancedToolbar.Append("    { group: 'insertitem', label: 'Insert Item',\r\n");
            advancedToolbar.Append("        buttons: [\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'HTML Link CTRL + SHIFT + L', value: 'createlink', disabled: true },\r\n");
            advancedToolbar.Append("            { type: 'push', label: 'Insert Image', value: 'insertimage' }\r\n");
            advancedToolbar.Append("        ]\r\n");
            advancedToolbar.Append("    }\r\n");
            advancedToolbar.Append("]\r\n");

            // With the default image path this yields ./html_editor.gif, used as the icon for the
            // HTML code button in both its normal and selected states.
            iconUrl = imgPath + "/html_editor.gif";
            markup = new TextBuilder();
            markup.Append("<style type='text/css'>\r\n");
            // YUI gives a toolbar button a class made from its value, so this selector matches the
            // button added later with value id plus code.
            markup.Append(".yui-skin-sam .yui-toolbar-container .yui-toolbar-" + id + "code span.yui-toolbar-icon {\r\n");
            markup.Append("    background-image: url( " + iconUrl + " );\r\n");
            markup.Append("    background-position: 0 1px;\r\n");
            markup.Append("    left: 5px;\r\n");
            markup.Append("}\r\n");
            markup.Append(".yui-skin-sam .yui-toolbar-container .yui-button-" + id + "code-selected span.yui-toolbar-icon {\r\n");
            markup.Append("    background-image: url( " + iconUrl + " );\r\n");
            markup.Append("    background-position: 0 1px;\r\n");
            markup.Append("    left: 5px;\r\n");
            markup.Append("}\r\n");
            // Moves an element off screen and hides it without removing it from layout flow rules;
            // the script toggles this class between the iframe and the textarea.
            markup.Append("." + id + "-hidden {\r\n");
            markup.Append("        visibility: hidden;\r\n");
            markup.Append("        top: -9999px;\r\n");
            markup.Append("        left: -9999px;\r\n");
            markup.Append("        position: absolute;\r\n");
            markup.Append("    }\r\n");
            // This rule has no id in its selector, so it removes border, margin and padding from
            // every textarea on the page.
            markup.Append("textarea {\r\n");
            markup.Append("        border: 0;\r\n");
            markup.Append("        margin: 0;\r\n");
            markup.Append("        padding: 0;\r\n");
            markup.Append("    }\r\n");
            markup.Append("</style>\r\n");
            markup.Append("<div class='yui-skin-sam'>\r\n");
            // The id is HTML-encoded only here, in the textarea attributes; elsewhere it is
            // emitted as given.
            markup.Append("<textarea id='" + System.Net.WebUtility.HtmlEncode(id) + "' name='" + System.Net.WebUtility.HtmlEncode(id) + "' rows='20' cols='75'>\r\n");
            // Content is HTML-encoded so markup inside it shows as text in the textarea and cannot
            // close the element early; the editor later renders it as HTML.
            markup.Append(System.Net.WebUtility.HtmlEncode(content) + "\r\n");
            markup.Append("</textarea>\r\n");
            markup.Append("</div>\r\n");
            markup.Append("<script>\r\n");
            // This variable is declared outside the function wrapper, so it is a page-level
            // variable that other scripts can use to reach the editor instance.
            markup.Append("var " + jsName + " = '';\r\n");
            markup.Append("(function() {\r\n");
            markup.Append("    var Dom = YAHOO.util.Dom,\r\n");
            markup.Append("        Event = YAHOO.util.Event;\r\n");
            // The view state lives inside the wrapper and starts off, meaning the rich view is
            // showing; the code button click flips it.
            markup.Append("var " + id + "state = 'off';\r\n");
            markup.Append("    var " + jsName + "Config = {\r\n");
            // Height and width are escaped because they sit inside single-quoted script strings.
            markup.Append("        height: '" + EscapeJsString(height) + "',\r\n");
            markup.Append("        width: '" + EscapeJsString(width) + "',\r\n");
            markup.Append("        animate: true,\r\n");
            markup.Append("        dompath: true,\r\n");
            markup.Append("        focusAtStart: true,\r\n");
            markup.Append("        autoHeight: true,\r\n");
            markup.Append("toolbar: {\r\n");


            // Type is compared case-insensitively, and any value other than advanced gets the
            // simple toolbar.
            if (type.ToLower().Equals("advanced"))
                markup.Append(advancedToolbar);
            else
                markup.Append(simpleToolbar);
            markup.Append("}\r\n");
            markup.Append("};\r\n");
            // A SimpleEditor is built only for type simple; any other value, including an unknown
            // one such as basic, gets the full Editor with the simple toolbar.
            if (type.ToLower().Equals("simple"))
                markup.Append("" + jsName + " = new YAHOO.widget.SimpleEditor('" + id + "'," + jsName + "Config);\r\n");
            else
                markup.Append("" + jsName + " = new YAHOO.widget.Editor('" + id + "', " + jsName + "Config);\r\n");
            // Set on every editor, whichever toolbar configuration was chosen.
            markup.Append("" + jsName + "._defaultToolbar.buttonType = 'advanced';\r\n");
            // The handler runs once the toolbar exists, so the code button can only be added to it
            // here; passing the editor variable with true makes this refer to the editor inside.
            markup.Append("" + jsName + ".on('toolbarLoaded', function() {\r\n");
            markup.Append("    var codeConfig = {\r\n");
            markup.Append("        type: 'push', label: 'Edit HTML Code', value: '" + id + "code'\r\n");
            markup.Append("    };\r\n");
            // The code button is added only when editor is true in any letter case; the click
            // handler below is registered either way and fires only if the button exists.
            if (editor.ToLower().Equals("true"))
                markup.Append("this.toolbar.addButtonToGroup(codeConfig, 'insertitem');\r\n");
            // The insertitem group exists in both toolbars, so the added button always has a group
            // to join.
            markup.Append("this.toolbar.on('" + id + "codeClick', function() {\r\n");
            markup.Append("            var ta = this.get('element'),\r\n");
            markup.Append("                iframe = this.get('iframe').get('element');\r\n");
            // When the code view is showing, this branch loads the textarea text back into the
            // editor, turns design mode back on outside IE, hides the textarea, and shows the
            // iframe again.
            markup.Append("            if (" + id + "state == 'on') {\r\n");
            markup.Append("                " + id + "state = 'off';\r\n");
            markup.Append("                this.toolbar.set('disabled', false);\r\n");
            markup.Append("                this.setEditorHTML(ta.value);\r\n");
            markup.Append("                if (!this.browser.ie) {\r\n");
            markup.Append("                    this._setDesignMode('on');\r\n");
            markup.Append("                }\r\n");
            markup.Append("                Dom.removeClass(iframe, '" + id + "-hidden');\r\n");
            markup.Append("                Dom.addClass(ta, '" + id + "-hidden');\r\n");
            markup.Append("                this.show();\r\n");
            markup.Append("                this._focusWindow();\r\n");
            markup.Append("            } else {\r\n");
            // Switching to the code view calls cleanHTML first; its event handler below copies the
            // cleaned HTML into the textarea before the textarea is shown.
            markup.Append("                " + id + "state = 'on';\r\n");
            markup.Append("                this.cleanHTML();\r\n");
            markup.Append("                Dom.addClass(iframe, '" + id + "-hidden');\r\n");
            markup.Append("                Dom.removeClass(ta, '" + id + "-hidden');\r\n");
            // The whole toolbar is disabled and then the code button alone is enabled again, so it
            // stays usable as the way back to the rich view.
            markup.Append("                this.toolbar.set('disabled', true);\r\n");
            markup.Append("                this.toolbar.getButtonByValue('" + id + "code').set('disabled', false);\r\n");
            markup.Append("                this.toolbar.selectButton('" + id + "code');\r\n");
            markup.Append("                this.dompath.innerHTML = 'Editing HTML Code';\r\n");
            markup.Append("                this.hide();\r\n");
            markup.Append("            }\r\n");
            markup.Append("            return false;\r\n");
            markup.Append("        }, this, true);\r\n");
            // This handler keeps the textarea in step with the editor, so the form field carries
            // the latest HTML whenever cleanHTML runs.
            markup.Append("        this.on('cleanHTML', function(ev) {\r\n");
            markup.Append("            this.get('element').value = ev.html;\r\n");
            markup.Append("        }, this, true);\r\n");
            // After rendering, the textarea is moved into the editor wrapper, its position and
            // visibility styles are cleared, and it is hidden with the id class until the code
            // view is chosen.
            markup.Append("        this.on('afterRender', function() {\r\n");
            markup.Append("            var wrapper = this.get('editor_wrapper');\r\n");
            markup.Append("            wrapper.appendChild(this.get('element'));\r\n");
            markup.Append("            this.setStyle('width', '100%');\r\n");
            markup.Append("            this.setStyle('height', '100%');\r\n");
            markup.Append("            this.setStyle('visibility', '');\r\n");
            markup.Append("            this.setStyle('top', '');\r\n");
            markup.Append("            this.setStyle('left', '');\r\n");
            markup.Append("            this.setStyle('position', '');\r\n");
            markup.Append("            this.addClass('" + id + "-hidden');\r\n");
            markup.Append("        }, this, true);\r\n");
            // The editor variable passed with true sets the scope for the toolbarLoaded handler,
            // so all nested handlers run with this bound to the editor.
            markup.Append("    }, " + jsName + ", true);\r\n");
            // Render is called after the handlers are attached, so the toolbarLoaded and
            // afterRender events are not missed.
            markup.Append("   " + jsName + ".render();\r\n");
            markup.Append("})();\r\n");
            markup.Append("</script>\r\n");
            // The resource tags come before the style, textarea and script so the YUI files are
            // referenced ahead of the code that uses them.
            result = resources + markup.ToString();
            return result;
        }
        /// <summary>
        /// Escapes a value for use inside a single- or double-quoted script string placed within an
        /// HTML script element.
        /// </summary>
        private static string EscapeJsString(string value)
        {
            // Null becomes an empty string, so a missing title gives titlebar: ''.
            if (value == null)
                return "";
            // The capacity is the input length, which is exact when nothing needs escaping and the
            // builder grows otherwise.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                // Backslash is matched before other characters, and each character is escaped
                // once, so no escape sequence is escaped twice.
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    // Angle brackets and ampersand become unicode escapes so a value such as
                    // </script> cannot close the surrounding script element or be read as an HTML
                    // entity.
                    case '<': sb.Append("\\u003c"); break;
                    case '>': sb.Append("\\u003e"); break;
                    case '&': sb.Append("\\u0026"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    // These two separators are line terminators in older script engines and would
                    // end the string literal, so they are written as escapes.
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default:
                        if (c < ' ')
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
    #endregion RUIElements
}
