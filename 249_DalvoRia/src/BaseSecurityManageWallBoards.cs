namespace DalvoRia
{
    /// <summary>
    /// Base page that admits only roles with ManageWallBoards, checked on the first request only.
    /// </summary>
    public class BaseSecurityManageWallBoards : BaseWebForm
    {
        public BaseSecurityManageWallBoards()
        {
            this.Init += this.Page_Init;
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().ManageWallBoards);
            }
        }

    }
}
