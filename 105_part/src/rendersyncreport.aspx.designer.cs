// The controls that rendersyncreport.aspx declares and the page's code uses.
public partial class _Default
{
    protected global::System.Web.UI.WebControls.Label lastperformed;
    protected global::System.Web.UI.WebControls.Label elapsedtime;
    protected global::System.Web.UI.WebControls.PlaceHolder SynchParamsHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder hyperlinkHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder SynchSummaryHeaderHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder SummaryHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder SummaryWarningHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder SynchDetailsHeaderHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder SynchDetailHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder ValidResultHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder ValidResultsWarningHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder ReportWarningsHeaderHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder ReportWarningsHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder ReportErrorsHeaderHolder;
    protected global::System.Web.UI.WebControls.PlaceHolder ReportErrorsHolder;
}
