/*
 * Holds the employee page's lifecycle and save hooks. LoadState sets up or reuses the page state,
 * binds employee properties to controls and sets control visibility from licenses; it also reads
 * the employee's voice agents to set up the voice split button. Activate signals mWaitHandle.
 * App_BeforeSave adjusts the employee before saving and sets mSafeSaveForAssociatedDevice, which
 * App_SaveCompleted checks before it calls the base handler. OnDataSourceChanged reacts to single
 * property edits and keeps related fields in step, such as username from email, SIP address from
 * line URI, and password bookkeeping.
 */
#region Using Statements
using System;
using Csla;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Common;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using YourSiteExplorer.Utils;
using Form = System.Windows.Forms.Form;
#endregion Using Statements

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public partial class EmployeePage : DataPageBase, IPersistPageStateInfo
    {

        #region Overrides (discretionary virtuals)
        /// <summary>
        /// Binds and configures the whole page inside a try block, so the loading indicator is
        /// hidden and binding is resumed even if a step throws. The read-only lockdown at the end
        /// runs only after a successful load.
        /// </summary>
        public override void LoadState()
        {
            // Stays true for the whole load and is cleared only in the finally block.
            BindingSuspended = true;
            IPageStateInfo pageStateInformation = null;
            // When the data source is not new, the && stops before TryGetPageStateInfo runs, so
            // PageStateInfo becomes null. When it is new, stored state is reused if present.
            // Otherwise a new EmployeePageStateInfo is created and registered under the container
            // ID, so the next load of the same new item finds it.
            if ( DataSourceContainer.IsNew == true && App.TryGetPageStateInfo( DataSourceContainer.ID, out pageStateInformation ) == false )
            {
                pageStateInformation = new EmployeePageStateInfo();
                App.AddPageStateInfo( DataSourceContainer.ID, pageStateInformation );
            }
            this.PageStateInfo = pageStateInformation;

            // All four scheduling tab flags start as partially loaded on every load.
            this.mCcsWorkHoursTabPartiallyLoaded = this.mCcsAvailabilityTabPartiallyLoaded = this.mCcsTimeOffTabPartiallyLoaded = this.mCcsSkillsTabPartiallyLoaded = true;

            // Matched by HideLoadingProgress in the finally block below.
            App.ShowLoadingProgress(this, new ShowLoadingProgressEventArgs());
            try
            {
                // Runs before the license option controls are bound to their employee properties.
                RefreshLicenses();

                this.AddBoundControl(new BindingInfo(mLicenseOptions.TelephonyEndpointLicense, Employee.Properties.TelephonyEndPoint));
                this.AddBoundControl(new BindingInfo(mLicenseOptions.SupervisorLicense, Employee.Properties.SupervisorLicense));
                this.AddBoundControl(new BindingInfo(mLicenseOptions.WorkforceSchedulingLicense, Employee.Properties.IsScheduled));
                this.AddBoundControl(new BindingInfo(mLicenseOptions.MultimediaLicense, Employee.Properties.HasLicenseForMCC));
                this.AddBoundControl(new BindingInfo(mLicenseOptions.VoiceLicense, Employee.Properties.HasLicenseForVoice));
                this.AddBoundControl(new BindingInfo(mLicenseOptions.ScreenPopLicense, Employee.Properties.HasLicenseForScreenPop));
                this.AddBoundControl(new BindingInfo(firstNameTextBox, Employee.Properties.FirstName));
                this.AddBoundControl(new BindingInfo(lastNameTextBox, Employee.Properties.LastName));
                this.AddBoundControl(new BindingInfo(emailTextBox, Employee.Properties.EmailAddress));
                this.AddBoundControl(new BindingInfo(txtUsername, Employee.Properties.Username));
                this.AddBoundControl(new BindingInfo(txtPassword, Employee.Properties.Password.Name, false));
                this.SetupReportingField();
                // The lookup delegate turns a bound site ID into a display name from the cached
                // site list. The same pattern follows for supervisor, workload and security role.
                this.ucSite.DisplayMemberFunc = ( id ) => LookupManagerEx.GetLookupValueList<SiteCollection>().FindNameByID( id );
                this.AddBoundControl(new BindingInfo(ucSite, Employee.Properties.SiteRefId.Name));
                this.AddBoundControl(new BindingInfo(mIsSupervisorCheckBox, Employee.Properties.IsSupervisor));
                this.ucSupervisor.DisplayMemberFunc = (id) => LookupManagerEx.GetLookupValueList<EmployeeCollection>().FindNameByID(id);
                this.AddBoundControl(new BindingInfo(ucSupervisor, Employee.Properties.SupervisorID.Name));
                this.AddBoundControl(new BindingInfo(mUseEmployeeEmailForDistrubtionCheckBox, Employee.Properties.UseEmployeeEmailForReportDistribution));
                this.AddBoundControl(new BindingInfo(mPrintLocallyCheckBox, Employee.Properties.PrintLocally));
                this.AddBoundControl(new BindingInfo(txtNetworkPrinter, Employee.Properties.PreferredPrinter));
                this.mWorkLoadPicker.DisplayMemberFunc = ( id ) => LookupManagerEx.GetLookupValueList<WorkLoadCollection>().FindNameByID( id );
                this.AddBoundControl(new BindingInfo(this.mWorkLoadPicker, Employee.Properties.WorkLoadID.Name));
                this.ucSecurityRoles.DisplayMemberFunc = ( id ) => LookupManagerEx.GetLookupValueList<SecurityRoleCollection>().FindNameByID( id );
                this.AddBoundControl(new BindingInfo(this.ucSecurityRoles, Employee.Properties.SecurityRoleRefId.Name));
                // First and last name are also bound on the main area, so two text boxes show the
                // same property. Hired date is likewise bound twice, at hiredDateDateTimePicker
                // and dtDateHired.
                this.AddBoundControl(new BindingInfo(tbFirstNameDetailsTab, Employee.Properties.FirstName));
                this.AddBoundControl(new BindingInfo(txtMiddleName, Employee.Properties.MiddleName));
                this.AddBoundControl(new BindingInfo(tbLastNameDetailsTab, Employee.Properties.LastName));
                this.AddBoundControl(new BindingInfo(txtSuffix, Employee.Properties.Suffix));
                this.AddBoundControl(new BindingInfo(txtNickname, Employee.Properties.NickName));
                this.AddBoundControl(new BindingInfo(reportingTextBox, Employee.Properties.Reporting.Name));
                this.AddBoundControl(new BindingInfo(hiredDateDateTimePicker, Employee.Properties.HiredDate));
                this.AddBoundControl(new BindingInfo(mHomePhoneTextBox, Employee.Properties.Phone));
                this.AddBoundControl(new BindingInfo(txtStreetAddress, Employee.Properties.StreetAddress));
                this.AddBoundControl(new BindingInfo(txtZipPostal, Employee.Properties.ZipPostal));
                this.AddBoundControl(new BindingInfo(txtPager, Employee.Properties.Pager));
                this.AddBoundControl(new BindingInfo(txtStateProvince, Employee.Properties.StateProvince));
                this.AddBoundControl(new BindingInfo(txtCity, Employee.Properties.City));
                this.AddBoundControl(new BindingInfo(dtBirthDate, Employee.Properties.BirthDate));
                this.AddBoundControl(new BindingInfo(dtDateHired, Employee.Properties.HiredDate));
                this.AddBoundControl(new BindingInfo(txtBusinessPhone, Employee.Properties.BusinessPhone));
                this.AddBoundControl(new BindingInfo(txtECName, Employee.Properties.ECName));
                this.AddBoundControl(new BindingInfo(txtECRelationship, Employee.Properties.ECRelationship));
                this.AddBoundControl(new BindingInfo(txtECPhone, Employee.Properties.ECPhone));
                // The chained assignment sets the label's and text box's Visible to
                // IsSipLicensed() and passes that same value into BindingInfo. The SIP address
                // binding below does the same, and also makes its box read-only, passing true.
                this.AddBoundControl(new BindingInfo(txtLineURI, Employee.Properties.LineURI.Name, false, mLineUriLabel.Visible = txtLineURI.Visible = IsSipLicensed(), mLineUriLabel));
                this.AddBoundControl(new BindingInfo(txtSipAddress, Employee.Properties.SIPAddress.Name, false, lblSipAddress.Visible = txtSipAddress.Visible = IsSipLicensed(), txtSipAddress.ReadOnly = true, lblSipAddress));
                this.AddBoundControl(new BindingInfo(mMaySeeAllQueuesCheckBox, Employee.Properties.IsMaySeeAllQueuesEnabled.Name));

                // DisplayMember and ValueMember show each entry's Value while the bound Language
                // property stores its Key.
                mLanguageComboBox.DataSource = new BindingSource(Language.LanguageStrings, null);
                mLanguageComboBox.DisplayMember = "Value";
                mLanguageComboBox.ValueMember = "Key";
                this.AddBoundControl(new BindingInfo(mLanguageComboBox, Employee.Properties.Language.Name, true));
                this.AddBoundControl(new BindingInfo(checkBoxForceChangePasswordWhenPasswordIsReset, Employee.Properties.ForceChangePasswordWhenPasswordIsReset.Name, false, false));
                
                #region Background Workers
                // Any running agent worker is asked to cancel first. Member loading then starts
                // again only when exactly one employee is on the page, never for a
                // multi-selection.
                if ( mAgentBackgroundWorker.IsBusy)
                    mAgentBackgroundWorker.CancelAsync();
                if (this.DataSourceContainer.DataSource.Count == 1)
                    StartMemberLoadingThread();
                #endregion Background Workers

                BrowseEntityUtil.BindCountrySelector( this, mSelectCountryControl, lblCountry, Employee.Properties.Country, true );
                
                //if active section is CCS show the wfs tab
                if(App.ActiveSection.ID == App.CCSSectionIdentifier)
                {
                    tabControlMain.SelectedTab = tabWFS;
                }

                // Selects real-time agents on voice node types for this employee; agents outside
                // those filters are not used here.
                AgentCollection agentCol = new AgentCollection()
                    .Where( Agent.Properties.EmployeeRefId, DataSource.ID)
                    .Where( Agent.Properties.IsRealTime, true) //non realtime agents are never displayed in the wfs
                    .Where(Agent.Properties.MediaServerType, MediaServerCollection.VoiceNodeTypes, CriteriaOperator.In, CombinationOperator.And);//only include voice nodes

                    
                // Loads only for a single employee, or when every selected employee has at least
                // one voice-node agent. Otherwise the collection is not loaded and the Count check
                // below decides the button state.
                if (DataSourceContainer.DataSource.Count == 1 || DataSourceContainer.DataSource.OfType<Employee>().All(e => e.AssignedAgents.Any(a => MediaServerCollection.VoiceNodeTypes.Contains(a.MediaServerType))))
                    agentCol.Load();
                // With no matching agent the voice server is cleared and the button node is
                // Unspecified. Otherwise the first agent's media server and node type are used.
                if (agentCol.Count == 0)
                {
                    mSelectedVoiceMediaServer = null;
                    customSplitButtonVoiceGeneric.Node = NodeTypes.Unspecified;
                }
                else
                {
                    mSelectedVoiceMediaServer = MediaServerBase.GetByID(agentCol.First().MediaServerRefId);
                    customSplitButtonVoiceGeneric.Node = agentCol.First().MediaServerType;
                }
                
                // The voice split button is set so it can neither create nor associate items.
                customSplitButtonVoiceGeneric.AllowOnlyOneItem = false;
                customSplitButtonVoiceGeneric.AllowCreation = false;
                customSplitButtonVoiceGeneric.AllowAssociation = false;
                
                SetWorkforceScheduling();
                SetVisibleControlsBasedOffSupportedLanguages();
                SetVisibleControlsBasedOffSupervisorLicense();
                
                // BindingSuspended is set again after association status is applied, and stays set
                // until the finally block clears it.
                this.SetAssociationStatus(DataSource.AssociationStatus);
                BindingSuspended = true;
                InitializeSiteSelectionControl();
                // The workload label and picker appear only with a multimedia (MCC) license.
                this.mWorkLoadLabel.Visible = mWorkLoadPicker.Visible = App.LicenseInfo.IsLicensedForMCC;
                // to get panel to appear and display columns and radio buttons
                mLicenseOptions.AutoSize = false;
                // Each media split button is visible only with its license. The account code
                // button needs either the Elderix or the SIP contact center license.
                customSplitButtonVoiceGeneric.Visible = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForVoice;
                customSplitButtonEmail.Visible = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForEmail;
                customSplitButtonFax.Visible = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForOpenMedia;
                customSplitButtonChat.Visible = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForChat;
                customSplitButtonSMS.Visible = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForSMS;
                customSplitButtonExtension.Visible = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForElderixCC;
                customSplitButtonAccountcode.Visible = YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForElderixCC || YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForSIPCC;

                // Runs after the visibility settings above.
                LoadSplitButtonControlState();

                // The base load runs last, after every binding on this page is registered.
                base.LoadState();
            }
            finally
            {
                BindingSuspended = false;
                App.HideLoadingProgress(this, new HideLoadingProgressEventArgs());
            }

            // When saving is disabled, the scheduling assign/unassign buttons, supervisor controls
            // and media split buttons are switched off, so the page can only be viewed.
            if (!App.SaveButtonEnabled)
            {
                mIsSupervisorCheckBox.Enabled = false;
                ucSupervisor.ShowClearButton = false;
                ucSupervisor.ShowLaunchButton = false;
                assignOvertimeButton.Enabled = false;
                unassignOvertimeButton.Enabled = false;
                assignAllOvertimeButton.Enabled = false;
                unassignAllOvertimeButton.Enabled = false;
                clearSalaryButton.Enabled = false;
                employeeStartDateAsCarryOverDateRadioButton.Enabled = false;
                fixedDateAsCarryOverDateRadioButton.Enabled = false;
                assignTimeOffButton.Enabled = false;
                unassignTimeOffButton.Enabled = false;
                assignAllTimeOffButton.Enabled = false;
                unassignAllTimeOffButton.Enabled = false;
                assignSkillButton.Enabled = false;
                unassignSkillButton.Enabled = false;
                assignAllSkillButton.Enabled = false;
                unassignAllSkillButton.Enabled = false;
                customSplitButtonAccountcode.Enabled = false;
                customSplitButtonChat.Enabled = false;
                customSplitButtonEmail.Enabled = false;
                customSplitButtonExtension.Enabled = false;
                customSplitButtonFax.Enabled = false;
                customSplitButtonSMS.Enabled = false;
                customSplitButtonVoiceGeneric.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the base activation, then sets mWaitHandle.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            mWaitHandle.Set();
        }

        /// <summary>
        /// Order matters: the line URI is trimmed and the save flag set before the base handler
        /// runs. Defaults for a new native-auth employee and the license update follow the base
        /// handler, and both log and rethrow on failure.
        /// </summary>
        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            // Trailing whitespace is removed from the line URI text before it is saved.
            this.txtLineURI.Text = this.txtLineURI.Text.TrimEnd();
            // App_SaveCompleted reaches the base handler only while this flag is true.
            mSafeSaveForAssociatedDevice = true;

            if (this.checkBoxForceChangePasswordWhenPasswordIsReset.Checked)
            {
                //refresh isnew property of diechbox when ForceChangePasswordWhenPasswordIsReset was true ather than new employee created
                this.DataSource.ForceChangePassword = false;
                this.DataSource.ForceChangePassword = true;
            }

            base.App_BeforeSave(sender, e);
            Enterprise ent = LookUpManager.Enterprise;
            // Applies only to a new employee under native authentication. The broken-entity
            // description is cleared, a password change is forced, and the failed login count
            // starts at zero.
            if (DataSource != null && DataSource.IsNew && ent.AuthenticationType == jaltaRen.Common.AuthenticationType.Native)
            {
                try
                {
                    mErrorCosCorMessage = "";
                    e.BeforeSaveResponse.BrokenEntityDescription = mErrorCosCorMessage;
                    this.DataSource.ForceChangePassword = true;
                    this.DataSource.FailedLoginAttemptCount = 0;
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "Error creating associated agent for employee id {0}, name {1}, {2}. {3}", this.DataSource.ID, this.DataSource.FirstName, this.DataSource.LastName, ex);

                    // Rethrown after logging, so the failure reaches the caller of BeforeSave.
                    throw;
                }
            }

            if(DataSource != null)
            {
                try
                {
                    // The lookup uses the uppercased property name. Licenses are updated only when
                    // the supervisor license is among the changed properties.
                    if( this.DataSource.ChangedProperties.Contains(Employee.Properties.SupervisorLicense.Name.ToUpper()) )
                    {
                        DataSource.UpdateLicenses();
                    }
                }
                catch(Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "Error changing the license for employee id {0}, name {1}, {2}. {3}", this.DataSource.ID, this.DataSource.FirstName, this.DataSource.LastName, ex);

                    throw;
                }
            }
        }

        /// <summary>
        /// Forwards the completion to the base handler only once App_BeforeSave has set
        /// mSafeSaveForAssociatedDevice.
        /// </summary>
        protected override void App_SaveCompleted( object sender, SaveCompletedEventArgs e )
        {
            if(mSafeSaveForAssociatedDevice)
                base.App_SaveCompleted( sender, e );
        }

        /// <summary>
        /// The base handler runs first. Each change event then runs at most one branch of the
        /// else-if chain, while the line URI check at the end is a separate if and runs on its own.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs args)
        {
            base.OnDataSourceChanged(sender, args);
            // mLicenseTypeHasChanged records only the latest change: true after an MCC or voice
            // license edit, false after any other property edit.
            if ((args.ChangedPropertyName == Employee.Properties.HasLicenseForMCC.Name) || (args.ChangedPropertyName == Employee.Properties.HasLicenseForVoice.Name))
            {
                mLicenseTypeHasChanged = true;
                this.UpdateAssociatedDevices();
            }
            else
            {
                mLicenseTypeHasChanged = false;
            }

            if (args.ChangedPropertyName == Employee.Properties.IsScheduled.Name)
            {
                this.EnableDisableSchedulingControls(DataSource.IsScheduled);
            }
            else if (args.ChangedPropertyName == Employee.Properties.IsActive.Name)
            {
                this.EnableFormByActiveState(DataSource.IsActive);
            }
            else if (args.ChangedPropertyName == Employee.Properties.Reporting.Name)
            {
                //if the SIP background or connector system is active set the LINE URI property to the Reporting Property
                if (App.LicenseInfo.IsLicensedForSIPCC)
                {
                    //if Any Voice Nodes is SKYPE.
                    if (
                        DataSource.AssignedAgents.Any(
                            a => a.MediaServerType == NodeTypes.SkypeForBusiness) &&
                        !App.UsingSkypeMediaServer()
                    )
                    {
                        // Copied only with a SIP contact center license, at least one Skype for
                        // Business agent, and no Skype media server in use.
                        DataSource.LineURI = DataSource.Reporting;
                    }
                }
                // A reporting change refreshes the header and associated devices, like a name
                // change.
                this.updateHeader();
                this.UpdateAssociatedDevices();
            }
            else if (args.ChangedPropertyName == Employee.Properties.FirstName.Name || args.ChangedPropertyName == Employee.Properties.LastName.Name)
            {
                this.updateHeader();
                this.UpdateAssociatedDevices();
            }
            else if (args.ChangedPropertyName == Employee.Properties.EmailAddress.Name)
            {
                // Username follows email only while it is empty or still equals the last
                // auto-filled email. Example: email a@x fills username a@x, and a later email b@x
                // replaces it because it still equals mPreviousEmailAddress. A username typed by
                // the user is left alone.
                if ((string.IsNullOrEmpty(DataSource.Username) || DataSource.Username == mPreviousEmailAddress) && !string.IsNullOrEmpty(DataSource.EmailAddress))
                {
                    DataSource.Username = DataSource.EmailAddress;
                    mPreviousEmailAddress = DataSource.EmailAddress;
                    // Under LDAP the password is filled with 16 random bytes, Base64-encoded to a
                    // 24-character string.
                    if (LookUpManager.Enterprise.AuthenticationType == jaltaRen.Common.AuthenticationType.LDAP)
                    {
                        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                        {
                            byte[] randomBytes = new byte[16];
                            rng.GetBytes(randomBytes);
                            DataSource.Password = Convert.ToBase64String(randomBytes);
                        }
                    }
                    // The balloon is created only while toolTip is null, so the suggestion shows
                    // just on the first auto-fill, for 3000 ms below the username box.
                    if (toolTip == null)
                    {
                        toolTip = new System.Windows.Forms.ToolTip { IsBalloon = true };
                        toolTip.Show(string.Empty, txtUsername, 0);
                        toolTip.Show(Properties.Resources.SuggestedNameInfo, txtUsername, txtUsername.Width / 10, txtUsername.Height, 3000); //show for 3 seconds
                    }
                }
            }
            else if (args.ChangedPropertyName == Employee.Properties.SupervisorLicense.Name)
            {
                this.SetVisibleControlsBasedOffSupervisorLicense();
            }
            else if (args.ChangedPropertyName == Employee.Properties.Password.Name)
            {
                // A password change resets failed logins to zero, stamps the temporary password
                // time in UTC and sets ForceChangePassword from
                // ForceChangePasswordWhenPasswordIsReset.
                DataSource.FailedLoginAttemptCount = 0;
                DataSource.TemporaryPasswordCreated = DateTime.UtcNow;
                DataSource.ForceChangePassword = DataSource.ForceChangePasswordWhenPasswordIsReset;
            }
            if (args.ChangedPropertyName == Employee.Properties.LineURI.Name)
            {
                // An empty line URI clears the SIP address.
                if (((Employee)args.Item).LineURI.IsNullOrEmpty())
                {
                    DataSource.SIPAddress = string.Empty;
                }
                else
                {
                    // The SIP address is built from the first non-historical offboard voice
                    // server. If there is none, SIPAddress keeps its old value.
                    MediaServerBase offboardVoice = LookUpManager.MediaServerVoiceOnly.Where(ms => !ms.IsHistorical && MediaServerCollection.OffboardVoiceNodeTypes.Contains(ms.MediaServerType)).FirstOrDefault();
                    if (offboardVoice != null)
                    {
                        DataSource.SIPAddress = CreateSipAddress(DataSource.LineURI, offboardVoice.IPAddress);
                    }
                }
            }
        }
        #endregion Overrides (discretionary virtuals)
    }
}
