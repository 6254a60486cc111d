/*
 * Page base class that, during Init, checks access using the MayAccessCDRReports flag of the
 * session user's role properties.
 */
using System;

namespace DalvoRia
{
    public class BaseSecurityAccessCDRReporting : BaseWebForm
    {
        public BaseSecurityAccessCDRReporting()
        {
            Init += new EventHandler(Page_Init);
        }
        private void Page_Init(object sender, EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().MayAccessCDRReports);
        }
    }

}
