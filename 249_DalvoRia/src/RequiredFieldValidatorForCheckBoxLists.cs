namespace DalvoRia
{
    /// <summary>
    /// Validator that requires at least one checked checkbox in a table. The check runs only in the
    /// browser.
    /// </summary>
    public class RequiredFieldValidatorForCheckBoxLists : System.Web.UI.WebControls.BaseValidator
    {
        private string _gv;
        private string _chkFieldName;
        private string _userControlId;

        /// <summary>
        /// View-state key under which UserControlId is stored. It is set once in the constructor.
        /// </summary>
        private string Viewstate_UserControlId;

        public RequiredFieldValidatorForCheckBoxLists()
        {
            Viewstate_UserControlId = "UserControlId";
        }


        public string gridViewControlId
        {
            set
            {
                _gv = value;
            }
        }


        public string UserControlId
        {
            get
            {
                return (string)this.ViewState[Viewstate_UserControlId];
            }
            set
            {
                this.ViewState[Viewstate_UserControlId] = value;
            }

        }


        public string CheckBoxFieldName
        {
            get
            {
                return _chkFieldName;
            }
            set
            {
                _chkFieldName = value;
            }
        }



        /// <summary>
        /// base.OnPreRender runs only when client script is enabled, so with it disabled the
        /// validator skips its base pre-render work as well.
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        {

            if (this.EnableClientScript)
            {
                ClientScript();
                base.OnPreRender(e);
            }

        }

        protected void ClientScript()
        {

            // Points the client validation framework at the per-instance function generated below.
            this.Attributes.Add("evaluationfunction", this.ClientID + "_verify");

            System.Text.StringBuilder myString = new System.Text.StringBuilder();
            myString.Append("<script language='javascript'>");

            myString.Append("function " + this.ClientID + "_verify(){");
            // Builds the table id from the part of this ClientID before the first '_' plus
            // ControlToValidate. With no '_' in ClientID, IndexOf returns -1 and Substring throws.
            // Row 0 is skipped.
            myString.Append("oTable = document.getElementById('" + this.ClientID.Substring(0, this.ClientID.IndexOf('_')) + "_" + ControlToValidate + "'); for(i=1; i < oTable.rows.length;i++)");
            myString.Append("{");
            myString.Append("oType = oTable.rows[i].cells[0].childNodes[0].type;");
            // A row with no typed first child ends the check as valid.
            myString.Append("if(oType == 'undefined') return true;");
            myString.Append("if(oType == 'checkbox')");
            myString.Append("{");
            myString.Append("if(document.getElementById(oTable.rows[i].cells[0].childNodes[0].id).checked == true )");
            myString.Append("{return true;}");
            myString.Append("}");
            myString.Append("}");
            myString.Append("return false;}");

            myString.Append("</script>");

            // The key is ClientID + "a", so each validator instance registers its own function.
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), this.ClientID + "a", myString.ToString());

        }

        /// <summary>
        /// Server-side property checks always pass, so ControlToValidate is never verified here.
        /// </summary>
        protected override bool ControlPropertiesValid()
        {

            bool props = true;

            return props;
        }

        /// <summary>
        /// Server-side validation always reports valid, so any enforcement happens only on the
        /// client.
        /// </summary>
        protected override bool EvaluateIsValid()
        {

            bool blnValid = true;

            return blnValid;
        }

    }

}
