// The controls that LangPackDownloadInstructions.aspx declares and the page's code uses.
public partial class webforms_help_LangPackDownloadInstructions
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanWebHelp;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload2;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload3;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload4;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload5;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload6;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload7;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload8;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload9;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl langPackDownload10;
}
