namespace DalvoRia
{
    /// <summary>
    /// Base page that admits only roles with AccessWebSite.
    /// </summary>
    public class BaseSecurityAccessWebSite : BaseWebForm
    {
        public BaseSecurityAccessWebSite()
        {
            this.Init += this.Page_Init;

        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().AccessWebSite);
        }

    }
}
