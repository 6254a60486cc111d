namespace DalvoRia
{
  public class customRDL : BaseSecurityAccessReporting, System.Web.SessionState.IRequiresSessionState
  {

    public customRDL()
    {
      Init += new System.EventHandler(Page_Init);
      Load += new System.EventHandler(customRDL_Load);
      MyServerValidator = new PFServerSideValidator();
    }

    [System.Runtime.CompilerServices.AccessedThroughProperty("customRDLReports")] private CustomRDLReports _customRDLReports;

    protected PFServerSideValidator MyServerValidator;

    protected virtual CustomRDLReports customRDLReports
    {
      get
      {
        return _customRDLReports;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      set
      {
        _customRDLReports = value;
      }
    }

    protected System.Web.Profile.DefaultProfile Profile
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
    public MasterPage Master
    {
      get
      {
        return (MasterPage)base.Master;
      }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
    }

    private void Page_Init(object sender, System.EventArgs e)
    {
      InitializeComponent();
    }

    protected void customRDL_Load(object sender, System.EventArgs e)
    {
      if (!IsPostBack)
        Page.Title = System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(System.Web.HttpContext.Current.Request.QueryString["Title"]));
    }
  }
}
