/*
 * During Init, pages built on this form pass the session role's MayAccessLifeCycleReports flag to
 * CheckAccessToPageForRole, ahead of any Load handling.
 */
using System;
using Microsoft.VisualBasic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace DalvoRia
{
	public class BaseSecurityAccessLifeCycleReporting : BaseWebForm
	{
		
		public BaseSecurityAccessLifeCycleReporting()
		{
			Init += Page_Init;
		}

    private void Page_Init(object sender, EventArgs e)
    {
      CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().MayAccessLifeCycleReports);
    }
    
  
	}
}
