/*
 * Models a call-accounting rate: a named set of surcharge settings stored in one table row, plus a
 * lazily loaded collection of charge bands, each tied to a time slot. CostCall picks the band
 * whose slot contains the call's start time, charges that band's first and subsequent intervals,
 * then adds the boundary and per-call surcharges. The rate listens to its band collection and to
 * each band, so band edits surface as a ChargeBands property change and collection edits re-run
 * validation. These subscriptions are dropped and re-added whenever the collection is replaced,
 * marked old or deserialized. Saving writes the rate row and then any dirty bands, and deleting
 * clears the bands before the rate row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Collections;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.TimeServices;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// The band collection lives in mChargeBands rather than in the registered-field storage, which
    /// is why IsDirty, saving, MarkOld and deletion each handle it by hand.
    /// </summary>
    [Serializable]
    public class Rate : Entity<Rate>
    {
        public static Rate Empty
        {
            // Returns a fresh unsaved instance on every read, so callers never share or alter one
            // common empty rate.
            get { return new Rate(); }
        }

        static Rate()
        {
            // Runs once before first use of Rate. CostBoundaryDuration is stored as whole seconds
            // in an int column, so the converter maps TimeSpan to int by truncating TotalSeconds
            // and back with FromSeconds: 90 becomes 00:01:30, and 1.9 seconds is written as 1.
            SetTableName("tblConfig_CA_Rate");
            Properties.Initialize();
            PropertyConverter.GetInstance().Register<TimeSpan, int>(
                Properties.CostBoundaryDuration, aTimeSpan => (int)aTimeSpan.TotalSeconds, aInt => TimeSpan.FromSeconds(aInt));
        }

        #region Fields

        /// <summary>
        /// New rates start with rounding on; LoadFields replaces this with the stored value.
        /// </summary>
        private bool mRoundToCostInterval = true;
        private decimal m_SurchargePerCall;
        private TimeSpan mCostBoundryDuration;
        private decimal m_BoundryMarkupPercent;
        private decimal m_BoundryFixedSurcharge;
        /// <summary>
        /// Excluded from CSLA undo snapshots; the collection tracks its own dirty state, which
        /// IsDirty folds in.
        /// </summary>
        [NotUndoable]
        private ChargeBandCollection mChargeBands;
        #endregion

        #region Constructors

        public Rate() { }

        internal Rate(Guid id) : base(id) { /* Require use of factory method */}

        public Rate(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }
        #endregion

        #region Properties

        public override bool IsDirty
        {
            // A rate counts as changed when its own fields or its loaded bands are; bands never
            // loaded cannot be dirty and are not loaded by this check.
            get { return base.IsDirty || (mChargeBands != null && mChargeBands.IsDirty); }
        }

        /// <summary>
        /// Hidden from property grids; reading it loads the bands on first use and adds default
        /// bands when none are stored.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("")]
        public ChargeBandCollection ChargeBands
        {
            get { return GetChargeBands(); }
            set { SetChargeBands(value); }
        }

        [PropertyMetadata("RoundToCostInterval")]
        public bool RoundToCostInterval
        {
            get { return mRoundToCostInterval; }
            set { SetPropertyValue(ref mRoundToCostInterval, value, "RoundToCostInterval"); }
        }

        [PropertyMetadata("SurchargePerCall")]
        public decimal SurchargePerCall
        {
            get { return m_SurchargePerCall; }
            set { SetPropertyValue(ref m_SurchargePerCall, value, "SurchargePerCall"); }
        }

        /// <summary>
        /// Exposed as a TimeSpan but persisted through the CostBoundarySeconds int column, using
        /// the converter registered in the static constructor.
        /// </summary>
        [PropertyMetadata("CostBoundarySeconds", FieldType = typeof(int))]
        public TimeSpan CostBoundaryDuration
        {
            get { return mCostBoundryDuration; }
            set { SetPropertyValue(ref mCostBoundryDuration, value, "CostBoundaryDuration"); }
        }

        /// <summary>
        /// A percentage, not a fraction: 10 adds a tenth of the interval charges once the call
        /// reaches CostBoundaryDuration.
        /// </summary>
        [PropertyMetadata("CostBoundaryPercentSurcharge")]
        public decimal CostBoundaryPercentSurcharge
        {
            get { return m_BoundryMarkupPercent; }
            set { SetPropertyValue(ref m_BoundryMarkupPercent, value, "CostBoundaryPercentSurcharge"); }
        }

        [PropertyMetadata("CostBoundaryCostSurcharge")]
        public decimal CostBoundaryCostSurcharge
        {
            get { return m_BoundryFixedSurcharge; }
            set { SetPropertyValue(ref m_BoundryFixedSurcharge, value, "CostBoundaryCostSurcharge"); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Used by CostCall and the overlap and coverage rules. Unlike LoadFields and
        /// CheckChargebands, this path fills in default bands when the rate has none stored.
        /// </summary>
        public ChargeBandCollection GetChargeBands()
        {
            return GetChargeBands(true);
        }

        public void SetChargeBands(ChargeBandCollection aChargeBands)
        {
            // Handlers move from the old collection to the new one, so the old collection stops
            // raising changes on this rate. Passing null leaves the next read to reload from
            // storage.
            UnhookChargeBandEvents();
            mChargeBands = aChargeBands;
            HookChargeBandEvents();
        }

        public decimal CostCall(DateTime aStartTime, TimeSpan aDuration)
        {
            // Applies no minimum length, so any call that falls in a band is costed.
            return CostCall(aStartTime, aDuration, 0);
        }

        /// <summary>
        /// Only the start time selects the band, and the whole call is costed in it. Example with
        /// rounding on, a 60s first interval at 0.10, 30s subsequent intervals at 0.05 and a 100s
        /// call: the first cost of 0.10 leaves 40s, and 40/30 rounds up to 2 increments for 0.10
        /// more, giving 0.20. At or past a boundary with 10 percent, that becomes 0.22 plus the
        /// fixed boundary surcharge, and SurchargePerCall is added last.
        /// </summary>
        public decimal CostCall(DateTime aStartTime, TimeSpan aDuration, int aMinDuration)
        {
            decimal result = 0;
            var duration = aDuration; // Utilized to perform incremental drawdown of time
            ChargeBand band = GetChargeBandFor(aStartTime);
            // A call shorter than aMinDuration seconds, or one starting outside every band, costs
            // 0 rather than failing.
            if (aDuration >= TimeSpan.FromSeconds(aMinDuration) && band != null) // Only cost the call if it qualifies for the rate.  TimeEx # 850182
            {

                // A zero FirstCostInterval always takes this branch, so the division below never
                // sees a zero first interval.
                if (duration >= band.FirstCostInterval)
                {
                    result += band.FirstCost;
                    duration -= band.FirstCostInterval;
                }
                else
                {
                    // Short calls pay a share of FirstCost. With rounding on, any part interval
                    // above zero counts as one whole interval; with rounding off, the cost is pro
                    // rata.
                    result += band.FirstCost * NumberOfIncrements(duration, band.FirstCostInterval);
                    duration = TimeSpan.Zero;
                }

                decimal subsequentCalls = 0;
                // Skipping a zero subsequent interval avoids dividing by zero, and no time left
                // means no subsequent charge.
                if (band.SubsequentCostInterval > TimeSpan.Zero && duration > TimeSpan.Zero)
                {
                    subsequentCalls = NumberOfIncrements(duration, band.SubsequentCostInterval);
                }
                result += subsequentCalls * band.SubsequentCostIncrement;

                // Compares the full call length, not the time left after drawdown; with the
                // default zero boundary, every costed call qualifies.
                if (aDuration >= CostBoundaryDuration)
                {
                    // The percentage applies to the interval charges only and is added before the
                    // fixed boundary surcharge, so the fixed part is never marked up.
                    result += result * CostBoundaryPercentSurcharge / 100;
                    result += CostBoundaryCostSurcharge;
                }

                // Added after both boundary surcharges, so it is never part of the percentage.
                result += SurchargePerCall;
            }
            return result;
        }
        #endregion

        #region EntityBase Overrides
        public override EntityCriteria GetDeleteCriteria()
        {
            EntityCriteria c = base.GetDeleteCriteria();
            // Batch delete is turned off for rates; DeleteCommandPreOp does the per-rate band
            // cleanup.
            c.SupportsBatchDelete = false;
            return c;
        }
        #endregion

        #region Overrides

        protected override void AddBusinessRules()
        {
            // The trailing numbers are rule priorities. Band coverage and overlap are errors,
            // while CheckChargebands starts as a warning but can raise itself to an error when a
            // band has an error of its own.
            base.ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error){Description = Resources.ErrorEmptyName}, 1);
            base.ValidationRules.AddRule(Util.CommonRules.StringMaxLength, 
                new DecoratedRuleArgs(Properties.Name.Name, RuleSeverity.Error, new Dictionary<string, object>{{"MaxLength", 50}}){Description = Resources.ErrorNameMaxLength50}, 2);
            base.ValidationRules.AddRule<Rate, RuleArgs>(ChargeBandsCoverFullWeek, 
                new RuleArgs(Properties.ChargeBands.Name, RuleSeverity.Error, Resources.ErrorChargeBandGaps));
            base.ValidationRules.AddRule<Rate, RuleArgs>(NoChargeBandsOverlap, 
                new RuleArgs(Properties.ChargeBands.Name, RuleSeverity.Error, Resources.ErrorChargeBandOverlap));
            base.ValidationRules.AddRule<Rate, RuleArgs>(CheckChargebands,
                new RuleArgs(Properties.ChargeBands.Name, RuleSeverity.Warning, Resources.ErrorChargeBands), 1);
        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Supplies the rate-specific column values for insert and update; band data is saved
            // separately in InsertUpdateQueryTryOp.
            AddParamTo(aParams, Properties.CostBoundaryDuration, CostBoundaryDuration);
            AddParamTo(aParams, Properties.CostBoundaryPercentSurcharge, CostBoundaryPercentSurcharge);
            AddParamTo(aParams, Properties.CostBoundaryCostSurcharge, CostBoundaryCostSurcharge);
            AddParamTo(aParams, Properties.SurchargePerCall, SurchargePerCall);
            AddParamTo(aParams, Properties.RoundToCostInterval, RoundToCostInterval);
        }
        
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Fields are filled directly rather than through SetPropertyValue, so none of the
            // setters' change handling runs while loading.
            mCostBoundryDuration = aQueryResult.GetField<TimeSpan>(Properties.CostBoundaryDuration);
            m_BoundryMarkupPercent = aQueryResult.GetField<decimal>(Properties.CostBoundaryPercentSurcharge);
            m_BoundryFixedSurcharge = aQueryResult.GetField<decimal>(Properties.CostBoundaryCostSurcharge);
            m_SurchargePerCall = aQueryResult.GetField<decimal>(Properties.SurchargePerCall);
            mRoundToCostInterval = aQueryResult.GetField<bool>(Properties.RoundToCostInterval);
            // Loads stored bands without defaults, so a saved rate with no bands stays empty
            // instead of getting default time slots.
            mChargeBands = GetChargeBands(false);
        }

        protected override string[] ConstraintValues()
        {
            // The constraint values pair the table name with the rate's Name.
            return new[] { TableName, Name };
        }

        protected override void InsertUpdateQueryTryOp()
        {
            // The rate row is written first, since its bands refer to it through RateRefId. If the
            // bands were never read, the getter loads them here; a rate with none stored gets
            // default bands, which are saved when the collection reports itself dirty.
            base.InsertUpdateQueryTryOp();
            if (mChargeBands == null)
                mChargeBands = ChargeBands;
            if (mChargeBands != null && mChargeBands.IsDirty)
            {
                DataPortal.Update(mChargeBands);
            }
        }

        internal override void MarkOld()
        {
            // Events are detached while the rate and its bands are marked old, so any
            // notifications raised then are not relayed as ChargeBands changes or re-validation.
            // Re-attaching afterwards keeps one subscription per handler.
            UnhookChargeBandEvents();
            if (mChargeBands != null)
            {
                mChargeBands.MarkOld();
            }
            base.MarkOld();
            HookChargeBandEvents();
        }

        protected override void OnDeserialized(StreamingContext context)
        {
            base.OnDeserialized(context);
            // Re-attaches band handlers on a copy that arrives through serialization, so it relays
            // band changes like the original.
            HookChargeBandEvents();
        }

        protected override void DeleteCommandPreOp(EntityCriteria lCriteria, System.Data.IDbCommand aCommand)
        {
            // Pending band edits are saved, then every band of the rate is deleted, before the
            // rate's own delete command runs. Reading the bands here loads them, with defaults, if
            // they were not yet loaded.
            base.DeleteCommandPreOp(lCriteria, aCommand);
            lCriteria.Entity.GetChargeBands().SaveCollection();
            lCriteria.Entity.GetChargeBands().DeleteAll();
        }
        #endregion

        #region Utilities

        private ChargeBandCollection GetChargeBands(bool aLoadDefaults)
        {
            // Loads once per instance; later calls return the cached collection even if storage
            // has changed. The query selects bands by this rate's ID. When none exist and defaults
            // are wanted, one new band is added per time slot flagged UseAsDefault; for example,
            // two default slots give two unsaved bands pointing at this rate.
            if (mChargeBands == null)
            {
                SetChargeBands(new ChargeBandCollection());
                mChargeBands.Where(ChargeBand.Properties.RateRefId, ID).Load();
                if (mChargeBands.Count == 0 & aLoadDefaults)
                {
                    foreach (TimeSlot slot in new TimeSlotCollection().Where(TimeSlot.Properties.UseAsDefault, true).Load())
                    {
                        ChargeBand band = mChargeBands.AddNew();
                        band.TimeSlotRefId = slot.ID;
                        band.RateRefId = ID;
                    }
                }
            }
            return mChargeBands;
        }

        private void HookChargeBandEvents()
        {
            // Must be paired with UnhookChargeBandEvents on the same collection; hooking twice
            // would relay each change twice.
            if (mChargeBands != null)
            {
                mChargeBands.ListChanged += MonitorChargeBandCollection;
                foreach (ChargeBand band in mChargeBands)
                {
                    band.PropertyChanged += MonitorChargeBand;
                }
            }
        }

        private void UnhookChargeBandEvents()
        {
            if (mChargeBands != null)
            {
                mChargeBands.ListChanged -= MonitorChargeBandCollection;
                foreach (ChargeBand band in mChargeBands)
                {
                    band.PropertyChanged -= MonitorChargeBand;
                }
            }
        }

        private decimal NumberOfIncrements(TimeSpan aRemainingTime, TimeSpan aInterval)
        {
            // Returns the quotient of remaining time over the interval, rounded up to a whole
            // count only when RoundToCostInterval is set: a quotient of 1.33 gives 2 with rounding
            // and 1.33 without.
            decimal result = (decimal)TimeUtil.Divide(aRemainingTime, aInterval);
            if (!RoundToCostInterval)
                return result;
            return System.Math.Ceiling(result);
        }

        private static bool NoChargeBandsOverlap(Rate aRate, RuleArgs aArgs)
        {
            // The rule passes only when no slot pairs overlap. The message lists each pair by slot
            // name after the base text, and resetting Description first stops names piling up
            // across runs. A failure to build the slots is logged and treated as a broken rule.
            try
            {
                List<MatchedPair<TimeSlot>> overlaps = aRate.GetChargeBands().FindOverLaps();

                aArgs.Description = Resources.ErrorChargeBandOverlap;
                foreach (MatchedPair<TimeSlot> overlap in overlaps)
                {
                    aArgs.Description += string.Format("  {0} : {1},", overlap.First.Name, overlap.Second.Name);
                }

                return (overlaps.Count == 0);
            }
            catch (ArgumentException ex)
            {
                Logger.Log(Level.Error, "Error finding overlaps Unable to generate timeslot in FindOverlaps:  {0}", ex);
                return false;
            }
        }
        private static bool ChargeBandsCoverFullWeek(Rate aRate, RuleArgs aArgs)
        {
            // Same pattern for uncovered time: each gap is shown as a day name and time, such as
            // Monday 08:00:00 <-> Monday 09:00:00 under an English culture, and any gap breaks the
            // rule.
            try
            {
                List<MatchedPair<DateTime>> gaps = aRate.GetChargeBands().UncoveredTime();

                aArgs.Description = Resources.ErrorChargeBandGaps;
                foreach (MatchedPair<DateTime> gap in gaps)
                {
                    aArgs.Description += string.Format(" {0} <-> {1}, ", gap.First.ToString("dddd HH:mm:ss"), gap.Second.ToString("dddd HH:mm:ss"));
                }

                return (gaps.Count == 0);
            }
            catch (ArgumentException ex)
            {
                Logger.Log(Level.Error, "Error checking week coverage. Unable to generate timeslot in UncoveredTime:  {0}", ex);
                return false;
            }
        }

        private ChargeBand GetChargeBandFor(DateTime aTime)
        {
            // Matches on the band's time slot; a null result makes CostCall return 0.
            return GetChargeBands().Find(aBand => aBand.IsInTimeSlot(aTime));
        }

        private void MonitorChargeBandCollection(object aSender, ListChangedEventArgs aArgs)
        {
            // Newly added bands get their PropertyChanged handler here, because
            // HookChargeBandEvents only covered the bands present at hook time. Any list change
            // then re-runs validation, so coverage and overlap are checked again.
            if (aArgs.ListChangedType == ListChangedType.ItemAdded)
            {
                mChargeBands[aArgs.NewIndex].PropertyChanged += MonitorChargeBand;
            }

            FirecChargeBandsPropertyChanged();
            Validate();
        }

        private void MonitorChargeBand(object aSender, PropertyChangedEventArgs aArgs)
        {
            // Band field edits only raise a ChargeBands change; they do not re-validate the rate.
            FirecChargeBandsPropertyChanged();
        }

        private void FirecChargeBandsPropertyChanged()
        {
            OnPropertyChanged("ChargeBands");
        }

        private static bool CheckChargebands(Rate aEntity, Csla.Validation.RuleArgs aArgs)
        {
            // The rule breaks on the first band with any broken rule and reports only that band.
            // If that band has an error-level rule, the severity is raised to Error and that
            // rule's text is used; otherwise the rule stays a warning with the generic message.
            // Defaults are not added here.
            var bands = aEntity.GetChargeBands(false);
            
            if (bands != null)
            {
                foreach (ChargeBand band in bands)
                {
                    if (band.BrokenRulesCollection.Count > 0)
                    {
                        foreach (var brokenRule in band.BrokenRulesCollection)
                        {
                            if (brokenRule.Severity == RuleSeverity.Error)
                            {
                                aArgs.Severity = RuleSeverity.Error;
                                aArgs.Description = brokenRule.Description;
                                break;

                            }                            
                        }

                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Registers each property with its display text, default and storage column; for example,
        /// ID maps to the Pkey column and CostBoundaryDuration to the int CostBoundarySeconds
        /// column. ChargeBands and SiteRefId have no column.
        /// </summary>
        public static class Properties
        {
            #region Interface

            /// <summary>
            /// Initializes the object model configuration
            /// </summary>
            internal static void Initialize()
            {
                // Copies this type's column names onto the base entity's Name and ID definitions,
                // so shared base code reads the Name and Pkey columns.
                Entity<Rate>.Properties.Name.FieldName = Name.FieldName;
                Entity<Rate>.Properties.ID.FieldName = ID.FieldName;
            }
            #endregion

            #region Properties

            public static PropertyInfo<ChargeBandCollection> ChargeBands = RegisterProperty(typeof(Rate), new PropertyInfo<ChargeBandCollection>("ChargeBands", 
                String.Empty, new ChargeBandCollection(), RelationshipTypes.Private) { FieldName = String.Empty, FieldType = typeof(ChargeBandCollection) });
            public static PropertyInfo<bool> RoundToCostInterval = RegisterProperty(typeof(Rate), 
                new PropertyInfo<bool>("RoundToCostInterval", Resources.RoundToCostInterval, false, Csla.RelationshipTypes.Private){FieldName = "RoundToCostInterval", FieldType = typeof(bool)});
            public static PropertyInfo<decimal> SurchargePerCall = RegisterProperty(typeof(Rate), new PropertyInfo<decimal>("SurchargePerCall", Resources.SurchargePerCall, 0, Csla.RelationshipTypes.Private){FieldName = "SurchargePerCall", FieldType = typeof(decimal)});
            public static PropertyInfo<TimeSpan> CostBoundaryDuration = RegisterProperty(typeof(Rate), new PropertyInfo<TimeSpan>("CostBoundaryDuration", Resources.CostBoundarySeconds, new TimeSpan(), Csla.RelationshipTypes.Private) {FieldName = "CostBoundarySeconds", FieldType = typeof(int)});
            public static PropertyInfo<decimal> CostBoundaryPercentSurcharge = RegisterProperty(typeof(Rate), new PropertyInfo<decimal>("CostBoundaryPercentSurcharge", Resources.CostBoundaryPercentSurcharge, 0, Csla.RelationshipTypes.Private){FieldName = "CostBoundaryPercentSurcharge", FieldType = typeof(decimal)});
            public static PropertyInfo<decimal> CostBoundaryCostSurcharge = RegisterProperty(typeof(Rate), new PropertyInfo<decimal>("CostBoundaryCostSurcharge", Resources.CostBoundaryCostSurcharge, 0, Csla.RelationshipTypes.Private){FieldName = "CostBoundaryCostSurcharge", FieldType = typeof(decimal)});
            public static PropertyInfo<Guid> ID = RegisterProperty(typeof(Rate), new PropertyInfo<Guid>("ID", "ID", new Guid(), Csla.RelationshipTypes.Private){FieldName = "Pkey", FieldType = typeof(Guid)});
            public static PropertyInfo<string> Name = RegisterProperty(typeof(Rate), new PropertyInfo<string>("Name", Resources.Name, String.Empty, Csla.RelationshipTypes.Private){FieldName = "Name", FieldType = typeof(string)});
            public static PropertyInfo<DateTime> Created = RegisterProperty(typeof(Rate), new PropertyInfo<DateTime>("Created", Resources.Created, new DateTime(), Csla.RelationshipTypes.Private){FieldName = "CreatedOn", FieldType = typeof(DateTime)});
            public static PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(Rate), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, new DateTime(), Csla.RelationshipTypes.Private){FieldName = "ModifiedOn", FieldType = typeof(DateTime)});
            public static PropertyInfo<string> CreatedBy = RegisterProperty(typeof(Rate), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, String.Empty, Csla.RelationshipTypes.Private){FieldName = "CreatedBy", FieldType = typeof(string)});
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty(typeof(Rate), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, String.Empty, Csla.RelationshipTypes.Private){FieldName = "ModifiedBy", FieldType = typeof(string)});
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(Rate), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, new Guid(), Csla.RelationshipTypes.Private){FieldName = String.Empty, FieldType = typeof(Guid)});
              #endregion
              #region Static Stuffs
                public static IPropertyInfo GetBy(string propertyName)
                {
                    // Looks up a registered property by its Name; an unknown name throws
                    // KeyNotFoundException from the dictionary indexer.
                    return GetAll()[propertyName];
                }
                public static IDictionary<string, IPropertyInfo> GetAll()
                {
                    // Builds the name lookup once, from the properties registered on the Local
                    // instance's field manager, and returns that same dictionary on every later
                    // call.
                    lock (lLookupSync)
                    {
                        if (mPropInfoLookup == null)
                        {
                            mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                            Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                        }
                    }
                    return mPropInfoLookup;
                }
                #endregion

            private static Rate local;

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();
            /// <summary>
            /// A lazily created instance used only to reach the field manager for GetAll.
            /// </summary>
            private static Rate Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                            local = new Rate();
                    }
                    return local;
                }
            }
        }
        #endregion
    }
}
