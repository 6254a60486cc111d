/*
 * Code-behind for a ports report page that, on each load, sets the browser title from a resource
 * string and picks the master page's header title code from the license, with SIP-licensed
 * installs getting one code and all others the TDM one.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DalvoRia;
using Microsoft.VisualBasic;
using System.Data.SqlClient;


public partial class VWM_ReportPorts : DalvoRia.BaseSecurityAccessReporting
{
	protected System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile) Context.Profile; }
	}

	protected ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax) Context.ApplicationInstance; }
	}

	/// <summary>
	/// Hides the base Master so the page can set header properties without casting at each use.
	/// </summary>
	public new DalvoRia.MasterPage Master
	{
		get { return (DalvoRia.MasterPage) ((Page) this).Master; }
	}

	protected void Page_Load(object sender, System.EventArgs e)
	{
		SetUpFormLanguage();
	}		

	public void SetUpFormLanguage()
	{
		Page.Title = Resources.ZENVAFENWebstrings.VWM_PortReport_Title;
		
		jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation Licensing = DalvoRia.LicenseHelperCS.GetLicenseManager();
		if (Licensing.IsLicensedForSIPCC)
		{
			Master.PageheaderControlTitle = "371"; // SIP
		}
		else
		{
			Master.PageheaderControlTitle = "1893"; // TDM
		}
		// Set after either branch, so the section name is the same whatever the license.
		Master.PageheaderControlSectionName = "3";
				
	}

}
