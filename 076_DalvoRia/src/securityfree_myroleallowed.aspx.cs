/*
 * Shows one security role's settings as a read-only page. The role is chosen by the query string.
 * On the first request, Page_Load reads the role ID and loads the role. SetRolePropertiesToUI then
 * turns each permission flag into an image, fills the labels, list links and YourSite captions,
 * and SetUpFormLanguage writes the localized captions. After that, license and site-based-security
 * checks hide the rows that do not apply. The role and its ID are loaded only when IsPostBack is
 * false. On a postback, the page depends on view state and on the fixed hides that run on every
 * request.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DalvoRia
{
	/// <summary>
	/// Page class for the role view. IRequiresSessionState is a marker interface that gives the
	/// page read/write access to session state during the request.
	/// </summary>
	public class securityfree_myroleallowed : SecurityFreeBaseWebForm , System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// GUID parsed from the "ID" query value by GetRoleID. It is set only on the first
		/// (non-postback) request.
		/// </summary>
		private System.Guid m_RoleID;

		/// <summary>
		/// Each protected control field below is bound by ASP.NET to the server control with the
		/// same ID in the page markup, so renaming one requires the same change in the markup.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl spanBasicProperties;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRoleProps;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnLabelRoleName;
		protected System.Web.UI.WebControls.Label lblRoleName;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnLabelRoleDescription;
		protected System.Web.UI.WebControls.Label lblRoleDescription;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnLabelCreated;
		protected System.Web.UI.WebControls.Label lblRoleCreated;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnLabelLastModified;
		protected System.Web.UI.WebControls.Label lblRoleLastModified;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnWebSite;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessWebSite;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessWebSite;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessReporting;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessReporting;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessLifeCycleReports;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessLifeCycleReports;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessContacts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageContacts;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessCDRReports;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessCDRReports;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowCAOnly2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnCCC;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessCCC;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessCCC;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessManagementConsole;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessManagementConsole;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessSuperAuditor;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessSuperAuditor;
		protected System.Web.UI.HtmlControls.HtmlTableCell superAuditor;
		protected System.Web.UI.HtmlControls.HtmlImage imgForecasting;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageForecasting;
		protected System.Web.UI.HtmlControls.HtmlTableCell forecast;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessSMDRInspector;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessSMDRInspector;
		protected System.Web.UI.HtmlControls.HtmlTableCell smdrInspector;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessSoftPhone;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessSoftPhone;
		protected System.Web.UI.HtmlControls.HtmlTableCell cellSoftPhone;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessACDInspector;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessACDInspector;
		protected System.Web.UI.HtmlControls.HtmlTableCell acdInspector;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnYSE;
		protected System.Web.UI.HtmlControls.HtmlImage imgYourSiteConfig;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageYourSiteConfig;
		protected System.Web.UI.HtmlControls.HtmlImage imgManageSecurity;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageSecurity;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayManage6110Logins;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnMayManage6110Logins;
		protected System.Web.UI.HtmlControls.HtmlImage imgWallBoarder;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageWallBoarder;
		protected System.Web.UI.HtmlControls.HtmlTableCell wallBoarder;
		protected System.Web.UI.HtmlControls.HtmlImage imgManageEntConfig;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageEntConfig;
		/// <summary>
		/// User control that renders the YourSite Explorer permission block. SetRolePropertiesToUI
		/// fills its caption properties with HTML fragments built by getResourceByAccessType.
		/// </summary>
		protected YSESecurity yseSecurity;
		protected System.Web.UI.HtmlControls.HtmlGenericControl SpnIgnite;
		protected System.Web.UI.HtmlControls.HtmlTableRow Tr2;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayPickAndReplyContacts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayPickAndReplyContacts;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayTransferContacts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayTransferContacts;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayJunkContacts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayJunkContacts;
		protected System.Web.UI.HtmlControls.HtmlImage imgMaySeeSuggestions;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MaySeeSuggestions;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayEditContacts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayEditContacts;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayDeleteContacts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayDeleteContacts;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayImportContacts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayImportContacts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl labSilentMonitor;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnSilentMonitorDeviceList;
		protected System.Web.UI.WebControls.HyperLink lnkSilentMonitorDeviceList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestSilentMonitorDeviceList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spn6120_6125;
		protected System.Web.UI.HtmlControls.HtmlTableRow row61201;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccess6120CCS;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccess6120CCS;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccess6125RTA;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccess6125RTA;
		protected System.Web.UI.HtmlControls.HtmlTableRow row61202;
		protected System.Web.UI.HtmlControls.HtmlImage imgManage6120CCS;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManage6120CCS;
		protected System.Web.UI.HtmlControls.HtmlImage imgManage6125RTA;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManage6125RTA;
		protected System.Web.UI.HtmlControls.HtmlTableRow row61203;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnEmployeePortal;
		protected System.Web.UI.HtmlControls.HtmlTableRow Tr1;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessEmployeePortal;
		protected System.Web.UI.HtmlControls.HtmlGenericControl AccessEmployeePortal;
		protected System.Web.UI.HtmlControls.HtmlTableRow Tr5;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayTradeShifts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayTradeShifts;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayChangeAvailability;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayChangeAvailability;
		protected System.Web.UI.HtmlControls.HtmlTableRow Tr3;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayRequestTimeOff;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayRequestTimeOff;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayViewOtherEmployess;
		protected System.Web.UI.HtmlControls.HtmlGenericControl MayViewOtherEmployess;
		protected System.Web.UI.HtmlControls.HtmlTableRow Tr4;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAdvancedProperties;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnReporting;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnReportsList;
		protected System.Web.UI.WebControls.HyperLink lnkReportsReportList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestReportsReportList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnReportsDeviceList;
		protected System.Web.UI.WebControls.HyperLink lnkReportsDeviceList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestReportsDeviceList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnSites;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnSiteList;
		protected System.Web.UI.WebControls.HyperLink lnkSites;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestSites;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRealTime;
		protected System.Web.UI.HtmlControls.HtmlImage imgCreateRTMonitors;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnMayCreateRTMonitors;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRTMonitorList;
		protected System.Web.UI.WebControls.HyperLink lnkCreateRTMonitors;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestCreateRTMonitors;
		protected System.Web.UI.HtmlControls.HtmlImage imgCreateRTPersonalProfiles;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnCreatePersonalProfiles;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowPersonalProfiles;
		protected System.Web.UI.HtmlControls.HtmlImage imgCreateGlobalRTProfiles;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnCreateGlobalRTProfiles;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowGlobalProfiles;
		protected System.Web.UI.HtmlControls.HtmlImage imgManagerLocalCardDesigns;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManagerLocalCardDesigns;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowManagerLocalCardDesigns;
		protected System.Web.UI.HtmlControls.HtmlImage imgManagerGlobalCardDesigns;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManagerGlobalCardDesigns;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowManagerGlobalCardDesigns;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spanCardDesignList;
		protected System.Web.UI.WebControls.HyperLink lnkCardDesignList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestCardDesignList;
		protected System.Web.UI.HtmlControls.HtmlImage imgAccessRTChat;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnAccessRTChat;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spanRTChatUserList;
		protected System.Web.UI.WebControls.HyperLink lnkRTChatUserList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestRTChatUserList;
		protected System.Web.UI.HtmlControls.HtmlImage imgManageInteractive;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageRTInteractive;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRTInteractiveDeviceList;
		protected System.Web.UI.WebControls.HyperLink lnkRTInteractiveDeviceList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestRTInteractiveDeviceList;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayControlLoggedInUser6115;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnMayControlLoggedInUser6115;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowMayControlLoggedInUser6115;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRTDeviceList;
		protected System.Web.UI.WebControls.HyperLink lnkRTDeviceList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestRTDeviceList;
		protected System.Web.UI.HtmlControls.HtmlImage imgManageOwnPresence;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnMayManageOwnPresence;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowManageOwnRealTimePresence;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayManageDevicesPresence;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageDevicesPresence;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowManageDeviceRTPresence;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManagePresenceFromListOnly;
		protected System.Web.UI.WebControls.HyperLink lnkListPresenceDevices;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestRTPresenceDeviceList;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowManageRTPresenceListOnly;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRTGlobalProfileList;
		protected System.Web.UI.WebControls.HyperLink lnkGlobalProfileList;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnRestGlobalProfileList;
		protected System.Web.UI.HtmlControls.HtmlImage imgMayManageServerAlarms;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnMayManageServerAlarms;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowServerAlarms2;
		protected System.Web.UI.HtmlControls.HtmlImage imgConfigureServerAlarms;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnConfigureServerAlarms;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowServerAlarms;
		protected System.Web.UI.HtmlControls.HtmlTable tblRealTime;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowRealTime;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowOther1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnOther;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowOther2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnMaxActivity;
		protected System.Web.UI.WebControls.Label lblMaxActivity;
		protected System.Web.UI.HtmlControls.HtmlTableRow rowOther3;
		protected System.Web.UI.HtmlControls.HtmlTable tblProperties;
		/// <summary>
		/// Backing field for lnkRoles. It is kept private so that every assignment goes through the
		/// property setter, which manages the Click subscription.
		/// </summary>
		private System.Web.UI.WebControls.Button _lnkRoles;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Assigning a new button detaches lnkRoles_Click from the previous button before attaching
		/// it to the new one. Reassignment therefore never leaves the handler on two buttons, and
		/// never attaches it twice to the same button.
		/// </summary>
		protected System.Web.UI.WebControls.Button lnkRoles {
			get {return _lnkRoles;}
			set {
				if (_lnkRoles != null)
				{
					_lnkRoles.Click -= new System.EventHandler(lnkRoles_Click);
				}
				_lnkRoles = value;
				if (_lnkRoles != null)
				{
					_lnkRoles.Click += new System.EventHandler(lnkRoles_Click);
				}
			}
		}

		/// <summary>
		/// Typed view of Context.Profile as the default profile type. The cast throws if the
		/// configured profile has a different type.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile {
			get {return (System.Web.Profile.DefaultProfile) Context.Profile;}
		}

		/// <summary>
		/// Typed view of Context.ApplicationInstance as the generated global application class.
		/// </summary>
		protected ASP.global_asax ApplicationInstance {
			get {return (ASP.global_asax) Context.ApplicationInstance;}
		}

		protected System.Web.UI.HtmlControls.HtmlImage imgManageEntWideDevices;
		protected System.Web.UI.HtmlControls.HtmlGenericControl spnManageEntWideDevices;

		/// <summary>
		/// Event wiring is done by hand here, so Page_Init and Page_Load run through these
		/// subscriptions rather than through automatic event name matching.
		/// </summary>
		public securityfree_myroleallowed()
		{
			this.Init += new System.EventHandler(Page_Init);
			this.Load += new System.EventHandler(Page_Load);
		}

		#region " Web Form Designer Generated Code "

		//This call is required by the Web Form Designer.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent() {

		}
		#endregion

		/// <summary>
		/// Sets the page UI culture and the formatting culture from the session language before
		/// Load runs. The long date strings and the resource lookups later in the request then use
		/// that language.
		/// </summary>
		private void Page_Init(object sender, EventArgs e)
		{
			//CODEGEN: This method call is required by the Web Form Designer
			//Do not modify it using the code editor.
			InitializeComponent();
			UICulture = Utility.getSessionLangCode();
			Culture = Utility.getSessionLangCode();
			if (!IsPostBack)
			{
				// The no-cache setup runs only on the first request, not on postbacks.
				Utility.SetNoCacheForPage();
			}
		}

		/// <summary>
		/// All the role data binding happens inside the non-postback branch. A postback, such as
		/// the lnkRoles click, keeps its earlier output through view state and does not reload the
		/// role.
		/// </summary>
		private void Page_Load(object sender, EventArgs e)
		{
			// *****************************************************************
			// guard on postback to preserve view state & save load time
			if (!IsPostBack)
			{
				// If the query string has keys but no "Culture" key, the indexer returns null and
				// .Length throws. The empty catch swallows that, so the culture stays as Page_Init
				// set it.
				if (Request.QueryString.HasKeys())
				{
					try
					{
						if (Request.QueryString["Culture"].Length > 0)
						{
							string strCulture = Request.QueryString["Culture"];
							SetThreadCulture(strCulture);
						}
					}
					catch
					{
					}
				}
				// Runs before the role is loaded, so the visibility of the roles button does not
				// depend on whether the role loads.
				SetSecurityRolesVisibility();
				// The role ID must be present in the query string. GetRoleID has no try/catch, so
				// a missing "ID" key raises out of Page_Load.
				m_RoleID = GetRoleID();
				// The role is built from the configured connection string and the parsed ID.
				// SetRolePropertiesToUI reads all its values from m_Role.PropertyBag.
				m_Role = new jaltaRen.Security.Business.Role(SiteConfig.getConnectionString(),m_RoleID);
				// Binding comes before SetUpFormLanguage. The tooltips that SetUpFormLanguage sets
				// then replace the empty tooltips that SetLinkForNotRestricted leaves on the list
				// links.
				SetRolePropertiesToUI();
				SetUpFormLanguage();

				// For a business-reporter and/or call-accounting-only license, the real-time,
				// contact-center and 6120/6125 rows are hidden. The soft-phone cell content is
				// replaced by a non-breaking space.
				if (LicenseManager.IsBusinessReporterAndOrCallAccountingOnly)
				{
					spnAccessACDInspector.Visible = false;
					rowCAOnly2.Visible = false;
					rowRealTime.Visible = false;
					row61201.Visible = false;
					row61202.Visible = false;
					row61203.Visible = false;
					cellSoftPhone.InnerHtml = "&nbsp;";
				}
				// Runs after the license hides above. It sets cellSoftPhone.Visible again from the
				// Elderix CC license, so the cell's final visibility comes from that check even
				// when its content was blanked just above.
				ToggleWidgets();
			}
			// These hides sit outside the IsPostBack guard and run on every request. The "other"
			// rows and the view-other-employees entry stay hidden even though
			// SetRolePropertiesToUI sets the image for that entry.
			rowOther1.Visible = false;
			rowOther2.Visible = false;
			rowOther3.Visible = false;
			imgMayViewOtherEmployess.Visible=false;
			MayViewOtherEmployess.Visible =false;
			// ShouldSetCulture comes from the base form. When it returns true, the captions are
			// rewritten in the current culture. On a postback this is the only place in this page
			// where they are set again.
			if(ShouldSetCulture()) {
				SetUpFormLanguage();
			}
		}

		/// <summary>
		/// Hides the feature cells that need product licenses. The bitwise | on bools evaluates
		/// every property and gives true if any one is true. For example, with only the MCC
		/// license, superAuditor and forecast stay visible, while cellSoftPhone, smdrInspector,
		/// acdInspector and wallBoarder are hidden.
		/// </summary>
		private void ToggleWidgets()
		{
			var li = LicenseManager;
			cellSoftPhone.Visible = li.IsLicensedForElderixCC;
			superAuditor.Visible = li.IsLicensedForElderixCC|li.IsLicensedForSIPCC|li.IsLicensedForMCC;
			forecast.Visible = li.IsLicensedForElderixCC|li.IsLicensedForMCC;
			smdrInspector.Visible = li.IsLicensedForElderixCC;
			acdInspector.Visible = li.IsLicensedForElderixCC;
			wallBoarder.Visible = li.IsLicensedForElderixCC;

			//WCC Tenanting Roles Updates
			HideNonTenantingControlsIfTenanting();
		}
        
		/// <summary>
		/// Under site-based security, the life-cycle and CDR report entries are hidden, along with
		/// the four employee-portal rows (Tr1, Tr5, Tr3, Tr4). Without site-based security, nothing
		/// here changes, and the earlier visibility stays.
		/// </summary>
		private void HideNonTenantingControlsIfTenanting()
		{
			if (jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.UseSiteBasedSecurity)
			{
				//Hide Control for "May access Life Cycle Reports"
				spnAccessLifeCycleReports.Visible = false;
				imgAccessLifeCycleReports.Visible = false;

				//Hide Control for "May access CDR Reports"
				spnAccessCDRReports.Visible = false;
				imgAccessCDRReports.Visible = false;

				//Hide Control for "Employee Portal, schedule, timeoff etc."
				Tr1.Visible = false;
				Tr5.Visible = false;
				Tr3.Visible = false;
				Tr4.Visible = false;
			}
		}
		
        /// <summary>
        /// Turns a hyperlink into a client-side call to OpenListWindow with the numeric list type
        /// and the list key. For a list type with value n, the link becomes
        /// "javascript:OpenListWindow(n,'&lt;key guid&gt;');". The link text is the list's Name, so
        /// callers load the list first.
        /// </summary>
        private void SetListLink(
            jaltaRen.Security.ListType eListType,
            jaltaRen.Security.Business.BaseList MyList,
            System.Web.UI.WebControls.HyperLink MyLink)
		{
            MyLink.NavigateUrl = String.Concat("javascript:OpenListWindow(", ((int)eListType).ToString(), ",'", MyList.Key.ToString(), "');");
			MyLink.Text = MyList.Name;
		}

		private void SetRoleNameToUI()
		{
		}

		/// <summary>
		/// Copies the role's property bag onto the page. Each boolean permission is passed to
		/// SecurityHelper.SetImageSrcForBool along with its image. Then come the text labels, then
		/// one block per restrictable list, then the YourSite Explorer captions.
		/// </summary>
		private void SetRolePropertiesToUI()
		{
			jaltaRen.Security.Business.RoleProperties MyRoleProp = m_Role.PropertyBag;
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessACDInspector, imgAccessACDInspector);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageForecasting, imgForecasting);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageServerAlarms,imgMayManageServerAlarms);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ConfigureServerAlarms,imgConfigureServerAlarms);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessRealTimeChat, imgAccessRTChat);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessReporting, imgAccessReporting);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessSMDRInspector, imgAccessSMDRInspector);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessSuperAuditor, imgAccessSuperAuditor);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessWebSite, imgAccessWebSite);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.CreatePersonalRealTimeProfiles, imgCreateRTPersonalProfiles);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.CreateRealTimeMonitors, imgCreateRTMonitors);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageContacts, imgAccessContacts);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageEnterpriseConfiguration, imgManageEntConfig);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageRealTimeInteractive, imgManageInteractive);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageSecurity, imgManageSecurity);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageWallBoards, imgWallBoarder);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageYourSiteConfiguration, imgYourSiteConfig);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MarkRealTimeProfilesGlobal, imgCreateGlobalRTProfiles);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.Access6120CCS, imgAccess6120CCS);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.Access6125RTA, imgAccess6125RTA);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.Manage6120CCS, imgManage6120CCS);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.Manage6125RTA, imgManage6125RTA);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.Manage6110Logins, imgMayManage6110Logins);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessCCC, imgAccessCCC);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageLoogedInUserInRealTimeInteractive, imgMayControlLoggedInUser6115);

			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageGlobalCardDesigner, imgManagerGlobalCardDesigns);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.ManageLocalCardDesigner, imgManagerLocalCardDesigns);

			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayAccessLifeCycleReports, imgAccessLifeCycleReports);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayAccessCDRReports, imgAccessCDRReports);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayChangePresenceOfOtherAgents, imgMayManageDevicesPresence);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayChangePresenceOfOwnAgent, imgManageOwnPresence);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayRequestTimeOff, imgMayRequestTimeOff);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayRequestChangesToAvailability, imgMayChangeAvailability);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayTradeShifts, imgMayTradeShifts);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayViewOtherEmployessInSchedule, imgMayViewOtherEmployess);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessEmployeePortal, imgAccessEmployeePortal);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayPickAndReplyContacts, imgMayPickAndReplyContacts);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayTransferContacts, imgMayTransferContacts);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayJunkContacts, imgMayJunkContacts);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MaySeeSuggestions, imgMaySeeSuggestions);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayEditContacts, imgMayEditContacts);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayDeleteContacts, imgMayDeleteContacts);
			SecurityHelper.SetImageSrcForBool(MyRoleProp.MayImportContacts, imgMayImportContacts);
			
			// MaxActivity is cast to int before formatting, so the label shows the underlying
			// numeric value, not an enum name.
			lblMaxActivity.Text = ((int)MyRoleProp.MaxActivity).ToString();
			lblRoleName.Text = MyRoleProp.Name;
			lblRoleDescription.Text = MyRoleProp.Description;
			// ToLongDateString formats with the current culture, which Page_Init set from the
			// session language.
			lblRoleCreated.Text = MyRoleProp.Created.ToLongDateString();
			lblRoleLastModified.Text = MyRoleProp.LastModified.ToLongDateString();
			// Each list block follows one pattern. A key equal to Guid.Empty leaves the link
			// disabled with the resource 653 text and puts the resource _653 text in the span. Any
			// other key loads the list and shows its name in both the link and the span.
			if(MyRoleProp.List_CardDesignList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkCardDesignList);
				SetSpanForNotRestricted(spnRestCardDesignList);
			}
			else
			{
				// Load is called before SetListLink and SetListSpan, because both read the list's
				// Name.
				MyRoleProp.List_CardDesignList.Load();
                SetListLink( jaltaRen.Security.ListType.CardDesignList, MyRoleProp.List_CardDesignList, lnkCardDesignList);
				SetListSpan(MyRoleProp.List_CardDesignList.Name,spnRestCardDesignList);
			}
			if(MyRoleProp.List_RealTimeChatUserList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkRTChatUserList);
				SetSpanForNotRestricted(spnRestRTChatUserList);
			}
			else
			{
				MyRoleProp.List_RealTimeChatUserList.Load();
                // The real-time chat list opens as a UserList. The device-based lists below
                // (real-time, interactive, presence, report and silent monitor devices) all use
                // DeviceList as the type argument.
                SetListLink( jaltaRen.Security.ListType.UserList, MyRoleProp.List_RealTimeChatUserList, lnkRTChatUserList);
				SetListSpan(MyRoleProp.List_RealTimeChatUserList.Name,spnRestRTChatUserList);
			}
			if(MyRoleProp.List_RealTimeDeviceList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkRTDeviceList);
				SetSpanForNotRestricted(spnRestRTDeviceList);
			}
			else
			{
				MyRoleProp.List_RealTimeDeviceList.Load();
				SetListLink( jaltaRen.Security.ListType.DeviceList, MyRoleProp.List_RealTimeDeviceList, lnkRTDeviceList);
				SetListSpan(MyRoleProp.List_RealTimeDeviceList.Name,spnRestRTDeviceList);
			}
			if(MyRoleProp.List_RealTimeGlobalProfileList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkGlobalProfileList);
				SetSpanForNotRestricted(spnRestGlobalProfileList);
			}
			else
			{
				MyRoleProp.List_RealTimeGlobalProfileList.Load();
                SetListLink(jaltaRen.Security.ListType.RealTimeGlobalProfileList, MyRoleProp.List_RealTimeGlobalProfileList, lnkGlobalProfileList);
				SetListSpan(MyRoleProp.List_RealTimeGlobalProfileList.Name,spnRestGlobalProfileList);
			}
			if(MyRoleProp.List_RealTimeInteractiveDeviceList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkRTInteractiveDeviceList);
				SetSpanForNotRestricted(spnRestRTInteractiveDeviceList);
			}
			else
			{
				MyRoleProp.List_RealTimeInteractiveDeviceList.Load();
				SetListLink( jaltaRen.Security.ListType.DeviceList, MyRoleProp.List_RealTimeInteractiveDeviceList, lnkRTInteractiveDeviceList);
				SetListSpan(MyRoleProp.List_RealTimeInteractiveDeviceList.Name,spnRestRTInteractiveDeviceList);
			}
			if(MyRoleProp.AgentGroupPresenceDevices.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkListPresenceDevices);
				SetSpanForNotRestricted(spnRestRTPresenceDeviceList);
			}
			else
			{
				MyRoleProp.AgentGroupPresenceDevices.Load();
				SetListLink( jaltaRen.Security.ListType.DeviceList, MyRoleProp.AgentGroupPresenceDevices, lnkListPresenceDevices);
				SetListSpan(MyRoleProp.AgentGroupPresenceDevices.Name,spnRestRTPresenceDeviceList);
			}
			if(MyRoleProp.List_RealTimeMonitorList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkCreateRTMonitors);
				SetSpanForNotRestricted(spnRestCreateRTMonitors);
			}
			else
			{
				MyRoleProp.List_RealTimeMonitorList.Load();
                SetListLink( jaltaRen.Security.ListType.RealTimeMonitorList, MyRoleProp.List_RealTimeMonitorList, lnkCreateRTMonitors);
				SetListSpan(MyRoleProp.List_RealTimeMonitorList.Name,spnRestCreateRTMonitors);
			}
			if(MyRoleProp.List_ReportDeviceList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkReportsDeviceList);
				SetSpanForNotRestricted(spnRestReportsDeviceList);
			}
			else
			{
				MyRoleProp.List_ReportDeviceList.Load();
				SetListLink( jaltaRen.Security.ListType.DeviceList, MyRoleProp.List_ReportDeviceList, lnkReportsDeviceList);
				SetListSpan(MyRoleProp.List_ReportDeviceList.Name,spnRestReportsDeviceList);
			}
			if(MyRoleProp.SilentMonitorDevices.Key.Equals(System.Guid.Empty))
			{

				SetLinkForNotRestricted(lnkSilentMonitorDeviceList);
				SetSpanForNotRestricted(spnRestSilentMonitorDeviceList);
			}
			else
			{
				MyRoleProp.SilentMonitorDevices.Load();
				SetListLink( jaltaRen.Security.ListType.DeviceList, MyRoleProp.SilentMonitorDevices, lnkSilentMonitorDeviceList);
				SetListSpan(MyRoleProp.SilentMonitorDevices.Name,spnRestSilentMonitorDeviceList);
			}
			if(MyRoleProp.List_ReportList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkReportsReportList);
				SetSpanForNotRestricted(spnRestReportsReportList);
			}
			else
			{
				MyRoleProp.List_ReportList.Load();
                SetListLink( jaltaRen.Security.ListType.ReportList, MyRoleProp.List_ReportList, lnkReportsReportList);
				SetListSpan(MyRoleProp.List_ReportList.Name,spnRestReportsReportList);
			}
			if(MyRoleProp.List_YourSiteSiteList.Key.Equals(System.Guid.Empty))
			{
				SetLinkForNotRestricted(lnkSites);
				SetSpanForNotRestricted(spnRestSites);
			}
			else
			{
				MyRoleProp.List_YourSiteSiteList.Load();
                SetListLink( jaltaRen.Security.ListType.SiteList, MyRoleProp.List_YourSiteSiteList, lnkSites);
				SetListSpan(MyRoleProp.List_YourSiteSiteList.Name,spnRestSites);
			}
			// bNoneShowing is set to true right here, so the else branch always runs. Every
			// restricted-list span is hidden with display:none, and every list link stays visible.
			// The list name a reader sees therefore comes from the link text, not from the span.
			bool bNoneShowing = true;
			
			if(bNoneShowing == false)
			{
				spnRestReportsReportList.Style["display"] = "inline";
				spnRestReportsDeviceList.Style["display"] = "inline";
				spnRestSites.Style["display"] = "inline";
				spnRestCreateRTMonitors.Style["display"] = "inline";
				spnRestRTDeviceList.Style["display"] = "inline";
				spnRestRTChatUserList.Style["display"] = "inline";
				spnRestRTInteractiveDeviceList.Style["display"] = "inline";
				spnRestGlobalProfileList.Style["display"] = "inline";
				spnRestCardDesignList.Style["display"] = "inline";
				spnRestRTPresenceDeviceList.Style["display"] = "inline";
				spnRestSilentMonitorDeviceList.Style["display"] = "inline";
			}
			else
			{
				spnRestReportsReportList.Style["display"] = "none";
				spnRestReportsDeviceList.Style["display"] = "none";
				spnRestSites.Style["display"] = "none";
				spnRestCreateRTMonitors.Style["display"] = "none";
				spnRestRTDeviceList.Style["display"] = "none";
				spnRestRTChatUserList.Style["display"] = "none";
				spnRestRTInteractiveDeviceList.Style["display"] = "none";
				spnRestGlobalProfileList.Style["display"] = "none";
				spnRestCardDesignList.Style["display"] = "none";
				spnRestRTPresenceDeviceList.Style["display"] = "none";
				spnRestSilentMonitorDeviceList.Style["display"] = "none";
			}

			// A disabled link from SetLinkForNotRestricted still counts as visible here, so it
			// renders as plain text.
			lnkReportsReportList.Visible = bNoneShowing;
			lnkReportsDeviceList.Visible = bNoneShowing;
			lnkSites.Visible= bNoneShowing;
			lnkCreateRTMonitors.Visible = bNoneShowing;
			lnkRTDeviceList.Visible = bNoneShowing;
			lnkRTChatUserList.Visible = bNoneShowing;
			lnkRTInteractiveDeviceList.Visible = bNoneShowing;
			lnkGlobalProfileList.Visible = bNoneShowing;
			lnkCardDesignList.Visible = bNoneShowing;
			lnkListPresenceDevices.Visible = bNoneShowing;
			lnkSilentMonitorDeviceList.Visible = bNoneShowing;

			// The soft-phone permission image is set only outside the
			// business-reporter/call-accounting-only license. Under that license, Page_Load later
			// replaces the cell content anyway.
			if(!LicenseManager.IsBusinessReporterAndOrCallAccountingOnly)
			{
				SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessSoftPhone, imgAccessSoftPhone);
			}
			SecurityHelper.SetImageSrcForBool(MyRoleProp.AccessManagementConsole, imgAccessManagementConsole);
			spnYSE.InnerHtml = Resources.ZENVAFENWebstrings.YourSiteExplorer;
			// The first argument picks the wording family: 0 gives the device-level strings and 1
			// the enterprise-level strings. Only the enterprise configuration caption uses 1. Each
			// permission number is cast to SecurityPermission before the lookup.
			yseSecurity.DeviceConfigCaption = getResourceByAccessType(0,Resources.ZENVAFENWebstrings.YSEDeviceConfig,(jaltaRen.Lookup.SecurityPermission)MyRoleProp.DeviceConfigPermission);
			yseSecurity.EnterpriseConfigCaption = getResourceByAccessType(1,Resources.ZENVAFENWebstrings.YSEEnterpriseConfig,(jaltaRen.Lookup.SecurityPermission)MyRoleProp.EnterpriseConfigPermission);
			yseSecurity.VWMDeviceConfigCaption = getResourceByAccessType(0,Resources.ZENVAFENWebstrings.VWMDeviceConfigCaption,(jaltaRen.Lookup.SecurityPermission)MyRoleProp.VWMDeviceConfigPermission);
			yseSecurity.VWMCallflowPortDeviceConfigCaption = getResourceByAccessType(0,Resources.ZENVAFENWebstrings.VWMCallflowPortDeviceConfigCaption,(jaltaRen.Lookup.SecurityPermission)MyRoleProp.VWMCallflowPortDeviceConfigPermission);
			yseSecurity.VWMPromptConfigCaption = getResourceByAccessType(0,Resources.ZENVAFENWebstrings.VWMPromptDeviceConfigCaption,(jaltaRen.Lookup.SecurityPermission)MyRoleProp.VWMPromptDeviceConfigPermission);
			 MyRoleProp=null;
			
			// The server alarm rows are hidden after their images are set. Because this runs only
			// on the first request, they stay hidden on postbacks through view state.
			rowServerAlarms.Visible=false;
			rowServerAlarms2.Visible=false;
		}


		/// <summary>
		/// Builds an HTML fragment: the prefix underlined, followed by one list item with the
		/// localized rights text. A type of 0 selects device strings, and any other value selects
		/// enterprise strings. For example, (0, "Devices", Read) gives
		/// "&lt;u&gt;Devices&lt;/u&gt;&lt;li&gt;" plus the device read-access text plus
		/// "&lt;/li&gt;". The prefix is inserted without HTML encoding.
		/// </summary>
		private string getResourceByAccessType(int type,string prefix, jaltaRen.Lookup.SecurityPermission permission)
		{
			string bucket;
			string rights = null;
			string heading = "<u>" + prefix + "</u><li>";

			// If the permission matches none of the four values checked, rights stays null. C#
			// concatenation treats null as empty, so the result ends in "<li></li>" with no text.
			if (permission == jaltaRen.Lookup.SecurityPermission.None)              
			{
				if (type == 0) {
					rights = Resources.ZENVAFENWebstrings.YSESecurityDeviceNoAccess;
				} else {
					rights = Resources.ZENVAFENWebstrings.YSESecurityEnterpriseNoAccess;
				}
			}
			else if (permission == jaltaRen.Lookup.SecurityPermission.Read)
			{
				if (type == 0) {
					rights = Resources.ZENVAFENWebstrings.YSESecurityDeviceReadAccess;
				} else {
					rights = Resources.ZENVAFENWebstrings.YSESecurityEnterpriseReadAccess;
				}						
			}
			else if (permission == jaltaRen.Lookup.SecurityPermission.ReadWrite)
			{
				if (type == 0) {
					rights = Resources.ZENVAFENWebstrings.YSESecurityDeviceReadWriteAccess;
				} else {
					rights = Resources.ZENVAFENWebstrings.YSESecurityEnterpriseReadWriteAccess;
				}
			}
			else if (permission == jaltaRen.Lookup.SecurityPermission.FullControl)
			{
				if (type == 0) {
					rights = Resources.ZENVAFENWebstrings.YSESecurityDeviceFullControl;
				} else {
					rights = Resources.ZENVAFENWebstrings.YSESecurityEnterpriseFullControl;
				}
			}

			rights = rights + "</li>";

			bucket = heading + rights;

			return bucket;
		}

		/// <summary>
		/// Used when a role has no list key. The link gets the resource 653 text from
		/// ResourceHelper and is disabled, so it cannot open a list window. The tooltip cleared
		/// here is later replaced by SetUpFormLanguage for every list link except
		/// lnkSilentMonitorDeviceList.
		/// </summary>
		private void SetLinkForNotRestricted(System.Web.UI.WebControls.HyperLink MyLink)
		{
			MyLink.ToolTip = "";
			MyLink.Text = ResourceHelper.getResString(653);
			MyLink.Enabled = false;
		}

		/// <summary>
		/// Role loaded in Page_Load from m_RoleID. It is only assigned on the first request, so
		/// code that runs on a postback cannot rely on it.
		/// </summary>
		private jaltaRen.Security.Business.Role m_Role;

		/// <summary>
		/// When "ID" is an empty string, the guid keeps its default value and goes to the Role
		/// constructor unchanged. Otherwise, Utility.GetGuidFromString does the parsing.
		/// </summary>
		private System.Guid GetRoleID()
		{
			System.Guid MyGuid = new System.Guid();
			if(Request.QueryString["ID"].Length > 0)
			{
				string sGuid = Request.QueryString["ID"];
				MyGuid = Utility.GetGuidFromString(sGuid);
			}
			return MyGuid;
		}


		#region CanManageSecurity

		/// <summary>
		/// Shows or hides the roles button from the "CanManageSecurity" query value.
		/// Convert.ToBoolean accepts only "true"/"false" (case-insensitive, ignoring surrounding
		/// whitespace). Any other text throws FormatException, and a missing key throws on .Length.
		/// Both are swallowed, which leaves the button's visibility as the markup defines it.
		/// </summary>
		private void SetSecurityRolesVisibility()
		{
			try
			{
				if(Request.QueryString["CanManageSecurity"].Length > 0)
				{
					string sCanManageSecurity = Request.QueryString["CanManageSecurity"];
					lnkRoles.Visible = System.Convert.ToBoolean(sCanManageSecurity);
				}
			}
			catch
			{
			}

		
		}

		#endregion CanManageSecurity


		#region " Form languages "

		/// <summary>
		/// Writes every localized caption, tooltip and the page title from the resource class. It
		/// is public and safe to call more than once, because it only assigns text. Page_Load calls
		/// it after binding, and again whenever ShouldSetCulture returns true. The InnerText
		/// assignments are HTML-encoded when rendered, while the InnerHtml assignments are emitted
		/// as markup.
		/// </summary>
		public void SetUpFormLanguage()
		{
			spnMayManageServerAlarms.InnerHtml = Resources.ZENVAFENWebstrings._2290;
			spnConfigureServerAlarms.InnerHtml = Resources.ZENVAFENWebstrings._2291;
			spnManageForecasting.InnerHtml = Resources.ZENVAFENWebstrings._2289;
			spnMayControlLoggedInUser6115.InnerText = Resources.ZENVAFENWebstrings._2258;
			spnRoleProps.InnerText =  Resources.ZENVAFENWebstrings._1823;
			spn6120_6125.InnerText = Resources.ZENVAFENWebstrings._1789;
			spnCCC.InnerHtml = Resources.ZENVAFENWebstrings._2259;
			SpnIgnite.InnerHtml = Resources.ZENVAFENWebstrings.IgniteClient;
			spnAccessCCC.InnerHtml = Resources.ZENVAFENWebstrings._2260;
			spnAccess6120CCS.InnerText = Resources.ZENVAFENWebstrings._1790;
			spnAccess6125RTA.InnerText = Resources.ZENVAFENWebstrings._1792;
			spnManage6120CCS.InnerText = Resources.ZENVAFENWebstrings._1791;
			spnManage6125RTA.InnerText = Resources.ZENVAFENWebstrings._1793;
			spnMayManage6110Logins.InnerText = Resources.ZENVAFENWebstrings._1836;
			Page.Title = Resources.ZENVAFENWebstrings._710;
			lnkReportsReportList.ToolTip = Resources.ZENVAFENWebstrings._711;
			lnkReportsDeviceList.ToolTip = Resources.ZENVAFENWebstrings._711;
			lnkSites.ToolTip = Resources.ZENVAFENWebstrings._711;
			lnkCreateRTMonitors.ToolTip = Resources.ZENVAFENWebstrings._711;
			lnkRTDeviceList.ToolTip = Resources.ZENVAFENWebstrings._711;
			lnkRTChatUserList.ToolTip = Resources.ZENVAFENWebstrings._711;
			lnkCardDesignList.ToolTip = Resources.ZENVAFENWebstrings._711;
			lnkRTInteractiveDeviceList.ToolTip = Resources.ZENVAFENWebstrings._711;
			lnkGlobalProfileList.ToolTip = Resources.ZENVAFENWebstrings._711;
			spanBasicProperties.InnerHtml = Resources.ZENVAFENWebstrings._714;
			spnAdvancedProperties.InnerHtml = Resources.ZENVAFENWebstrings._715;
			spnWebSite.InnerHtml = Resources.ZENVAFENWebstrings._514;
			// The access-website caption goes through InsertProductNameIntoString from the base
			// form before it is assigned. All the other captions are assigned as they are.
			spnAccessWebSite.InnerHtml = this.InsertProductNameIntoString(Resources.ZENVAFENWebstrings._663);
			spnAccessReporting.InnerHtml = Resources.ZENVAFENWebstrings._664;
			spnManageContacts.InnerHtml = Resources.ZENVAFENWebstrings._675;
			spnManageYourSiteConfig.InnerHtml = Resources.ZENVAFENWebstrings._665;
			spnAccessSuperAuditor.InnerHtml = Resources.ZENVAFENWebstrings._670;
			spnManageEntConfig.InnerHtml = Resources.ZENVAFENWebstrings._666;
			spnManageSecurity.InnerHtml = Resources.ZENVAFENWebstrings._668;
			spnAccessACDInspector.InnerHtml = Resources.ZENVAFENWebstrings._672;
			spnManageWallBoarder.InnerHtml = Resources.ZENVAFENWebstrings._671;
			spnAccessSMDRInspector.InnerHtml = Resources.ZENVAFENWebstrings._673;
			spnReporting.InnerHtml = Resources.ZENVAFENWebstrings._686;
			spnOther.InnerHtml = Resources.ZENVAFENWebstrings._699;
			spnReportsList.InnerHtml = Resources.ZENVAFENWebstrings._716;
			spnReportsDeviceList.InnerHtml = Resources.ZENVAFENWebstrings._717;
			spnSites.InnerHtml = Resources.ZENVAFENWebstrings._689;
			spnSiteList.InnerHtml = Resources.ZENVAFENWebstrings._718;
			spnRealTime.InnerHtml = Resources.ZENVAFENWebstrings._693;
			spnMayCreateRTMonitors.InnerHtml = Resources.ZENVAFENWebstrings._677;
			spnRTMonitorList.InnerHtml = Resources.ZENVAFENWebstrings._719;
			spnCreatePersonalProfiles.InnerHtml = Resources.ZENVAFENWebstrings._678;
			spnCreateGlobalRTProfiles.InnerHtml = Resources.ZENVAFENWebstrings._679;
			spnManagerLocalCardDesigns.InnerHtml = Resources.ZENVAFENWebstrings.LocalCardDesigns;
			spnRTDeviceList.InnerHtml = Resources.ZENVAFENWebstrings._695;
			spnAccessRTChat.InnerHtml = Resources.ZENVAFENWebstrings._680;
			spanRTChatUserList.InnerHtml = Resources.ZENVAFENWebstrings._721;
			spanCardDesignList.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayAccessCardDesignDescription;
			spnManageRTInteractive.InnerHtml = Resources.ZENVAFENWebstrings._681;
			spnRTInteractiveDeviceList.InnerHtml = Resources.ZENVAFENWebstrings._722;
			spnRTGlobalProfileList.InnerHtml = Resources.ZENVAFENWebstrings._698;
			spnMaxActivity.InnerHtml = Resources.ZENVAFENWebstrings._724;
			spnLabelCreated.InnerHtml = Resources.ZENVAFENWebstrings._725;
			spnLabelLastModified.InnerHtml = Resources.ZENVAFENWebstrings._726;
			spnLabelRoleDescription.InnerHtml = Resources.ZENVAFENWebstrings._728;
			spnLabelRoleName.InnerHtml = Resources.ZENVAFENWebstrings._727;
			spnAccessSoftPhone.InnerHtml = Resources.ZENVAFENWebstrings.MayAccessSoftPhone;
			spnAccessManagementConsole.InnerHtml = Resources.ZENVAFENWebstrings.MayAccessManagementConsole;
			spnManagerGlobalCardDesigns.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayManageSharedCardDesigns;
			spnAccessLifeCycleReports.InnerHtml = Resources.ZENVAFENWebstrings.MayAccessLifeCycleReports;
			spnAccessCDRReports.InnerHtml = Resources.ZENVAFENWebstrings.MayAccessCDRReports;
			spnMayManageOwnPresence.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayManageOwnRealTimePresenceStatus;
			spnManageDevicesPresence.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayManageOtherAgentsRealTimePresenceState ;
			// The presence-device link gets its tooltip here, but the silent-monitor device link
			// gets none, so it keeps the empty tooltip set by SetLinkForNotRestricted when no list
			// is assigned.
			lnkListPresenceDevices.ToolTip = Resources.ZENVAFENWebstrings._711;
			spnManagePresenceFromListOnly.InnerHtml = Resources.ZENVAFENWebstrings.SecurityManagePresenceFromListOnly;
			AccessEmployeePortal.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayAccessEmployeePortal;
			MayViewOtherEmployess.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayViewOtherEmployeesOfSchedule;
			MayRequestTimeOff.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayRequestTimeOff;
			MayTradeShifts.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayTradeShifts;
			MayChangeAvailability.InnerHtml = Resources.ZENVAFENWebstrings.Security_MayRequestAvailabliltyChange;
			spnEmployeePortal.InnerHtml =Resources.ZENVAFENWebstrings.Security_EmployeePortal;
			MayPickAndReplyContacts.InnerHtml = Resources.ZENVAFENWebstrings.MayPickAndReplyContacts;
			MayTransferContacts.InnerHtml = Resources.ZENVAFENWebstrings.MayTransferContacts;
			MayJunkContacts.InnerHtml = Resources.ZENVAFENWebstrings.MayJunkContacts;
			MaySeeSuggestions.InnerHtml = Resources.ZENVAFENWebstrings.MaySeeSuggestions;
			MayEditContacts.InnerText = Resources.ZENVAFENWebstrings.MayAddEditContacts;
			MayDeleteContacts.InnerText = Resources.ZENVAFENWebstrings.MayDeleteContacts;
			MayImportContacts.InnerText = Resources.ZENVAFENWebstrings.MayImportContacts;
			labSilentMonitor.InnerText = Resources.ZENVAFENWebstrings.SilentMonitor;
			spnSilentMonitorDeviceList.InnerText = Resources.ZENVAFENWebstrings.SilentMonitorDevices;
			lnkRoles.Text = Resources.ZENVAFENWebstrings._655;
			SetRoleNameToUI();
		}

		/// <summary>
		/// Uses InnerText, so a list name containing markup characters is HTML-encoded when
		/// rendered and not interpreted.
		/// </summary>
		private void SetListSpan(string sName, System.Web.UI.HtmlControls.HtmlGenericControl MySpan)
		{
			MySpan.InnerText = sName;
		}

		/// <summary>
		/// Fills a list span with the resource _653 text as raw HTML. The matching link text comes
		/// from ResourceHelper.getResString(653), a separate lookup.
		/// </summary>
		private void SetSpanForNotRestricted(System.Web.UI.HtmlControls.HtmlGenericControl MySpan)
		{
			MySpan.InnerHtml = Resources.ZENVAFENWebstrings._653;
		}

		#endregion

		#region " Button Events "
		/// <summary>
		/// Navigates to the roles list page. Passing true ends the current response right after the
		/// redirect header, so nothing after this call in the request runs.
		/// </summary>
		protected void lnkRoles_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("/ZENVAFENWeb/webforms/security/securityfree_roles.aspx", true);
		}

		#endregion " Button Events "
		
	}
}
