/// <summary>
/// Report page that, on the first request only, sets the browser title from a localized resource
/// string and gives the master page a section number and a title resource key. The typed Profile,
/// ApplicationInstance and Master properties cast the base context objects.
/// </summary>
public class VWM_ReportDNIS : global::DalvoRia.BaseSecurityAccessReporting, global::System.Web.SessionState.IRequiresSessionState {
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return (global::System.Web.Profile.DefaultProfile)(Context.Profile);
        }
    }

    protected global::ASP.global_asax ApplicationInstance {
        get {
            return (global::ASP.global_asax)(Context.ApplicationInstance);
        }
    }

    public new global::DalvoRia.MasterPage Master {
        get {
            // A master of another type throws InvalidCastException, and a missing master yields
            // null.
            return (global::DalvoRia.MasterPage)(base.Master);
        }
    }

    protected void Page_Load(object sender, System.EventArgs e) {
        if (!IsPostBack) {
            SetUpFormLanguage();
        }
    }

    public void SetUpFormLanguage() {
        this.Page.Title = Resources.ZENVAFENWebstrings.VWM_DNISReport_Title;
        Master.PageheaderControlSectionName = "3";
        // The header receives the resource key name itself, not the resolved text used for the
        // page title above.
        Master.PageheaderControlTitle = "VWM_DNISReport_Title";
    }
}
