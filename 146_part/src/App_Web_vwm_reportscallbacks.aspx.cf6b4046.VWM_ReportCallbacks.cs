#pragma warning disable 1591

public class VWM_ReportCallbacks : global::DalvoRia.BaseSecurityAccessReporting, global::System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Hides the base Master with a cast to DalvoRia.MasterPage; an InvalidCastException is thrown
    /// if the page runs under a master page of another type.
    /// </summary>
    public new global::DalvoRia.MasterPage Master {
        get {
            return ((global::DalvoRia.MasterPage)(base.Master));
        }
    }
    
    /// <summary>
    /// Page_Load sets the title on every request, postbacks included, so it follows the current UI
    /// culture.
    /// </summary>
    protected void Page_Load(object sender, global::System.EventArgs e) {
                SetUpFormLanguage();
            }
    
    public void SetUpFormLanguage() {
        this.Page.Title = global::Resources.ZENVAFENWebstrings.VWM_CallbackReports;
    }
}
#pragma warning restore 1591
