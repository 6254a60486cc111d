/*
 * Registers the application's configuration categories when the handler is constructed, each with
 * a 1-based position and a flag saying whether it is shown in the tree. Initialize goes through
 * the categories in a fixed order. For each one it works out visibility from cached licence flags
 * and from role checks on the current user's default security role, then passes everything to
 * CreateCategory along with a delegate that builds the category's collection. CreateCategory
 * reuses a category already held in App.Categories or builds a new one. A ref flag shared across
 * all the calls makes the first missing category, and every category after it, get re-added
 * through App.AddNewCategory. The elapsed time, or any exception, is reported through the logger,
 * and the elapsed time also goes to the status bar.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.Commands;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;
using Category = YourSiteExplorer.ObjectModel.Types.Category;
using MediaServerCollection = jaltaRen.Configuration.BusinessObjects.MediaServerCollection;

namespace YourSiteExplorer.ObjectModel.Handlers
{
    /// <summary>
    /// Holds no instance state. The constructor does the whole pass, and every helper is static,
    /// reading global application, authentication and lookup state, so the result depends on who is
    /// logged in when the instance is created.
    /// </summary>
    public class YourSiteDataHandler
    {

        /// <summary>
        /// Creating an instance is what triggers registration; there is no separate load call. A
        /// second instance runs the pass again, but it re-adds nothing unless some category is
        /// missing from App.Categories.
        /// </summary>
        public YourSiteDataHandler()
        {
            Initialize();
        }


        /// <summary>
        /// Order matters here. The order of the calls below fixes each category's position and
        /// decides which categories are re-added once one is missing. Inserting a category in the
        /// middle shifts the position of every category after it by one.
        /// </summary>
        private void Initialize()
        {
            // The loading message goes out before any licence or role lookup runs, so it covers
            // the whole pass, including the role lookups that each visibility check repeats.
            App.ShowStatusMessage(this, Properties.Resources.LoadingComponents);

            // Times only the category pass. The elapsed time is reported at the end of the try
            // block, so it is never reported if an exception escapes from it.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // One try block covers every category. A throwing visibility check or constructor
            // stops all the categories that come after it.
            try
            {
                // Starts false and is shared by reference with every CreateCategory call. The
                // first category not found in App.Categories sets it to true, and from then on
                // every later category is re-added, even ones that already existed. Example: if
                // categories 1 to 4 exist and 5 is missing, 1 to 4 are left alone, while 5 and
                // every category after it are passed to App.AddNewCategory.
                bool fireNew = false;
                // Post-incremented at every call, so the first category gets 1, the second 2, and
                // so on. A hidden category still uses up its number, so positions never shift with
                // licensing or role.
                int position = 1;
                
                //Cache the login details for this user.
                //Anything that we check more than once, shove it in a var.
                bool useSiteBasedSecurity = LookUpManager.Enterprise.UseSiteBasedSecurity;
                // Kept in locals because many visibility expressions below test these values. The
                // role checks such as CanManageEnterprise are not kept this way; each call repeats
                // the identity cast and role lookup.
                LicenseInformation appLicenseInfo = App.LicenseInfo;

                #region enterprise
                // The only category whose delegate returns an existing lookup collection instead
                // of a new, empty one. It is shown when the user can manage enterprise
                // configuration and either site-based security is off or the user's default role
                // is an enterprise admin.
                CreateCategory(ref fireNew, App.EnterpriseCategoryIdentifier, Properties.Resources.Enterprise, Properties.Resources.enterpriseIcon16x16, position++,
                               IsTenantedEnterpriseUser(useSiteBasedSecurity) && CanManageEnterprise(),
                               delegate { return LookUpManager.Enterprises; }, typeof(EnterpriseCollection));//Enterprise Category
                #endregion

                #region media servers
                // Uses the overload without a large image, so LargeImage becomes null and the
                // section identifier is Guid.Empty. Visibility depends only on the enterprise
                // configuration permission.
                CreateCategory(ref fireNew, App.MediaServerCategoryIdentifier, Properties.Resources.MediaServers, Properties.Resources.zenvafenMediaServerSymbolSmallIcon, position++, CanManageEnterprise(), delegate
                                                                                                                                                                                                                          {
                                                                                                                                                                                                                              // CreateCategory never calls this delegate itself;
                                                                                                                                                                                                                              // it only hands it to a new Category. If the
                                                                                                                                                                                                                              // category already exists, the delegate is discarded
                                                                                                                                                                                                                              // and the existing category keeps the source it was
                                                                                                                                                                                                                              // built with.
                                                                                                                                                                                                                              MediaServerCollection col = new MediaServerCollection();
                                                                                                                                                                                                                              return col;
                                                                                                                                                                                                                          }, typeof(MediaServerCollection));//MediaServers

                #endregion

                #region site
                // Same form as media servers: shown only on CanManageEnterprise, with a fresh
                // SiteCollection supplied through the delegate.
                CreateCategory(ref fireNew, App.SiteCategoryIdentifier, Properties.Resources.Site, Properties.Resources.siteSmallIcon, position++, CanManageEnterprise(), delegate
                                                                                                                                                                            {
                                                                                                                                                                                SiteCollection col = new SiteCollection();
                                                                                                                                                                                return col;
                                                                                                                                                                            }, typeof(SiteCollection));//Site Category

                #endregion
                
                #region smtp servers
                // The Type argument names the same collection class that the delegate builds; both
                // are passed into the new Category together.
                CreateCategory(ref fireNew, App.SMTPServerCategoryIdentifier, Properties.Resources.SMTPServer, Properties.Resources.smtpServerSmallIcon, position++, CanManageEnterprise(), delegate
                                                                                                                                                                                              {
                                                                                                                                                                                                  SMTPServerCollection col = new SMTPServerCollection();
                                                                                                                                                                                                  return col;
                                                                                                                                                                                              }, typeof(SMTPServerCollection));
                #endregion

                #region servers
                //Server Category
                CreateCategory(ref fireNew, App.ServerCategoryIdentifier, Properties.Resources.Servers, Properties.Resources.server16x16, position++,
							   IsTenantedEnterpriseUser(useSiteBasedSecurity) && CanManageEnterprise(), delegate { return new ComputerCollection(); }, typeof(ComputerCollection));//Server Category
                #endregion

                #region GatewayMediaServers

                //GatewayMediaServers Category
                CreateCategory(ref fireNew, App.GatewayMediaServerCategoryIdentifier, Properties.Resources.GatewayMediaServer, Properties.Resources.zenvafenMediaServerSymbolSmallIcon, position++, CanManageEnterprise(), delegate
                                                                                                                                                                                                                                                                          {
                                                                                                                                                                                                                                                                              // Reuses the media server small icon, so only the
                                                                                                                                                                                                                                                                              // name, identifier, type and collection tell this
                                                                                                                                                                                                                                                                              // category apart from media servers.
                                                                                                                                                                                                                                                                              GatewayMediaServerCollection gatewayMediaServerCollection = new GatewayMediaServerCollection();
                                                                                                                                                                                                                                                                              return gatewayMediaServerCollection;
                                                                                                                                                                                                                                                                          }, typeof(GatewayMediaServerCollection));//GatewayMediaServers Category
                #endregion

                #region schedule
                //Schedule Category
                CreateCategory(ref fireNew, App.ScheduleCategoryIdentifier, Properties.Resources.Schedules, Properties.Resources.schedule16x16, position++, CanManageEnterprise(), delegate
                                                                                                                                                                                {
                                                                                                                                                                                    // Shown on the enterprise permission alone, without
                                                                                                                                                                                    // the IsTenantedEnterpriseUser test that the server
                                                                                                                                                                                    // and alarm categories on either side also require.
                                                                                                                                                                                    BusinessScheduleCollection col = new BusinessScheduleCollection();
                                                                                                                                                                                    return col;
                                                                                                                                                                                }, typeof(BusinessScheduleCollection));
                #endregion

                #region alarms
                //Alarm Category
                CreateCategory(ref fireNew, App.AlarmConfigCategoryIdentifier, Properties.Resources.Alarms, Properties.Resources.alarmclock16x16, position++,
                               IsTenantedEnterpriseUser(useSiteBasedSecurity) && CanManageEnterprise(), delegate { return new AlarmConfigCollection(); }, typeof(AlarmConfigCollection));//Alarm Config Category
                #endregion

                #region securitylists

                //Security List Category
                CreateCategory(ref fireNew, App.SecurityListCategoryIdentifier, Properties.Resources.SecurityList, Properties.Resources.securitylist16x16, position++,
							   CanManageSecurity() && IsPremiumSupervisor(), delegate { return new SecurityListCollection(); }, typeof(SecurityListCollection));//Security List Category

                //Security Role Category
                CreateCategory(ref fireNew, App.SecurityRoleCategoryIdentifier, Properties.Resources.SecurityRole, Properties.Resources.securityroles16x16, position++,
							   CanManageSecurity() && IsPremiumSupervisor(), delegate { return new SecurityRoleCollection(); }, typeof(SecurityRoleCollection));//Security role Category

                // Always passed true, so every user sees this category whatever their licence or
                // role. The security list and security role categories just above need both the
                // security management permission and a Premium supervisor licence.
                CreateCategory(ref fireNew, App.MyRoleAllowedCategoryIdentifier, Properties.Resources.MyRoleAllowed, Properties.Resources.myroleallowed16x16, position++,
							   true, delegate { return new MyRoleAllowedCollection(); }, typeof(MyRoleAllowedCollection));//MyRoleAllowedCollection
                #endregion

                #region Workforcemanagement
                // All of these must hold: at least one of the three contact centre licences, the
                // workforce management connector licence, site-based security off, and the
                // enterprise permission. Example: SIPCC plus the connector with site-based
                // security on gives false. From the employee category onward most calls use the
                // overload that takes a large image; the playlist category does not, so its
                // LargeImage is null. The employee and employee group categories are always shown.
                CreateCategory(ref fireNew, App.WorkForceManagementCategoryIdentifier, Properties.Resources.WorkForceManagement, Properties.Resources.WFM24x24, position++,
							  ((appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsLicensedForMCC || appLicenseInfo.IsLicensedForSIPCC) && (appLicenseInfo.IsLicensedForWorkforceManagementConnector && !useSiteBasedSecurity) && CanManageEnterprise()),
							   delegate { return new WorkForceManagementCollection(); }, typeof(WorkForceManagementCollection));
                #endregion

                #region wallboard
                //Wallboard Category
                CreateCategory(ref fireNew, App.WallboardConfigurationCategoryIdentifier, Properties.Resources.Wallboarder, Properties.Resources.Wallboard24x24, position++,
							   (appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsLicensedForMCC) && (!appLicenseInfo.IsLicensedForSIPCC && CanManageWallboarder()) && !useSiteBasedSecurity, delegate { return new WallboarderConfigurationCollection(); }, typeof(WallboarderConfigurationCollection));//Wallboard Category
                #endregion

                #region QueueControlPlans

                //QueueControlPlans Category
                CreateCategory(ref fireNew, App.QueueControlPlanCategoryIdentifier, Properties.Resources.QueueControlPlans, Properties.Resources.queueControlPlans16x16, position++,
							   appLicenseInfo.IsLicensedForElderixCC && !appLicenseInfo.IsCallAccountingOnly && CanManageEnterprise(), delegate { return new QueueControlPlanCollection(); }, typeof(QueueControlPlanCollection));//Queue Control Plans Category
				#endregion

                #region ProservePlugins

                //Proserve Plugins Category
                CreateCategory(ref fireNew, App.ProservePluginCategoryIdentifier, Properties.Resources.ProservePlugins, Properties.Resources.queueControlPlans16x16, position++,
							   CanUseProservePlugins(), delegate { return new ProservePluginCollection(); }, typeof(ProservePluginCollection));//Proserve Plugins Category
                #endregion

                #region employee

                //Employee Category
                CreateCategory(ref fireNew, App.EmployeeCategoryIdentifier, Properties.Resources.Employee, Properties.Resources.employeeIcon16x16, position++,
							   true, Properties.Resources.Employee24x24, delegate { return new EmployeeCollection(); }, typeof(EmployeeCollection));//employee Category

                //Employee Group Category
                CreateCategory(ref fireNew, App.EmployeeGroupCategoryIdentifier, Properties.Resources.EmployeeGroups, Properties.Resources.EmployeeGroups16x16, position++,
							   true, Properties.Resources.EmployeeGroups24x24, delegate { return new EmployeeGroupCollection(); }, typeof(EmployeeGroupCollection));//employee group Category

                //Employee Division Category - Only licensed Call Accounting
                CreateCategory(ref fireNew, App.EmployeeDivisionCategoryIdentifier, Properties.Resources.EmployeeDivisions, Properties.Resources.Division16x16, position++,
							    appLicenseInfo.IsLicensedForCallAccounting, Properties.Resources.Division24x24, delegate { return new EmployeeDivisionCollection(); }, typeof(EmployeeDivisionCollection));//employee division Category

                #endregion

                #region queues
                //Agent Category
                CreateCategory(ref fireNew, App.AgentCategoryIdentifier, Properties.Resources.Agents, Properties.Resources.zenvafenAgentSymbolSmallIcon, position++,
                               ((appLicenseInfo.IsLicensedForSIPCC || appLicenseInfo.IsLicensedForElderixCC || App.IsBusinessReporterWithHistoricalMediaServer) && (!appLicenseInfo.IsMccOnly && !appLicenseInfo.IsBusinessReporterAndOrCallAccountingOnly && !appLicenseInfo.IsBusinessReporterWithIvr)),
                               Properties.Resources.zenvafenAgentSymbolImage, delegate { return new AgentCollection(); }, typeof(AgentCollection));//Agent Category

                //AgentGroup Category
                CreateCategory(ref fireNew, App.AgentGroupCategoryIdentifier, Properties.Resources.AgentGroups, Properties.Resources.zenvafenAgentGroupSymbolSmallIcon, position++,
                               ((appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsMccOnly || appLicenseInfo.IsLicensedForSIPCC) && (appLicenseInfo.IsLicensedForVoice || appLicenseInfo.IsLicensedForMCC || App.IsBusinessReporterWithHistoricalMediaServer)),
                               Properties.Resources.zenvafenAgentGroupSymbolImage, delegate { return new AgentGroupCollection(); }, typeof(AgentGroupCollection));//AgentGroup Category

                //Queue Category
                CreateCategory(ref fireNew, App.QueueCategoryIdentifier, Properties.Resources.Queues, Properties.Resources.zenvafenQueueSymbolSmallIcon, position++,
                               ((appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsMccOnly || appLicenseInfo.IsLicensedForSIPCC) && (appLicenseInfo.IsLicensedForVoice || appLicenseInfo.IsLicensedForMCC || appLicenseInfo.IsBusinessReporter||appLicenseInfo.IsBusinessReporterWithIvr)),
                               Properties.Resources.zenvafenQueueSymbolImage, delegate { return new QueueCollection(); }, typeof(QueueCollection));//Queue Category

                //QueueGroup Category
                CreateCategory(ref fireNew, App.QueueGroupCategoryIdentifier, Properties.Resources.QueueGroups, Properties.Resources.zenvafenQueueSymbolSmallIcon, position++,
                               ((appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsMccOnly || appLicenseInfo.IsLicensedForSIPCC) && (appLicenseInfo.IsLicensedForVoice || appLicenseInfo.IsLicensedForMCC || appLicenseInfo.IsBusinessReporter || appLicenseInfo.IsBusinessReporterWithIvr)),
                               Properties.Resources.zenvafenQueueGroupSymbolImage, delegate { return new QueueGroupCollection(); }, typeof(QueueGroupCollection));
                #endregion

                #region playlists

                //Playlist Category
                CreateCategory(ref fireNew, App.PlaylistCategoryIdentifier, Properties.Resources.MusicOnHold, Properties.Resources.MusicOnHoldImage, position++,
                               appLicenseInfo.IsLicensedForSIPCC, delegate { return new PlaylistCollection(); }, typeof(PlaylistCollection));
                #endregion

                #region extensions

                //Extensions Category
                CreateCategory(ref fireNew, App.ExtensionCategoryIdentifier, Properties.Resources.Extensions, Properties.Resources.extensionIcon16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC, Properties.Resources.zenvafenAnswerPointSymbolImage, delegate { return new ExtensionCollection(); }, typeof(ExtensionCollection));//Extensions Category

                //Extension Group Category
                CreateCategory(ref fireNew, App.ExtensionGroupCategoryIdentifier, Properties.Resources.ExtensionGroups, Properties.Resources.extensionIcon16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC, Properties.Resources.zenvafenAnswerPointGroupSymbolImage, delegate { return new ExtensionGroupCollection(); }, typeof(ExtensionGroupCollection));//Extensions Group Category

                //Extension Division Category - Dependent on a few things
                CreateCategory(ref fireNew, App.ExtensionDivisionCategoryIdentifier, Properties.Resources.ExtensionDivisions, Properties.Resources.Division16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC && (appLicenseInfo.IsLicensedForBusinessReporter || appLicenseInfo.IsLicensedForCallAccounting), Properties.Resources.zenvafenAnswerPointGroupSymbolImage, delegate { return new ExtensionDivisionCollection(); }, typeof(ExtensionDivisionCollection));
                #endregion

                #region trunks
                //Trunks Category
                CreateCategory(ref fireNew, App.TrunkCategoryIdentifier, Properties.Resources.Trunks, Properties.Resources.trunkIcon16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC, Properties.Resources.trunkIcon16x16, delegate { return new TrunkCollection(); }, typeof(TrunkCollection));//Trunks Category

                //TrunkGroup Category
                CreateCategory(ref fireNew, App.TrunkGroupCategoryIdentifier, Properties.Resources.TrunkGroups, Properties.Resources.trunkIcon16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC, Properties.Resources.trunkGroupIcon24x24, delegate { return new TrunkGroupCollection(); }, typeof(TrunkGroupCollection));//TrunkGroups Category

                #endregion

                #region dnis/dnisgroups (inbounds)

                //DNIS Category
                CreateCategory(ref fireNew, App.DNISCategoryIdentifier, Properties.Resources.DNIS, Properties.Resources.dnis16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsLicensedForSIPCC, Properties.Resources.dnis24x24, delegate { return new DNISCollection(); }, typeof(DNISCollection));//DNIS Category

                //DNISGroup Category
                CreateCategory(ref fireNew, App.DNISGroupCategoryIdentifier, Properties.Resources.DNISGroups, Properties.Resources.dnis16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsLicensedForSIPCC,
                               Properties.Resources.dnisGroup24x24, delegate { return new DNISGroupCollection(); }, typeof(DNISGroupCollection));//DNISGroup Category
                #endregion

                #region account codes

                //AccountCode Category
                CreateCategory(ref fireNew, App.AccountCodeCategoryIdentifier, Properties.Resources.AccountCodes, Properties.Resources.accountCode16x16, position++,
                               appLicenseInfo.IsLicensedForVoice || appLicenseInfo.IsLicensedForMCC || appLicenseInfo.IsBusinessReporterAndOrCallAccountingOnly, Properties.Resources.accountCode24x24, delegate { return new AccountCodeCollection(); }, typeof(AccountCodeCollection));//AccountCode Category

                //AccountCodeGroup Category
                CreateCategory(ref fireNew, App.AccountCodeGroupCategoryIdentifier, Properties.Resources.AccountCodeGroups, Properties.Resources.accountCodeGroup16x16, position++,
                               appLicenseInfo.IsLicensedForVoice || appLicenseInfo.IsLicensedForMCC || appLicenseInfo.IsBusinessReporterAndOrCallAccountingOnly, Properties.Resources.accountCodeGroup24x24, delegate { return new AccountCodeGroupCollection(); }, typeof(AccountCodeGroupCollection));//AccountCodeGroup Category
                #endregion

                #region AgentStatus/agentreason
                //Agent Status Category
                CreateCategory(ref fireNew, App.MakeBusyReasonCategoryIdentifier, Properties.Resources.MakeBusyReasons, Properties.Resources.makeBusyReason16x16, position++,
                               appLicenseInfo.IsLicensedForVoice || appLicenseInfo.IsLicensedForMCC, Properties.Resources.makeBusyReason24x24, delegate { return new MakeBusyReasonCollection(); }, typeof(MakeBusyReasonCollection));
                #endregion

                #region team

                //Team Category
                CreateCategory(ref fireNew, App.TeamCategoryIdentifier, Properties.Resources.Teams, Properties.Resources.Division16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC && appLicenseInfo.IsLicensedForVoice && !appLicenseInfo.IsBusinessReporterAndOrCallAccountingOnly, Properties.Resources.Teams24x24, delegate { return new TeamCollection(); }, typeof(TeamCollection));//Team Category
                #endregion

                #region DNDReasonCode


                //DNDReasonCode Category
                CreateCategory(ref fireNew, App.DNDReasonCodeCategoryIdentifier, Properties.Resources.DNDReasonCodes, Properties.Resources.forbidden16x16, position++,
                               appLicenseInfo.IsLicensedForVoice || appLicenseInfo.IsLicensedForMCC || appLicenseInfo.IsBusinessReporterAndOrCallAccountingOnly, Properties.Resources.forbidden24x24, delegate { return new DNDReasonCodeCollection(); }, typeof(DNDReasonCodeCollection));//DNDReasonCode Category
                #endregion

                #region Traffic
                //Traffic Category
                CreateCategory(ref fireNew, App.TrafficCategoryIdentifier, Properties.Resources.TrafficTitle, Properties.Resources.forbidden16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC && (appLicenseInfo.IsLicensedForVoice || appLicenseInfo.IsBusinessReporterAndOrCallAccountingOnly), Properties.Resources.forbidden24x24, delegate { return new TrafficCollection(); }, typeof(TrafficCollection));//Traffic Category
                #endregion

                #region AutomaticNumberIdentifier

                //Automatic Number Identifier Category
                CreateCategory(ref fireNew, App.AutomaticNumberIdentifierCategoryIdentifier, Properties.Resources.AutomaticNumberIdentifier, Properties.Resources.port_16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC, Properties.Resources.port_24x14, delegate { return new AutomaticNumberIdentifierCollection(); }, typeof(AutomaticNumberIdentifierCollection));
                #endregion

                #region Telephone Numbers

                //TelephoneNumber Category
                CreateCategory(ref fireNew, App.PhoneNumberCategoryIdentifier, Properties.Resources.PhoneNumbers, Properties.Resources.phoneNumberIcon16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsLicensedForSIPCC || appLicenseInfo.IsLicensedForMCC,
                               Properties.Resources.phoneNumberIcon24x24, delegate { return new PhoneNumberCollection(); }, typeof(PhoneNumberCollection));//TelephoneNumber Category
                #endregion

                #region TelephoneNumberGroup

                //CallAccountingTelephoneNumberGroup Category
                CreateCategory(ref fireNew, App.PhoneNumberGroupCategoryIdentifier, Properties.Resources.PhoneNumberGroups, Properties.Resources.phoneNumberIcon16x16, position++,
                               (appLicenseInfo.IsLicensedForElderixCC || appLicenseInfo.IsLicensedForMCC) && !appLicenseInfo.IsLicensedForSIPCC, Properties.Resources.phoneNumberGroupIcon24x24, delegate { return new PhoneNumberGroupCollection(); }, typeof(PhoneNumberGroupCollection));//CallAccountingTelephoneNumberGroup Category
                #endregion

                #region HuntGroups

                //Hunt Group Category
                CreateCategory(ref fireNew, App.HuntGroupCategoryIdentifier, Properties.Resources.HuntGroups, Properties.Resources.target16x16, position++,
                               appLicenseInfo.IsLicensedForElderixCC && appLicenseInfo.IsLicensedForVoice, Properties.Resources.target32x32, delegate { return new HuntGroupCollection(); }, typeof(HuntGroupCollection));
                #endregion

                // Reached only if every visibility check and CreateCategory call above has
                // returned. On an exception this code does not remove the categories registered
                // before the failure.
                stopWatch.Stop();
                // TotalSeconds is a double, so the logged value carries fractional seconds, for
                // example 1.2345.
                Logger.Log(Level.Info, string.Format("Category pages loaded in {0} seconds", stopWatch.Elapsed.TotalSeconds));
                // Replaces the loading message with the elapsed time. It reads the same Elapsed
                // value as the log entry, because the stopwatch is already stopped.
                App.ShowStatusMessage(this, new ShowStatusEventArgs(false, "Loaded in " + stopWatch.Elapsed.TotalSeconds + " seconds"));
            }
            catch (Exception ex)
            {
                // Catches every exception, so the constructor itself does not throw. The caller
                // still gets an instance, possibly with only some categories registered, and no
                // completion status message is sent.
                Logger.Log(Level.Error, "Error in YourSite Data Handler {0}", ex);
            }
        }

		/// <summary>
		/// Same as !useSiteBasedSecurity || UserIsEnterprise(). With site-based security off, every
		/// user passes and the &amp;&amp; short-circuits before the role lookup. With it on, only a
		/// user whose default role is an enterprise admin passes. Example: true with a non-admin
		/// role gives false, which hides the enterprise, server and alarm categories.
		/// </summary>
		private static bool IsTenantedEnterpriseUser(bool useSiteBasedSecurity)
		{
            return (useSiteBasedSecurity && UserIsEnterprise()) || !useSiteBasedSecurity;
		}

        #region canmanage+useraccess methods
        /// <summary>
        /// Resolves the current identity's default role and compares its RoleType with the
        /// enterprise admin value. Each break in that chain gives false: an identity that is not a
        /// UserIdentity, an empty role Guid, or a null role from the lookup.
        /// </summary>
        private static bool UserIsEnterprise()
        {
            // The as cast gives null both when there is no identity and when the identity is some
            // other type; both cases fall through to the final return false.
            UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;
            if (identity != null)
            {
                if (identity.DefaultSecurityRole!=Guid.Empty) //user must have a default role for this to work
                {
                    // If the indexer returns null for this id, the test below treats the user as
                    // not enterprise.
                    SecurityRole role = LookUpManager.SecurityRoles[identity.DefaultSecurityRole];
                    // RoleType is held as an int, so the enum member is cast to int for the
                    // comparison.
                    if (role != null)
                        return role.RoleType == (int)jaltaRen.Lookup.SecurityRoleType.EnterpriseAdmin;
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Compares only against Premium, so every other supervisor licence type, including None,
        /// gives false.
        /// </summary>
        private static bool IsPremiumSupervisor()
        {
            return (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.Premium);
        }

        /// <summary>
        /// Uses the same identity-to-role chain as UserIsEnterprise and returns the role's
        /// CanManageSecurity flag. Together with IsPremiumSupervisor it decides the security list
        /// and security role categories.
        /// </summary>
        private static bool CanManageSecurity()
        {
            UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;
            if (identity != null)
            {
                if (identity.DefaultSecurityRole != Guid.Empty) //user must have a default role for this to work
                {
                    SecurityRole role = LookUpManager.SecurityRoles[identity.DefaultSecurityRole];
                    if (role != null)
                        return role.CanManageSecurity;
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the role's wallboard permission. Only the wallboard category uses it, and that
        /// category also needs Elderix or MCC, no SIPCC, and site-based security off.
        /// </summary>
        private static bool CanManageWallboarder()
        {
            UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;
            if (identity != null)
            {
                if (identity.DefaultSecurityRole != Guid.Empty) //user must have a default role for this to work
                {
                    SecurityRole role = LookUpManager.SecurityRoles[identity.DefaultSecurityRole];
                    if (role != null)
                        return role.CanManageWallboards;
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Called by each of the first eight categories registered and by the workforce management
        /// and queue control plan categories. Every call repeats the identity cast and role lookup,
        /// and any break in the chain returns false, which hides every category that depends on it.
        /// </summary>
        private static bool CanManageEnterprise()
        {
            UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;
            if (identity != null)
            {
                if (identity.DefaultSecurityRole != Guid.Empty) //user must have a default role for this to work
                {
                    SecurityRole role = LookUpManager.SecurityRoles[identity.DefaultSecurityRole];
                    if (role != null)
                        return role.CanManageEnterpriseConfiguration;
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// The only check that wraps its work in try/catch. It also runs a Csla DataPortal command,
        /// and any exception, including one from that command, gives false.
        /// </summary>
        private static bool CanUseProservePlugins()
        {
            try
            {
                UserIdentity identity = Authentication.Instance.CurrentIdentity as UserIdentity;
                if (identity != null)
                {
                    if (identity.DefaultSecurityRole != Guid.Empty)
                    {
                        SecurityRole role = LookUpManager.SecurityRoles[identity.DefaultSecurityRole];
                        if (role != null)
                        {
                            // The && short-circuits, so when the supervisor licence type is None
                            // the DataPortal command never runs. Otherwise the result is the
                            // IsProServePluginsInstalled value of the command object that Execute
                            // returns.
                            return (App.EmployeeLicenseSupervisorType != EmployeeSupervisorLicenseType.None) && //If we dont have a employee supervisor license, we cannot use plugins
                                   Csla.DataPortal.Execute(new GetIsProServePluginsInstalledCommand()).IsProServePluginsInstalled;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            // Reached when the identity is not a UserIdentity, its default role is Guid.Empty, or
            // the role lookup returns null.
            return false;
        }

        #endregion

        /// <summary>
        /// Forwards with a null large image; the next overload then adds an empty section
        /// identifier.
        /// </summary>
        private static void CreateCategory(ref bool aFireNew, Guid aIdentifier, string aName, Image aImage, int aPosition, bool aShowInTree, Func<IList> aCategorySourceCreator, Type type)
        {
            CreateCategory(ref aFireNew, aIdentifier, aName, aImage, aPosition, aShowInTree, null, aCategorySourceCreator, type);
        }

        /// <summary>
        /// Adds a large image but always forwards Guid.Empty as the section. Initialize never
        /// passes a section, so every category it registers goes to AddCategoryEventArgs with
        /// Guid.Empty.
        /// </summary>
        private static void CreateCategory(ref bool aFireNew, Guid aIdentifier, string aName, Image aImage, int aPosition, bool aShowInTree, Image aLargeImage, Func<IList> aCategorySourceCreator, Type type)
        {
            CreateCategory(ref aFireNew, aIdentifier, aName, aImage, aPosition, aShowInTree, aLargeImage, aCategorySourceCreator, Guid.Empty, type);
        }

        /// <summary>
        /// Looks the category up by identifier first. The name, small image, delegate and type are
        /// used only when building a missing category; an existing category keeps its own values.
        /// Its LargeImage, though, is overwritten each time it is re-added.
        /// </summary>
        private static void CreateCategory(ref bool aFireNew, Guid aIdentifier, string aName, Image aImage, int aPosition, bool aShowInTree, Image aLargeImage, Func<IList> aCategorySourceCreator, Guid aSectionIdentifier, Type type)
        {
            Category category = App.Categories.FindByID(aIdentifier);
            if (category == null)
            {
                // Because aFireNew is passed by ref, setting it here is seen by the caller and
                // carried into every later CreateCategory call in Initialize.
                category = new Category(aName, aIdentifier, aCategorySourceCreator, aImage, type);
                aFireNew = true;
            }
            // Tests the shared flag rather than whether this category was just built, so an
            // existing category is also re-added once an earlier one was missing. When the flag is
            // false nothing is sent, and the existing category's position and visibility stay as
            // they were.
            if (aFireNew)
            {
                // The nested initializer Category = { LargeImage = ... } does not assign a new
                // Category to the args. It sets LargeImage on the object the Category property
                // returns, so the shorter overloads write null there. Position and ShowInTree
                // travel on the event args, and the sender passed is null.
                App.AddNewCategory(null, new AddCategoryEventArgs(category, aSectionIdentifier) { Position = aPosition, ShowInTree = aShowInTree, Category = { LargeImage = aLargeImage } });
            }
        }
    }
}
