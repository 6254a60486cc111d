/*
 * Code-behind for a downloads page. On the first, non-postback request it fetches license
 * information, fills the page title, links and message spans from localized resource strings, and
 * then decides whether to show the remote server section. The constructor wires Init and Load, and
 * Init calls an empty InitializeComponent. The license object has to be loaded before
 * HideShowElements runs, because that method reads it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using System.Web.SessionState;

namespace DalvoRia
{
	public class rcdownloads : BaseSecurityAccessWebSite, IRequiresSessionState
	{
		
		private string m_BrowserVersion;
		private string m_CLRVersion;

		public rcdownloads()
		{
			// These handlers are attached in the constructor so that they are in place before the
			// page lifecycle raises Init and Load.
			this.Init += new EventHandler(Page_Init);
			this.Load += new EventHandler(Page_Load);
			ClassIDPrefix = string.Empty;
		}

		protected virtual HtmlGenericControl spnElderixInstallTitle
		{
			get;
			// Synchronized on an instance setter locks the page object while the control reference
			// is assigned.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected virtual HyperLink lnkClientComponentPack
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected virtual HtmlGenericControl spnCCPInstallMessage
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected virtual HyperLink lnkRemoteServerPack
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected virtual HtmlGenericControl spnRSPInstallMessage
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected virtual HtmlGenericControl divRemoteServer
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected virtual HtmlGenericControl spnSupportingComponents
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected virtual HyperLink lnkAcrobat
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected virtual HtmlGenericControl spnAcrobat
		{
			get;
			[MethodImpl(MethodImplOptions.Synchronized)]
			set;
		}

		protected DefaultProfile Profile
		{
			get
			{
				return HttpContext.Current.Profile as DefaultProfile;
			}
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return HttpContext.Current.ApplicationInstance as ASP.global_asax;
			}
		}

		public new MasterPage Master
		{
			get
			{
				return (MasterPage)base.Master;
			}
		}

		/// <summary>
		/// This is assigned only during a first request, so on postbacks it stays null for the life
		/// of this page instance.
		/// </summary>
		private jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation licMgr;

		protected string ClassIDPrefix;
		
		private void Page_Init(object sender, EventArgs e)
		{
			InitializeComponent();
		}
		#region Web Form Designer generated code
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
		}
		#endregion
		private void Page_Load(object sender, EventArgs e)
		{
			// Both calls sit inside this branch because HideShowElements dereferences licMgr,
			// which is only loaded here.
			if (!IsPostBack)
			{
				licMgr = LicenseHelper.GetLicenseManager();
								
				SetUpFormLanguage();
				HideShowElements();
			}

		}
		
		private void HideShowElements()
		{
			// These two checks are independent, and both can apply. The SIPCC license hides the
			// section with inline CSS, so its markup is still sent to the browser. A GCP instance
			// sets Visible to false, so the section is not rendered at all.
			if(licMgr.IsLicensedForSIPCC)
			{
				divRemoteServer.Attributes.Add("style","display: none");
			}
			if(jaltaRen.BAL.Settings.Common.GCPInstance)
			{
				divRemoteServer.Visible = false;
			}
		}

		public void SetUpFormLanguage()
		{
            Page.Title = Resources.ZENVAFENWebstrings._1434;
			lnkClientComponentPack.Text = Resources.ZENVAFENWebstrings._1435;
			lnkRemoteServerPack.Text = Resources.ZENVAFENWebstrings.RemoteServerPack;
			lnkAcrobat.Text = Resources.ZENVAFENWebstrings._1077;
			// InnerHtml writes the resource string as raw markup without HTML-encoding it, so
			// these strings may carry tags.
			spnCCPInstallMessage.InnerHtml = Resources.ZENVAFENWebstrings.CCPInstallMessage_Text;
			spnRSPInstallMessage.InnerHtml = Resources.ZENVAFENWebstrings.RSPInstallMessage;
			spnElderixInstallTitle.InnerHtml = Resources.ZENVAFENWebstrings.ElderixInstallations;
			spnSupportingComponents.InnerHtml = Resources.ZENVAFENWebstrings.SupportingInstallations;
			spnAcrobat.InnerHtml = Resources.ZENVAFENWebstrings._1089;
		}
	}
}//end of namespace
