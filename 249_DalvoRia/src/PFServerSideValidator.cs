/*
 * A validator that never fails on its own. Instead it collects error messages set by server code
 * and turns them into a JavaScript window.alert call held in ErrorMessage. The first message is
 * escaped and prefixed with a dash, and while IsValid is false each further message is appended
 * after an escaped newline. ClearMessage returns the validator to the empty, valid state so a new
 * set of messages can start.
 */
using System.Text;
using System.Web.UI;
using Microsoft.VisualBasic.CompilerServices;

namespace DalvoRia
{
    /// <summary>
    /// Summary description for PFServerSideValidator.
    /// </summary>
    public class PFServerSideValidator : System.Web.UI.WebControls.BaseValidator
    {
        private string _MessageHeader;
        // stores the message for error, if multile messages are to be appended
        private string _ErrorMessage;
        private const string VIEWSTATE_ERRORMESSAGE_HEADER = "ErrorMessage";
        public PFServerSideValidator()
        {
            //constructor
            IsValid = true;
            EnableViewState = true;
            base.ErrorMessage = "";
            // Starting both copies empty means the first append builds on an empty string.
            _ErrorMessage = "";
        }
        protected override bool ControlPropertiesValid()
        {
            //overridden
            bool bRtn = true;
            return bRtn;
        }
        /// <summary>
        /// Always reports valid, so the invalid state comes only from code setting IsValid.
        /// </summary>
        protected override bool EvaluateIsValid()
        {
            //overriden
            bool bEval = true;
            return bEval;
        }

        public new string ErrorMessage
        {
            get
            {
                return base.ErrorMessage;
            }

            set
            {
                // Empty or null values are ignored. The setter reads IsValid but never changes it,
                // so a caller must set IsValid to false after the first message for later ones to
                // be appended; otherwise each value replaces the previous one. Example: setting A,
                // then IsValid = false, then setting B gives _ErrorMessage -A\n-B.
                if (!string.IsNullOrEmpty(value))
                {
                    //check to see if this message is the first message
                    if (!IsValid)
                    {
                        //append the new error message
                        AppendErrorMessage(value);
                    }
                    else
                    {

                        //This is the first error msg, no need to append to existing messages
                        value = "-" + ClientCodeHelper.ReplaceCharsWithJScriptEscape(value);
                        _ErrorMessage = value;
                        base.ErrorMessage = BuildErrorMessage(value);
                    }
                }
            }
        }
        //appends the error messages upon each request for validation
        public void AppendErrorMessage(string vMessageToAppend)
        {
            // The verbatim \n is a two-character escape inside the script string, not a real line
            // break.
            _ErrorMessage = _ErrorMessage + @"\n-" + (vMessageToAppend is null ? null : ClientCodeHelper.ReplaceCharsWithJScriptEscape(vMessageToAppend));
            base.ErrorMessage = BuildErrorMessage(_ErrorMessage);
        }
        public string HeaderText
        {
            get
            {
                return Conversions.ToString(ViewState[VIEWSTATE_ERRORMESSAGE_HEADER]);
            }
            set
            {
                if (value is null)
                {
                    ViewState[VIEWSTATE_ERRORMESSAGE_HEADER] = value;
                }
                else
                {
                    ViewState[VIEWSTATE_ERRORMESSAGE_HEADER] = ClientCodeHelper.ReplaceCharsWithJScriptEscape(value);
                }
            }
        }
        public string BuildErrorMessage(string vMessage)
        {
            string sRtn = string.Empty;
            // The result has the form window.alert('\n<header resource>\n<message>'); so the
            // message must already be escaped for a single-quoted JavaScript string.
            var sbCode = new StringBuilder("window.alert('");
            sbCode.Append(@"\n");
            sbCode.Append(Resources.ZENVAFENWebstrings._241);
            sbCode.Append(@"\n");
            sbCode.Append(vMessage);
            sbCode.Append("');");
            sRtn = sbCode.ToString();
            return sRtn;
        }
        public void ClearMessage()
        {
            base.ErrorMessage = "";
            _ErrorMessage = "";
            ViewState[VIEWSTATE_ERRORMESSAGE_HEADER] = null;
            IsValid = true;
        }
    }
}
