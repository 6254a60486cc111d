/*
 * A user control holding two text boxes for prefix and postfix digit strings, with labels beside
 * them. On the first request it fills the labels from resource strings. Callers read and write the
 * boxes through PrefixDigits and PostFixDigits. ValidateValues tests both boxes against one
 * pattern and writes a header and message to the given validator for the first box that fails.
 */
using System;

namespace DalvoRia
{


    public class MediaServerPrefixPostfix : System.Web.UI.UserControl
    {
        /// <summary>
        /// Each backing field is marked as reached through the property of the given name, and the
        /// rest of the class goes through those properties rather than the fields.
        /// </summary>
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("spanPrefixDigits")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spanPrefixDigits;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("txtPreFixDigits")]
        private global::System.Web.UI.WebControls.TextBox _txtPreFixDigits;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("spanPostfixDigits")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spanPostfixDigits;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("txtPostFixDigits")]
        private global::System.Web.UI.WebControls.TextBox _txtPostFixDigits;

        public MediaServerPrefixPostfix()
        {
            this.Load += new System.EventHandler(Page_Load);
            this.Load += new System.EventHandler(Page_Load);
        }

        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spanPrefixDigits 
        {
            get
            {
                return this._spanPrefixDigits;
            }
            
            // Synchronized makes this setter lock on the control instance, so assignments to the
            // reference run one at a time. The getter takes no lock.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._spanPrefixDigits = value;
            }
        }

        protected virtual global::System.Web.UI.WebControls.TextBox txtPreFixDigits 
        {
            get
            {
                return this._txtPreFixDigits;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtPreFixDigits = value;
            }
        }

        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spanPostfixDigits 
        {
            get
            {
                return this._spanPostfixDigits;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._spanPostfixDigits = value;
            }
        }

        protected virtual global::System.Web.UI.WebControls.TextBox txtPostFixDigits 
        {
            get
            {
                return this._txtPostFixDigits;
            }
            
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._txtPostFixDigits = value;
            }
        }

        /// <summary>
        /// Gets a reference to the Default ProfileCommon.</summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The cast throws InvalidCastException if the context holds a profile of another
                // type.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Gets a reference to the default ApplicationInstance.</summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Passes straight through to the text box, so the value comes back untrimmed. Trimming
        /// happens only inside MatchString.
        /// </summary>
        public string PrefixDigits
        {
            get
            {
                return txtPreFixDigits.Text;
            }
            set
            {
                txtPreFixDigits.Text = value;
            }
        }

        public string PostFixDigits
        {
            get
            {
                return txtPostFixDigits.Text;
            }
            set
            {
                txtPostFixDigits.Text = value;
            }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The labels are filled only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                SetUpFormLanguage();
            }
        }

        private void SetUpFormLanguage()
        {
            // InnerHtml is not encoded, so the resource text is written into the page as markup.
            spanPrefixDigits.InnerHtml = Resources.ZENVAFENWebstrings.PrefixDigits;
            spanPostfixDigits.InnerHtml = Resources.ZENVAFENWebstrings.PostfixDigits;
        }

        public bool ValidateValues(ref PFServerSideValidator ucServerValidate)
        {
            bool blnValidate = true;
            // The pattern has three alternatives: blank or whitespace only, one run of digits, '#'
            // or '*', or such runs joined by single semicolons. For example '9#', '12;*0' and ''
            // pass, while '9;', ';9', '9;;0' and '9-0' fail.
            string strRegExp = @"^\s*$|^[\d#*]+$|^(?:[\d#*]+;{1})*[\d#*]+$";

            // Check Prefix 
            if (blnValidate == true)
            {
                // blnValidate is still true here, so the prefix is always tested.
                blnValidate = MatchString(PrefixDigits, strRegExp);
                // The header and message are written only when the match fails.
                if (blnValidate == false)
                {
                    ucServerValidate.HeaderText = Resources.ZENVAFENWebstrings._241;
                    // While the validator is still valid its message is replaced. Once an earlier
                    // check has marked it invalid, the text is appended so the earlier messages
                    // stay.
                    if (ucServerValidate.IsValid == true)
                        ucServerValidate.ErrorMessage = Resources.ZENVAFENWebstrings.ErrorDigitsDialedPrefix;
                    else
                        ucServerValidate.AppendErrorMessage(Resources.ZENVAFENWebstrings.ErrorDigitsDialedPrefix);
                }
            }

            // check Postfix
            if (blnValidate == true)
            {
                // This runs only when the prefix passed, so one call reports at most one error and
                // the validator never gets both the prefix and the postfix message.
                blnValidate = MatchString(PostFixDigits, strRegExp);
                if (blnValidate == false)
                {
                    ucServerValidate.HeaderText = Resources.ZENVAFENWebstrings._241;
                    if (ucServerValidate.IsValid == true)
                        ucServerValidate.ErrorMessage = Resources.ZENVAFENWebstrings.ErrorDigitsDialedPostfix;
                    else
                        ucServerValidate.AppendErrorMessage(Resources.ZENVAFENWebstrings.ErrorDigitsDialedPostfix);
                }
            }

            // A false result means the first failing box has already been reported to
            // ucServerValidate.
            return blnValidate;
        }

        private bool MatchString(string str, string regexstr)
        {
            // Trimming first means surrounding spaces never cause a failure: ' 9;0 ' is tested as
            // '9;0', and a box of only spaces becomes empty and passes.
            str = str.Trim();
            // Create a NEW regular expression object.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(regexstr, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // See if the test string matches the regular expression or not
            // Also returns value as to success/failure of match
            return regex.IsMatch(str);
        }

    }
}
