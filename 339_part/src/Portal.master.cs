using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// Master page for the portal pages; it places the portal menu above the content placeholder inside
/// one server form.
/// </summary>
public class Portal : MasterPage
{
    protected UserControl Menu1;
    protected ContentPlaceHolder ContentPlaceHolder1;
    protected HtmlForm form1;

    /// <summary>
    /// Has no load logic; the content pages do their own setup.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
