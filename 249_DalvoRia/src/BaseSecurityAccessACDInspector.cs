/*
 * During Init, pages built on this form pass the session role's AccessACDInspector flag to
 * CheckAccessToPageForRole, so the check runs before Load.
 */
using System;
using Microsoft.VisualBasic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DalvoRia
{
	public class BaseSecurityAccessACDInspector : BaseWebForm
	{
		
		public BaseSecurityAccessACDInspector()
		{
			Init += Page_Init;
		}
		
		private void Page_Init(object sender, EventArgs e)
		{
      CheckAccessToPageForRole(LoginHelper.GetSessionSecurityRolePropertiesFromSession().AccessACDInspector) ;
		}
		
	}
}
