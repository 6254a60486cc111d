/*
 * Builds a report page listing calls for one phone number over a number of days, with text in a
 * language chosen by the query string. The constructor wires Init and Load. Init sets the grid
 * data source's connection string. Load reads the query values into the fields. On the first
 * request only, it switches culture and then binds the grid and fills the labels from those
 * fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using jaltaRen.DataAccess;
using jaltaRen.Common;

public partial class webforms_reporting_ElderixSPWebTraceReport : System.Web.UI.Page
{
    private string m_phoneNumber;
    private string m_languageCode;
    private string m_name;
    /// <summary>
    /// Kept as a string because it is only shown as text; it comes from the query or from the data
    /// source's parameter default.
    /// </summary>
    private string m_numberofDays;

    public webforms_reporting_ElderixSPWebTraceReport()
    {
        this.Init += new EventHandler(Page_Init);
        this.Load += new EventHandler(Page_Load);
    }

    protected void Page_Init(object sender, System.EventArgs e)
    {
        // Set at Init so the connection string is in place before DataBind in Load makes the data
        // source query.
        sqldsCustomers.ConnectionString = jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString();
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        m_phoneNumber = HttpUtility.HtmlEncode(Request.QueryString["PHONENUMBER"]);
        m_languageCode = Request.QueryString["OUTPUTLANGCODE"];

        if (string.IsNullOrEmpty(Request.QueryString["NUMBEROFDAYS"]))
        {
            // With no NUMBEROFDAYS given, the caption shows the same default the data source
            // parameter uses.
            m_numberofDays = sqldsCustomers.SelectParameters["numberofDays"].DefaultValue;
        }
        else
        {
            m_numberofDays = HttpUtility.HtmlEncode(Request.QueryString["NUMBEROFDAYS"]);
        }

        if (string.IsNullOrEmpty(Request.QueryString["CALLERNAME"]))
        {
            m_name = Resources.ZENVAFENWebstrings.InboundTrace_DefaultCustomerName;
        }
        else
        {
            m_name = HttpUtility.HtmlEncode(Request.QueryString["CALLERNAME"]);
        }


        if (IsPostBack == false)
        {
            // Culture must change before SetUpFormLanugage so resource strings and the timestamp
            // use the chosen language.
            ChangeThread(m_languageCode);
            SetUpFormLanugage();
        }
    }

    private void ChangeThread(string sCode)
    {
        // A null code keeps the page's current culture; a non-numeric code makes Convert.ToInt32
        // throw.
        if (sCode != null)
        {
            this.UICulture = jaltaRen.Lookup.Utility.getLanguageCodeForID((jaltaRen.Lookup.Languages)System.Convert.ToInt32(sCode));
            this.Culture = jaltaRen.Lookup.Utility.getLanguageCodeForID((jaltaRen.Lookup.Languages)System.Convert.ToInt32(sCode));
        }
    }

    public void SetUpFormLanugage()
    {
        // Binding first lets the caption below count the rows it produced, e.g. 7 rows gives a
        // bold 7.
        dg_InboundTrace.DataBind();
        spnDesc.InnerHtml = string.Format(Resources.ZENVAFENWebstrings.InboundTrace_CallingDesc, "<span style=\"font-weight:bold;font-size:18px;\">" + dg_InboundTrace.Rows.Count + "</span>", m_numberofDays);
        title.Text = Resources.ZENVAFENWebstrings.InboundTrace_Title;
        spnTitle.InnerHtml = Resources.ZENVAFENWebstrings.InboundTrace_Title;

        spnDisplayTime.InnerHtml = Resources.ZENVAFENWebstrings.InboundTrace_DisplayCallStartTIme + DateTime.Now.ToString();
        spnName.InnerHtml = m_name;
        spnPhoneNumber.InnerHtml = string.Format(Resources.ZENVAFENWebstrings.InboundTrace_PhoneNumber, m_phoneNumber);
        dg_InboundTrace.Columns[0].HeaderText = Resources.ZENVAFENWebstrings.InboundTrace_ColStartTime;
        dg_InboundTrace.Columns[1].HeaderText = Resources.ZENVAFENWebstrings.InboundTrace_ColDuration;
        dg_InboundTrace.Columns[2].HeaderText = Resources.ZENVAFENWebstrings.InboundTrace_ColDNISName;
        dg_InboundTrace.Columns[3].HeaderText = Resources.ZENVAFENWebstrings.InboundTrace_ColAgentName;
        dg_InboundTrace.Columns[4].HeaderText = Resources.ZENVAFENWebstrings.InboundTrace_ColExtension;
        dg_InboundTrace.Columns[5].HeaderText = Resources.ZENVAFENWebstrings.InboundTrace_ColAccountCode;
    }
}
