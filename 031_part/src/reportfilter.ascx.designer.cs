//------------------------------------------------------------------------------
// Fields of the controls that the markup beside this class declares, as the page
// compiler would generate them; only the controls that the code uses.
//------------------------------------------------------------------------------

public partial class usercontrols_ReportFilter
{
    protected global::System.Web.UI.WebControls.DropDownList cboDurationOperator;
    protected global::System.Web.UI.WebControls.DropDownList cboHoldDur;
    protected global::AjaxControlToolkit.MaskedEditValidator cboHoldDur2EditValidator;
    protected global::AjaxControlToolkit.MaskedEditValidator cboHoldDurEditValidator;
    protected global::System.Web.UI.WebControls.DropDownList cboInQueueDur;
    protected global::AjaxControlToolkit.MaskedEditValidator cboInQueueDur2EditValidator;
    protected global::AjaxControlToolkit.MaskedEditValidator cboInQueueDurEditValidator;
    protected global::AjaxControlToolkit.MaskedEditValidator MaskedEditValidatorDurationValue1;
    protected global::AjaxControlToolkit.MaskedEditValidator MaskedEditValidatorDurationValue2;
    protected global::System.Web.UI.WebControls.CheckBoxList chkDirection;
    protected global::System.Web.UI.WebControls.CheckBox chkHoldAbn;
    protected global::System.Web.UI.WebControls.CheckBox chkInterflow;
    protected global::System.Web.UI.WebControls.CheckBox chkRecording;
    protected global::System.Web.UI.WebControls.CheckBox chkRequeue;
    protected global::System.Web.UI.WebControls.CheckBox chkTansferred;
    protected global::System.Web.UI.WebControls.CheckBox chkUnavail;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAcct;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanAgent;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanDigits;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanDirection;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanDnis;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanDurationAnd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanExtn;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanHoldDurAnd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanInQueueDur;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanInQueueDurAnd;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanQueue;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanTrunk;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnDescription;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnDuration;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spnHoldDuration;
    protected global::System.Web.UI.WebControls.TextBox txtAcct;
    protected global::System.Web.UI.WebControls.TextBox txtAgent;
    protected global::System.Web.UI.WebControls.TextBox txtDigits;
    protected global::System.Web.UI.WebControls.TextBox txtDnis;
    protected global::System.Web.UI.WebControls.TextBox txtDurationValue1;
    protected global::System.Web.UI.WebControls.TextBox txtDurationValue2;
    protected global::System.Web.UI.WebControls.TextBox txtExtn;
    protected global::System.Web.UI.WebControls.TextBox txtHoldDur;
    protected global::System.Web.UI.WebControls.TextBox txtHoldDur2;
    protected global::System.Web.UI.WebControls.TextBox txtInQueueDur;
    protected global::System.Web.UI.WebControls.TextBox txtInQueueDur2;
    protected global::System.Web.UI.WebControls.TextBox txtQueue;
    protected global::System.Web.UI.WebControls.TextBox txtTrunk;
}
