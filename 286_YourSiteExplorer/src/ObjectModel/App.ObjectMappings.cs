/*
 * Builds, in one static pass, the table that links each configuration business-object type to an
 * ObjectMapping. Each mapping names the page type or types that show the object, usually with a
 * category identifier and a section identifier. The table is filled in a local Dictionary keyed by
 * Type and is stored on the application instance only in the last statement, so this method never
 * leaves a partly built table in the field. Most entries come in pairs: a single object maps to
 * its own page, and its collection type maps to a split layout page with the same category and
 * section. Each key may appear only once, because Dictionary.Add throws on a repeated key, which
 * would end the method before the table is stored.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.BusinessObjects.SIP;
using YourSiteExplorer.Configuration;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Pages.Queues;
using YourSiteExplorer.Pages.Security;

namespace YourSiteExplorer.ObjectModel
{
    public partial class App
    {
        #region Private methods

        /// <summary>
        /// Local method to initialize object mappings.
        /// </summary>
        private static void initializeObjectMappings()
        {
            // The Application instance is read once here and used only at the end, so the finished
            // table goes to whichever instance was current when the method began. It must not be
            // null by then, or the closing assignment throws NullReferenceException.
            var instance = Application;
            // Keys are compared as exact Type objects, so a direct lookup finds an entry only for
            // a type registered below. A subclass of a registered type has no entry of its own in
            // this table. The order of the Add calls does not affect lookups; it only groups
            // related entries for readers.
            var objectMappingLookup = new Dictionary<Type, ObjectMapping>();

            // Start Page
            objectMappingLookup.Add(typeof(StartPage.WPFControls.StartPageDataSource),
                new ObjectMapping(typeof(Pages.StartPage), StartPageCategoryIdentifier, EnterpriseSectionIdentifier));

            // Security
            objectMappingLookup.Add(typeof(SecurityList),
                new ObjectMapping(typeof(SecurityListPage), SecurityListCategoryIdentifier, EnterpriseSectionIdentifier));
            // As with most collection entries below, the collection type is paired with a split
            // layout page, while the single item type uses its own page. Both entries carry the
            // same category and section identifiers, so a change to one identifier should be made
            // in both.
            objectMappingLookup.Add(typeof(SecurityListCollection),
                new ObjectMapping(typeof(SecurityListCategorySplitLayoutPage),
                    SecurityListCategoryIdentifier, EnterpriseSectionIdentifier));

            // Security Role
            objectMappingLookup.Add(typeof(SecurityRole),
                new ObjectMapping(typeof(SecurityRolePage), SecurityRoleCategoryIdentifier, EnterpriseSectionIdentifier));
            // Same pairing as the security lists: SecurityRoleCollection goes to the split layout
            // page and SecurityRole, above, goes to the item page.
            objectMappingLookup.Add(typeof(SecurityRoleCollection),
                new ObjectMapping(typeof(SecurityRoleCategorySplitLayoutPage),
                    SecurityRoleCategoryIdentifier, EnterpriseSectionIdentifier));

            // My Role Allowed
            objectMappingLookup.Add(typeof(MyRoleAllowedCollection),
                new ObjectMapping(typeof(MyRoleAllowedPage), MyRoleAllowedCategoryIdentifier, EnterpriseSectionIdentifier));
            // Here the collection and the single item map to the same page, MyRoleAllowedPage,
            // instead of a split layout page. Changing only one of the two entries would send the
            // item and its collection to different pages.
            objectMappingLookup.Add(typeof(MyRoleAllowed),
                new ObjectMapping(typeof(MyRoleAllowedPage), MyRoleAllowedCategoryIdentifier, EnterpriseSectionIdentifier));

            // Work Force Management
            objectMappingLookup.Add(typeof(WorkForceManagementCollection),
                new ObjectMapping(typeof(WorkForceManagementPage), WorkForceManagementCategoryIdentifier, EnterpriseSectionIdentifier));
            // The item and the collection again share one page, WorkForceManagementPage, with
            // identical category and section identifiers.
            objectMappingLookup.Add(typeof(WorkForceManagement),
                new ObjectMapping(typeof(WorkForceManagementPage), WorkForceManagementCategoryIdentifier, EnterpriseSectionIdentifier));

            // Wallboarder
            objectMappingLookup.Add(typeof(WallboarderConfigurationCollection),
                new ObjectMapping(typeof(WallboarderConfigurationPage), WallboardConfigurationCategoryIdentifier, EnterpriseSectionIdentifier));

            // Proserve Plugin
            objectMappingLookup.Add(typeof(ProservePlugin),
                new ObjectMapping(typeof(ProservePluginPage), ProservePluginCategoryIdentifier, EnterpriseSectionIdentifier));
            // ProservePlugin and ProservePluginCollection both resolve to ProservePluginPage; no
            // split layout page is registered for this category.
            objectMappingLookup.Add(typeof(ProservePluginCollection),
                new ObjectMapping(typeof(ProservePluginPage), ProservePluginCategoryIdentifier, EnterpriseSectionIdentifier));

            // The single WallboarderConfiguration entry sits apart from its collection entry
            // above, but it uses the same page and WallboardConfigurationCategoryIdentifier, so
            // the pair stays consistent. Its place in the Add sequence has no effect on lookups.
            objectMappingLookup.Add(typeof(WallboarderConfiguration),
                new ObjectMapping(typeof(WallboarderConfigurationPage), WallboardConfigurationCategoryIdentifier, EnterpriseSectionIdentifier));

            // Enterprise
            objectMappingLookup.Add(typeof(Enterprise),
                new ObjectMapping(typeof(EnterprisePage), EnterpriseCategoryIdentifier, EnterpriseSectionIdentifier));

            // Enterprise and EnterpriseCollection both open EnterprisePage under the enterprise
            // category and section, with no split layout page.
            objectMappingLookup.Add(typeof(EnterpriseCollection),
                new ObjectMapping(typeof(EnterprisePage), EnterpriseCategoryIdentifier, EnterpriseSectionIdentifier));

            // Media Syncing
            objectMappingLookup.Add(typeof(jaltaRen.Configuration.BusinessObjects.MediaSync.SyncPreviewCollection),
                                      new ObjectMapping(typeof(Pages.SyncProgressPage), SyncableDeviceCategoryIdentifier, EnterpriseSectionIdentifier));
            // Both the sync preview collection and a single preview open SyncProgressPage under
            // SyncableDeviceCategoryIdentifier. These types are written fully qualified because
            // the MediaSync namespace is not among the using directives.
            objectMappingLookup.Add(typeof(jaltaRen.Configuration.BusinessObjects.MediaSync.SyncPreview),
                                      new ObjectMapping(typeof(Pages.SyncProgressPage), SyncableDeviceCategoryIdentifier, EnterpriseSectionIdentifier));

            // COR
            objectMappingLookup.Add(typeof(COR),
                                      new ObjectMapping(typeof(CORPage), CORCategoryIdentifier, EnterpriseSectionIdentifier));

            // COS
            objectMappingLookup.Add(typeof(COS),
                                      new ObjectMapping(typeof(COSPage), COSCategoryIdentifier, EnterpriseSectionIdentifier));

            // System Options
            objectMappingLookup.Add(typeof(SystemOption),
                                      new ObjectMapping(typeof(SystemOptionPage), SystemOptionIdentifier, EnterpriseSectionIdentifier));

            // SMDR
            objectMappingLookup.Add(typeof(SMDROptions),
                                      new ObjectMapping(typeof(SMDROptionsPage), SMDROptionIdentifier, EnterpriseSectionIdentifier));

            // WarningReason
            objectMappingLookup.Add(typeof(WarningReason),
                                      new ObjectMapping(typeof(WarningReasonPage), WarningReasonCategoryIdentifier, EnterpriseSectionIdentifier));
            // WarningReasonCollection uses the split layout page, while WarningReason above uses
            // its item page; both use WarningReasonCategoryIdentifier.
            objectMappingLookup.Add(typeof(WarningReasonCollection),
                                      new ObjectMapping(typeof(WarningReasonCategorySplitLayoutPage), WarningReasonCategoryIdentifier, EnterpriseSectionIdentifier));

            // ScoringStopTerm
            objectMappingLookup.Add(typeof(ScoringStopTerm),
                                      new ObjectMapping(typeof(ScoringStopTermPage), ScoringStopTermCategoryIdentifier, EnterpriseSectionIdentifier));
            // ScoringStopTerm follows the usual item page and split layout page pairing in the
            // enterprise section.
            objectMappingLookup.Add(typeof(ScoringStopTermCollection),
                                      new ObjectMapping(typeof(ScoringStopTermCategorySplitLayoutPage), ScoringStopTermCategoryIdentifier, EnterpriseSectionIdentifier));

            // MediaServer
            objectMappingLookup.Add(typeof(ICP3300MediaServer),
                                    new ObjectMapping(typeof(ICP3300MediaServerPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // Every media server type in this group shares MediaServerCategoryIdentifier. Each
            // concrete server type still needs its own key, because the dictionary matches exact
            // types only.
            objectMappingLookup.Add(typeof(SIPMediaServer),
                                      new ObjectMapping(typeof(SipMediaServerPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // Callator5000MediaServer has its own page, unlike the messaging servers below that
            // share one.
            objectMappingLookup.Add(typeof(Callator5000MediaServer),
                                      new ObjectMapping(typeof(Callator5000MediaServerPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // EmailMediaServer opens ExchangeMediaServerPage, the page shared with the OpenMedia,
            // SMS and chat server types that follow.
            objectMappingLookup.Add(typeof(EmailMediaServer),
                                      new ObjectMapping(typeof(ExchangeMediaServerPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // OpenMediaMediaServer reuses ExchangeMediaServerPage. A separate entry is still
            // needed, since a lookup with this type would not find the EmailMediaServer key.
            objectMappingLookup.Add(typeof(OpenMediaMediaServer),
                                      new ObjectMapping(typeof(ExchangeMediaServerPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // SmsMediaServer is the third type routed to ExchangeMediaServerPage.
            objectMappingLookup.Add(typeof(SmsMediaServer),
                                      new ObjectMapping(typeof(ExchangeMediaServerPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // ChatMediaServer is the fourth and last type here routed to ExchangeMediaServerPage.
            objectMappingLookup.Add(typeof(ChatMediaServer),
                                      new ObjectMapping(typeof(ExchangeMediaServerPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // SX200MediaServer gets its own page, as the ICP3300, SIP and Callator5000 server
            // types do.
            objectMappingLookup.Add(typeof(SX200MediaServer),
                                      new ObjectMapping(typeof(SX200MediaServerPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // A single MediaServerCollection entry covers the collection for all the server kinds
            // above. It maps to the split layout page in the same category, so every server type
            // and the collection share one category identifier.
            objectMappingLookup.Add(typeof(MediaServerCollection),
                                      new ObjectMapping(typeof(MediaServerCategorySplitLayoutPage), MediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // Business Schedule
            objectMappingLookup.Add(typeof(BusinessSchedule),
                new ObjectMapping(typeof(SchedulePage), ScheduleCategoryIdentifier, EnterpriseSectionIdentifier));

            // BusinessScheduleCollection maps to ScheduleCategorySplitLayoutPage; both schedule
            // entries use ScheduleCategoryIdentifier, not an identifier named for business
            // schedules.
            objectMappingLookup.Add(typeof(BusinessScheduleCollection),
                new ObjectMapping(typeof(ScheduleCategorySplitLayoutPage), ScheduleCategoryIdentifier, EnterpriseSectionIdentifier));

            // Site
            objectMappingLookup.Add(typeof(Sites),
                new ObjectMapping(typeof(SitePage), SiteCategoryIdentifier, EnterpriseSectionIdentifier));

            // The item key is Sites, written in the plural, while the collection key is
            // SiteCollection; both use SiteCategoryIdentifier and the enterprise section.
            objectMappingLookup.Add(typeof(SiteCollection),
                new ObjectMapping(typeof(SiteSplitLayoutPage), SiteCategoryIdentifier, EnterpriseSectionIdentifier));

            // SMTP Server
            objectMappingLookup.Add(typeof(SMTPServer),
                new ObjectMapping(typeof(SMTPServerPage), SMTPServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // SMTPServerCollection goes to SMTPServerSplitLayoutPage, whose name lacks the word
            // Category that most split layout pages here have.
            objectMappingLookup.Add(typeof(SMTPServerCollection),
                new ObjectMapping(typeof(SMTPServerSplitLayoutPage), SMTPServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // Server
            objectMappingLookup.Add(typeof(Computer),
                new ObjectMapping(typeof(ServerPage), ServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // The item key is Computer, while its page and category are named for servers;
            // ComputerCollection pairs with the server split layout page.
            objectMappingLookup.Add(typeof(ComputerCollection),
                new ObjectMapping(typeof(ServerCategorySplitLayoutPage), ServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // Account Code
            objectMappingLookup.Add(typeof(AccountCode),
                                        new ObjectMapping(typeof(AccountCodePage), AccountCodeCategoryIdentifier, DeviceSectionIdentifier));

            // The account code entries are the first here passed DeviceSectionIdentifier, after
            // the run of enterprise-section entries above.
            objectMappingLookup.Add(typeof(AccountCodeCollection),
                                        new ObjectMapping(typeof(AccountCodeCategorySplitLayoutPage), AccountCodeCategoryIdentifier, DeviceSectionIdentifier));

            // AccountCodeGroup
            objectMappingLookup.Add(typeof(AccountCodeGroup),
                                        new ObjectMapping(typeof(AccountCodeGroupPage), AccountCodeGroupCategoryIdentifier, DeviceSectionIdentifier));

            // AccountCodeGroup and its collection follow the item page and split layout page
            // pairing in the device section, under their own category separate from account codes.
            objectMappingLookup.Add(typeof(AccountCodeGroupCollection),
                                        new ObjectMapping(typeof(AccountCodeGroupCategorySplitLayoutPage), AccountCodeGroupCategoryIdentifier, DeviceSectionIdentifier));

            // SmsProvider
            objectMappingLookup.Add(typeof(SmsProvider),
                              new ObjectMapping(typeof(SmsProviderPage), SmsProviderCategoryIdentifier, DeviceSectionIdentifier));

            // Agent
            objectMappingLookup.Add(typeof(Agent),
                                        new ObjectMapping(typeof(AgentPage), AgentCategoryIdentifier, DeviceSectionIdentifier));

            // SmsProvider, above, is registered with only its item page and no collection entry.
            // AgentCollection, by contrast, pairs with a split layout page.
            objectMappingLookup.Add(typeof(AgentCollection),
                                        new ObjectMapping(typeof(AgentCategorySplitLayoutPage), AgentCategoryIdentifier, DeviceSectionIdentifier));

            // Agent Group
            objectMappingLookup.Add(typeof(AgentGroup),
                                        new ObjectMapping(typeof(AgentGroupPage), AgentGroupCategoryIdentifier, DeviceSectionIdentifier));

            // Agent groups follow the same pairing, with AgentGroupCategoryIdentifier in the
            // device section.
            objectMappingLookup.Add(typeof(AgentGroupCollection),
                                        new ObjectMapping(typeof(AgentGroupCategorySplitLayoutPage), AgentGroupCategoryIdentifier, DeviceSectionIdentifier));

            // DND Reason Code
            objectMappingLookup.Add(typeof(DNDReasonCode),
                                        new ObjectMapping(typeof(DNDReasonCodePage), DNDReasonCodeCategoryIdentifier, DeviceSectionIdentifier));

            // The DND reason code collection maps to its split layout page under the same category
            // as single reason codes.
            objectMappingLookup.Add(typeof(DNDReasonCodeCollection),
                                        new ObjectMapping(typeof(DNDReasonCodeCategorySplitLayoutPage), DNDReasonCodeCategoryIdentifier, DeviceSectionIdentifier));

            // Traffic
            objectMappingLookup.Add(typeof(Traffic),
                new ObjectMapping(typeof(TrafficPage), TrafficCategoryIdentifier, DeviceSectionIdentifier));

            // TrafficCollection uses TrafficSplitLayoutPage under the traffic category in the
            // device section.
            objectMappingLookup.Add(typeof(TrafficCollection),
                new ObjectMapping(typeof(TrafficSplitLayoutPage), TrafficCategoryIdentifier, DeviceSectionIdentifier));

            // Automatic Number Identifier
            objectMappingLookup.Add(typeof(AutomaticNumberIdentifier),
                new ObjectMapping(typeof(AutomaticNumberIdentifierPage), AutomaticNumberIdentifierCategoryIdentifier, DeviceSectionIdentifier));

            // The automatic number identifier collection maps to its split layout page with the
            // matching category identifier.
            objectMappingLookup.Add(typeof(AutomaticNumberIdentifierCollection),
                new ObjectMapping(typeof(AutomaticNumberIdentifierSplitLayoutPage), AutomaticNumberIdentifierCategoryIdentifier, DeviceSectionIdentifier));

            // DNIS
            objectMappingLookup.Add(typeof(DNIS),
                new ObjectMapping(new[] { typeof(DNISPage), typeof(PlanInboundDNISPropertyPage) }, DNISCategoryIdentifier, DeviceSectionIdentifier));

            // DNIS, above, is given an array of two page types instead of one, while
            // DNISCollection still maps to a single split layout page.
            objectMappingLookup.Add(typeof(DNISCollection),
                new ObjectMapping(typeof(DNISCategorySplitLayoutPage), DNISCategoryIdentifier, DeviceSectionIdentifier));

            // DNIS Group
            objectMappingLookup.Add(typeof(DNISGroup),
                new ObjectMapping(typeof(DNISGroupPage), DNISGroupCategoryIdentifier, DeviceSectionIdentifier));

            // The DNIS group collection follows the standard pairing under
            // DNISGroupCategoryIdentifier.
            objectMappingLookup.Add(typeof(DNISGroupCollection),
                new ObjectMapping(typeof(DNISGroupCategorySplitLayoutPage), DNISGroupCategoryIdentifier, DeviceSectionIdentifier));

            // Employee
            objectMappingLookup.Add(typeof(Employee),
                new ObjectMapping(typeof(EmployeePage), EmployeeCategoryIdentifier, DeviceSectionIdentifier));

            // The employee collection maps to its split layout page in the device section.
            objectMappingLookup.Add(typeof(EmployeeCollection),
                new ObjectMapping(typeof(EmployeeCategorySplitLayoutPage), EmployeeCategoryIdentifier, DeviceSectionIdentifier));

            // Employee Group
            objectMappingLookup.Add(typeof(EmployeeGroup),
                new ObjectMapping(typeof(EmployeeGroupPage), EmployeeGroupCategoryIdentifier, DeviceSectionIdentifier));

            // Employee groups have a category identifier distinct from employees, with the same
            // page pairing.
            objectMappingLookup.Add(typeof(EmployeeGroupCollection),
                new ObjectMapping(typeof(EmployeeGroupCategorySplitLayoutPage), EmployeeGroupCategoryIdentifier, DeviceSectionIdentifier));

            // Employee Division
            objectMappingLookup.Add(typeof(EmployeeDivision),
                new ObjectMapping(typeof(EmployeeDivisionPage), EmployeeDivisionCategoryIdentifier, DeviceSectionIdentifier));

            // Employee divisions form a third, separate employee category; employees, groups and
            // divisions each have their own category identifier.
            objectMappingLookup.Add(typeof(EmployeeDivisionCollection),
                new ObjectMapping(typeof(EmployeeDivisionCategorySplitLayoutPage), EmployeeDivisionCategoryIdentifier, DeviceSectionIdentifier));

            // Extension
            objectMappingLookup.Add(typeof(Extension),
                new ObjectMapping(typeof(ExtensionPage), ExtensionCategoryIdentifier, DeviceSectionIdentifier));

            // The extension entries mirror the employee set: item, group and division, each with
            // its own category.
            objectMappingLookup.Add(typeof(ExtensionCollection),
                new ObjectMapping(typeof(ExtensionCategorySplitLayoutPage), ExtensionCategoryIdentifier, DeviceSectionIdentifier));

            // Extension Group
            objectMappingLookup.Add(typeof(ExtensionGroup),
                new ObjectMapping(typeof(ExtensionGroupPage), ExtensionGroupCategoryIdentifier, DeviceSectionIdentifier));

            // The extension group collection maps to its split layout page.
            objectMappingLookup.Add(typeof(ExtensionGroupCollection),
                new ObjectMapping(typeof(ExtensionGroupCategorySplitLayoutPage), ExtensionGroupCategoryIdentifier, DeviceSectionIdentifier));

            // Extension Division
            objectMappingLookup.Add(typeof(ExtensionDivision),
                new ObjectMapping(typeof(ExtensionDivisionPage), ExtensionDivisionCategoryIdentifier, DeviceSectionIdentifier));

            // The extension division collection maps to its split layout page under
            // ExtensionDivisionCategoryIdentifier.
            objectMappingLookup.Add(typeof(ExtensionDivisionCollection),
                new ObjectMapping(typeof(ExtensionDivisionCategorySplitLayoutPage), ExtensionDivisionCategoryIdentifier, DeviceSectionIdentifier));

            // Gateway
            objectMappingLookup.Add(typeof(Gateway),
                new ObjectMapping(typeof(GatewayPage), GatewayCategoryIdentifier, EnterpriseSectionIdentifier));

            // Gateway entries use EnterpriseSectionIdentifier even though they sit among
            // device-section entries. The section comes from the constructor argument, not from
            // the entry's position in this list.
            objectMappingLookup.Add(typeof(GatewayCollection),
                new ObjectMapping(typeof(GatewayCategorySplitLayoutPage), GatewayCategoryIdentifier, EnterpriseSectionIdentifier));

            // Make Busy Reason
            objectMappingLookup.Add(typeof(MakeBusyReason),
                                        new ObjectMapping(typeof(MakeBusyReasonPage), MakeBusyReasonCategoryIdentifier, DeviceSectionIdentifier));

            // The make busy reason collection maps to its split layout page in the device section.
            objectMappingLookup.Add(typeof(MakeBusyReasonCollection),
                                        new ObjectMapping(typeof(MakeBusyReasonCategorySplitLayoutPage), MakeBusyReasonCategoryIdentifier, DeviceSectionIdentifier));

            // Team
            objectMappingLookup.Add(typeof(Team),
                new ObjectMapping(typeof(TeamPage), TeamCategoryIdentifier, DeviceSectionIdentifier));

            // TeamCollection pairs with the team split layout page.
            objectMappingLookup.Add(typeof(TeamCollection),
                new ObjectMapping(typeof(TeamCategorySplitLayoutPage), TeamCategoryIdentifier, DeviceSectionIdentifier));

            // Trunk
            objectMappingLookup.Add(typeof(Trunk),
                new ObjectMapping(typeof(TrunkPage), TrunkCategoryIdentifier, DeviceSectionIdentifier));

            // TrunkCollection pairs with the trunk split layout page.
            objectMappingLookup.Add(typeof(TrunkCollection),
                new ObjectMapping(typeof(TrunkCategorySplitLayoutPage), TrunkCategoryIdentifier, DeviceSectionIdentifier));

            // Trunk Group
            objectMappingLookup.Add(typeof(TrunkGroup),
                new ObjectMapping(typeof(TrunkGroupPage), TrunkGroupCategoryIdentifier, DeviceSectionIdentifier));

            // TrunkGroupCollection pairs with its own split layout page under a category separate
            // from trunks.
            objectMappingLookup.Add(typeof(TrunkGroupCollection),
                new ObjectMapping(typeof(TrunkGroupCategorySplitLayoutPage), TrunkGroupCategoryIdentifier, DeviceSectionIdentifier));

            // Queue Base
            objectMappingLookup.Add(typeof(QueueBase),
                new ObjectMapping(typeof(VoiceQueuePage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // Ring Group
            objectMappingLookup.Add(typeof(RingGroup),
                new ObjectMapping(typeof(RingGroupPage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // Voice Queue
            objectMappingLookup.Add(typeof(VoiceQueue),
                new ObjectMapping(typeof(VoiceQueuePage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // Email Queue
            objectMappingLookup.Add(typeof(EmailQueue),
                new ObjectMapping(typeof(EmailQueuePage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // Chat Queue
            objectMappingLookup.Add(typeof(ChatQueue),
                new ObjectMapping(typeof(ChatQueuePage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // OpenMedia Queue
            objectMappingLookup.Add(typeof(OpenMediaQueue),
                new ObjectMapping(typeof(OpenMediaQueuePage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // Sms Queue
            objectMappingLookup.Add(typeof(SMSQueue),
                new ObjectMapping(typeof(SMSQueuePage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // SIP Queue
            objectMappingLookup.Add(typeof(SIPQueue),
                new ObjectMapping(typeof(SIPQueuePage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // Queue Collection
            objectMappingLookup.Add(typeof(QueueCollection),
                new ObjectMapping(typeof(QueueCategorySplitLayoutPage), QueueCategoryIdentifier, DeviceSectionIdentifier));

            // Queue Group
            objectMappingLookup.Add(typeof(QueueGroup),
                new ObjectMapping(typeof(QueueGroupPage), QueueGroupCategoryIdentifier, DeviceSectionIdentifier));

            // All queue item types above, QueueBase included, share QueueCategoryIdentifier and
            // one QueueCollection entry, and QueueBase and VoiceQueue both open VoiceQueuePage.
            // Queue groups, starting here, use a separate category.
            objectMappingLookup.Add(typeof(QueueGroupCollection),
                new ObjectMapping(typeof(QueueGroupCategorySplitLayoutPage), QueueGroupCategoryIdentifier, DeviceSectionIdentifier));

            // Phone Number
            objectMappingLookup.Add(typeof(PhoneNumber),
                new ObjectMapping(typeof(PhoneNumberPage), PhoneNumberCategoryIdentifier, DeviceSectionIdentifier));

            // The phone number collection maps to its split layout page in the device section.
            objectMappingLookup.Add(typeof(PhoneNumberCollection),
                new ObjectMapping(typeof(PhoneNumberCategorySplitLayoutPage), PhoneNumberCategoryIdentifier, DeviceSectionIdentifier));

            // Phone Number Group
            objectMappingLookup.Add(typeof(PhoneNumberGroup),
                new ObjectMapping(typeof(PhoneNumberGroupPage), PhoneNumberGroupCategoryIdentifier, DeviceSectionIdentifier));

            // The phone number group collection follows the usual pairing. DigitPattern, below,
            // uses the constructor that takes only a page type, with no category or section
            // identifier passed.
            objectMappingLookup.Add(typeof(PhoneNumberGroupCollection),
                new ObjectMapping(typeof(PhoneNumberGroupCategorySplitLayoutPage), PhoneNumberGroupCategoryIdentifier, DeviceSectionIdentifier));

            // DigitPattern
            objectMappingLookup.Add(typeof(DigitPattern),
                new ObjectMapping(typeof(DigitPatternPropertiesPage)));

            // Billing Options
            objectMappingLookup.Add(typeof(BillingPeriodOption),
                new ObjectMapping(typeof(BillingOptionsPage), BillingPeriodOptionsCategoryIdentifier, CallAccountingSectionIdentifier));

            // The billing period option entries are the first passed
            // CallAccountingSectionIdentifier; both the item and the collection use
            // BillingPeriodOptionsCategoryIdentifier.
            objectMappingLookup.Add(typeof(BillingPeriodOptionCollection),
                new ObjectMapping(typeof(BillingOptionsCategorySplitLayoutPage), BillingPeriodOptionsCategoryIdentifier, CallAccountingSectionIdentifier));

            // Call Type
            objectMappingLookup.Add(typeof(CallType),
                new ObjectMapping(typeof(CallTypePage), CallTypeCategoryIdentifier, CallAccountingSectionIdentifier));

            // The call type collection maps to its split layout page in the call accounting
            // section.
            objectMappingLookup.Add(typeof(CallTypeCollection),
                new ObjectMapping(typeof(CallTypeCategorySplitLayoutPage), CallTypeCategoryIdentifier, CallAccountingSectionIdentifier));

            // Alarm Configs
            objectMappingLookup.Add(typeof(AlarmConfig),
                                      new ObjectMapping(typeof(AlarmConfigPage), AlarmConfigCategoryIdentifier, EnterpriseSectionIdentifier));

            // Alarm configurations are filed under the enterprise section even though they sit
            // among call accounting entries.
            objectMappingLookup.Add(typeof(AlarmConfigCollection),
                                      new ObjectMapping(typeof(AlarmConfigCategorySplitLayoutPage), AlarmConfigCategoryIdentifier, EnterpriseSectionIdentifier));

            // Carrier Plan
            objectMappingLookup.Add(typeof(CarrierPlan),
                new ObjectMapping(typeof(CarrierPlanPropertiesPage), CarrierPlanCategoryIdentifier, CallAccountingSectionIdentifier));

            // CarrierPlan uses CarrierPlanPropertiesPage for the item and the split layout page
            // for the collection.
            objectMappingLookup.Add(typeof(CarrierPlanCollection),
                new ObjectMapping(typeof(CarrierPlanCategorySplitLayoutPage), CarrierPlanCategoryIdentifier, CallAccountingSectionIdentifier));

            // ChargeBand
            objectMappingLookup.Add(typeof(ChargeBand),
                                        new ObjectMapping(typeof(ChargeBandPage), ChargeBandCategoryIdentifier, CallAccountingSectionIdentifier));

            // The charge band collection maps to its split layout page in the call accounting
            // section.
            objectMappingLookup.Add(typeof(ChargeBandCollection),
                new ObjectMapping(typeof(ChargeBandCategorySplitLayoutPage), ChargeBandCategoryIdentifier, CallAccountingSectionIdentifier));

            // Rate
            objectMappingLookup.Add(typeof(Rate),
                new ObjectMapping(typeof(RatePage), RateCategoryIdentifier, CallAccountingSectionIdentifier));

            // RateCollection pairs with the rate split layout page.
            objectMappingLookup.Add(typeof(RateCollection),
                new ObjectMapping(typeof(RateCategorySplitLayoutPage), RateCategoryIdentifier, CallAccountingSectionIdentifier));

            // Time Slot
            objectMappingLookup.Add(typeof(TimeSlot),
                                        new ObjectMapping(typeof(TimeSlotPage), TimeSlotCategoryIdentifier, CallAccountingSectionIdentifier));

            // The time slot collection maps to its split layout page under
            // TimeSlotCategoryIdentifier.
            objectMappingLookup.Add(typeof(TimeSlotCollection),
                                        new ObjectMapping(typeof(TimeSlotCategorySplitLayoutPage), TimeSlotCategoryIdentifier, CallAccountingSectionIdentifier));

            // Subscriber
            objectMappingLookup.Add(typeof(Subscriber),
                new ObjectMapping(typeof(SubscriberPage), SubscriberCategoryIdentifier, CallAccountingSectionIdentifier));

            // SubscriberCollection pairs with the subscriber split layout page.
            objectMappingLookup.Add(typeof(SubscriberCollection),
                new ObjectMapping(typeof(SubscriberCategorySplitLayoutPage), SubscriberCategoryIdentifier, CallAccountingSectionIdentifier));

            // Subscriber Plan
            objectMappingLookup.Add(typeof(SubscriberPlan),
                new ObjectMapping(typeof(SubscriberPlanPage), SubscriberPlanCategoryIdentifier, CallAccountingSectionIdentifier));

            // Subscriber plans have a category separate from subscribers, with the same page
            // pairing.
            objectMappingLookup.Add(typeof(SubscriberPlanCollection),
                new ObjectMapping(typeof(SubscriberPlanCategorySplitLayoutPage), SubscriberPlanCategoryIdentifier, CallAccountingSectionIdentifier));

            // SubscriberGroup
            objectMappingLookup.Add(typeof(SubscriberGroup),
                                        new ObjectMapping(typeof(SubscriberGroupPage), SubscriberGroupCategoryIdentifier, CallAccountingSectionIdentifier));

            // Subscriber groups form a third subscriber-related category in the call accounting
            // section.
            objectMappingLookup.Add(typeof(SubscriberGroupCollection),
                                        new ObjectMapping(typeof(SubscriberGroupCategorySplitLayoutPage), SubscriberGroupCategoryIdentifier, CallAccountingSectionIdentifier));

            // Holiday
            objectMappingLookup.Add(typeof(Holiday),
                new ObjectMapping(new[] { typeof(HolidayPageBase),
                    typeof(HolidayPageVerticalLayout),
                    typeof(HolidayPageHorizontalLayout) },
                    HolidayCategoryIdentifier, CCSSectionIdentifier));

            // Holiday, above, is given three page types in one array: the types ending in
            // PageBase, PageVerticalLayout and PageHorizontalLayout. The collection still maps to
            // one split layout page under CCSSectionIdentifier.
            objectMappingLookup.Add(typeof(HolidayCollection),
                new ObjectMapping(typeof(HolidayCategorySplitLayoutPage), HolidayCategoryIdentifier, CCSSectionIdentifier));

            // Overtime
            objectMappingLookup.Add(typeof(Overtime),
                new ObjectMapping(new[] { typeof(OvertimePageBase),
                    typeof(OvertimePageVerticalLayout),
                    typeof(OvertimePageHorizontalLayout) },
                    OvertimeCategoryIdentifier, CCSSectionIdentifier));

            // Overtime uses the same three-type array pattern for the item and a single split
            // layout page for the collection.
            objectMappingLookup.Add(typeof(OvertimeCollection),
                new ObjectMapping(typeof(OvertimeCategorySplitLayoutPage), OvertimeCategoryIdentifier, CCSSectionIdentifier));

            // Skill
            objectMappingLookup.Add(typeof(Skill),
                new ObjectMapping(new[] { typeof(SkillPageBase),
                    typeof(SkillPageVerticalLayout),
                    typeof(SkillPageHorizontalLayout) },
                    SkillCategoryIdentifier, CCSSectionIdentifier));

            // Skill repeats the three-type array pattern in the CCS section.
            objectMappingLookup.Add(typeof(SkillCollection),
                new ObjectMapping(typeof(SkillCategorySplitLayoutPage), SkillCategoryIdentifier, CCSSectionIdentifier));

            // Time Off
            objectMappingLookup.Add(typeof(TimeOff),
                new ObjectMapping(new[] { typeof(TimeOffPageBase),
                    typeof(TimeOffPageVerticalLayout),
                    typeof(TimeOffPageHorizontalLayout) },
                    TimeOffCategoryIdentifier, CCSSectionIdentifier));

            // TimeOff is the last of the four CCS categories that register three-page arrays for
            // the item.
            objectMappingLookup.Add(typeof(TimeOffCollection),
                new ObjectMapping(typeof(TimeOffCategorySplitLayoutPage), TimeOffCategoryIdentifier, CCSSectionIdentifier));

            // Callflow
            objectMappingLookup.Add(typeof(Callflow),
                                        new ObjectMapping(typeof(CallflowPage), CallflowCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // The callflow entries are the first passed IntelligentQueueSectionIdentifier.
            objectMappingLookup.Add(typeof(CallflowCollection),
                new ObjectMapping(typeof(CallflowCategorySplitLayoutPage), CallflowCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // Hunt Group
            objectMappingLookup.Add(typeof(HuntGroup),
                new ObjectMapping(typeof(HuntGroupPage), HuntGroupCategoryIdentifier, DeviceSectionIdentifier));

            // HuntGroup is filed under the device section even though it sits among intelligent
            // queue entries.
            objectMappingLookup.Add(typeof(HuntGroupCollection),
                new ObjectMapping(typeof(HuntGroupCategorySplitLayoutPage), HuntGroupCategoryIdentifier, DeviceSectionIdentifier));

            // Prompt
            objectMappingLookup.Add(typeof(Prompt),
                new ObjectMapping(typeof(PromptPage), PromptCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // The prompt collection maps to its split layout page in the intelligent queue
            // section.
            objectMappingLookup.Add(typeof(PromptCollection),
                new ObjectMapping(typeof(PromptCategorySplitLayoutPage), PromptCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // Subroutine
            objectMappingLookup.Add(typeof(Subroutine),
                new ObjectMapping(typeof(SubroutinePage), SubroutineCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // SubroutineCollection pairs with the subroutine split layout page.
            objectMappingLookup.Add(typeof(SubroutineCollection),
                new ObjectMapping(typeof(SubroutineCategorySplitLayoutPage), SubroutineCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // DB
            objectMappingLookup.Add(typeof(ODBCDatabase),
                new ObjectMapping(typeof(OdbcConnectionPage), DBCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // Each database kind is a separate key with its own connection page, all under
            // DBCategoryIdentifier; MSSQLDatabase opens MicrosoftSqlServerConnectionPage.
            objectMappingLookup.Add(typeof(MSSQLDatabase),
                new ObjectMapping(typeof(MicrosoftSqlServerConnectionPage), DBCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // DatabaseCollection is the one collection entry for every database kind, even though
            // it is registered between item entries; its position does not matter for lookups.
            objectMappingLookup.Add(typeof(DatabaseCollection),
                new ObjectMapping(typeof(DBCategorySplitLayoutPage), DBCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // LDAPDatabase opens LDAPConnectionPage under the shared database category.
            objectMappingLookup.Add(typeof(LDAPDatabase),
                new ObjectMapping(typeof(LDAPConnectionPage), DBCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // OleDatabase opens OleConnectionPage under the shared database category.
            objectMappingLookup.Add(typeof(OleDatabase),
                new ObjectMapping(typeof(OleConnectionPage), DBCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // RSSBusDatabase opens RSSBusConnectionPage. Any database type without its own key
            // here is not found by an exact-type lookup, even though it would belong to the same
            // category.
            objectMappingLookup.Add(typeof(RSSBusDatabase),
                new ObjectMapping(typeof(RSSBusConnectionPage), DBCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // Rules
            objectMappingLookup.Add(typeof(Rules),
                new ObjectMapping(typeof(RulesPage), RulesCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // RulesCollection pairs with the rules split layout page.
            objectMappingLookup.Add(typeof(RulesCollection),
                new ObjectMapping(typeof(RulesCategorySplitLayoutPage), RulesCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // Playlist
            objectMappingLookup.Add(typeof(Playlist),
                new ObjectMapping(typeof(MusicOnHoldPage), PlaylistCategoryIdentifier, DeviceSectionIdentifier));

            // Playlist pages are named for music on hold, while the entries use the playlist
            // category and the device section.
            objectMappingLookup.Add(typeof(PlaylistCollection),
                new ObjectMapping(typeof(MusicOnHoldCategorySplitLayoutPage), PlaylistCategoryIdentifier, DeviceSectionIdentifier));

            // Call Variable
            objectMappingLookup.Add(typeof(CallVariable),
                new ObjectMapping(typeof(CallVariablePage), CallVariableCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // The call variable collection maps to its split layout page in the intelligent queue
            // section.
            objectMappingLookup.Add(typeof(CallVariableCollection),
                new ObjectMapping(typeof(CallVariableCategorySplitLayoutPage), CallVariableCategoryIdentifier, IntelligentQueueSectionIdentifier));

            // Queue Control Plan
            objectMappingLookup.Add(typeof(QueueControlPlan),
                new ObjectMapping(typeof(QueueControlPlanPage), QueueControlPlanCategoryIdentifier, EnterpriseSectionIdentifier));

            // Queue control plans are filed under the enterprise section, not the device section
            // used by queues.
            objectMappingLookup.Add(typeof(QueueControlPlanCollection),
                new ObjectMapping(typeof(QueueControlPlanCategorySplitLayoutPage), QueueControlPlanCategoryIdentifier, EnterpriseSectionIdentifier));

            // WorkLoad
            objectMappingLookup.Add(typeof(WorkLoad),
                new ObjectMapping(typeof(WorkLoadPage), WorkLoadCategoryIdentifier, MCCSectionIdentifier));

            // The WorkLoad pair is the only one here passed MCCSectionIdentifier.
            objectMappingLookup.Add(typeof(WorkLoadCollection),
                new ObjectMapping(typeof(WorkLoadSplitLayoutPage), WorkLoadCategoryIdentifier, MCCSectionIdentifier));

            // Gateway MediaServer
            objectMappingLookup.Add(typeof(GatewayMediaServer),
                new ObjectMapping(typeof(GatewayMediaServerPage), GatewayMediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // Gateway media servers have a category of their own, separate from
            // MediaServerCategoryIdentifier used by the other server types, and their own split
            // layout page.
            objectMappingLookup.Add(typeof(GatewayMediaServerCollection),
                new ObjectMapping(typeof(GatewayMediaServerSplitLayoutPage), GatewayMediaServerCategoryIdentifier, EnterpriseSectionIdentifier));

            // The table is stored only after every Add has succeeded. It replaces whatever the
            // field held before rather than merging with it, so running the method again rebuilds
            // the whole mapping from scratch.
            instance.m_objectMappingLookup = objectMappingLookup;
        }

        #endregion
    }
}
