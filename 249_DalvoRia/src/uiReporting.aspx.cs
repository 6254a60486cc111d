/*
 * Page base class that, during Init and so before Load, passes the session role's AccessReporting
 * value to CheckAccessToPageForRole.
 */
using System;

namespace DalvoRia
{
    public class BaseSecurityAccessReporting : BaseWebForm
    {
        public BaseSecurityAccessReporting()
        {
            Init += Page_Init;
        }

        private void Page_Init(object sender, EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().AccessReporting);
        }
    }
}
