/*
 * Builds HTML fragments and JavaScript snippets as strings for Web Forms pages, and holds shared
 * CSS names and absolute site paths. Message text given to the confirm and alert builders goes
 * through ReplaceCharsWithJScriptEscape before it is placed in a single-quoted JavaScript literal.
 * TopWindowRedirect is the only method that acts on a page, by registering a script block; the
 * other static methods return strings that callers attach to attributes or write out. The class
 * keeps no state, so its methods can be called in any order.
 */
using System.Text;
using System.Web.UI;
using jaltaRen.Lookup;

namespace DalvoRia
{
    public class ClientCodeHelper
    {
        public const string S_BLUE_BG_COLOR_CSSCLASS = "SpecialBGColor";
        public const string S_BLUE_BG_COLOR_CODE = "#E2EAEF";
        public const string S_ROOT_PROJECT_NAME = "ZENVAFENWeb";
        /// <summary>
        /// Most paths here hard-code the /ZENVAFENWeb virtual directory, while S_ACCESS_DENIED_PAGE
        /// uses the ~ prefix, which only server-side APIs such as Response.Redirect resolve.
        /// </summary>
        public const string S_ROOT_VIRTUAL_DIRECTORY = "/ZENVAFENWeb";
        public const string S_IMAGES_DIRECTORY = "/ZENVAFENWeb/images/";
        public const string S_CONFIG_DIR = "/ZENVAFENWeb/webforms/configuration/";
        public const string S_ROOT_XMLXSL_DIRECTORY = "/ZENVAFENWeb/xml-xsl/";
        public const string S_ACCESS_DENIED_PAGE = "~/webforms/AccessDenied.aspx?sectionPageHeadingDisabled=True";
        public const string S_PAGE_START = "/ZENVAFENWeb/webforms/start.aspx";
        public const string S_PAGE_LOGIN = "/ZENVAFENWeb/webforms/login.aspx";
        public const string S_PAGE_LOGIN_AS_OTHER = "/ZENVAFENWeb/webforms/login.aspx?IdentityLogin=other";
        public const string S_PAGE_ERROR_HANDLER = "/ZENVAFENWeb/webforms/errorhandler.aspx";
        public const string S_PAGE_ERROR_HANDLER_NO_HEADER = "/ZENVAFENWeb/webforms/errorhandler_noheader.aspx";
        public const string S_PAGE_ACCESS_DENIED = "/ZENVAFENWeb/webforms/accessdenied.aspx";
        public const string S_PAGE_REPORTS_SUBMITTED = "/ZENVAFENWeb/webforms/reporting/reportssubmitted.aspx?pageTitleKey=316&sectionTitleKey=2";
        public const string S_PAGE_BAD_BROWSER = "/ZENVAFENWeb/webforms/browsererror.aspx";
        public const string S_PAGE_TOP_REDIRECT = "/ZENVAFENWeb/WebForms/TopRedirect.aspx";
        public const string S_PAGE_NO_REPORTS_OR_DEVICES = "/ZENVAFENWeb/webforms/reportlistempty.aspx?pageTitleKey=FlexibleReporting&sectionTitleKey=3";
        public const string S_PAGE_NO_DEVICES = "/ZENVAFENWeb/webforms/FRDevicesMissing.aspx";
        /// <summary>
        /// Key under which TopWindowRedirect registers its script; ASP.NET ignores a second block
        /// with the same type and key, so only the first redirect registered in a request is
        /// emitted.
        /// </summary>
        public const string S_TOP_REDIRECT = "ID_TopRedirect";
        public const string S_HTML_SPACE = "&nbsp;";
        public const string S_IDENTITYLOGIN_QUERYSTRINGVAL = "IdentityLogin";
        public const string S_JAVASCRIPT_ONCLICK = "onclick";
        public const string S_JAVASCRIPT_ONCHANGE = "onchange";
        public const string S_JAVASCRIPT_ONLOAD = "onload";
        public const string CSS_STYLE_DISPLAY_NONE = "none";
        public const string CSS_STYLE_DISPLAY = "display";
        public const string CSS_STYLE_DISPLAY_INLINE = "inline";
        public const string CSS_SORTLINK_STYLE = "SortLink";
        public const string CSS_COLOR = "COLOR";
        public const string S_ATTRIBUTE_STYLE = "style";
        public const string S_HTML_BR = "<BR>";

        public ClientCodeHelper()
        {
        }

        /// <summary>
        /// Wraps the text in &lt;B&gt; tags; the text is appended unchanged, so any markup in it is
        /// rendered as markup.
        /// </summary>
        public static string HTMLBold(string sSource)
        {
            StringBuilder sb = new StringBuilder("<B>");
            sb.Append(sSource);
            sb.Append("</B>");
            return sb.ToString();
        }

        /// <summary>
        /// Replaces every space with &lt;BR&gt;, so "Total Calls Today" becomes
        /// Total&lt;BR&gt;Calls&lt;BR&gt;Today; other whitespace is left alone.
        /// </summary>
        public static string HTMLInsertLineBreaks(string sSource)
        {
            StringBuilder sb = new StringBuilder(sSource);
            return sb.Replace(" ", S_HTML_BR).ToString();
        }

