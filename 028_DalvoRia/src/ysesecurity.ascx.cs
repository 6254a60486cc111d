/*
 * A user control that shows permission levels for enterprise configuration, device configuration
 * and three VWM areas, each as a radio button list whose selected index is the level. On the first
 * load it fills every list with localized level captions. It then sets the visibility of the VWM
 * captions and edit cells from the licence check. The integer properties read and write the
 * selected index, and their setters rebuild the list before selecting, so a value can be assigned
 * before Page_Load has filled the items. Caption setters write markup into the span labels, and
 * ViewOnly switches the editing cells on or off.
 */
using System.Security.Principal;

namespace DalvoRia
{
    public class YSESecurity : System.Web.UI.UserControl
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnEnterpriseConfig;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnDeviceConfig;
        protected System.Web.UI.WebControls.RadioButtonList enterprisePermissions;
        protected System.Web.UI.HtmlControls.HtmlTableCell editEnterpriseSecurity;
        protected System.Web.UI.WebControls.RadioButtonList devicePermissions;
        protected System.Web.UI.HtmlControls.HtmlTableCell editDeviceSecurity;

        protected System.Web.UI.HtmlControls.HtmlGenericControl spnVWMDeviceConfig;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnVWMCallflowDeviceConfig;
        protected System.Web.UI.HtmlControls.HtmlGenericControl spnVWMPromptDeviceConfig;
        protected System.Web.UI.WebControls.RadioButtonList vwmDevicePermission;
        protected System.Web.UI.HtmlControls.HtmlTableCell editVWMDeviceSecurity;
        protected System.Web.UI.WebControls.RadioButtonList vwmCallflowPermission;
        protected System.Web.UI.HtmlControls.HtmlTableCell editVWMCallflowSecurity;
        protected System.Web.UI.WebControls.RadioButtonList vwmPromptPermission;
        protected System.Web.UI.HtmlControls.HtmlTableCell editVWMPromptSecurity;

