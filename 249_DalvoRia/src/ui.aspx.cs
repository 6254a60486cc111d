/*
 * Page base class that, during Init, passes the session role's ManageYourSiteConfiguration value
 * to CheckAccessToPageForRole.
 */
using System;

namespace DalvoRia
{
    public class BaseSecurityManageYourSiteConfiguration : BaseConifigWebForm
    {
        public BaseSecurityManageYourSiteConfiguration()
        {
            Init += Page_Init;
        }

        private void Page_Init(object sender, EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().ManageYourSiteConfiguration);
        }
    }
}
