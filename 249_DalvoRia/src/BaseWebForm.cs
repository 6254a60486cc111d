using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.Business;
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Security.Business;

namespace DalvoRia
{
    public class BaseWebForm : System.Web.UI.Page
    {
        protected string m_ProductName;
        private bool _refreshState;
        private bool _isRefresh;

        public BaseWebForm()
        {
            Init += new EventHandler(Page_Init);
            Error += new EventHandler(Page_Error);
            m_ProductName = String.Empty;
        }

        #region Properties

        // property for saving the state of viewstate flag. 
        public bool refreshState
        {
            get
            {
                return _refreshState;
            }
            set
            {
                _refreshState = value;
            }
        }

        // property for checking if the request is a refresh or a new page request 
        public bool isRefresh
        {
            get
            {
                return _isRefresh;
            }
            set
            {
                _isRefresh = value;
            }
        }

        #endregion

        #region "Core Web Methods"

        /// <summary>
        /// these it what enabled us to detect if the event fired is from a 
        /// clicking on the refresh button or not 
        /// and then act accordingly
        /// </summary>
        /// <param name="savedState"></param>
        /// <remarks></remarks> 
        protected override void LoadViewState(object savedState)
        {
            object[] currentState;
            currentState = (object[])savedState;
            base.LoadViewState(currentState[0]);
            refreshState = Convert.ToBoolean(currentState[1]);

            if ((refreshState == Convert.ToBoolean((Session["__ISREFRESH"]))))
            {
                isRefresh = true;
            }
        }

        /// <summary>
        /// Store a page-request-specific value
        /// </summary>
        /// <remarks></remarks>
        protected override object SaveViewState()
        {
            Session["__ISREFRESH"] = refreshState;
            var toReturn = new object[2];
            toReturn[0] = base.SaveViewState();
            toReturn[1] = (refreshState == false);
            return toReturn;
        }

        private void Page_Init(System.Object sender, EventArgs e)
        {
            ChangeCulture();
            if (!IsPostBack)
            {
                Utility.SetNoCacheForPage();
            }
            LoginHelper.ValidateSession();



            // See if we are going to support licensing!
            SetProductName();
        }

        #endregion

        #region "Common Page Support"

        // used by the virtual global content type pages
        // to setup the product name that we will 
        // use as links.
        protected void SetProductName()
        {
            if (LicenseManager.IsBusinessReporterAndOrCallAccountingOnly == true)
            {
                m_ProductName = Resources.ZENVAFENWebstrings._2108;
            }
            else
            {
                m_ProductName = Resources.ZENVAFENWebstrings._1763;
            }
        }

        // will change the UI culture and culture
        // of the page based on the user's settings
        protected void ChangeCulture()
        {

            try
            {
                UICulture = Utility.getSessionLangCode();
                Culture = Utility.getSessionLangCode();
            }
            catch (Exception)
            {
                UICulture = SiteConfig.getDefaultLanguageCode();
                Culture = SiteConfig.getDefaultLanguageCode();
            }

        }

        protected void CheckAccessToPageForRole(Boolean MyBool)
        {
            // Check for PROVE
            var supervisorLicenseType = LicenseHelper.GetSupervisorLicenseType(LoginHelper.GetSessionEmployeeKey());
            if (supervisorLicenseType is jaltaRen.Configuration.BusinessObjects.EmployeeSupervisorLicenseType.None
                && (Request.Url.ToString().Contains("/reporting") | Request.Url.ToString().Contains("/reportinbox") || Request.Url.ToString().Contains("/scheduledreports")))
            {
                Response.Redirect("/ZENVAFENWeb/webforms/accessdenied.aspx");
            }


            // This is added for the global content type.
            SecurityHelper.CheckAccessToPageForRole(MyBool);
        }

        protected string InsertProductNameIntoString(string sResString)
        {
            string sString;
            sString = string.Format(sResString, m_ProductName);
            return sString;
        }

        #endregion

        #region "Licensing Issues"

        /// <summary>
        /// Asserts as a LicenseManager object, exposing it as a property, as a convenient global object to 
        /// access when working with license issues.
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation LicenseManager
        {
            get
            {
                return LicenseHelper.GetLicenseManager();
            }
        }

        /// <summary>
        /// Asserts as a property the isLicensedForResiliancy issue.
        /// </summary>
        public bool IsLicensedForResiliancy
        {
            get
            {
                return LicenseManager.IsLicensedForResiliency;
            }
        }

        #endregion

        #region "Error trapping"

        private void Page_Error(object sender, EventArgs e)
        {
            // A very common issue -- logged out, but trying to go to a 
            // page.  We can use the fact that the EmployeeID is not set to
            // determine it.
            if (!LoginHelper.HasEmployeeKey())
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Employee Key is missing. Going to login page.");
                LoginHelper.GotoLoginPage();
                return;
            }

            // Something bad happened.  Log it, display it, etc.
            string ErrorMessage = "No Error";
            if (Server.GetLastError() != null)
            {
                ErrorMessage = Server.GetLastError().ToString();
            }
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "User Key found. Legit Error: " + ErrorMessage);
            Session["LastError"] = Server.GetLastError();
            Response.Redirect("/ZENVAFENWeb/webforms/errorhandler.aspx");
            return;
        }

        #endregion

        /// <summary>
        /// This method is used to avoid a partial trust issue.
        /// It allows a generic call to LoadControl with parameters
        /// that avoids calling the specific overload that requires 
        /// a reflection permission in the partial trust scenario.
        /// </summary>
        /// <param name="UserControlPath"></param>
        /// <param name="constructorParameters"></param>
        /// <returns></returns>
        protected UserControl LoadControl(string UserControlPath, object[] constructorParameters)
        {
            List<Type> constParamTypes = new List<Type>();
            foreach (object constParam in constructorParameters)
            {
                constParamTypes.Add(constParam.GetType());
            }

            UserControl ctl = (UserControl)this.Page.LoadControl(UserControlPath);

            // Find the relevant constructor
            System.Reflection.ConstructorInfo constructor = ctl.GetType().BaseType.GetConstructor(constParamTypes.ToArray());

            //And then call the relevant constructor
            if (constructor == null)
            {
                throw new MemberAccessException("The requested constructor was not found on : " + ctl.GetType().BaseType.ToString());
            }
            else
            {
                constructor.Invoke(ctl, constructorParameters);
            }

            // Finally return the fully initialized UC
            return ctl;
        }
    }
}
