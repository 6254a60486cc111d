/*
 * Pages built on this form check the session value ConfigError during Init; when it equals true
 * they reset it to false and then redirect to the configuration default page with ERROR=99.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace DalvoRia
{
  public class BaseConifigWebForm : BaseWebForm
	{

		public BaseConifigWebForm()
		{
			Init += Page_Init;
		}

		#region " Config Webform Events "
		private void Page_Init(object sender, EventArgs e)
		{
			if (Operators.ConditionalCompareObjectEqual(Session["ConfigError"], true, false))
			{
				Session["ConfigError"] = false;
				Response.Redirect("~/webforms/configuration/default.aspx?ERROR=99");
			}
		}


		#endregion
	}
}
