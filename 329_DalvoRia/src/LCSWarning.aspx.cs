/*
 * Lists the employees whose user role is tied to the site given by the "ID" query string and who
 * have no email address. On the first request it loads every employee row, drops all others, and
 * binds the rest to a grid. The grid is shown only when rows remain; otherwise the warning block
 * is positioned on its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using jaltaRen.Configuration;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Lookup;
using jaltaRen.Collections;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.Security;
using System.Web.Caching;
using System.Resources;
using jaltaRen.Configuration.Data;
using Global_AsaxApplication = ASP.global_asax;
namespace DalvoRia
{
    public class LCSWarning : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected HtmlHead Head1;
        protected HtmlInputButton btnPrint;
        protected HtmlGenericControl divPrint;
        protected HtmlGenericControl lblLCSEmailWarning;
        protected HtmlGenericControl divWarning;
        protected HtmlGenericControl lblLCSWarningNoEmailDefinedMessage;
        protected DataGrid dgEmployee;
        protected HtmlGenericControl divGrid;
        protected HtmlForm Form1;
        jaltaRen.Configuration.Data.Employee EmpData;
        private const string VIEWSTATE_PKEY = "PKey";
        public LCSWarning()
        {
            // Page_Load runs only because it is attached to the Load event here.
            this.Load += new System.EventHandler(Page_Load);
        }
        /// <summary>
        /// Exposes the request's profile as the typed profile class.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        /// <summary>
        /// Exposes the running application as the typed global application class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {

            // Turns off caching so each visit lists the current employees rather than a stored
            // copy.
            Response.Expires = 0;
            Response.AddHeader("pragma", "no-cache");
            Response.AddHeader("cache-control", "private");
            Response.CacheControl = "no-cache";
            this.Page.Title = Resources.ZENVAFENWebstrings.LCSWarningTitle;
            // The filtering and binding run only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                SetUpFormLanguage();
                System.Guid employeeKEy = new Guid();
                // The site's PKey is compared against each employee role's RealTimeSite.
                jaltaRen.Enterprise.Business.Site myCurrentSite = new jaltaRen.Enterprise.Business.Site(SiteConfig.getConnectionString(), Utility.GetGuidFromString(Request.QueryString["ID"]), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key);
                DataRowCollection employeeLCSRows = ((jaltaRen.Configuration.Data.BaseDeviceData)GetObject()).getAll().Rows;
                // The count check above uses the rows of one getAll call, while the filtering
                // works on a copy of a second call's table.
                DataTable employeeLCS = ((jaltaRen.Configuration.Data.BaseDeviceData)GetObject()).getAll().Copy();
                if (employeeLCSRows.Count > 0)
                {                   
                    foreach (DataRow row in employeeLCS.Rows)
                    {
                        // Reads the employee key from the row's Pkey column; the Employee business
                        // object is then loaded from it.
                        employeeKEy = (System.Guid)(row["Pkey"] == null ? new Guid() : row["Pkey"]);
                        jaltaRen.Configuration.Business.Employee myemployee = new jaltaRen.Configuration.Business.Employee(employeeKEy, SiteConfig.getConnectionString());
                        jaltaRen.Configuration.Business.RoleUserEmployee role = (jaltaRen.Configuration.Business.RoleUserEmployee)myemployee.getEmployeeRole(jaltaRen.Lookup.EmployeeRoles.enuUser);
                        if (myemployee.UserRoleExists == true)
                        {
                            // Because && binds tighter than ||, a row is dropped if the role's
                            // site differs, or if the site matches and the email is set. For
                            // example, the same site with email "a@b" is dropped, but the same
                            // site with an empty email stays.
                            if (role.RealTimeSite != myCurrentSite.PKey || role.RealTimeSite == myCurrentSite.PKey && !(myemployee.EmailAddress == null || myemployee.EmailAddress.Equals(string.Empty)))
                            {
                                row.Delete();
                                continue;
                            }
                        }
                        else
                        {
                            // Employees without a user role are never listed.
                            row.Delete();
                        }
                    }
                    // Deleted rows are only marked until AcceptChanges removes them, so the grid
                    // and the row count below see only the kept employees.
                    employeeLCS.AcceptChanges();
                    dgEmployee.DataSource = employeeLCS;
                    dgEmployee.DataBind();
                }              
                // If there were no employees at all, the table is empty and the grid stays hidden.
                divGrid.Visible = employeeLCS.Rows.Count > 0;         
                if (divGrid.Visible)
                {
                    divWarning.Style.Clear();
                }
                else
                {
                    // With no grid, the warning is placed absolutely at 0px left and 130px top.
                    divWarning.Style.Add("position", "absolute");
                    divWarning.Style.Add("left", "0px");
                    divWarning.Style.Add("top", "130px");
                }
            }           
        }
        /// <summary>
        /// Creates the Employee data object on first use and reuses that same instance for later
        /// calls on this page.
        /// </summary>
        private jaltaRen.Configuration.Data.Employee GetObject()
        {
            if (this.EmpData == null)
            {
                this.EmpData = new jaltaRen.Configuration.Data.Employee(SiteConfig.getConnectionString());
            }
            return this.EmpData;
        }
        /// <summary>
        /// Fills the two message labels and the print button caption from the localized resource
        /// strings.
        /// </summary>
        private void SetUpFormLanguage()
        {
            this.lblLCSEmailWarning.InnerHtml = Resources.ZENVAFENWebstrings.LCSEmailWarning;
            this.lblLCSWarningNoEmailDefinedMessage.InnerHtml = Resources.ZENVAFENWebstrings.LCSWarningNoEmailDefinedMessage;
            this.btnPrint.Value = Resources.ZENVAFENWebstrings.PrintThisPage;
        }
    }
}