        /// <summary>
        /// Pairs with CSS_STYLE_DISPLAY: true gives "inline" and false gives "none" for a display
        /// style value.
        /// </summary>
        public static string getCSSDisplayValueForBoolean(bool bDisplay)
        {
            if (bDisplay)
            {
                return CSS_STYLE_DISPLAY_INLINE;
            }
            return CSS_STYLE_DISPLAY_NONE;
        }

        /// <summary>
        /// Produces handler code for an event such as onclick: on OK it sets returnValue to true,
        /// on Cancel it calls preventDefault where available or sets returnValue to false,
        /// cancelling the element's default action. It reads window.event, so it works only where
        /// the browser exposes that object.
        /// </summary>
        public static string JAVAScriptConfirm(string sMessage)
        {
            StringBuilder sb = new StringBuilder("if(window.confirm('");
            sb.Append(ReplaceCharsWithJScriptEscape(sMessage));
            sb.Append("'))");
            sb.Append("{");
            sb.Append("window.event.returnValue = true;");
            sb.Append("}");
            sb.Append("else{");
            sb.Append("window.event.preventDefault ? window.event.preventDefault() : (window.event.returnValue = false);");
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Emits a script that acts only while the checkbox is checked: it asks for confirmation,
        /// posts back with controlName as the event target on OK, and unchecks the box on Cancel;
        /// unchecking the box triggers no postback. controlName is used unescaped both as a
        /// document.all member and inside a quoted string, so it must be the box's plain client id.
        /// </summary>
        public static string JAVAScriptConfirmWithManuallyPostBackForCheckBox(string sMessage, string controlName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("if(document.all." + controlName + ".checked){");
            sb.Append("if(window.confirm('");
            sb.Append(ReplaceCharsWithJScriptEscape(sMessage));
            sb.Append("'))");
            sb.Append("{");
            sb.Append("__doPostBack('" + controlName + "');");
            sb.Append("}");
            sb.Append("else{");
            sb.Append("document.all." + controlName + ".checked =false;}");
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Doubles every backslash and escapes single quotes so the text can sit in a single-quoted
        /// JavaScript literal, then turns a doubled backslash followed by n back into \n so a
        /// literal backslash-n still acts as a JavaScript newline. Example: It's\nDone becomes
        /// It\'s\\nDone, then It\'s\nDone. A null argument throws NullReferenceException.
        /// </summary>
        public static string ReplaceCharsWithJScriptEscape(string theString)
        {
            return theString.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\\\\n", "\\n");
        }

        public static string JAVAScriptAlert(string sMessage)
        {
            StringBuilder sb = new StringBuilder("window.alert('");
            sb.Append(ReplaceCharsWithJScriptEscape(sMessage));
            sb.Append("')");
            return sb.ToString();
        }

        /// <summary>
        /// Registers a script that sends the outermost window, not just the current frame, to
        /// sFullPage. The URL is placed between single quotes without escaping, so it must contain
        /// no single quote.
        /// </summary>
        public static void TopWindowRedirect(string sFullPage, Page MyPage)
        {
            string sScript = "<SCRIPT LANGUAGE='JavaScript'>window.top.document.location.href='" + sFullPage + "';</SCRIPT>";
            MyPage.ClientScript.RegisterClientScriptBlock(typeof(Page), S_TOP_REDIRECT, sScript);
        }

        /// <summary>
        /// Returns the language subfolder under /ZENVAFENWeb/xml-xsl/. Languages with no case get the
        /// root folder. sFileName is appended as given.
        /// </summary>
        public static string GetXMLXSLDirectoryForLanguageID(Languages eLanguage, string sFileName = null)
        {
            string sDirectory = S_ROOT_XMLXSL_DIRECTORY;

            switch (eLanguage)
            {
                case Languages.English_UnitedStates:
                case Languages.English_UnitedKingdom:
                    sDirectory += "en/";
                    break;
                case Languages.Dutch_TheNetherlands:
                    sDirectory += "nl/";
                    break;
                case Languages.Spanish_Spain:
                    sDirectory += "es/";
                    break;
                case Languages.French_France:
                    sDirectory += "fr/";
                    break;
                case Languages.German_Germany:
                    sDirectory += "de/";
                    break;
                case Languages.Italian_Italy:
                    sDirectory += "it/";
                    break;
                case Languages.Portuguese_Brazil:
                    sDirectory += "br/";
                    break;
                case Languages.Chinese_Simplified:
                    sDirectory += "zh/";
                    break;
            }

            // An empty file name appends nothing, the same as null.
            if (sFileName != null)
            {
                sDirectory += sFileName;
            }

            return sDirectory;
        }

        /// <summary>
        /// When the page is shown inside a frame, the returned script block reloads it as the
        /// top-level page; outside a frame it does nothing.
        /// </summary>
        public static string GetProtectTopScript()
        {
            return "<script language=javaScript>if (self!=top) {window.top.document.location.href=document.location.href;}</script>";
        }

        /// <summary>
        /// Returns a javascript: URL string; the try/catch swallows the error raised when no
        /// element has that name or it cannot take focus, so nothing is reported.
        /// </summary>
        public static string SetFocusToControl(string controlName)
        {
            return "javascript:try{document.all." + controlName + ".focus();} catch(e){ }";
        }
    }
}
