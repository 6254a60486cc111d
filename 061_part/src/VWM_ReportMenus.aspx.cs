/*
 * Sets the report menu page's browser title from a localized resource string whenever the page
 * loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Resources;
using DalvoRia;

public partial class VWM_ReportMenus : DalvoRia.BaseSecurityAccessReporting
{
    #region Form specific information

    protected void Page_Load(object sender, EventArgs e)
    {
        // There is no IsPostBack check, so the title is set again on every request, including
        // postbacks.
        SetUpFormLanguage();
    }

    public void SetUpFormLanguage()
    {
        Page.Title = ZENVAFENWebstrings.VWM_MenuReport_Title;
    }
    #endregion
}
