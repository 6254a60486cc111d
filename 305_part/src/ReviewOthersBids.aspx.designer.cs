// The controls that ReviewOthersBids.aspx declares and the page's code uses.
public partial class ReviewOthersBids
{
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    protected global::System.Web.UI.WebControls.GridView GridView1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.Label labelAcceptOrReject;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button buttonClose;
    protected global::System.Web.UI.WebControls.Button buttonReject;
    protected global::System.Web.UI.WebControls.Button buttonYesReject;
    protected global::System.Web.UI.WebControls.Button buttonNo;
    protected global::System.Web.UI.WebControls.Button buttonAccept;
    protected global::System.Web.UI.WebControls.Button Button7;
}
