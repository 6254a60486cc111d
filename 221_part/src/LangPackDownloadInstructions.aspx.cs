/*
 * On the first request only, the page takes a culture from the query string, has DocsUtility check
 * it, applies it to the page, and then fills the title and ten instruction elements with resource
 * strings. Postbacks leave the earlier content in place.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;

using ccmweb = Resources.ZENVAFENWebstrings;

public partial class webforms_help_LangPackDownloadInstructions : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState 
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The raw query value is passed through DocsUtility.VerifyCulture before use, and the
            // returned string is used for both the culture settings and the text.
            string lCulture = DocsUtility.VerifyCulture(Request.QueryString["Culture"]);
            // Runs before SetUpFormLanguage, so the resource strings are read after the page's
            // cultures are set.
            SetThreadCulture(lCulture);
            SetUpFormLanguage(lCulture);
        }
    }

    private void SetUpFormLanguage(string lCulture)
    {
        // InnerHtml is assigned, so any markup in the resource text renders as HTML.
        spanWebHelp.InnerHtml = ccmweb.DocsLangPackDownloadTitle;
        langPackDownload1.InnerHtml = ccmweb.DocsLangPackDownloadInstructions1;
        langPackDownload2.InnerHtml = ccmweb.DocsLangPackDownloadInstructions2;
        langPackDownload3.InnerHtml = ccmweb.DocsLangPackDownloadInstructions3;
        langPackDownload4.InnerHtml = ccmweb.DocsLangPackDownloadInstructions4;
        langPackDownload5.InnerHtml = ccmweb.DocsLangPackDownloadInstructions5;
        langPackDownload6.InnerHtml = ccmweb.DocsLangPackDownloadInstructions6;
        langPackDownload7.InnerHtml = ccmweb.DocsLangPackDownloadInstructions7;
        langPackDownload8.InnerHtml = ccmweb.DocsLangPackDownloadInstructions8;
        langPackDownload9.InnerHtml = ccmweb.DocsLangPackDownloadInstructions9;
        langPackDownload10.InnerHtml = ccmweb.DocsLangPackDownloadInstructions10;
    }

    private void SetThreadCulture(string lCulture)
    {
        // UICulture governs resource lookup, while Culture governs formatting of dates and
        // numbers.
        this.UICulture = lCulture;
        this.Culture = lCulture;
    }
}