        public YSESecurity()
        {
            // Page_Load is attached to Load here, so list setup and the licence toggle run when
            // the control loads, guarded by the postback check.
            this.Load += new System.EventHandler(Page_Load);
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Write-only. True hides all five edit cells and the three VWM radio lists, but the
        /// enterprise and device radio lists stay visible. False shows all of them whatever the VWM
        /// licence; ToggleVWM sets the VWM cells from the licence check again.
        /// </summary>
        public bool ViewOnly
        {
            set
            {
                if (value)
                {
                    editDeviceSecurity.Visible = false;
                    editEnterpriseSecurity.Visible = false;
                    vwmPromptPermission.Visible = false;
                    vwmDevicePermission.Visible = false;
                    vwmCallflowPermission.Visible = false;
                    editVWMCallflowSecurity.Visible = false;
                    editVWMDeviceSecurity.Visible = false;
                    editVWMPromptSecurity.Visible = false;
                }
                else
                {
                    editDeviceSecurity.Visible = true;
                    editEnterpriseSecurity.Visible = true;
                    editVWMCallflowSecurity.Visible = true;
                    editVWMDeviceSecurity.Visible = true;
                    editVWMPromptSecurity.Visible = true;
                    vwmPromptPermission.Visible = true;
                    vwmDevicePermission.Visible = true;
                    vwmCallflowPermission.Visible = true;
                }
            }
        }

        public int DeviceConfig
        {
            get
            {
                // An empty list gives 0, the same as No Access, for example before any setup has
                // run. Otherwise SelectedIndex is returned; ASP.NET reports -1 when nothing is
                // selected, and 2 when Read/Write is chosen.
                if (devicePermissions.Items.Count > 0)
                {
                    return devicePermissions.SelectedIndex;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // The list is rebuilt with four items, including Full Control, so 0 to 3 are
                // valid. ASP.NET throws ArgumentOutOfRangeException for values below -1 or at or
                // above the item count.
                SetupRadioList(devicePermissions, true);
                devicePermissions.SelectedIndex = value;
            }
        }

        public int EnterpriseConfig
        {
            get
            {
                if (enterprisePermissions.Items.Count > 0)
                {
                    return enterprisePermissions.SelectedIndex;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                SetupRadioList(enterprisePermissions, true);
                enterprisePermissions.SelectedIndex = value;
            }
        }

        public string DeviceConfigCaption
        {
            set
            {
                // InnerHtml is assigned as is, so markup in the caption renders as HTML rather
                // than appearing as encoded text.
                spnDeviceConfig.InnerHtml = value;
            }
        }

        public string EnterpriseConfigCaption
        {
            set
            {
                spnEnterpriseConfig.InnerHtml = value;
            }
        }

        public int VWMDeviceConfig
        {
            get
            {
                if (vwmDevicePermission.Items.Count > 0)
                {
                    return vwmDevicePermission.SelectedIndex;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // VWM lists are built without Full Control and hold three items, so only 0 to 2
                // are valid here. A value of 3 would be out of range.
                SetupRadioList(vwmDevicePermission, false);
                vwmDevicePermission.SelectedIndex = value;
            }
        }

        public string VWMDeviceConfigCaption
        {
            set
            {
                spnVWMDeviceConfig.InnerHtml = value;
            }
        }

        public string VWMCallflowPortDeviceConfigCaption
        {
            set
            {
                spnVWMCallflowDeviceConfig.InnerHtml = value;
            }
        }

        public int VWMCallflowConfig
        {
            get
            {
                if (vwmCallflowPermission.Items.Count > 0)
                {
                    return vwmCallflowPermission.SelectedIndex;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                SetupRadioList(vwmCallflowPermission, false);
                vwmCallflowPermission.SelectedIndex = value;
            }
        }

        public string VWMPromptConfigCaption
        {
            set
            {
                spnVWMPromptDeviceConfig.InnerHtml = value;
            }
        }

        public int VWMPromptConfig
        {
            get
            {
                if (vwmPromptPermission.Items.Count > 0)
                {
                    return vwmPromptPermission.SelectedIndex;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                SetupRadioList(vwmPromptPermission, false);
                vwmPromptPermission.SelectedIndex = value;
            }
        }

        public void ToggleVWM()
        {
            // Each caption span and edit cell follows the licence result, and the check runs once
            // per control. The VWM radio lists themselves are not changed here, only ViewOnly sets
            // them.
            spnVWMCallflowDeviceConfig.Visible = LicenseHelper.IsLicensedForVWM();
            spnVWMDeviceConfig.Visible = LicenseHelper.IsLicensedForVWM();
            spnVWMPromptDeviceConfig.Visible = LicenseHelper.IsLicensedForVWM();
            editVWMDeviceSecurity.Visible = LicenseHelper.IsLicensedForVWM();
            editVWMCallflowSecurity.Visible = LicenseHelper.IsLicensedForVWM();
            editVWMPromptSecurity.Visible = LicenseHelper.IsLicensedForVWM();
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Setup runs only on the first request, and postbacks do not rebuild the lists here. A
            // property setter that runs earlier has already rebuilt its own list; SetupRadioList
            // keeps that selection when it rebuilds the list again.
            if (!IsPostBack)
            {
                SetUpFormLanguage();
                ToggleVWM();
            }
        }

        #region SetupLanguage
        private void SetUpFormLanguage()
        {
            // Enterprise and device lists get four levels; the three VWM lists get three.
            SetupRadioList(devicePermissions, true);
            SetupRadioList(enterprisePermissions, true);
            SetupRadioList(vwmCallflowPermission, false);
            SetupRadioList(vwmDevicePermission, false);
            SetupRadioList(vwmPromptPermission, false);
        }

        // Init the radioButton list
        private void SetupRadioList(System.Web.UI.WebControls.RadioButtonList list, bool includeFull)
        {
            int index;
            // The selection is saved before Clear, which leaves no items and no selection. It is
            // restored afterwards, so a rebuild keeps the chosen level: index 2 still means
            // Read/Write.
            index = list.SelectedIndex;

            list.Items.Clear();
            // Item order defines the integer level the properties use: 0 No Access, 1 Read, 2
            // Read/Write and, when included, 3 Full Control.
            list.Items.Add(Resources.ZENVAFENWebstrings.SecurityNoAccess);
            list.Items.Add(Resources.ZENVAFENWebstrings.SecurityReadAccess);
            list.Items.Add(Resources.ZENVAFENWebstrings.SecurityReadWriteAccess);
            if (includeFull)
            {
                list.Items.Add(Resources.ZENVAFENWebstrings.SecurityFullControl);
            }

            // On a first build the saved index is -1, so nothing is selected after the rebuild.
            // Each list is always rebuilt with the same includeFull flag, so a saved index stays
            // within the new item count.
            list.SelectedIndex = index;
        }
        #endregion
    }
}
