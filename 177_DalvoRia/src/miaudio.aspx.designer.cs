// The controls that miaudio.aspx declares and the page's code uses.
namespace DalvoRia
{
    public partial class miaudio
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDescription;
        protected global::System.Web.UI.WebControls.HyperLink lnkMiAudioDesktopEdition;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblTranslationNotice;
    }
}
