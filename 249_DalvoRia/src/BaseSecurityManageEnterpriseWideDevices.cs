/*
 * Page base class that, during Init and so before Load, passes the session role's
 * ManageEnterpriseWideDevices flag to CheckAccessToPageForRole.
 */
namespace DalvoRia
{
    public class BaseSecurityManageEnterpriseWideDevices : BaseConifigWebForm
    {
        public BaseSecurityManageEnterpriseWideDevices()
        {
            this.Init += this.Page_Init;
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().ManageEnterpriseWideDevices);
        }

    }
}
