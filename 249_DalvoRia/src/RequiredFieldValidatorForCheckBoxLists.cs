/*
 * During PreRender the validator registers a JavaScript function named after its ClientID and
 * points the evaluationfunction attribute at it, while EvaluateIsValid walks the server control
 * tree through HasCheckedBox. The two checks differ: the script inspects only the first node of
 * the first cell in each row after the first, while the server accepts a checked box at any depth.
 * UserControlId lives in view state and survives postbacks, whereas CheckBoxFieldName and the grid
 * id are plain fields that must be set again on each request.
 */
namespace DalvoRia
{
    /// <summary>
    /// Validator that requires at least one checked checkbox in a table. The check runs in the
    /// browser and again on the server.
    /// </summary>
    public class RequiredFieldValidatorForCheckBoxLists : System.Web.UI.WebControls.BaseValidator
    {
        private string _gv;
        private string _chkFieldName;
        private string _userControlId;

        /// <summary>
        /// Holds the view state key; it is set in the constructor so the UserControlId accessors
        /// always find it.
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
        /// The client script is registered only when client script is enabled; base.OnPreRender
        /// always runs.
        /// </summary>
        protected override void OnPreRender(System.EventArgs e)
        {

            if (this.EnableClientScript)
            {
                ClientScript();
            }
            base.OnPreRender(e);

        }

        protected void ClientScript()
        {

            // ASP.NET's client validation reads this attribute to find the function to call, so it
            // must match the name written below.
            this.Attributes.Add("evaluationfunction", this.ClientID + "_verify");

            System.Text.StringBuilder myString = new System.Text.StringBuilder();
            myString.Append("<script language='javascript'>");

            myString.Append("function " + this.ClientID + "_verify(){");
            // Uses the rendered client id of ControlToValidate as the table id.
            // Row 0 is skipped.
            myString.Append("oTable = document.getElementById('" + this.GetControlRenderID(ControlToValidate) + "'); for(i=1; i < oTable.rows.length;i++)");
            myString.Append("{");
            // Only the first child node of the first cell is examined; a checked checkbox there
            // ends the loop with true, any other node is skipped, and no match returns false.
            myString.Append("oType = oTable.rows[i].cells[0].childNodes[0].type;");
            myString.Append("if(oType == 'undefined') return true;");
            myString.Append("if(oType == 'checkbox')");
            myString.Append("{");
            myString.Append("if(document.getElementById(oTable.rows[i].cells[0].childNodes[0].id).checked == true )");
            myString.Append("{return true;}");
            myString.Append("}");
            myString.Append("}");
            myString.Append("return false;}");

            myString.Append("</script>");

            // The key includes ClientID, so each validator on a page gets its own script block.
            this.Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), this.ClientID + "a", myString.ToString());

        }

        /// <summary>
        /// Returning true skips the base check that ControlToValidate names a control with a
        /// validation property, so it can name a table or grid.
        /// </summary>
        protected override bool ControlPropertiesValid()
        {

            bool props = true;

            return props;
        }

        /// <summary>
        /// Server-side validation reports valid only when the validated control holds a checked
        /// checkbox.
        /// </summary>
        protected override bool EvaluateIsValid()
        {

            // FindControl searches only this validator's naming container; if nothing is found the
            // result is invalid.
            System.Web.UI.Control ctl = this.NamingContainer.FindControl(ControlToValidate);
            bool blnValid = ctl != null && HasCheckedBox(ctl);

            return blnValid;
        }

        /// <summary>
        /// Depth-first search: a CheckBoxList is answered from its items' Selected flags,
        /// RadioButton is excluded even though it derives from CheckBox, and HtmlInputCheckBox is
        /// counted too. A checked CheckBox nested in a row's cell inside a grid is reached through
        /// the recursion and returns true up the chain.
        /// </summary>
        private static bool HasCheckedBox(System.Web.UI.Control parent)
        {
            System.Web.UI.WebControls.CheckBoxList list = parent as System.Web.UI.WebControls.CheckBoxList;
            if (list != null)
            {
                foreach (System.Web.UI.WebControls.ListItem item in list.Items)
                {
                    if (item.Selected) return true;
                }
                return false;
            }
            foreach (System.Web.UI.Control child in parent.Controls)
            {
                System.Web.UI.WebControls.CheckBox chk = child as System.Web.UI.WebControls.CheckBox;
                if (chk != null && !(chk is System.Web.UI.WebControls.RadioButton) && chk.Checked) return true;
                System.Web.UI.HtmlControls.HtmlInputCheckBox hchk = child as System.Web.UI.HtmlControls.HtmlInputCheckBox;
                if (hchk != null && hchk.Checked) return true;
                if (HasCheckedBox(child)) return true;
            }
            return false;
        }

    }

}
