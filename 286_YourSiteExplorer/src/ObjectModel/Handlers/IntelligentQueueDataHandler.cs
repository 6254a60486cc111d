/*
 * Builds the navigation categories for the Intelligent Queue area and registers them with the
 * application when a handler is constructed. The static Initialize looks each category up in
 * App.Categories by its identifier, creates it with its collection and small icon when the lookup
 * returns null, and hands it to App.AddNewCategory with a ShowInTree flag and a display position.
 * Two locals carry state through the sequence: isNew tells the next block whether its category was
 * just created, and position is the running slot counter. Holiday, queue, extension and hunt group
 * categories are passed to App.AddNewCategory even when they already exist, tagged with the
 * Intelligent Queue section identifier.
 */
using System;
using System.Collections.Generic;
using Csla.Core;
using System.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Xml.Utilities;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Pages;

namespace YourSiteExplorer.ObjectModel.Handlers
{
    /// <summary>
    /// Wrapper class to provide access to all Intelligent Queue specific data
    /// </summary>
    public class IntelligentQueueDataHandler
    {
        #region Constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public IntelligentQueueDataHandler()
        {
            // Each new instance runs the whole sequence again; categories that already exist are
            // found by ID and not rebuilt, but the holiday, queue, extension and hunt group
            // categories are sent to App.AddNewCategory again.
            Initialize();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the Intelligent Queue specific data and notifies all subscribers
        /// of this data
        /// </summary>
        static void Initialize()
        {
            // An exception from any step ends the remaining registrations and does not reach the
            // caller.
            try
            {
                // Each block that adds a category resets isNew to false, so the next block adds
                // its category only when its own lookup created it.
                bool isNew = false;
                // Position advances only when a category is actually added, so if the callflow
                // category already exists, the subroutine category gets position 0.
                int position = 0;
                Category callflowCategory = App.Categories.FindByID(App.CallflowCategoryIdentifier);

                if (callflowCategory == null)
                {
                    // The status message appears before the category is built, so the user sees
                    // progress while the collection is constructed.
                    App.ShowStatusMessage(App.Application, Properties.Resources.Creating + " " + Properties.Resources.Callflows);
                    callflowCategory = new Category(Properties.Resources.Callflows, App.CallflowCategoryIdentifier, new CallflowCollection(), Properties.Resources.callflow16x16);
                    // When the category is shown, the handler finds the tab whose ID matches the
                    // category and asks its page to reload its layout; if no tab exists, nothing
                    // happens.
                    callflowCategory.Showing += new EventHandler<ContainerShowEventArgs>((object sender, ContainerShowEventArgs e) =>
                {
                    Category cat = sender as Category;
                    Tab tab = App.Tabs.FindByID(cat.ID);
                    if (tab != null)
                    {
                        // The split-layout page type is tested first, so only one of the two
                        // reload calls runs for a given page.
                        if (tab.Page is WorkflowCategorySplitLayoutBasePage)
                            (tab.Page as WorkflowCategorySplitLayoutBasePage).CategoryChangeLoadout();
                        else if (tab.Page is YourSiteExplorer.Pages.WorkflowCategoryBasePage)
                            (tab.Page as YourSiteExplorer.Pages.WorkflowCategoryBasePage).ChangeLoadout();
                    }
                });
                    isNew = true;
                }

                if (isNew)
                {
                    AddCategoryEventArgs args = new AddCategoryEventArgs(callflowCategory);
                    // Visible only when the port/callflow no-access flag is off and the employee's
                    // supervisor type is exactly CCSupervisor.
                    args.ShowInTree = !App.VwmPortCallflowDeviceNoAccessEnabled && (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.CCSupervisor);
                    // Post-increment: the first category added here gets position 0 and the
                    // counter moves to 1.
                    args.Position = position++;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }

                Category subroutineCategory = App.Categories.FindByID(App.SubroutineCategoryIdentifier);

                if (subroutineCategory == null)
                {
                    App.ShowStatusMessage(App.Application, Properties.Resources.Creating + " " + Properties.Resources.Subroutines);
                    subroutineCategory = new Category(Properties.Resources.Subroutines, App.SubroutineCategoryIdentifier, new SubroutineCollection(), Properties.Resources.subroutines16x16);
                    // Same reload handler as the callflow category, matching the tab by the
                    // subroutine category's ID.
                    subroutineCategory.Showing += new EventHandler<ContainerShowEventArgs>((object sender, ContainerShowEventArgs e) =>
                    {
                        Category cat = sender as Category;
                        Tab tab = App.Tabs.FindByID(cat.ID);
                        if (tab != null)
                        {
                            if (tab.Page is WorkflowCategorySplitLayoutBasePage)
                                (tab.Page as WorkflowCategorySplitLayoutBasePage).CategoryChangeLoadout();
                            else if (tab.Page is YourSiteExplorer.Pages.WorkflowCategoryBasePage)
                                (tab.Page as YourSiteExplorer.Pages.WorkflowCategoryBasePage).ChangeLoadout();
                        }
                    });
                    isNew = true;
                }

                if (isNew)
                {
                    AddCategoryEventArgs args = new AddCategoryEventArgs(subroutineCategory);
                    args.ShowInTree = !App.VwmPortCallflowDeviceNoAccessEnabled && (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.CCSupervisor);
                    args.Position = position++;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }

                Category promptCategory = App.Categories.FindByID(App.PromptCategoryIdentifier);
                if (promptCategory == null)
                {
                    // The status text uses the Prompt resource while the category itself is named
                    // with Prompts.
                    App.ShowStatusMessage(App.Application, Properties.Resources.Creating + " " + Properties.Resources.Prompt);
                    promptCategory = new Category(Properties.Resources.Prompts, App.PromptCategoryIdentifier, new PromptCollection(), Properties.Resources.message16x16);
                    isNew = true;
                }

                if (isNew)
                {
                    AddCategoryEventArgs args = new AddCategoryEventArgs(promptCategory);
                    // Prompts use their own no-access flag and accept any supervisor type whose
                    // numeric value is above zero, not only CCSupervisor.
                    args.ShowInTree = !App.VwmPromptDeviceNoAccessEnabled && ((int)App.EmployeeLicenseSupervisorType > 0);
                    args.Position = position++;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }

                Category rulesCategory = App.Categories.FindByID(App.RulesCategoryIdentifier);

                if (rulesCategory == null)
                {
                    App.ShowStatusMessage(App.Application, Properties.Resources.Creating + " " + Properties.Resources.Rules);
                    rulesCategory = new Category(Properties.Resources.Rules, App.RulesCategoryIdentifier, new RulesCollection(), Properties.Resources.rules16x16);
                    isNew = true;
                }
                if (isNew)
                {
                    AddCategoryEventArgs args = new AddCategoryEventArgs(rulesCategory);
                    // Rules visibility depends only on the port/callflow no-access flag, with no
                    // supervisor-type check.
                    args.ShowInTree = !App.VwmPortCallflowDeviceNoAccessEnabled;
                    args.Position = position++;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }
                Category holidayCategory = App.Categories.FindByID(App.HolidayCategoryIdentifier);
                if (holidayCategory == null)
                {
                    // Unlike the earlier blocks, the status message is shown with a null owner
                    // instead of App.Application.
                    App.ShowStatusMessage(null, Properties.Resources.Creating + " " + Properties.Resources.Holiday);
                    holidayCategory = new Category(Properties.Resources.Holidays, App.HolidayCategoryIdentifier, new jaltaRen.Configuration.BusinessObjects.CCS.HolidayCollection(), Properties.Resources.holidayIcon16x16);
                }

                // The holiday category is registered on every run, created or not, and goes under
                // the Intelligent Queue section; it never sets isNew.
                AddCategoryEventArgs calendarArgs = new AddCategoryEventArgs(holidayCategory, App.IntelligentQueueSectionIdentifier);
                calendarArgs.ShowInTree = !App.DeviceNoAccessEnabled && (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.CCSupervisor);
                calendarArgs.Position = position++;
                App.AddNewCategory(null, calendarArgs);

                Category dbCategory = App.Categories.FindByID(App.DBCategoryIdentifier);

                // No status message is shown when the data provider category is created.
                if (dbCategory == null)
                {
                    dbCategory = new Category(Properties.Resources.DataProviders, App.DBCategoryIdentifier, new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseCollection(), Properties.Resources.odbc16x16);
                    isNew = true;
                }

                // isNew is false on entry, since the rules block reset it and the holiday block
                // never sets it, so only a freshly created data provider category is added here.
                if (isNew)
                {
                    AddCategoryEventArgs args = new AddCategoryEventArgs(dbCategory);
                    args.ShowInTree = !App.VwmPortCallflowDeviceNoAccessEnabled && (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.CCSupervisor);
                    args.Position = position++;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }

                Category callVariableCategory = App.Categories.FindByID(App.CallVariableCategoryIdentifier);
                if (callVariableCategory == null)
                {
                    App.ShowStatusMessage(App.Application, Properties.Resources.Creating + " " + Properties.Resources.Variables);
                    callVariableCategory = new Category(Properties.Resources.Variables, App.CallVariableCategoryIdentifier, new CallVariableCollection(), Properties.Resources.variable_condition16x16);
                    isNew = true;
                }

                if (isNew)
                {
                    AddCategoryEventArgs args = new AddCategoryEventArgs(callVariableCategory);
                    args.ShowInTree = !App.VwmPortCallflowDeviceNoAccessEnabled && (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.CCSupervisor);
                    args.Position = position++;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }
                // The queue category exists only when at least one of these three contact-centre
                // licenses is present.
                if (App.LicenseInfo.IsLicensedForElderixCC || App.LicenseInfo.IsLicensedForMCC || App.LicenseInfo.IsLicensedForSIPCC)
                {
                    Category queueCategory = App.Categories.FindByID(App.QueueCategoryIdentifier);
                    if (queueCategory == null)
                    {
                        App.ShowStatusMessage(null, Properties.Resources.Creating + " " + Properties.Resources.Queues);
                        queueCategory = new Category(Properties.Resources.Queues, App.QueueCategoryIdentifier, new jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueCollection(), Properties.Resources.zenvafenQueueSymbolSmallIcon);
                    }
                    AddCategoryEventArgs args = new AddCategoryEventArgs(queueCategory, App.IntelligentQueueSectionIdentifier);
                    // Registration and visibility are separate: for example, a SIPCC license with
                    // no voice, MCC or reporter license still registers the category, but with
                    // ShowInTree false.
                    args.ShowInTree = (App.LicenseInfo.IsLicensedForVoice || App.LicenseInfo.IsLicensedForMCC || App.LicenseInfo.IsBusinessReporter || App.LicenseInfo.IsBusinessReporterWithIvr) && (!App.DeviceNoAccessEnabled && (App.EmployeeLicenseSupervisorType == EmployeeSupervisorLicenseType.CCSupervisor));
                    // With every earlier category created fresh, the queue category gets position
                    // 7 (callflow 0 through call variables 6).
                    args.Position = position++;
                    App.AddNewCategory(null, args);
                }

                Category playlistCategory = App.Categories.FindByID(App.PlaylistCategoryIdentifier);
                if (playlistCategory == null)
                {
                    App.ShowStatusMessage(App.Application, Properties.Resources.Creating + " " + Properties.Resources.MusicOnHold);
                    playlistCategory = new Category(Properties.Resources.MusicOnHold, App.PlaylistCategoryIdentifier, new PlaylistCollection(), Properties.Resources.MusicOnHoldImage);
                    isNew = true;
                }
                if (isNew)
                {
                    AddCategoryEventArgs args = new AddCategoryEventArgs(playlistCategory);
                    // Music on hold has no license or access condition and is always shown when
                    // added.
                    args.ShowInTree = true;
                    args.Position = position++;
                    App.AddNewCategory(null, args);
                    isNew = false;
                }

                // Extensions and hunt groups are registered only under this license; neither block
                // uses isNew.
                if (App.LicenseInfo.IsLicensedForElderixCC)
                {
                    Category extensionCategory = App.Categories.FindByID(App.ExtensionCategoryIdentifier);
                    if (extensionCategory == null)
                    {
                        App.ShowStatusMessage(null, Properties.Resources.Creating + " " + Properties.Resources.Extensions);
                        extensionCategory = new Category(Properties.Resources.Extensions, App.ExtensionCategoryIdentifier, new ExtensionCollection(), Properties.Resources.extensionIcon16x16);
                    }
                    AddCategoryEventArgs args = new AddCategoryEventArgs(extensionCategory, App.IntelligentQueueSectionIdentifier);
                    // This is always true inside this branch, since the branch is entered only
                    // under the same license.
                    args.ShowInTree = App.LicenseInfo.IsLicensedForElderixCC ;
                    args.Position = position++;
                    App.AddNewCategory(null, args);

                    Category huntGroupCategory = App.Categories.FindByID(App.HuntGroupCategoryIdentifier);
                    if (huntGroupCategory == null)
                    {
                        App.ShowStatusMessage(null, Properties.Resources.Creating + " " + Properties.Resources.HuntGroups);
                        huntGroupCategory = new Category(Properties.Resources.HuntGroups, App.HuntGroupCategoryIdentifier, new jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroupCollection(), Properties.Resources.target16x16);
                    }
                    AddCategoryEventArgs huntargs = new AddCategoryEventArgs(huntGroupCategory, App.IntelligentQueueSectionIdentifier);
                    // The hunt group stays hidden when a SIPCC license is also present.
                    huntargs.ShowInTree = !App.LicenseInfo.IsLicensedForSIPCC;
                    // Position is read without incrementing because this is the last registration;
                    // it still follows the extension, for example extension at 9 and hunt group at
                    // 10 when everything is created fresh and queues are licensed.
                    huntargs.Position = position;
                    // The large image is set on the category itself before registration, so it is
                    // also applied to an existing hunt group category returned by the lookup.
                    huntargs.Category.LargeImage = Properties.Resources.target32x32;
                    App.AddNewCategory(null, huntargs);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
