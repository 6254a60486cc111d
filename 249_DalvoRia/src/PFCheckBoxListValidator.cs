using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DalvoRia
{
    //#########################################################
    //# This class extends the BaseValidator class and
    //# validates a checkboxlist. Make sure that for
    //# at least one item is selected.
    //#########################################################
    public class PFCheckBoxListValidator : System.Web.UI.WebControls.BaseValidator
    {
        private CheckBoxList _chklist;
        private bool _found;
        public PFCheckBoxListValidator()
        {
            //constructor
            _chklist = null;
            _found = false;
        }
        public CheckBoxList CheckBoxList
        {
            get
            {
                return _chklist;
            }
            set
            {
                _chklist = value;
            }
        }
        protected override bool EvaluateIsValid()
        {
            //overridden sub
            //see if the control to validate atleast one item is selected
            bool bEval = ValidateList();
            return bEval;
        }
        private bool ValidateList()
        {
            //return true/false result
            //if false the validation fails
            //go through the checkboxlist
            bool bEval = false;

            foreach (ListItem Item in _chklist.Items)
            {
                if (Item.Selected)
                {
                    bEval = true;
                    break;
                }
            }
            return bEval;
        }
        protected override bool ControlPropertiesValid()
        {
            //overridden sub
            bool bRtn = true;
            return bRtn;
        }
        protected override void OnPreRender(System.EventArgs e)
        {
            if (EnableClientScript)
            {
                //for next js support
                ClientScript();
            }
            base.OnPreRender(e);
        }
        protected void ClientScript()
        {
            //vals when using JS
            Attributes.Add("evaluationfunction", ClientID + "_verify");
            var sClientCode = new StringBuilder();
            //this is the block of code to inject to the page
            //the important part is the declaration of the function "val_<client_id>_verify"
            //this is the function that will be called by the validation then assign it in val["evaluationfunction"]
            sClientCode.Append("<script language='javascript'>");
            sClientCode.Append("function " + ClientID + "_verify(val) {");
            sClientCode.Append("var val = document.all[document.all['");
            sClientCode.Append(ClientID);
            sClientCode.Append("'].controltovalidate];");
            sClientCode.Append("var col = val.all;");
            sClientCode.Append("if ( col != null ) {");
            sClientCode.Append("for ( i = 0; i < col.length; i++ ) {");
            sClientCode.Append("if (col.item(i).tagName == 'INPUT') {");
            sClientCode.Append("if ( col.item(i).checked ) {");
            sClientCode.Append("return true;");
            sClientCode.Append("}");
            sClientCode.Append("}");
            sClientCode.Append("}");
            sClientCode.Append("return false;");
            sClientCode.Append("}");
            sClientCode.Append("}");
            sClientCode.Append("</script>");
            Page.ClientScript.RegisterClientScriptBlock(typeof(System.Web.UI.Page), ClientID + "a", sClientCode.ToString());
        }
    }
}
