/*
 * A base page that runs a check during its Init event: it calls CheckAccessToPageForRole with the
 * session security role's AccessSuperAuditor flag, so pages deriving from it inherit that check.
 */
using System;
using System.Web;
using System.Web.UI;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework;

namespace DalvoRia
{
    public class BaseSecurityAccessSuperAuditor : BaseWebForm
    {
        public BaseSecurityAccessSuperAuditor()
            : base()
        {
            this.Init += Page_Init;
        }

        private void Page_Init(object sender, EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().AccessSuperAuditor);

        }
    }
}
