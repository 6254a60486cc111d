/*
 * Registers the call accounting categories (time slots, call types, rates, charge bands and
 * carrier plans) and the subscriber billing categories in App.Categories. This happens only for
 * users whose default security role can manage enterprise configuration. The constructor runs
 * initialize, which first checks CanManageEnterprise and then tests two license flags
 * independently. The call accounting license gates the first five categories, and the subscriber
 * license gates subscribers, subscriber groups, billing period options and subscriber plans. Each
 * category is looked up by identifier, built empty with a status message when missing, and added
 * through App.AddNewCategory at a fixed position, guided by a shared isNew flag.
 */
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using System;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.ObjectModel.Handlers
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Builds the first-time cache of server-side objects.
    /// </summary>
    public class CallAccountingDataHandler
    {
        /// <summary>
        /// All of the work happens during construction, and the object keeps no state afterwards.
        /// </summary>
        public CallAccountingDataHandler()
        {
            initialize();
        }

        private void initialize()
        {
            try
            {
                // Set by each block that builds a category and cleared after its add, so that a
                // category found by a later lookup is not added again.
                var isNew = false;

                // Without enterprise management rights, nothing is created or added, whatever the
                // licenses allow.
                if (CanManageEnterprise())
                {
                    // The two license checks are separate. A subscriber license alone still adds
                    // the subscriber categories, and the call accounting license alone skips them.
                    if (App.LicenseInfo.IsLicensedForCallAccounting)
                    {
                        var TimeSlotCategory = App.Categories.FindByID(App.TimeSlotCategoryIdentifier);
                        if (TimeSlotCategory == null)
                        {
                            // Status messages here pass App.Application as the sender, where the
                            // CCS handler passes null.
                            App.ShowStatusMessage(App.Application, Resources.CreatingTimeSlots);
                            TimeSlotCategory = new Category(Resources.TimeSlots, App.TimeSlotCategoryIdentifier, new TimeSlotCollection(), Resources.date_time_16x16);
                            isNew = true;
                        }
                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(TimeSlotCategory);
                            // Time slots get position 17, the highest number used in this file,
                            // even though this block runs first. Positions are fixed values and
                            // are not derived from the order of adds.
                            args.Position = 17;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }

                        var CallTypeCategory = App.Categories.FindByID(App.CallTypeCategoryIdentifier);
                        if (CallTypeCategory == null)
                        {
                            App.ShowStatusMessage(App.Application, Resources.Creating + " " + Resources.CallTypes);
                            CallTypeCategory = new Category(Resources.CallTypes, App.CallTypeCategoryIdentifier, new CallTypeCollection(), Resources.zenvafenAnswerPointLargeIcon);
                            isNew = true;
                        }
                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(CallTypeCategory);
                            // Positions in this file are not contiguous: 8 for call types, 11 for
                            // both rates and charge bands, 12 for carrier plans, then 13 to 16 for
                            // the subscriber categories.
                            args.Position = 8;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }

                        var RateCategory = App.Categories.FindByID(App.RateCategoryIdentifier);
                        if (RateCategory == null)
                        {
                            App.ShowStatusMessage(App.Application, Resources.CreatingCallRates);
                            RateCategory = new Category(Resources.Rates, App.RateCategoryIdentifier, new RateCollection(), Resources.zenvafenRateIcon16x16);
                            isNew = true;
                        }
                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(RateCategory);
                            args.Position = 11;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }

                        var ChargeBandCategory = App.Categories.FindByID(App.ChargeBandCategoryIdentifier);
                        if (ChargeBandCategory == null)
                        {
                            App.ShowStatusMessage(App.Application, Resources.Creating + " " + Resources.ChargeBands);
                            // Charge bands reuse the rate icon and use the same resource for the
                            // status text and the category name.
                            ChargeBandCategory = new Category(Resources.ChargeBands, App.ChargeBandCategoryIdentifier, new ChargeBandCollection(), Resources.zenvafenRateIcon16x16);
                            isNew = true;
                        }
                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(ChargeBandCategory);
                            // Charge bands are added with ShowInTree set to false and share
                            // position 11 with rates.
                            args.ShowInTree = false;
                            args.Position = 11;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }

                        var CarrierPlanCategory = App.Categories.FindByID(App.CarrierPlanCategoryIdentifier);
                        if (CarrierPlanCategory == null)
                        {
                            App.ShowStatusMessage(App.Application, Resources.CreatingCarrierPlans);
                            CarrierPlanCategory = new Category(Resources.CarrierPlans, App.CarrierPlanCategoryIdentifier, new CarrierPlanCollection(), Resources.carrierPlan16x16);
                            isNew = true;
                        }
                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(CarrierPlanCategory);
                            args.Position = 12;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }
                    }

                    // This check is reached even when the call accounting license is off, provided
                    // the enterprise check passed.
                    if (App.LicenseInfo.IsLicensedForCallAccountingSubscriber)
                    {
                        var SubscriberCategory = App.Categories.FindByID(App.SubscriberCategoryIdentifier);
                        if (SubscriberCategory == null)
                        {
                            App.ShowStatusMessage(App.Application, Resources.Creating + " " + Resources.SubscriberPlans);
                            SubscriberCategory = new Category(Resources.Subscribers, App.SubscriberCategoryIdentifier, new SubscriberCollection(), Resources.subscriberPlanIcon16x16);
                            isNew = true;
                        }

                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(SubscriberCategory);
                            args.Position = 13;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }

                        var SubscriberGroupCategory = App.Categories.FindByID(App.SubscriberGroupCategoryIdentifier);
                        if (SubscriberGroupCategory == null)
                        {
                            App.ShowStatusMessage(App.Application, Resources.Creating + " " + Resources.SubscriberGroup);
                            SubscriberGroupCategory = new Category(Resources.SubscriberGroups, App.SubscriberGroupCategoryIdentifier, new SubscriberGroupCollection(), Resources.SubscriberGroup16x16);
                            isNew = true;
                        }

                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(SubscriberGroupCategory);
                            args.Position = 14;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }

                        Category BillingPeriodOptionsCategory = null;
                        BillingPeriodOptionsCategory = App.Categories.FindByID(App.BillingPeriodOptionsCategoryIdentifier);
                        if (BillingPeriodOptionsCategory == null)
                        {
                            App.ShowStatusMessage(App.Application, Resources.Creating + " " + Resources.BillingOptions);
                            BillingPeriodOptionsCategory = new Category(Resources.BillingOptions, App.BillingPeriodOptionsCategoryIdentifier, new BillingPeriodOptionCollection(), Resources.BillingOptoins16x16);
                            isNew = true;
                        }

                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(BillingPeriodOptionsCategory);
                            args.Position = 15;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }

                        var SubscriberPlanCategory = App.Categories.FindByID(App.SubscriberPlanCategoryIdentifier);
                        if (SubscriberPlanCategory == null)
                        {
                            App.ShowStatusMessage(App.Application, Resources.Creating + " " + Resources.SubscriberPlans);
                            SubscriberPlanCategory = new Category(Resources.SubscriberPlans, App.SubscriberPlanCategoryIdentifier, new SubscriberPlanCollection(), Resources.subscriberPlanIcon16x16);
                            isNew = true;
                        }

                        if (isNew)
                        {
                            var args = new AddCategoryEventArgs(SubscriberPlanCategory);
                            args.Position = 16;
                            App.AddNewCategory(null, args);
                            isNew = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any lookup, construction or add is logged and ends initialize.
                // Categories after the failing one are not processed, and nothing is rethrown.
                Logger.Log(Level.Exception, "Error in CA Data Handler. {0}", ex);
            }
        }

        /// <summary>
        /// Reads the current identity from Authentication.Instance and resolves its default role
        /// through LookUpManager.SecurityRoles. The result comes from the role's
        /// CanManageEnterpriseConfiguration flag, and the check is repeated identically in
        /// MCCDataHandler.
        /// </summary>
        static bool CanManageEnterprise()
        {
            var userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;
            // A null identity, an identity that is not a UserIdentity, or a DefaultSecurityRole
            // equal to Guid.Empty returns false before any role lookup.
            if (userIdentity == null || userIdentity.DefaultSecurityRole == Guid.Empty) return false;
            var securityRole = jaltaRen.Configuration.BusinessObjects.LookUpManager.SecurityRoles[userIdentity.DefaultSecurityRole];
            // A null role from the lookup also returns false, so only a found role with the flag
            // set grants access.
            return securityRole != null && securityRole.CanManageEnterpriseConfiguration;
        }
    }
}
