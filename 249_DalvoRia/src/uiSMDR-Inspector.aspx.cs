/*
 * Page base class that, during Init, passes the session role's AccessSMDRInspector value to
 * CheckAccessToPageForRole.
 */
using System;

namespace DalvoRia
{
    public class BaseSecurityAccessSMDRInspector : BaseWebForm
    {
        public BaseSecurityAccessSMDRInspector()
        {
            Init += Page_Init;
        }

        private void Page_Init(object sender, EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().AccessSMDRInspector);
        }
    }
}
