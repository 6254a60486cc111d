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
    /// The Master directive's Async attribute (Portal.master): Mono's page parser sets a master page's
    /// directive attributes that it does not know itself on the master page's class.
    /// </summary>
    public bool Async { get; set; }

    /// <summary>
    /// Has no load logic; the content pages do their own setup.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
