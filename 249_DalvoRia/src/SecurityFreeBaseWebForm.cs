/*
 * Provides two page base classes. SecurityFreeBaseWebForm wires Init, Load and Error handlers.
 * Init takes a culture from the query string or a setCulture postback, stores it in the session
 * and reapplies the session language; it also asks the hosting window for a culture when the
 * session has none, and sets the product name. Load registers a client Save function and a
 * no-cache header, while Error logs the exception, keeps it in the session and redirects.
 * BaseSecurityManageEnterpriseConfiguration runs a role check on Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using System.Web.Security;

namespace DalvoRia
{
  public class SecurityFreeBaseWebForm : System.Web.UI.Page
	{
    /// <summary>
    /// Empty until SetProductName runs at the end of Page_Init; InsertProductNameIntoString reads
    /// it.
    /// </summary>
    protected string m_ProductName;

		public SecurityFreeBaseWebForm()
		{
			Init += Page_Init;
			Load += Page_Load;
      base.Error += Page_Error;
      m_ProductName = string.Empty;
		}

    private void Page_Init(System.Object sender, System.EventArgs e)
    {
      TrySetCultureFromQueryString();
      TrySetAssociatedSiteFromQueryString();

      if (ShouldSetCulture())
      {
        // A setCulture postback carries the culture name in the event argument; SetThreadCulture
        // also saves that name in the session, so ChangeCulture below keeps it.
        string lCulture = Request[postEventArgumentID];
        SetThreadCulture(lCulture);
      }
      if (ShouldResetCulture())
      {
        RegisterResetCultureScript();
        RegisterSetCultureScript();
      }

      // Runs on every request so that the session language becomes the page culture, whether it
      // was set just above or on an earlier request; it must follow the steps that write the
      // session value.
      ChangeCulture();

      if (!this.IsPostBack)
      {
        Utility.SetNoCacheForPage();
      }
      SetProductName();
    }

    private void Page_Load(System.Object sender, System.EventArgs e)
    {
      RegisterSaveScript();
      // Sent on every request, postbacks included, while SetNoCacheForPage above runs only on the
      // first load.
      Response.AddHeader("Cache-Control", "no-cache, no-store, max-age=0, must-revalidate");
    }

    private bool ShouldResetCulture()
    {
      return !Utility.hasSessionLangCode();
    }
    protected int GetTabIndex()
    {
      // Conversions.ToInteger turns a missing session value into 0; the value lives in the
      // session, so every page calling these methods shares it.
      int index = Conversions.ToInteger(HttpContext.Current.Session["SelectedTabIndex"]);
      return index;
    }
    protected void SetTabIndex(int index)
    {
      HttpContext.Current.Session["SelectedTabIndex"] = index;
    }

    protected virtual bool ShouldSave()
    {
      bool flag = false;
      if (IsPostBack)
      {
        string postEventSource = Request[postEventSourceID];
        string text = Request[postEventArgumentID];
        // postEventSourceID is the __EVENTTARGET field; the client Save function from
        // RegisterSaveScript posts back with target save, which makes this true.
        if (Operators.CompareString(postEventSource, "save", false) == 0)
        {
          flag = true;
        }
      }
      return flag;
    }

    protected bool ShouldSetCulture()
    {
      bool result = false;
      if (IsPostBack)
      {
        string postEventSource = Request[postEventSourceID];
        string postEventArgument = Request[postEventArgumentID];
        // CompareString treats a null string as empty, so a setCulture postback without an
        // argument is rejected here.
        if (Operators.CompareString(postEventSource, "setCulture", false) == 0 & Operators.CompareString(postEventArgument, string.Empty, false) != 0)
        {
          result = true;
        }
      }
      return result;
    }

    private void RegisterSaveScript()
    {
      System.Type type = GetType();
      var key = "SaveScript";
      var cs = this.Page.ClientScript;
      if (!cs.IsClientScriptBlockRegistered(type, key))
      {
        string script = "function Save() { __doPostBack('" + "save" + "', String.Empty); }";
        cs.RegisterClientScriptBlock(type, key, script, true);
      }
    }
    private void RegisterSetCultureScript()
    {
      System.Type type = GetType();
      var key = "SetCultureScript";
      var cs = this.Page.ClientScript;
      if (!cs.IsClientScriptBlockRegistered(type, key))
      {
        string script = "function SetCulture(culture){ __doPostBack('" + "setCulture" + "', culture); }";
        cs.RegisterClientScriptBlock(type, key, script, true);
      }
    }
    private void RegisterResetCultureScript()
    {
      System.Type type = GetType();
      var key = "ResetCultutreScript";
      var cs = this.Page.ClientScript;
      if (!cs.IsStartupScriptRegistered(type, key))
      {
        // Runs at page startup and calls RequestCulture on window.external, which the hosting
        // environment must provide; the SetCulture function registered alongside posts a chosen
        // culture back as setCulture.
        string script = "window.external.RequestCulture();";
        cs.RegisterStartupScript(type, key, script, true);
      }
    }
    private void RegisterIsDirtyScript(bool isDirty)
    {
      System.Type type = GetType();
      var key = "IsDirtyScript";
      var cs = this.Page.ClientScript;
      // Only the first call in a request registers the script, so a later SetIsDirty in the same
      // request does not change the value sent; the flag goes out as True or False.
      if (!cs.IsStartupScriptRegistered(type, key))
      {
        string script = "window.external.SetIsDirty(\"" + isDirty.ToString() + "\");";
        cs.RegisterStartupScript(type, key, script, true);
      }
    }

    protected void SetIsDirty(bool isDirty)
    {
      if (!IsCallback)
      {
        RegisterIsDirtyScript(isDirty);
      }
    }

    protected virtual void Save()
    {
    }
    private void TrySetCultureFromQueryString()
    {
      string culture = string.Empty;
      if (TryGetValueFromQueryString("Culture", out culture))
      {
        SetThreadCulture(culture);
      }
    }
    private void TrySetAssociatedSiteFromQueryString()
    {
      string siteId = string.Empty;
      if (TryGetValueFromQueryString("SiteId", out siteId))
      {
        SetAssociatedSite(siteId);
      }
    }
    private static void SetAssociatedSite(string siteId)
    {
      if (siteId != null)
      {
        // Guid.Parse throws a FormatException when SiteId is not a GUID.
        jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite = Guid.Parse(siteId.ToString());
      }
    }
    protected void SetProductName()
    {
      if (LicenseManager.IsBusinessReporterAndOrCallAccountingOnly)
        m_ProductName = Resources.ZENVAFENWebstrings._2108;
      else
        m_ProductName  = Resources.ZENVAFENWebstrings._1763;
    }

    protected void SetThreadCulture(string lCulture)
    {
      UICulture = lCulture;
      Culture = lCulture;
      Utility.SetSessionLangCode(lCulture);
    }

    protected void ChangeCulture()
    {
      try
      {
        // If reading the session code or applying an unknown culture name throws, both cultures
        // fall back to the site default.
        UICulture = Utility.getSessionLangCode();
        Culture = Utility.getSessionLangCode();
      }
      catch (Exception ex)
      {
        UICulture = SiteConfig.getDefaultLanguageCode();
        Culture = SiteConfig.getDefaultLanguageCode();
      }
    }

    protected void CheckAccessToPageForRole(bool MyBool)
    {
        SecurityHelper.CheckAccessToPageForRole(MyBool);
    }

    protected string InsertProductNameIntoString(string sResString)
    {
      // The product name fills {0}: for example, "Welcome to {0}" becomes "Welcome to " followed
      // by m_ProductName, and before SetProductName runs the slot is empty.
      string retVal = string.Format(sResString, this.m_ProductName);

      return retVal;
    }
    public LicenseInformation LicenseManager
    {
      get
      {
        // Each access fetches the license object again through LicenseHelper;
        // IsLicensedForResiliancy also reads through it.
        LicenseInformation retVal = LicenseHelper.GetLicenseManager();
        return retVal;
      }
    }

    public bool IsLicensedForResiliancy
    {
      get
      {
        bool retVal = this.LicenseManager.IsLicensedForResiliency;
        return retVal;
      }
    }

    private void Page_Error(System.Object sender, System.EventArgs e)
    {

      string lvError = "No Error";
      if (Server.GetLastError() != null)
        lvError = Server.GetLastError().ToString(); 

      jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "User Key found. Legit Error: " + lvError);
      
      // The exception is kept in the session for the error page, and the redirect to this fixed
      // root path ends the response.
      Session["LastError"] = Server.GetLastError();
      Response.Redirect("/ZENVAFENWeb/webforms/errorhandler_noheader.aspx");
      // Additional information can be read from the "Server.GetLastError().Message", "Server.GetLastError().StackTrace" and "Server.GetLastError().Source", 
      // but lets not expose that to the end user 
    }
    protected UserControl LoadControl(string UserControlPath, object[] constructorParameters)
    {
      List<Type> constParamTypes = new List<Type>();
      foreach (object constructorParam in constructorParameters)
      {
        // Parameter types are taken from the arguments' runtime types, so a null argument fails
        // here with a NullReferenceException.
        constParamTypes.Add(constructorParam.GetType());
      }
      UserControl uc = (UserControl)(this.Page.LoadControl(UserControlPath));

      // Get control type via reflection
      ConstructorInfo constructor = uc.GetType().BaseType.GetConstructor(constParamTypes.ToArray());
      // Page.LoadControl returns an instance of a class generated from the markup that derives
      // from the code-behind class, so the constructor is looked up on BaseType; Invoke then
      // reruns it on the existing instance with the given arguments.
      if (constructor == null)
      {
        throw new MemberAccessException("The requested constructor was not found on : " + uc.GetType().BaseType.ToString());
      }
      else
      {
        // Call the constructor
        constructor.Invoke(uc, constructorParameters);
      }
      return uc;
    }
    protected bool TryGetValueFromQueryString(string key, out string value)
    {
      bool result;
      // A value counts only on a first request, not a postback, and only when it is non-empty
      // under the key; otherwise value is null and the result is false.
      if (!IsPostBack & Request.QueryString.HasKeys() 
        && Request.QueryString[key] != null && Request.QueryString[key].Length > 0)
      {
        value = Request.QueryString[key];
        result = true;
      }
      else
      {
        value = null;
        result = false;
      }
      return result;
    }
	}
 
 /// <summary>
 /// During Init, pages built on this class pass the session role's ManageEnterpriseConfiguration
 /// flag to CheckAccessToPageForRole.
 /// </summary>
 public class BaseSecurityManageEnterpriseConfiguration : DalvoRia.BaseWebForm
	{
		
		public BaseSecurityManageEnterpriseConfiguration()
		{
			Init += Page_Init;
		}
		private void Page_Init(System.Object sender, System.EventArgs e)
		{
			CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().ManageEnterpriseConfiguration);
		}

		protected bool ValidateValues(ref PFServerSideValidator ucServerValidate)
		{
			bool retVal = true;

			return retVal;
		}
    
  
	}
}
