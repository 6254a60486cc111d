/*
 * Gates a web form on the session security role's ManageContacts setting, checking it when the
 * page initializes.
 */
using Microsoft.VisualBasic;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using jaltaRen.Common;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Contacts;
using jaltaRen.Reporting.Rendering;

namespace DalvoRia
{
    public class BaseSecurityManageContacts : BaseWebForm
    {

        public BaseSecurityManageContacts()
        {
            // Subscribing in the constructor makes the check run at Init, ahead of the page's
            // later events.
            this.Init += this.Page_Init;
        }
        private void Page_Init(object sender, EventArgs e)
        {
            // The role properties are read from session on every request, so a role change applies
            // on the next page load.
            this.CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().ManageContacts);
        }
    }
}
