/*
 * Builds a CDR search filter panel and exposes its checkboxes, conversation ID text and cause list
 * box to the hosting page. On the first request only, it sets the labels from resource strings and
 * fills the cause list with every option preselected. On postbacks the controls keep their values,
 * so the page reads the user's choices through the public properties.
 */
using jaltaRen.Reporting.Translation;
using System;

public partial class usercontrols_CDRFilters : System.Web.UI.UserControl
{

    public usercontrols_CDRFilters()
    {
        // Load is wired here, so Page_Load runs on every load of the control.
        this.Load += new System.EventHandler(Page_Load);
    }

    #region Properties

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }


    #endregion

    public System.Web.UI.WebControls.CheckBox ReachFwdBack
    {
        get
        {
            return this.chkReachFwdBack;
        }
    }


    public System.Web.UI.WebControls.CheckBox MyEventsOnly
    {
        get
        {
            return this.chkMyEventsOnly;
        }
    }


    public System.Web.UI.WebControls.CheckBox SuppressFormatting
    {
        get
        {
            return this.chkSuppressFormatting;
        }
    }


    public string ConversationID
    {
        get
        {
            // Returns the raw text as typed, empty when nothing was entered.
            return txtConvoID.Text;
        }
    }


    public System.Web.UI.WebControls.ListBox Causes
    {
        get
        {
            return this.listCauses;
        }
    }


    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Skipped on postback because rebinding would reset the user's cause selection to all
        // selected.
        if (!IsPostBack)
        {
            SetupForm();
            LoadListBox();
        }
    }

    /// <summary>
    /// Initial form setup
    /// </summary>
    private void SetupForm()
    {
        this.chkReachFwdBack.Text = Resources.ZENVAFENWebstrings.ReachFwdBack;
        this.chkMyEventsOnly.Text = Resources.ZENVAFENWebstrings.MyEventsOnly;
        this.chkSuppressFormatting.Text = Resources.ZENVAFENWebstrings.SuppressFormatting;
        this.spnCause.InnerHtml = Resources.ZENVAFENWebstrings.CauseFilter;
        this.spnConvoId.InnerHtml = Resources.ZENVAFENWebstrings.ConversationId;
        LoadListBox();
    }

    /// <summary>
    /// Load the CDR Searc filter for cause codes
    /// </summary>
    private void LoadListBox()
    {
        var causes = Translate.GetCDRCauseOptions();
        this.listCauses.DataSource = causes;
        // Each option's Key becomes the item value and its Value the shown text.
        this.listCauses.DataValueField = "Key";
        this.listCauses.DataTextField = "Value";
        this.listCauses.DataBind();
        // Shows every option without scrolling. ListBox.Rows accepts only 1 to 2000, so an empty
        // option set throws.
        this.listCauses.Rows = causes.Count;
        foreach (System.Web.UI.WebControls.ListItem lstItem in this.listCauses.Items)
        {
            // Starts with every cause selected, so the default filter excludes none.
            lstItem.Selected = true;
        }
    }
}
