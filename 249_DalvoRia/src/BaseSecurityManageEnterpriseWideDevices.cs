namespace DalvoRia
{
    /// <summary>
    /// Base page that admits only roles with ManageEnterpriseWideDevices.
    /// </summary>
    public class BaseSecurityManageEnterpriseWideDevices : BaseConifigWebForm
    {
        public BaseSecurityManageEnterpriseWideDevices()
        {
            this.Init += this.Page_Init;
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            // The check runs on the first request only. Postbacks rely on that first check.
            if (!IsPostBack)
            {
                CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().ManageEnterpriseWideDevices);
            }
        }

    }
}
