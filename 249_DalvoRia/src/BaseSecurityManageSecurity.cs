/*
 * Page base class that, during each page's Init event, checks access against the session role's
 * ManageSecurity setting.
 */
using System;

namespace DalvoRia
{
    public class BaseSecurityManageSecurity : BaseWebForm
    {
        public BaseSecurityManageSecurity()
        {
            // Init fires before Load, so the check runs before derived pages' Load handlers.
            Init += Page_Init;
        }

        private void Page_Init(object sender, EventArgs e)
        {

            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().ManageSecurity);
        }

    }
}
