/*
 * Page base class that, during Init, checks access using the AccessACDLink flag of the session
 * user's role properties.
 */
using System;

namespace DalvoRia
{
    public class BaseSecurityAccessACDLink : BaseWebForm
    {

        public BaseSecurityAccessACDLink()
        {
            Init += new EventHandler(Page_Init);
        }
        private void Page_Init(object sender, EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().AccessACDLink);
        }
    }
}
