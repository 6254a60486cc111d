namespace DalvoRia
{
    /// <summary>
    /// Base page that admits only roles with ManageWallBoards.
    /// </summary>
    public class BaseSecurityManageWallBoards : BaseWebForm
    {
        public BaseSecurityManageWallBoards()
        {
            this.Init += this.Page_Init;
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().ManageWallBoards);
        }

    }
}
