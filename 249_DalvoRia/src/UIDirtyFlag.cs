/*
 * Emits a page script that warns before the user leaves with unsaved edits in one table. Once the
 * document is complete, the script attaches a change handler to every INPUT and SELECT inside the
 * element named by ClientNameofTable; a change to a value, checked state or selection sets a
 * page-wide dirtyFlag, and the beforeunload handler then shows DisplayMessage. Releasing the mouse
 * on a submit button in the table clears the flag first, so posting the form does not prompt. Both
 * settings are kept in view state.
 */
namespace DalvoRia
{
    public class UIDirtyFlag : System.Web.UI.Control
    {

        /// <summary>
        /// Text shown in the leave-page prompt. It is held in view state so it survives postbacks,
        /// and it is inserted between single quotes in the script with quotes and backslashes escaped.
        /// </summary>
        public string DisplayMessage
        {
            get
            {
                return (string)ViewState["Message"];
            }

            set
            {
                ViewState["Message"] = value;
            }
        }

        /// <summary>
        /// Inserted into the script as a bare JavaScript expression, not a quoted string, so it
        /// must be a name that resolves to the table element in the browser, such as its client id.
        /// </summary>
        public string ClientNameofTable
        {
            get
            {
                return (string)ViewState["ClientTableName"];
            }

            set
            {
                ViewState["ClientTableName"] = value;
            }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            // Registration uses the Page type and the fixed key DirtyFlag; ASP.NET ignores a
            // second block with the same type and key, so only the UIDirtyFlag whose PreRender
            // runs first on a page emits its script.
            base.OnPreRender(e);
            Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page),
                        "DirtyFlag",
                        ComposeScript());
        }

        private string ComposeScript()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("<SCRIPT Langauge='JavaScript'>                                                                              \r\n");
            // readystatechange fires several times while loading; fnStartInit acts only at
            // 'complete', when the table's elements exist. onpropertychange is an Internet
            // Explorer event and window.event an Internet Explorer object, so the tracking depends
            // on them.
            sb.Append(" document.onreadystatechange=fnStartInit;                                                               \r\n");
            sb.Append("         window.onbeforeunload=fnCheckDirty;                                                                          \r\n");
            // Shared by all three handlers: set by fnSetDirtyFlag, read by fnCheckDirty, cleared
            // by fnChangeDirty; it starts false on each page load, including after a postback.
            sb.Append("         var dirtyFlag = false;                                                                                                 \r\n");
            sb.Append("         var InputTagsInTable;                                                                                              \r\n");
            sb.Append("         var SelectsInTable;                                                                                                   \r\n");
            sb.Append("function fnStartInit()                                                                                                  \r\n");
            sb.Append("{\tif('complete' == document.readyState)                                                                  \r\n");
            sb.Append("    { \t\t\t\t                                                                                                                 \r\n");
            // getElementsByTagName collects nested elements at any depth, so inputs in inner
            // tables count, including hidden inputs and buttons.
            sb.Append("         InputTagsInTable =" + this.ClientNameofTable + ".getElementsByTagName('INPUT');                             \r\n");
            sb.Append("         SelectsInTable =" + this.ClientNameofTable + ".getElementsByTagName('SELECT');                             \r\n");
            sb.Append("         var i;                                                                                                                        \r\n");
            sb.Append("         for(i=0; i<InputTagsInTable.length; i++)                                                                    \r\n");
            sb.Append("         {\t                                                                                                                            \r\n");
            sb.Append("            InputTagsInTable(i).onpropertychange=fnSetDirtyFlag;                                      \r\n");
            // mouseup happens before the click that submits, so the flag is already false when the
            // page unloads for the postback.
            sb.Append("            if(InputTagsInTable(i).type == 'submit') ");
            sb.Append("            { ");
            sb.Append("                    InputTagsInTable(i).onmouseup = fnChangeDirty;");
            sb.Append("            } ");
            sb.Append("         }\t\t                                                                                                                        \r\n");
            sb.Append("         for(i=0; i<SelectsInTable.length; i++)                                                                    \r\n");
            sb.Append("         {\t                                                                                                                            \r\n");
            sb.Append("            SelectsInTable(i).onpropertychange=fnSetDirtyFlag;                                      \r\n");
            sb.Append("         }\t\t                                                                                                                        \r\n");
            sb.Append("\t\t} ");
            sb.Append("} ");
            sb.Append("\r\n");
            sb.Append(" function fnSetDirtyFlag()                                                                                          \r\n");
            sb.Append(" {                                                                                                                               \r\n");
            // onpropertychange fires for any property; only value and checked on inputs and
            // selectedIndex on selects mark the page dirty. Example: typing in a text box changes
            // value and sets the flag, while a script changing className does not.
            sb.Append("       if(window.event.propertyName == 'value' || window.event.propertyName=='checked')                                                         \r\n");
            sb.Append("        {                                                                                                                        \r\n");
            sb.Append("                         dirtyFlag = true;                                                                              \r\n");
            sb.Append("        }                                                                                                                        \r\n");
            sb.Append("       if(window.event.propertyName == 'selectedIndex')                                            \r\n");
            sb.Append("        {                                                                                                                        \r\n");
            sb.Append("                         dirtyFlag = true;                                                                                \r\n");
            sb.Append("        }                                                                                                                        \r\n");
            sb.Append(" }                                                                                                                               \r\n");
            sb.Append("\r\n");
            sb.Append(" function fnCheckDirty()                                                                                           \r\n");
            sb.Append("{                                                                                                                               \r\n");
            // When dirtyFlag is false nothing is returned and the browser leaves without asking.
            sb.Append("       if(dirtyFlag == true)                                                                                           \r\n");
            sb.Append("        {                                                                                                                       \r\n");
            // Example: a message of Don't leave is emitted as 'Don\'t leave'; a null message
            // becomes an empty literal.
            sb.Append("             window.event.returnValue ='" + (this.DisplayMessage ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "' \r\n");
            sb.Append("        }                                                                                                                      \r\n");
            sb.Append(" }                                                                                                                             \r\n");
            sb.Append("\r\n");
            // Clears only the flag; the change handlers stay attached, so a later edit marks the
            // page dirty again.
            sb.Append(" function fnChangeDirty()                                                                                           \r\n");
            sb.Append("{                                                                                                                               \r\n");
            sb.Append("       dirtyFlag = false;                                                                                           \r\n");
            sb.Append(" }                                                                                                                             \r\n");
            sb.Append("</SCRIPT>                                                                                                              \r\n");

            return sb.ToString();
        }
    }
}
