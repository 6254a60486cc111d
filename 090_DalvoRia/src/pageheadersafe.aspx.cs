/*
 * Renders a shared page header as a user control. The hosting page sets write-only properties, and
 * during Load the control applies some of them to its child controls. On the first request it
 * loads tooltips for the home, login-again and logout links from resources, and it can hide the
 * header block. On every request, postbacks included, it shows either the navigation menu table or
 * the alternate no-menu table. Each request creates a new control instance and resets the backing
 * fields, so MenuIsDisabled must be set on every request before Load runs.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace DalvoRia
{
	public class PageheaderSafe : System.Web.UI.UserControl
	{

        protected virtual AjaxControlToolkit.ToolkitScriptManager ScriptManager1 { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlImage MainImage { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnCompanyName { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl divHeader { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlTable tblNoMenu { get; set; }

        protected virtual System.Web.UI.WebControls.HyperLink lnkHome { get; set; }

        protected virtual System.Web.UI.WebControls.HyperLink lnkLoginAgain { get; set; }

        protected virtual System.Web.UI.WebControls.HyperLink lnkLogout { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlTableCell cellMenu { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlTableRow rowNavigationMenu { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlTable tblPFMenu { get; set; }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl spnBR { get; set; }

        protected System.Web.Profile.DefaultProfile Profile
        {
            // An explicit cast throws InvalidCastException if the context's profile is not a
            // DefaultProfile.
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
        }

        private jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation licMgr;
        private const string RIGHT_HAND_TEXT = "RightHandText";
        private string _PageTitleResourceKey;
        private string _SectionTitleResourceKey;
        /// <summary>
        /// With these defaults the menu is shown and the header stays visible until the host sets
        /// MenuIsDisabled or HideHeader.
        /// </summary>
        private bool _MenuIsDisabled = false;
        private bool _SectionPageHeadingDisabled = false;
        private bool _HideHeader = false;
        private string _OverrideMessageKey = string.Empty;
        private string _OverrideMessageColor = "Red";
        private string _RightHandHeadingText;
        private bool _ShowSubMenus = true;
        private const string SHOW_SUB_MENUS = "ShowSubMenus";
        private const string ITEM_CSSCLASSOVER = "ASPMenuTopMenuItemOver";
        private const string ITEM_CSSCLASS = "ASPMenuTopMenuItem";
        private const string DEFAULTGROUPCSSCLASS = "ASPMenuMenuGroup";
        private const string DEFAULTITEMCSSCLASS = "ASPMenuMenuItem";
        private const string DEFAULTITEMCSSCLASSOVER = "ASPMenuMenuItemOver";

        public PageheaderSafe()
        {
            // The handlers are subscribed in the constructor so that they run in this control's
            // Init and Load phases.
            this.Init += new System.EventHandler(Page_Init);
            this.Load += new System.EventHandler(Page_Load);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, System.EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
		}

        public string RightHandHeadingText
        {
            set
            {

                _RightHandHeadingText = value;
                // The value is also saved in ViewState under the RightHandText key, so it survives
                // postbacks. The field holds it only for the current request.
                this.ViewState[RIGHT_HAND_TEXT] = _RightHandHeadingText;
            }
        }

		public string OverrideMessageColor
		{
			set { _OverrideMessageColor = value; }
		}

		public string OverrideMessageKey
		{
			set { _OverrideMessageKey = value; }
		}

		public string SectionImagePath
		{
			set {}
		}

		public string PageTitleResourceKey
		{
			set { _PageTitleResourceKey = value; }
		}

		public string SectionTitleResourceKey
		{
			set { _SectionTitleResourceKey = value; }
		}

		public bool SectionPageHeadingDisabled
		{
			set { _SectionPageHeadingDisabled = value; }
		}

		public bool MenuIsDisabled
		{
			set { _MenuIsDisabled = value; }
		}

        public bool HideHeader
        {
            set { _HideHeader = value; }
        }

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Tooltips and header hiding are applied only on the first request. On a postback,
            // nothing in this method reassigns them.
            if (!IsPostBack)
			{
				SetUpFormLanguage();

                // HideHeader must be set before this control's Load runs, or the header stays
                // visible.
                if (_HideHeader)
                {
                    divHeader.Style["display"] = "none";
                }
            }

			// If the client has disabled the menu, we should not display it and show alternates.
            tblPFMenu.Visible = !(_MenuIsDisabled);
            // This keeps the two tables mutually exclusive. When MenuIsDisabled is true, tblPFMenu
            // is hidden and tblNoMenu is shown. When it is false (the default), the reverse
            // happens.
            tblNoMenu.Visible = !(tblPFMenu.Visible);
		}

		/// <summary>
		/// Page_Load calls this only on the first request. Because it is public, other callers can
		/// also invoke it, but lnkLoginAgain, lnkLogout and lnkHome must already be assigned.
		/// </summary>
		public void SetUpFormLanguage()
		{
			lnkLoginAgain.ToolTip = Resources.ZENVAFENWebstrings._16;
			lnkLogout.ToolTip = Resources.ZENVAFENWebstrings._17;
			lnkHome.ToolTip = Resources.ZENVAFENWebstrings._257;
		}
	}
}
