/*
 * Renders a call-report filter panel and exposes what the user entered. The panel has
 * call-direction checkboxes, text boxes for phone number, DNIS, trunk, extension, queue, agent and
 * account code, several flag checkboxes, and three duration rules: call, in-queue and hold. On the
 * first request, Page_Load binds the direction list with every item checked and applies localized
 * labels and validator messages. It then fills each operator drop-down, defaults it to LessThan
 * and resets its time boxes. The getters in the INTERFACE region pass raw control values to the
 * host page, with operator selections cast to ComparisonOperators. Each operator drop-down's
 * change handler re-runs ToggleDurationValue2 for its own rule.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Lookup;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

/// <summary>
/// report-specific search filter panel view
/// </summary>
/// 
public partial class usercontrols_ReportFilter : System.Web.UI.UserControl
{
    public usercontrols_ReportFilter()
    {
        // Attaching the handler here makes Page_Load run on this control's Load event.
        this.Load += new EventHandler(Page_Load);
    }

    public ReportType RDLReport
    {
        set
        {
        }
    }

    /// <summary>
    /// Casts the request's profile, so it throws InvalidCastException if Context.Profile is not a
    /// DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Throws InvalidCastException if the running application instance is not ASP.global_asax.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    #region "INTERFACE"
    /// <summary>
    /// Returns the CheckBoxList itself, so callers can read or change the selections directly
    /// instead of receiving a copy of the values.
    /// </summary>
    public CheckBoxList CallDirections
    {
        get { return chkDirection; }
    }

    public ComparisonOperators CallDurationOperator
    {
        // SelectedValue holds a pkey written by BindOperatorCombo, which is an integer enum key,
        // so parsing it and casting it maps back to the operator.
        get { return (ComparisonOperators)Convert.ToInt32(cboDurationOperator.SelectedValue); }
    }

    public string CallDurationLowerValue
    {
        get { return txtDurationValue1.Text; }
    }

    /// <summary>
    /// The upper box is hidden unless the operator is Between, but its text (23:59:59 by default)
    /// is still returned, so callers must check CallDurationOperator first.
    /// </summary>
    public string CallDurationUpperValue
    {
        get { return txtDurationValue2.Text; }

    }

    public string Dnis
    {
        get { return txtDnis.Text; }
    }

    public string PhoneNumber
    {
        get { return txtDigits.Text; }
    }

    public string Trunk
    {
        get { return txtTrunk.Text; }
    }

    public string Extension
    {
        get { return txtExtn.Text; }
    }

    public string Queue
    {
        get { return txtQueue.Text; }
    }

    public ComparisonOperators QueueDurationOperator
    {
        // Parsed the same way as CallDurationOperator, from the key bound by BindOperatorCombo.
        get { return (ComparisonOperators)Convert.ToInt32(cboInQueueDur.SelectedValue); }
    }

    public string QueueDurationLowerValue
    {
        get { return txtInQueueDur.Text; }
    }

    public string QueueDurationUpperValue
    {
        // As with the call duration, this value is returned even while the box is hidden.
        get { return txtInQueueDur2.Text; }

    }

    public bool CallInterflowed
    {
        get { return chkInterflow.Checked; }
    }

    public bool CallRequeued
    {
        get
        {
            return chkRequeue.Checked;
        }
    }

    public bool QueueUnavailable
    {
        get
        {
            return chkUnavail.Checked;
        }
    }

    public bool Recordings
    {
        get
        {
            return chkRecording.Checked;
        }
    }

    public string Agent
    {
        get { return txtAgent.Text; }
    }

    public string AccountCode
    {
        get { return txtAcct.Text; }
    }

    public ComparisonOperators HoldDurationOperator
    {
        // Parsed the same way as CallDurationOperator, from the key bound by BindOperatorCombo.
        get { return (ComparisonOperators)Convert.ToInt32(cboHoldDur.SelectedValue); }
    }

    public string HoldDurationLowerValue
    {
        get { return txtHoldDur.Text; }
    }

    public string HoldDurationUpperValue
    {
        get { return txtHoldDur2.Text; }

    }

    public bool TransferredCall
    {
        get
        {
            return chkTansferred.Checked;
        }
    }

    public bool HoldAbandon
    {
        get
        {
            return chkHoldAbn.Checked;
        }
    }
    #endregion

    /// <summary>
    /// Collects the integer values of the checked direction items in list order. It returns an
    /// empty list when nothing is checked.
    /// </summary>
    private List<int> GetSelectedDirections()
    {
        List<int> selectedDirectionList = new List<int>();

        foreach (ListItem item in chkDirection.Items)
        {
            if(item.Selected)
                selectedDirectionList.Add(Convert.ToInt32(item.Value));
        }

        return selectedDirectionList;
    }

    /// <summary>
    /// Applies resource strings in the session's resource culture to labels and checkbox captions.
    /// The "And" string is reused for all three range separators.
    /// </summary>
    private void SetupFormLanguage()
    {
        spanDirection.InnerHtml             = Resources.ZENVAFENWebstrings.CallDirection;
        spnDescription.InnerHtml            = Resources.ZENVAFENWebstrings.FilterDescription;
        spanDigits.InnerHtml                = Resources.ZENVAFENWebstrings.PhoneNumber;
        spanDnis.InnerHtml                  = Resources.ZENVAFENWebstrings.Dnis;
        spanExtn.InnerHtml                  = Resources.ZENVAFENWebstrings.Extension;
        spanTrunk.InnerHtml                 = Resources.ZENVAFENWebstrings.Trunk;
        spnDuration.InnerHtml                = Resources.ZENVAFENWebstrings.Duration;
        spanQueue.InnerHtml                 = Resources.ZENVAFENWebstrings._98;
        spanInQueueDurAnd.InnerHtml         = Resources.ZENVAFENWebstrings.And;
        spanAgent.InnerHtml                 = Resources.ZENVAFENWebstrings._2142;
        spanAcct.InnerHtml                  = Resources.ZENVAFENWebstrings.AccountCode;
        spnHoldDuration.InnerHtml            = Resources.ZENVAFENWebstrings.HoldDuration;
        spanHoldDurAnd.InnerHtml            = Resources.ZENVAFENWebstrings.And;
        chkHoldAbn.Text                     = Resources.ZENVAFENWebstrings.AbandonWhileOnHold;
        chkTansferred.Text                  = Resources.ZENVAFENWebstrings.AgentTransConfed;
        spanDurationAnd.InnerHtml           = Resources.ZENVAFENWebstrings.And;
        chkInterflow.Text                   = Resources.ZENVAFENWebstrings.InterflowToQueue;
        chkUnavail.Text                     = Resources.ZENVAFENWebstrings.QueueUnavailable;
        chkRequeue.Text                     = Resources.ZENVAFENWebstrings.CallRequeued;
        chkRecording.Text                   = Resources.ZENVAFENWebstrings.Recordings;
        spanInQueueDur.InnerHtml            = Resources.ZENVAFENWebstrings.DurationInQueue;
        
        // All six masked-edit validators, two per duration rule, receive the same three empty,
        // invalid and tooltip messages.
        cboInQueueDurEditValidator.EmptyValueMessage    = Resources.ZENVAFENWebstrings.EnterDurationValue;
        cboInQueueDurEditValidator.InvalidValueMessage  = Resources.ZENVAFENWebstrings.DurationValueIncorrect;
        cboInQueueDurEditValidator.TooltipMessage       = Resources.ZENVAFENWebstrings.EnterDurationValue;

        cboInQueueDur2EditValidator.EmptyValueMessage   = Resources.ZENVAFENWebstrings.EnterDurationValue;
        cboInQueueDur2EditValidator.InvalidValueMessage = Resources.ZENVAFENWebstrings.DurationValueIncorrect;
        cboInQueueDur2EditValidator.TooltipMessage      = Resources.ZENVAFENWebstrings.EnterDurationValue;
        
        cboHoldDurEditValidator.EmptyValueMessage       = Resources.ZENVAFENWebstrings.EnterDurationValue;
        cboHoldDurEditValidator.InvalidValueMessage     = Resources.ZENVAFENWebstrings.DurationValueIncorrect;
        cboHoldDurEditValidator.TooltipMessage          = Resources.ZENVAFENWebstrings.EnterDurationValue;

        cboHoldDur2EditValidator.EmptyValueMessage      = Resources.ZENVAFENWebstrings.EnterDurationValue;
        cboHoldDur2EditValidator.InvalidValueMessage    = Resources.ZENVAFENWebstrings.DurationValueIncorrect;
        cboHoldDur2EditValidator.TooltipMessage         = Resources.ZENVAFENWebstrings.EnterDurationValue;

        MaskedEditValidatorDurationValue1.EmptyValueMessage     = Resources.ZENVAFENWebstrings.EnterDurationValue;
        MaskedEditValidatorDurationValue1.InvalidValueMessage   = Resources.ZENVAFENWebstrings.DurationValueIncorrect;
        MaskedEditValidatorDurationValue1.TooltipMessage        = Resources.ZENVAFENWebstrings.EnterDurationValue;

        MaskedEditValidatorDurationValue2.EmptyValueMessage     = Resources.ZENVAFENWebstrings.EnterDurationValue;
        MaskedEditValidatorDurationValue2.InvalidValueMessage   = Resources.ZENVAFENWebstrings.DurationValueIncorrect;
        MaskedEditValidatorDurationValue2.TooltipMessage        = Resources.ZENVAFENWebstrings.EnterDurationValue;
    }

    /// <summary>
    /// Builds a two-column table (int pkey, string text) of comparison operators and binds it so
    /// that the text is shown and the key is posted back. The texts come from a translation lookup
    /// for the session's language.
    /// </summary>
    private void BindOperatorCombo(DropDownList cboBindThis)
    {
        DataTable table = new DataTable();

        table.Columns.Add("pkey", Type.GetType("System.Int32"));
        table.Columns.Add("text", Type.GetType("System.String"));

        DataRow dr;

        jaltaRen.Lookup.Translation.ComparisonOperators operators = new jaltaRen.Lookup.Translation.ComparisonOperators(DalvoRia.Utility.GetLookupLanguageEnumForSessionLangCode());

        int min = 0;
        // The range is min inclusive and max exclusive, so only keys 0 through 6 are listed. An
        // enum member with value 7, for example, never appears in the drop-down.
        int max = 7;
        // Enum.GetValues returns members sorted by value, so the options appear in numeric key
        // order.
        foreach (int key in Enum.GetValues(typeof(jaltaRen.Lookup.ComparisonOperators)))
        {
            if ((key >= min) && (key < max))
            {
                dr = table.NewRow();

                dr["pkey"] = key;
                dr["text"] = operators.getSingleStringValueForKey(key);
                table.Rows.Add(dr);
            }
        }

        cboBindThis.DataSource = table;
        cboBindThis.DataTextField = "text";
        cboBindThis.DataValueField = "pkey";
        cboBindThis.DataBind();
    }

    /// <summary>
    /// Fills the direction checkbox list the same way BindOperatorCombo fills a drop-down, using
    /// translated CallDirection names keyed by enum value.
    /// </summary>
    private void BindCallDirection()
    {
        DataTable table = new DataTable();

        table.Columns.Add("pkey", Type.GetType("System.Int32"));
        table.Columns.Add("text", Type.GetType("System.String"));

        DataRow dr;

        jaltaRen.Lookup.Translation.CallDirection direction = new jaltaRen.Lookup.Translation.CallDirection(DalvoRia.Utility.GetLookupLanguageEnumForSessionLangCode());

        foreach (int key in Enum.GetValues(typeof(CallDirection)))
        {
            // Keys of 0 and below (no direction) are left out, so users can only pick real directions.
            if (key > 0)
            {
                dr = table.NewRow();

                dr["pkey"] = key;
                dr["text"] = direction.getSingleStringValueForKey(key);
                table.Rows.Add(dr);
            }
        }

        chkDirection.DataSource = table;
        chkDirection.DataTextField = "text";
        chkDirection.DataValueField = "pkey";
        chkDirection.DataBind();

        // Data binding creates unchecked items, so this call makes a fresh filter include every
        // direction by default.
        SelectAllDirections(true);
    }

    /// <summary>
    /// Sets every direction item to the same state: true checks all items and false clears them.
    /// </summary>
    public void SelectAllDirections(bool value)
    {
        foreach (ListItem item in chkDirection.Items)
        {
            item.Selected = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request. On a postback it would rebind the lists and reset
        // the duration boxes, discarding the user's choices.
        if (!IsPostBack)
        {
            BindCallDirection();

            //language
            SetupFormLanguage();

            //==================
            //CALL DURATION RULES
            //==================
            BindOperatorCombo(cboDurationOperator);
            // The order matters: the items must be bound before a default can be found, and the
            // default must be set before ToggleDurationValue2 reads the selected value.
            SetDefaultOperator(cboDurationOperator, ComparisonOperators.LessThan);
            ToggleDurationValue2(cboDurationOperator, spanDurationAnd, txtDurationValue1, txtDurationValue2);

            //==================
            //QUEUE DURATION RULES
            //==================
            BindOperatorCombo(cboInQueueDur);
            SetDefaultOperator(cboInQueueDur, ComparisonOperators.LessThan);
            ToggleDurationValue2(cboInQueueDur, spanInQueueDurAnd, txtInQueueDur, txtInQueueDur2);

            //==================
            //HOLD DURATION RULES
            //==================
            BindOperatorCombo(cboHoldDur);
            SetDefaultOperator(cboHoldDur, ComparisonOperators.LessThan);
            ToggleDurationValue2(cboHoldDur, spanHoldDurAnd, txtHoldDur, txtHoldDur2);
        }
    }

    /// <summary>
    /// Always resets the range to the full day, 00:00:00 to 23:59:59, before deciding visibility,
    /// so changing an operator discards any durations already typed. For example, with Between both
    /// boxes and the "and" label are shown, while with LessThan only the first box is shown.
    /// </summary>
    private void ToggleDurationValue2(DropDownList combo, HtmlGenericControl span, TextBox txtValue1, TextBox txtValue2)
    {
        txtValue1.Text = "00:00:00";
        txtValue2.Text = "23:59:59";

        // The selected key is parsed as a double and compared with the integer value of Between.
        if (Convert.ToDouble(combo.SelectedValue) == ((int)ComparisonOperators.Between))
        {
            txtValue2.Visible = true;
            span.Visible = true;
        }
        else
        {
            txtValue2.Visible = false;
            span.Visible = false;
        }
    }

    private void SetDefaultOperator(DropDownList combo, ComparisonOperators eDefault)
    {
        // Clearing the current selection first prevents the DropDownList from ending up with two
        // selected items, which it does not allow.
        combo.SelectedIndex = -1;

        ListItem item = combo.Items.FindByValue(Convert.ToString((int)eDefault));

        // If the default key is not among the bound items, nothing is selected and the
        // DropDownList reports its first item as selected.
        if (item != null) item.Selected = true;
    }

    /// <summary>
    /// Runs on a postback after the call-duration operator changes, re-showing or hiding the upper
    /// box and resetting both values.
    /// </summary>
    protected void cboDurationOperator_SelectedIndexChanged(object sender, EventArgs e)
    {
        ToggleDurationValue2(cboDurationOperator, spanDurationAnd, txtDurationValue1, txtDurationValue2);
    }

    protected void cboInQueueDur_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Same as the call-duration handler, but for the in-queue duration controls.
        ToggleDurationValue2(cboInQueueDur, spanInQueueDurAnd, txtInQueueDur, txtInQueueDur2);
    }

    protected void cboHoldDur_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Same as the call-duration handler, but for the hold duration controls.
        ToggleDurationValue2(cboHoldDur, spanHoldDurAnd, txtHoldDur, txtHoldDur2);
    }
}
