using System;
using System.Text;
using System.Web.UI;

namespace DalvoRia
{
    //#########################################################
    //# This class extends the BaseValidator class and
    //# validates a DropDownList. Make sure that
    //# a valid selection is made.
    //#########################################################
    public class PFDropDownListRequiredValidator : System.Web.UI.WebControls.BaseValidator
    {
        private System.Web.UI.WebControls.DropDownList _dropdownlist;
        public PFDropDownListRequiredValidator() : base()
        {
            //constructor
            _dropdownlist = null;
        }
        protected override bool EvaluateIsValid()
        {
            //overridden sub
            //see if the control to validate has a valid item selected
            bool bEval = ValidateList();

            return bEval;
        }
        private bool ValidateList()
        {
            //return true/false result
            //if false the validation fails
            bool bEval = false;

            if ((ControlFound(Page.Controls) == true))
            {
                if (((_dropdownlist.SelectedItem != null)))
                {
                    bEval = true;
                }
            }

            return bEval;
        }
        protected override bool ControlPropertiesValid()
        {
            //overridden sub
            bool bRtn;
            //validate if Control to validate is valid
            if ((ControlFound(Page.Controls) == true))
            {
                //check if ControlToValidate is a DropDownList
                if (_dropdownlist is System.Web.UI.WebControls.DropDownList)
                {
                    bRtn = true;
                }
                else
                {
                    //throw an exception
                    throw new Exception("The Control To Validate Specified is not valid.");
                }
            }
            else
            {
                //throw an exception
                throw new Exception("The Control To Validate Specified is not valid.");
            }
            return bRtn;
        }
        private bool _found;
        private bool ControlFound(System.Web.UI.ControlCollection vControls)
        {
            //an extra protection against XHTML templates
            //search controls in Page controls collection
            int ii;
            var loopTo = checked(vControls.Count - 1);
            for (ii = 0; ii <= loopTo; ii++)
            {
                if (_found == true)
                    break;
                if (((vControls[ii].Controls.Count > 0 && ControlFound(vControls[ii].Controls) == true)))
                {
                    _found = true;
                    break;
                }
                //get Control
                _dropdownlist = vControls[ii].FindControl(ControlToValidate) as System.Web.UI.WebControls.DropDownList;
                if (_dropdownlist != null)
                {
                    //found!
                    _found = true;
                }
            }
            return _found;
        }
        protected override void OnPreRender(System.EventArgs e)
        {
            if (EnableClientScript) //for next js support
            {
                ClientScript();
            }
            base.OnPreRender(e);
        }
        protected void ClientScript()
        {
            //////vals when using JS
            Attributes.Add("evaluationfunction", ClientID + "_verify");
            var sClientCode = new StringBuilder();
            //the important part is the declaration of the function "val_<client_id>_verify"
            //this is the function that will be called by the validation then assign it in val["evaluationfunction"]
            sClientCode.Append("<script language='javascript'>");
            sClientCode.Append("function " + ClientID + "_verify(val)");
            sClientCode.Append("{ var cbo = document.all[document.all['" + ClientID + "'].controltovalidate];");
            sClientCode.Append("    if(cbo.selectedIndex == -1)");
            sClientCode.Append("        return false;");
            sClientCode.Append("    else");
            sClientCode.Append("        return true;");
            sClientCode.Append("}");
            sClientCode.Append("</script>");
            Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), ClientID + "a", sClientCode.ToString());
        }
    }
}
