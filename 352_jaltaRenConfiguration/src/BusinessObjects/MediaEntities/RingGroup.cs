/*
 * Represents a ring-group queue as a CSLA business object. It extends the base queue with a ring
 * algorithm, three timers, an overflow point, a call coverage service number, a COS reference and
 * a failover media server. Fetching goes through DataPortal, then the extended attributes are read
 * from a separate table through the overridden criteria and loader. Saving runs the media-sync
 * write and the base insert/update, then a stored procedure writes the extended attributes on the
 * same connection. Validation rules enforce the timer ranges and dial-string formats, while the
 * static constructor links the nested Properties registry to the base queue and registers the
 * TimeSpan/enum/string-to-int column converters.
 */
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using BusinessObjectsResources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    using jaltaRen.Configuration.Properties;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    [Serializable]
    public class RingGroup : MiVBQueue, MediaSync.Mixml.IResiliantMediaEntity
    {
        #region class constants

        /// <summary>
        /// Table holding the ring-group-only columns; GetExtendedAttributesCriteria reads it with a
        /// WHERE on FKQueue equal to this queue's ID.
        /// </summary>
        private const string cAttributesTable = "tblConfig_RingGroupProperties";
        /// <summary>
        /// Stored procedure run by InsertUpdateQueryPostOp after the base save to insert or update
        /// the row in the attributes table.
        /// </summary>
        private const string cAdditionalParamsInsertUpdateProcName = "proc_InsertUpdate_RingGroupProperties";

        /// <summary>
        /// Public bounds for the call coverage service number, which is held as a string in memory
        /// and converted to an int column when persisted.
        /// </summary>
        public static readonly int cCallCoverageServiceNumberMinValue = 1;
        public static readonly int cCallCoverageServiceNumberMaxValue = 255;
        /// <summary>
        /// Inclusive ringing timer range of 5 to 300 seconds, checked by
        /// CallRingingTimerWithinAllowedRange for every algorithm.
        /// </summary>
        public static readonly TimeSpan cCallRingingTimerMinValue = TimeSpan.FromSeconds(5);
        public static readonly TimeSpan cCallRingingTimerMaxValue = TimeSpan.FromSeconds(300);
        /// <summary>
        /// Inclusive cascade timer range of 5 to 125 seconds, checked only when the algorithm is
        /// SimultaneousWithCascade or CascadeByDuration.
        /// </summary>
        public static readonly TimeSpan cCascadeRingTimerMinValue = TimeSpan.FromSeconds(5);
        public static readonly TimeSpan cCascadeRingTimerMaxValue = TimeSpan.FromSeconds(125);
        /// <summary>
        /// Inclusive queued timer range of 5 seconds to 54 minutes, that is 5 to 3240 seconds,
        /// checked by CallQueuedTimerWithinAllowedRange.
        /// </summary>
        public static readonly TimeSpan cCallQueuedTimerMinValue = TimeSpan.FromSeconds(5);
        public static readonly TimeSpan cCallQueuedTimerMaxValue = TimeSpan.FromMinutes(54);

        #endregion

        #region members

        /// <summary>
        /// Starts at zero, below the cascade minimum; that only passes validation because the
        /// cascade check is skipped for non-cascading algorithms, and New sets it to 20 seconds.
        /// </summary>
        TimeSpan mCascadeRingTimer;
        /// <summary>
        /// Starts at the minimum so a bare instance already satisfies the queued-timer range rule;
        /// a fetch overwrites it from the attributes row.
        /// </summary>
        TimeSpan mCallQueuedTimer = cCallQueuedTimerMinValue;
        /// <summary>
        /// Starts at the minimum for the same reason as the queued timer, so the ringing range rule
        /// passes on an unconfigured instance.
        /// </summary>
        TimeSpan mCallRingingTimer = cCallRingingTimerMinValue;
        Guid mCosRefID;
        Guid mFailOverMediaServerRefId;
        string mOverflowPoint;
        string mCallCoverageServiceNumber;
        RingAlgorithm mRingAlgorithm;

        /// <summary>
        /// Cached object loaded on demand from mFailOverMediaServerRefId; marked NotUndoable so
        /// CSLA undo snapshots skip it and only the ID is part of the undoable state.
        /// </summary>
        [NotUndoable]
        private MediaServerBase mFailOverMediaServer;

        /// <summary>
        /// Cache for GetCos; cleared by the CosRefID setter when the ID changes, and excluded from
        /// undo snapshots like the failover cache.
        /// </summary>
        [NotUndoable]
        private COS mCos;

        #endregion

        #region properties

        /// <summary>
        /// Enum in memory, int column in storage; the static constructor registers the cast in both
        /// directions.
        /// </summary>
        [PropertyMetadata("RingAlgorithm", "RingAlgorithm", FieldType = typeof(int))]
        [Browsable(false)]
        public RingAlgorithm RingAlgorithm
        {
            get { return mRingAlgorithm; }
            set { SetPropertyValue(ref mRingAlgorithm, value, Properties.RingAlgorithm); }
        }

        /// <summary>
        /// Read-only alias of ID exposed under the FKQueue column name, so the attributes table row
        /// can be keyed and filtered by the queue's own ID.
        /// </summary>
        [PropertyMetadata("FKQueue")]
        [Browsable(false)]
        public Guid QueueRefId
        {
            get { return ID; }
        }

        /// <summary>
        /// TimeSpan in memory, stored as whole seconds in an int column through the converter
        /// registered in the static constructor.
        /// </summary>
        [PropertyMetadata("CascadeRingTimer", "CascadeRingTimer", FieldType = typeof(int))]
        [Browsable(false)]
        public TimeSpan CascadeRingTimer
        {
            get { return mCascadeRingTimer; }
            set { SetPropertyValue(ref mCascadeRingTimer, value, Properties.CascadeRingTimer); }
        }

        [PropertyMetadata("CallQueuedTimer", "CallQueuedTimer", FieldType = typeof(int))]
        [Browsable(false)]
        public TimeSpan CallQueuedTimer
        {
            get { return mCallQueuedTimer; }
            set { SetPropertyValue(ref mCallQueuedTimer, value, Properties.CallQueuedTimer); }
        }

        [PropertyMetadata("CallRingingTimer", "CallRingingTimer", FieldType = typeof(int))]
        [Browsable(false)]
        public TimeSpan CallRingingTimer
        {
            get { return mCallRingingTimer; }
            set { SetPropertyValue(ref mCallRingingTimer, value, Properties.CallRingingTimer); }
        }

        [PropertyMetadata("OverflowPoint")]
        [Browsable(false)]
        public string OverflowPoint
        {
            get { return mOverflowPoint; }
            set { SetPropertyValue(ref mOverflowPoint, value, Properties.OverflowPoint); }
        }

        /// <summary>
        /// Held as text but stored as an int: the registered converter uses Convert.ToInt32, which
        /// throws on non-numeric text and yields 0 for null.
        /// </summary>
        [PropertyMetadata("CallCoverageServiceNumber", "CallCoverageServiceNumber", FieldType = typeof(int))]
        [Browsable(false)]
        public string CallCoverageServiceNumber
        {
            get { return mCallCoverageServiceNumber; }
            set { SetPropertyValue(ref mCallCoverageServiceNumber, value, Properties.CallCoverageServiceNumber); }
        }

        [PropertyMetadata("FKCos")]
        [Browsable(false)]
        public Guid CosRefID
        {
            get { return mCosRefID; }
            // SetPropertyValue's result is used as a changed flag; only when the ID actually
            // changes is the cached COS dropped, so the next GetCos loads the object for the new
            // ID.
            set { if (SetPropertyValue(ref mCosRefID, value, Properties.CosRefID)) mCos = null; }
        }

        [PropertyMetadata("FailOverMediaServerRefId")]
        [Browsable(false)]
        public Guid FailOverMediaServerRefId
        {
            get { return mFailOverMediaServerRefId; }
            set { SetPropertyValue(ref mFailOverMediaServerRefId, value, Properties.FailOverMediaServerRefId); }
        }

        /// <summary>
        /// Lazily loads the COS for CosRefID and caches it; returns null when no COS is set. If the
        /// lookup yields null, the load is retried on each later call because the cache stays null.
        /// </summary>
        public COS GetCos()
        {
            if (mCos == null && CosRefID != Guid.Empty)
            {
                mCos = COS.GetByID(CosRefID);
            }
            return mCos;
        }

        #endregion

        #region constructor

        /// <summary>
        /// Parameterless constructor used by EmptyRingGroup and by Properties.Local; it sets no
        /// defaults.
        /// </summary>
        private RingGroup() { }

        /// <summary>
        /// Creates an instance with a given ID, passed straight to the base queue.
        /// </summary>
        internal RingGroup(Guid aId) : base(aId) { }

        /// <summary>
        /// Creation from fetch
        /// </summary>
        /// <param name="aResult">reader query result</param>
        public RingGroup(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>
        /// Returns a new bare instance on every access, built without DataPortal, so none of the
        /// defaults applied in New are set.
        /// </summary>
        public static RingGroup EmptyRingGroup { get { return new RingGroup(); } }

        /// <summary>
        /// Convenience overload that creates a ring group under a freshly generated GUID.
        /// </summary>
        public static RingGroup New()
        {
            return New(Guid.NewGuid());
        }

        /// <summary>
        /// Builds a new ring group through DataPortal.Create, then applies defaults. All three
        /// timers get 20 seconds, which lies inside each range (5–300, 5–125 and 5–3240 seconds),
        /// so none of the timer rules break on a new object whatever algorithm is later chosen.
        /// </summary>
        public static RingGroup New(Guid aId)
        {
            var lRingGroup = DataPortal.Create<RingGroup>(aId);
            lRingGroup.CallRingingTimer = TimeSpan.FromSeconds(20);
            lRingGroup.CascadeRingTimer = TimeSpan.FromSeconds(20);
            lRingGroup.CallQueuedTimer = TimeSpan.FromSeconds(20);
            lRingGroup.CallCoverageServiceNumber = "1";
            lRingGroup.RingAlgorithm = RingAlgorithm.RingAll;

            // Takes whatever schedule GetAll returns first as the default business hours; with no
            // schedules, BusinessHoursRefId keeps its default.
            var bh = BusinessScheduleCollection.GetAll().FirstOrDefault();
            if (bh != null)
			    lRingGroup.BusinessHoursRefId = bh.ID;
            AssignSiteIfTenanting(lRingGroup);

            // Runs all rules so a fresh object already carries its broken rules, for example the
            // warnings for having no members and no overflow point; QueueType is assigned only
            // after this call.
            lRingGroup.Validate();
			lRingGroup.QueueType = jaltaRen.Framework.ContactCenterManagement.Interfaces.QueueType.RingGroup;
            return lRingGroup;
        }

        #endregion

        #region methods

        /// <summary>
        /// Keeps Reporting and Dialable carrying the same number: a change to either one is copied
        /// to the other after the base notification has run.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == Properties.Reporting.Name)
            {
                Dialable = this.Reporting;
            }
            else if (propertyName == Properties.Dialable.Name)
            {
                this.Reporting = Dialable;
            }
        }

        /// <summary>
        /// override base extended attributes loader and add our additional attributes to the collection
        /// </summary>
        /// <returns></returns>
        protected override DataProviderCriteria GetExtendedAttributesCriteria()
        {
            // Maps property names to property infos for every column to read from the attributes
            // table, including the audit columns; the dictionary lists the columns, and the
            // WhereInfo below limits the read to this queue's row.
            var lDict = new Dictionary<string, IPropertyInfo>();

            AddPropertyTo<Guid>(lDict, Properties.QueueRefId);
            AddPropertyTo<RingAlgorithm>(lDict, Properties.RingAlgorithm);
            AddPropertyTo<TimeSpan>(lDict, Properties.CascadeRingTimer);
            AddPropertyTo<TimeSpan>(lDict, Properties.CallQueuedTimer);
            AddPropertyTo<TimeSpan>(lDict, Properties.CallRingingTimer);
            AddPropertyTo<string>(lDict, Properties.OverflowPoint);
            AddPropertyTo<string>(lDict, Properties.CallCoverageServiceNumber);
            AddPropertyTo<Guid>(lDict, Properties.FailOverMediaServerRefId);
            AddPropertyTo<Guid>(lDict, Properties.CosRefID);
            AddPropertyTo<DateTime>(lDict, Properties.Created);
            AddPropertyTo<string>(lDict, Properties.CreatedBy);
            AddPropertyTo<DateTime>(lDict, Properties.LastModified);
			AddPropertyTo<string>(lDict, Properties.LastModifiedBy);
			
            // Criteria for the extended read: this type, the attributes table, the column map and
            // a filter of QueueRefId (FKQueue) equal to ID.
            return new DataProviderCriteria(GetType(), cAttributesTable, lDict, new WhereInfo(Properties.QueueRefId, ID));
        }

        /// <summary>
        /// load any attributes found in the reader based on our new property list
        /// </summary>
        /// <param name="queryResult">the open reader</param>
        protected override void LoadExtendedAttributesFromResult(IQueryResult queryResult)
        {
            // The base attributes load first; the ring-group values are then written straight to
            // the backing fields, not through the setters, so loading does not go through
            // SetPropertyValue.
            base.LoadExtendedAttributesFromResult(queryResult);
            mRingAlgorithm = queryResult.GetField<RingAlgorithm>(Properties.RingAlgorithm);
            mCascadeRingTimer = queryResult.GetField<TimeSpan>(Properties.CascadeRingTimer);
            mCallQueuedTimer = queryResult.GetField<TimeSpan>(Properties.CallQueuedTimer);
            mCallRingingTimer = queryResult.GetField<TimeSpan>(Properties.CallRingingTimer);
            mOverflowPoint = queryResult.GetField<string>(Properties.OverflowPoint);
            mCallCoverageServiceNumber = queryResult.GetField<string>(Properties.CallCoverageServiceNumber);
            mFailOverMediaServerRefId = queryResult.GetField<Guid>(Properties.FailOverMediaServerRefId);
            mCosRefID = queryResult.GetField<Guid>(Properties.CosRefID);
        }

        protected override void InsertUpdateCommandSetup(IDbCommand command)
        {
            // The media-sync write is issued on the command's connection before the base command
            // is set up, so it happens ahead of the base insert or update.
            this.MediaSyncWrite<RingGroup>(command.Connection);
            base.InsertUpdateCommandSetup(command);
        }

        /// <summary>
        /// run our additional attributes manager "SP" and pass it all of our properties as parameters 
        /// </summary>
        /// <param name="aConnection">the open connection</param>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            // Runs after the base insert/update; the base post-operation completes first, then the
            // extended attributes are written with a separate stored procedure call on the same
            // connection.
            base.InsertUpdateQueryPostOp(aConnection);
            // Reuses the insert command built for this type but clears its parameters and turns it
            // into a stored procedure call, so none of the base parameters carry over.
            var lCommand = mDbWrapper.CommandFrom(aConnection, this.GetType(), CommandTypes.Insert);
            lCommand.Parameters.Clear();
            lCommand.CommandType = CommandType.StoredProcedure;
            lCommand.CommandText = cAdditionalParamsInsertUpdateProcName;

            // The using block disposes the command once the procedure has run, including when
            // ExecuteNonQuery throws.
            using (lCommand)
            {
                // Row key: the queue ID passed as @FKQueue, matching the column used by the read
                // criteria.
                mDbWrapper.AddParamWithValue(lCommand, "@FKQueue", ID);
                mDbWrapper.AddParamWithValue(lCommand, Properties.RingAlgorithm, RingAlgorithm);
                mDbWrapper.AddParamWithValue(lCommand, Properties.CascadeRingTimer, CascadeRingTimer);
                mDbWrapper.AddParamWithValue(lCommand, Properties.CallQueuedTimer, CallQueuedTimer);
                mDbWrapper.AddParamWithValue(lCommand, Properties.CallRingingTimer, CallRingingTimer);
                mDbWrapper.AddParamWithValue(lCommand, Properties.OverflowPoint, OverflowPoint);
                // The parameter is added with its value first, then switched to null, so an empty
                // or null overflow point is stored as NULL rather than as text.
                if (string.IsNullOrEmpty(OverflowPoint))
				{
                    mDbWrapper.SetParamNull(lCommand, Properties.OverflowPoint);
				}
                mDbWrapper.AddParamWithValue(lCommand, Properties.CallCoverageServiceNumber, CallCoverageServiceNumber);
                mDbWrapper.AddParamWithValue(lCommand, Properties.FailOverMediaServerRefId, FailOverMediaServerRefId);
                // Guid.Empty means no failover server; it is sent as NULL instead of an all-zero
                // value.
                if (FailOverMediaServerRefId == Guid.Empty)
                {
                    mDbWrapper.SetParamNull(lCommand, Properties.FailOverMediaServerRefId);
                }
                // This parameter uses a literal name rather than the property info, unlike its
                // neighbours, so renaming the property does not rename it.
                mDbWrapper.AddParamWithValue(lCommand, "@CosRefId", CosRefID);
                // A COS ID of Guid.Empty is likewise stored as NULL.
                if (CosRefID == Guid.Empty)
                {
                    mDbWrapper.SetParamNull(lCommand, "@CosRefId");
                }
                // Audit values come from the base object's Created, CreatedBy, LastModified and
                // LastModifiedBy properties.
                mDbWrapper.AddParamWithValue(lCommand, Properties.Created, Created);
                mDbWrapper.AddParamWithValue(lCommand, Properties.CreatedBy, CreatedBy);
                mDbWrapper.AddParamWithValue(lCommand, Properties.LastModified, LastModified);
                mDbWrapper.AddParamWithValue(lCommand, Properties.LastModifiedBy, LastModifiedBy);
                // Both client-ID parameters are added and then immediately set to null, so this
                // procedure always receives NULL for them.
                mDbWrapper.AddParamWithValue(lCommand, "@CreatedByClientId", Guid.Empty);
                mDbWrapper.AddParamWithValue(lCommand, "@ModifiedByClientId", Guid.Empty);
                mDbWrapper.SetParamNull(lCommand, "@CreatedByClientId");
                mDbWrapper.SetParamNull(lCommand, "@ModifiedByClientId");

                // Failures from the procedure propagate to the caller; the base save has already
                // happened by this point.
                lCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// overrides result loader to cast to our derived entity type
        /// </summary>
        /// <returns></returns>
        public override QueueBase Reload()
        {
            // Returns a fresh copy from the database without memberships, or null if the row no
            // longer exists.
            return GetByID(ID);
        }

        /// <summary>
        /// Return state of of RingGroup with all of its extended attributes from the configuration database.
        /// </summary>
        /// <param name="id">the ring group id</param>
        /// <returns>RingGroup or null if not found</returns>
        public static RingGroup GetByID(Guid id)
        {
            // Fetches without memberships; -1 is passed as the membership page size since none are
            // loaded.
            return GetByID(id, false, -1);
        }

        /// <summary>
        /// Return state of of RingGroup with all of its extended attributes from the configuration database.
        /// </summary>
        /// <param name="id">the ring group id</param>
        /// <param name="includeMemberships">should RingGroup Members be loaded</param>
        /// <param name="membershipPageSize">When supplying loading RingGroup Members, the page size to allow for the MembershipCollection.
        ///                                  May match the page size of the cache for the given entity.</param>
        /// <returns>RingGroup or null if not found</returns>
        public static RingGroup GetByID(Guid id, bool includeMemberships, int membershipPageSize)
        {
            // First fetch loads the queue row (and memberships if requested);
            // LoadExtendedAttributes then makes the second read from the attributes table, and
            // Validate rebuilds the broken rules. These steps run even for a missed fetch, and
            // only afterwards is the result replaced by null when the fetch found no rows or the
            // ID is Guid.Empty.
            var lRingGroup = DataPortal.Fetch<RingGroup>(new EntityMembershipCriteria(id, includeMemberships, membershipPageSize));
            lRingGroup.LoadExtendedAttributes();
            lRingGroup.Validate();

            return lRingGroup.mFetchWithNoResults == false && lRingGroup.ID != Guid.Empty
                        ? lRingGroup 
                        : null;
        }

        #endregion

        #region bizrules

        /// <summary>
        /// Used in CAB Phase I to defer business rule validation processing until after writability of fields has been determined.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            // After the base can-write rules, CommonRules.WriteOnce is added as the write rule for
            // Reporting; since Dialable mirrors Reporting, changes to Dialable also reach
            // Reporting.
            base.AddCanWriteRules();

            AddCanWriteRule(Properties.Reporting.Name, CommonRules.WriteOnce<QueueBase>, new RuleArgs(Properties.Reporting));
        }

        /// <summary>
        /// Adds the ring-group rules on top of the base ones. Priorities order the rules per
        /// property, so OverflowPoint gets its format error at 4 before its missing-value warning
        /// at 10. The member checks are warnings, which leave the object valid.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule(ReportingOnlyContainsDigits, new RuleArgs(Properties.Reporting.Name, RuleSeverity.Error, Resources.ReportingMustOnlyContainDigits), 0);
            ValidationRules.AddRule(FailoverMatchingPrimaryMediaServer, new RuleArgs(Properties.FailOverMediaServerRefId.Name, RuleSeverity.Error, Resources.FailoverMediaServerMatchesMediaServer), 0);
            ValidationRules.AddRule(CascadeRingTimerWithinAllowedRange, new RuleArgs(Properties.CascadeRingTimer.Name, RuleSeverity.Error, Resources.CascadeRingTimerOutsideAllowedRange), 1);
            ValidationRules.AddRule(CallRingingTimerWithinAllowedRange, new RuleArgs(Properties.CallRingingTimer.Name, RuleSeverity.Error, Resources.CallRingingTimerOutsideAllowedRange), 2);
            ValidationRules.AddRule(CallQueuedTimerWithinAllowedRange, new RuleArgs(Properties.CallQueuedTimer.Name, RuleSeverity.Error, Resources.CallQueuedTimerOutsideAllowedRange), 3);
            ValidationRules.AddRule(ValidOverflowPoint, new RuleArgs(Properties.OverflowPoint.Name, RuleSeverity.Error, Resources.OverflowPointMustBeDialable), 4);
            ValidationRules.AddRule(CheckMemberCount, new RuleArgs(MembersPropertyName, RuleSeverity.Warning, BusinessObjectsResources.ErrorMembers), 8);
            ValidationRules.AddRule(CheckMemberTypes, new RuleArgs(MembersPropertyName, RuleSeverity.Warning, BusinessObjectsResources.PortsAssociated), 8);
            ValidationRules.AddRule(CosMustBeSetWhenMediaServerIsSet, new RuleArgs(Properties.CosRefID.Name, RuleSeverity.Error, Resources.CosMustBeSetWhenMediaServerIsSet), 9);
            ValidationRules.AddRule(HasOverflowPoint, new RuleArgs(Properties.OverflowPoint.Name, RuleSeverity.Warning, Resources.NoOverflowPointOnRingGroup), 10);
        }

        /// <summary>
        /// Warning rule: passes only when the Members collection has at least one entry.
        /// </summary>
        private static bool CheckMemberCount(RingGroup aRingGroup, RuleArgs aArgs)
        {
            return aRingGroup.Members.Any();
        }

        /// <summary>
        /// Warning rule: fails as soon as any member's type is not DeviceTypes.RingGroup; an empty
        /// collection passes here and is reported by CheckMemberCount instead.
        /// </summary>
        private static bool CheckMemberTypes(RingGroup aRingGroup, RuleArgs aArgs)
        {
            return !aRingGroup.Members.Any(member => member.MemberType != DeviceTypes.RingGroup);
        }

        /// <summary>
        /// A COS is required only once a media server is chosen; with MediaServerRefId empty the
        /// rule passes whatever CosRefID holds.
        /// </summary>
        private static bool CosMustBeSetWhenMediaServerIsSet(RingGroup aRingGroup, RuleArgs aArgs)
        {
            var valid = true;

            if (aRingGroup.MediaServerRefId != Guid.Empty)
            {
                valid = aRingGroup.CosRefID != Guid.Empty;
            }

            return valid;
        }

        private static bool FailoverMatchingPrimaryMediaServer(RingGroup aRingGroup, RuleArgs aArgs)
        {
            // Passes when no failover server is set, so both IDs being empty is allowed; otherwise
            // the failover must differ from the primary, so setting both to the same server breaks
            // the rule.
            return aRingGroup.FailOverMediaServerRefId == Guid.Empty || aRingGroup.MediaServerRefId != aRingGroup.FailOverMediaServerRefId;
        }

        /// <summary>
        /// A null Reporting passes; any other value must be one to seven characters from digits, *
        /// and #. Example: 1234*# passes, 12345678 fails on length and 12-34 fails on the hyphen.
        /// </summary>
        private static bool ReportingOnlyContainsDigits(RingGroup aRingGroup, RuleArgs aArgs)
        {
            var valid = true;

            if (aRingGroup.Reporting != null)
            {
                valid = Regex.IsMatch(aRingGroup.Reporting, @"^[0-9*#]{1,7}$");
            }

            return valid;
        }

        /// <summary>
        /// The range is enforced only for the two cascading algorithms; with RingAll or any other
        /// algorithm even a zero timer passes. Example: CascadeByDuration with 130 seconds fails,
        /// since 130 &gt; 125.
        /// </summary>
        private static bool CascadeRingTimerWithinAllowedRange(RingGroup aRingGroup, RuleArgs aArgs)
        {
            var valid = true;

            if (aRingGroup.RingAlgorithm == RingAlgorithm.SimultaneousWithCascade ||
                    aRingGroup.RingAlgorithm == RingAlgorithm.CascadeByDuration)
            {
                if (aRingGroup.CascadeRingTimer < cCascadeRingTimerMinValue ||
                        aRingGroup.CascadeRingTimer > cCascadeRingTimerMaxValue)
                {
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Null or empty passes here, and HasOverflowPoint reports that case as a warning;
        /// otherwise only digits, # and * are allowed, with no length limit, unlike Reporting.
        /// </summary>
        private static bool ValidOverflowPoint(RingGroup aRingGroup, RuleArgs aArgs)
        {
            var valid = true;

            if (!string.IsNullOrEmpty(aRingGroup.OverflowPoint))
            {
                valid = Regex.IsMatch(aRingGroup.OverflowPoint, @"^[0-9#*]*$", RegexOptions.Compiled);
            }

            return valid;
        }

        /// <summary>
        /// Warning rule only, so a ring group without an overflow point can still be saved.
        /// </summary>
        private static bool HasOverflowPoint(RingGroup aRingGroup, RuleArgs aArgs)
        {
            return !string.IsNullOrEmpty(aRingGroup.OverflowPoint);
        }

        /// <summary>
        /// Inclusive bounds on both ends: 5 and 300 seconds pass, while 4 and 301 seconds fail.
        /// </summary>
        private static bool CallRingingTimerWithinAllowedRange(RingGroup aRingGroup, RuleArgs aArgs)
        {
            return aRingGroup.CallRingingTimer >= cCallRingingTimerMinValue && aRingGroup.CallRingingTimer <= cCallRingingTimerMaxValue;
        }

        /// <summary>
        /// Inclusive bounds: 3240 seconds (54 minutes) passes, 3241 seconds fails.
        /// </summary>
        private static bool CallQueuedTimerWithinAllowedRange(RingGroup aRingGroup, RuleArgs aArgs)
        {
            return aRingGroup.CallQueuedTimer >= cCallQueuedTimerMinValue && aRingGroup.CallQueuedTimer <= cCallQueuedTimerMaxValue;
        }
        #endregion

        #region PropInfo

        static RingGroup()
        {
            //This must be called before the Properties class is initialized but after the constructor
            RingGroup.Properties.Initialize();

            //Also register parent propInfos on the same chain
            QueueBase.Properties.Initialize();

            // Converters are registered once per type load on the shared PropertyConverter
            // instance, keyed by the property info objects defined in Properties.
            var lConv = PropertyConverter.GetInstance();

            // Plain cast in both directions; an int with no matching enum member still casts
            // without error.
            lConv.Register<RingAlgorithm, int>(
                Properties.RingAlgorithm,
                ringAlgorithm => (int) ringAlgorithm,
                ringAlgorithm => (RingAlgorithm) ringAlgorithm);

            // TimeSpans are stored as whole seconds. Convert.ToInt32 rounds the double to the
            // nearest integer with ties to even, so 20.5 s is stored as 20 and 21.5 s as 22.
            lConv.Register<TimeSpan, int>(
                Properties.CascadeRingTimer,
                ringTimer => Convert.ToInt32(ringTimer.TotalSeconds),
                ringTimer => TimeSpan.FromSeconds(ringTimer));

            lConv.Register<TimeSpan, int>(
                Properties.CallQueuedTimer,
                callQueuedTimer => Convert.ToInt32(callQueuedTimer.TotalSeconds),
                callQueuedTimer => TimeSpan.FromSeconds(callQueuedTimer));

            lConv.Register<TimeSpan, int>(
                Properties.CallRingingTimer,
                callRingingTimer => Convert.ToInt32(callRingingTimer.TotalSeconds),
                callRingingTimer => TimeSpan.FromSeconds(callRingingTimer));

            // In-memory string to column int via Convert.ToInt32, and back via ToString, so a
            // stored 1 reads back as "1".
            lConv.Register<string, int>(
                Properties.CallCoverageServiceNumber,
                Convert.ToInt32,
                callCoverageServiceNumber => callCoverageServiceNumber.ToString());
        }

        /// <summary>
        /// Static registry of property infos for RingGroup, including copies of base queue
        /// properties registered under this type. FieldName gives the column for each property,
        /// with an empty FieldName marking a value that has no column of its own. LinkedProperty
        /// describes a value read through a join to another table.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Instance created on first use only to reach FieldManager's list of registered
            /// properties in GetAll.
            /// </summary>
            static RingGroup local;
            /// <summary>
            /// Name-to-info lookup built once by GetAll and shared by every caller afterwards.
            /// </summary>
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            static readonly object sync = new object();
            static readonly object lLookupSync = new object();

            /// <summary>
            /// The display name, default value, column name and column type given here drive both
            /// the extended-attribute reads and the int converter for this enum.
            /// </summary>
            public static PropertyInfo<RingAlgorithm> RingAlgorithm = RegisterProperty<RingAlgorithm>(typeof(RingGroup), new PropertyInfo<RingAlgorithm>("RingAlgorithm", "RingAlgorithm", default(RingAlgorithm), RelationshipTypes.Child) { FieldName = "RingAlgorithm", FieldType = typeof(int) });
            public static PropertyInfo<Guid> QueueRefId = RegisterProperty<Guid>(typeof(RingGroup), new PropertyInfo<Guid>("QueueRefId", "QueueRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKQueue", FieldType = typeof(Guid) });
            public static PropertyInfo<TimeSpan> CascadeRingTimer = RegisterProperty<TimeSpan>(typeof(RingGroup), new PropertyInfo<TimeSpan>("CascadeRingTimer", "CascadeRingTimer", default(TimeSpan), RelationshipTypes.Child) { FieldName = "CascadeRingTimer", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> CallQueuedTimer = RegisterProperty<TimeSpan>(typeof(RingGroup), new PropertyInfo<TimeSpan>("CallQueuedTimer", "CallQueuedTimer", default(TimeSpan), RelationshipTypes.Child) { FieldName = "CallQueuedTimer", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> CallRingingTimer = RegisterProperty<TimeSpan>(typeof(RingGroup), new PropertyInfo<TimeSpan>("CallRingingTimer", "CallRingingTimer", default(TimeSpan), RelationshipTypes.Child) { FieldName = "CallRingingTimer", FieldType = typeof(int) });
            public static PropertyInfo<string> OverflowPoint = RegisterProperty<string>(typeof(RingGroup), new PropertyInfo<string>("OverflowPoint", "OverflowPoint", string.Empty, RelationshipTypes.Child) { FieldName = "OverflowPoint", FieldType = typeof(string) });
            public static PropertyInfo<string> CallCoverageServiceNumber = RegisterProperty<string>(typeof(RingGroup), new PropertyInfo<string>("CallCoverageServiceNumber", "CallCoverageServiceNumber", string.Empty, RelationshipTypes.Child) { FieldName = "CallCoverageServiceNumber", FieldType = typeof(int) });
            public static PropertyInfo<Guid> CosRefID = RegisterProperty<Guid>(typeof(RingGroup), new PropertyInfo<Guid>("CosRefID", "CosRefID", default(Guid), RelationshipTypes.Child) { FieldName = "FKCos", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FailOverMediaServerRefId = RegisterProperty<Guid>(typeof(RingGroup), new PropertyInfo<Guid>("FailOverMediaServerRefId", "FailOverMediaServerRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FailOverMediaServerRefId", FieldType = typeof(Guid) });

            // Inqueue Routing Fields
            public static PropertyInfo<bool> InqueueWorkflowHasErrors = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("InqueueWorkflowHasErrors", string.Empty, false, RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(bool) });
            /// <summary>
            /// Workflow objects kept on the entity with an empty FieldName, so they map to no
            /// column of their own.
            /// </summary>
            public static PropertyInfo<Callflow> InqueueRoutingWorkflowEntity = RegisterProperty(typeof(RingGroup), new PropertyInfo<Callflow>("InqueueRoutingWorkflowEntity", string.Empty, new Callflow(), RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(Callflow) });
            public static PropertyInfo<bool> InqueueWorkflowHasWarnings = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("InqueueWorkflowHasWarnings", string.Empty, false, RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(bool) });
            public static PropertyInfo<bool> InqueueWorkflowNoUpiqPortsWarning = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("InqueueWorkflowNoUpiqPortsWarning", BusinessObjectsResources.InqueueWorkflowNoUpiqPortsWarning, false, RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(bool) });
            public static PropertyInfo<bool> AgentWorkflowHasErrors = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("AgentWorkflowHasErrors", string.Empty, false, RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(bool) });
            public static PropertyInfo<bool> MediaWorkflowHasErrors = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("MediaWorkflowHasErrors", string.Empty, false, RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(bool) });

            public static PropertyInfo<Guid> FKMusicOnHoldPlaylist = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("FKMusicOnHoldPlaylist", "FKMusicOnHoldPlaylist", default(Guid), RelationshipTypes.Child) { FieldName = "FKMusicOnHoldPlaylist", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKAgentWorkflow = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("FKAgentWorkflow", "FKAgentWorkflow", default(Guid), RelationshipTypes.Child) { FieldName = "FKAgentWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> FKMediaWorkflow = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("FKMediaWorkflow", "FKMediaWorkflow", default(Guid), RelationshipTypes.Child) { FieldName = "FKMediaWorkflow", FieldType = typeof(Guid) });

            public static PropertyInfo<Callflow> AgentWorkflow = RegisterProperty(typeof(RingGroup), new PropertyInfo<Callflow>("AgentWorkflow", string.Empty, new Callflow(), RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(Callflow) });
            public static PropertyInfo<Callflow> MediaWorkflow = RegisterProperty(typeof(RingGroup), new PropertyInfo<Callflow>("MediaWorkflow", string.Empty, new Callflow(), RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(Callflow) });
            public static PropertyInfo<bool> AgentWorkflowHasWarnings = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("AgentWorkflowHasWarnings", string.Empty, false, RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(bool) });
            public static PropertyInfo<bool> MediaWorkflowHasWarnings = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("MediaWorkflowHasWarnings", string.Empty, false, RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(bool) });
            /// <summary>
            /// Members is registered with an empty FieldName; the member rules reach it through
            /// MembersPropertyName.
            /// </summary>
            public static PropertyInfo<QueueMemberCollection> Members = RegisterProperty(typeof(RingGroup), new PropertyInfo<QueueMemberCollection>("Members", string.Empty, new QueueMemberCollection(), RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(QueueMemberCollection) });

            public static PropertyInfo<TimeSpan> ShortAbandon = RegisterProperty(typeof(RingGroup), new PropertyInfo<TimeSpan>("ShortAbandon", BusinessObjectsResources.ShortAbandon, default(TimeSpan), RelationshipTypes.Child) { FieldName = "Short_Abd", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> ShortTalk = RegisterProperty(typeof(RingGroup), new PropertyInfo<TimeSpan>("ShortTalk", BusinessObjectsResources.ShortTalk, default(TimeSpan), RelationshipTypes.Child) { FieldName = "Short_Talk", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> ServiceLevel = RegisterProperty(typeof(RingGroup), new PropertyInfo<TimeSpan>("ServiceLevel", BusinessObjectsResources.ServiceLevel, default(TimeSpan), RelationshipTypes.Child) { FieldName = "Service_Level", FieldType = typeof(int) });
            public static PropertyInfo<QueueType> QueueType = RegisterProperty(typeof(RingGroup), new PropertyInfo<QueueType>("QueueType", "QueueType", default(QueueType), RelationshipTypes.Child) { FieldName = "QueueType", FieldType = typeof(int) });
            public static PropertyInfo<string> Dialable = RegisterProperty(typeof(RingGroup), new PropertyInfo<string>("Dialable", BusinessObjectsResources.Dialable, string.Empty, RelationshipTypes.Child)
            {
                FieldName = "Dialable",
                FieldType = typeof(string)
            });
            public static PropertyInfo<int> ServiceLevelGoalPercentage = RegisterProperty(typeof(RingGroup), new PropertyInfo<int>("ServiceLevelGoalPercentage", BusinessObjectsResources.ServiceLevelGoalPercentage, 0, RelationshipTypes.Child) { FieldName = "ServiceLevelGoalPercentage", FieldType = typeof(short) });
            public static PropertyInfo<Guid> BusinessHoursRefId = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("BusinessHoursRefId", "BusinessHoursRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKBusinessHourProfileForRealTimeAndReporting", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> GenerateStatsDuringBusinessHoursOnly = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("GenerateStatsDuringBusinessHoursOnly", "GenerateStatsDuringBusinessHoursOnly", false, RelationshipTypes.Child) { FieldName = "GenerateRealTimeStatsDuringBusHoursOnly", FieldType = typeof(bool) });
            public static PropertyInfo<int> Priority = RegisterProperty(typeof(RingGroup), new PropertyInfo<int>("Priority", "Priority", 0, RelationshipTypes.Child) { FieldName = "Priority", FieldType = typeof(int) });
            public static PropertyInfo<TimeSpan> InterflowTimer = RegisterProperty(typeof(RingGroup), new PropertyInfo<TimeSpan>("InterflowTimer", "InterflowTimer", default(TimeSpan), RelationshipTypes.Child) { FieldName = "InterflowTimeSeconds", FieldType = typeof(int) });
            public static PropertyInfo<bool> InterflowEnabled = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("InterflowEnabled", "InterflowEnabled", false, RelationshipTypes.Child) { FieldName = "InterflowEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsWorkTimerCancelable = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("IsWorkTimerCancelable", "IsWorkTimerCancelable", false, RelationshipTypes.Child) { FieldName = "ClassificationCodeCancelsWorkTimer", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsClassificationCodeEnabled = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("IsClassificationCodeEnabled", "IsClassificationCodeEnabled", false, RelationshipTypes.Child) { FieldName = "IsClassificationCodeMandatory", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsWrapUpTimeEnabled = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("IsWrapUpTimeEnabled", "IsWrapUpTimeEnabled", false, RelationshipTypes.Child) { FieldName = "IsWrapUpTimeEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<TimeSpan> WrapUpTimerValue = RegisterProperty(typeof(RingGroup), new PropertyInfo<TimeSpan>("WrapUpTimerValue", "WrapUpTimerValue", default(TimeSpan), RelationshipTypes.Child) { FieldName = "WrapUpTimerValue", FieldType = typeof(int) });
            public static PropertyInfo<bool> InterflowToThisQueueUsesThisQueuesPriority = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("InterflowToThisQueueUsesThisQueuesPriority", "InterflowToThisQueueUsesThisQueuesPriority", false, RelationshipTypes.Child) { FieldName = "Interflow", FieldType = typeof(bool) });
            public static PropertyInfo<string> InterflowDirectoryNumber = RegisterProperty(typeof(RingGroup), new PropertyInfo<string>("InterflowDirectoryNumber", "InterflowDirectoryNumber", string.Empty, RelationshipTypes.Child) { FieldName = "InterflowDirectoryNumber", FieldType = typeof(string) });
            public static PropertyInfo<bool> AllowOverflowToInterflowBeforeTimeOut = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("AllowOverflowToInterflowBeforeTimeOut", "AllowOverflowToInterflowBeforeTimeOut", false, RelationshipTypes.Child) { FieldName = "AllowOverflowToInterflowBeforeTimeOut", FieldType = typeof(bool) });
            public static PropertyInfo<string> UnavailableAnswerPointDirectoryNumber = RegisterProperty(typeof(RingGroup), new PropertyInfo<string>("UnavailableAnswerPointDirectoryNumber", "UnavailableAnswerPointDirectoryNumber", string.Empty, RelationshipTypes.Child) { FieldName = "UnavailableAnswerPointDirectoryNumber", FieldType = typeof(string) });
            public static PropertyInfo<bool> RealTimeEventsEnabled = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("RealTimeEventsEnabled", "RealTimeEventsEnabled", false, RelationshipTypes.Child) { FieldName = "RealTimeEventsEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsMitaiEnabled = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("IsMitaiEnabled", "IsMitaiEnabled", false, RelationshipTypes.Child) { FieldName = "IsEnabledForMitai", FieldType = typeof(bool) });
            public static PropertyInfo<bool> IsWorkTimerIncluded = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("IsWorkTimerIncluded", "IsWorkTimerIncluded", false, RelationshipTypes.Child) { FieldName = "IncludeWorkTimer", FieldType = typeof(bool) });

            public static PropertyInfo<Guid> OutboundCallbackWorkflowAbandonId = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("OutboundCallbackWorkflowAbandonId", "OutboundCallbackWorkflowAbandonId", default(Guid), RelationshipTypes.Child) { FieldName = "FKOutboundCallbackWorkflowAbandon", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> CallbackAbandonDestination = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("CallbackAbandonDestination", "CallbackAbandonDestination", default(Guid), RelationshipTypes.Child) { FieldName = "FKQueueDestinationAbandon", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> CallbackQueueConditionId = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("CallbackQueueConditionId", "CallbackQueueConditionId", default(Guid), RelationshipTypes.Child) { FieldName = "FKCallbackQueueCondition", FieldType = typeof(Guid) });
            public static PropertyInfo<string> CallbackQueueConditionData = RegisterProperty(typeof(RingGroup), new PropertyInfo<string>("CallbackQueueConditionData", "CallbackQueueConditionData", string.Empty, RelationshipTypes.Child) { FieldName = "CallbackQueueConditionData", FieldType = typeof(string) });
            public static PropertyInfo<bool> EnableQueueForWebCallbacks = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("EnableQueueForWebCallbacks", "EnableQueueForWebCallbacks", false, RelationshipTypes.Child) { FieldName = "EnableQueueForWebCallbacks", FieldType = typeof(bool) });
            public static PropertyInfo<bool> EnableQueueControl = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("EnableQueueControl", "EnableQueueControl", false, RelationshipTypes.Child) { FieldName = "EnableQueueControl", FieldType = typeof(bool) });
            public static PropertyInfo<Guid> QueueControlPlanRefId = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("QueueControlPlanRefId", "QueueControlPlanRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKQueueControlPlan", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> QueueControlScheduleRefId = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("QueueControlScheduleRefId", "QueueControlScheduleRefId", default(Guid), RelationshipTypes.Child) { FieldName = "FKQueueControlSchedule", FieldType = typeof(Guid) });

            /// <summary>
            /// unmanaged version of recording dialable, which is the property that the Recordings module expects
            /// to exist
            /// </summary>
            public static PropertyInfo<string> Recording1Dialable = RegisterProperty(typeof(RingGroup), new PropertyInfo<string>("Recording1Dialable", "Recording1Dialable", string.Empty, RelationshipTypes.Child) { FieldName = "Recording1Dialable", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Recording1DialableNumber", "Recording1Dialable", RelationshipTypes.Child) { FieldName = "Recording1DialableNumber", FieldType = typeof(string), SecondaryTableName = "tblConfig_Attributes_Mitai_Queue", PrimaryJoinFieldName = "Pkey", SecondaryJoinFieldName = "FKQueue" } });

            public static PropertyInfo<Guid> FKInQueueRoutingWorkflow = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("FKInQueueRoutingWorkflow", "FKInQueueRoutingWorkflow", default(Guid), RelationshipTypes.Child) { FieldName = "FKInQueueRoutingWorkflow", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsReseizeTimeEnabled = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("IsReseizeTimeEnabled", "IsReseizeTimeEnabled", false, RelationshipTypes.Child) { FieldName = "IsReseizeTimeEnabled", FieldType = typeof(bool) });
            public static PropertyInfo<TimeSpan> ReseizeTimerValue = RegisterProperty(typeof(RingGroup), new PropertyInfo<TimeSpan>("ReseizeTimerValue", "ReseizeTimerValue", default(TimeSpan), RelationshipTypes.Child) { FieldName = "ReseizeTimerValue", FieldType = typeof(int) });

            //media info; ported ahead of time from QueueBase since QueueBase can't ask for media stuff through the query properties attribute list.
            public static PropertyInfo<string> MediaServerName = RegisterProperty(typeof(RingGroup), new PropertyInfo<string>("MediaServerName", "MediaServerName", string.Empty, RelationshipTypes.Child) { FieldName = "MediaServerName", FieldType = typeof(string), LinkedProperty = new PropertyInfo<string>("Name", BusinessObjectsResources.Name, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
            /// <summary>
            /// Maps to the FKNode column; the COS and failover rules compare against this value,
            /// and MediaEntityID includes it.
            /// </summary>
            public static PropertyInfo<Guid> MediaServerRefId = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("MediaServerRefId", BusinessObjectsResources.MediaServer, default(Guid), RelationshipTypes.Child) { FieldName = "FKNode", FieldType = typeof(Guid) });

            public static PropertyInfo<bool> IsActive = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("IsActive", BusinessObjectsResources.IsActive, false, RelationshipTypes.Child) { FieldName = "isActive", FieldType = typeof(bool) });
            /// <summary>
            /// Registered with an empty column name, so it is not read from a column of its own.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty(typeof(RingGroup), new PropertyInfo<Guid>("SiteRefId", BusinessObjectsResources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
            public static PropertyInfo<bool> IsRealTime = RegisterProperty(typeof(RingGroup), new PropertyInfo<bool>("IsRealTime", "IsRealTime", false, RelationshipTypes.Child) { FieldName = "IsRealTime", FieldType = typeof(bool) });

            public static PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(RingGroup), new PropertyInfo<string>("Reporting", BusinessObjectsResources.Reporting, string.Empty, RelationshipTypes.Child) { FieldName = "Reporting", FieldType = typeof(string) });
            public static PropertyInfo<bool> ExistsOnMediaServer = RegisterProperty<bool>(typeof(RingGroup), new PropertyInfo<bool>("ExistsOnMediaServer", "ExistsOnMediaServer", false, RelationshipTypes.Child) { FieldName = "ExistsOnPBX", FieldType = typeof(bool) });

            /// <summary>
            /// Read through a join: this row's FKNode matches the node table's Pkey, and the node's
            /// FKNodeType is taken.
            /// </summary>
            public static PropertyInfo<NodeTypes> MediaServerType = RegisterProperty(typeof(RingGroup), new PropertyInfo<NodeTypes>("MediaServerType", "MediaServerType", default(NodeTypes), RelationshipTypes.Child) { FieldName = "MediaServerType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeTypes>("FKNodeType", "MediaServerType", RelationshipTypes.Child) { FieldName = "FKNodeType", FieldType = typeof(NodeTypes), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey" } });
            /// <summary>
            /// Two-level join: FKNode leads to the node row's FKNodeType, which then matches
            /// tblLookup_NodeType.Pkey to yield FKNodeFamily.
            /// </summary>
            public static PropertyInfo<NodeFamilies> MediaServerFamilyType = RegisterProperty(typeof(RingGroup), new PropertyInfo<NodeFamilies>("MediaServerFamilyType", "MediaServerFamilyType", default(NodeFamilies), RelationshipTypes.Child) { FieldName = "MediaServerFamilyType", FieldType = typeof(int), LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeType", "MediaServerFamilyType", RelationshipTypes.Child) { FieldName = "FKNodeType", FieldType = typeof(NodeFamilies), SecondaryTableName = "tblEnterpriseConfig_Node", PrimaryJoinFieldName = "FKNode", SecondaryJoinFieldName = "Pkey", LinkedProperty = new PropertyInfo<NodeFamilies>("FKNodeFamily", "MediaServerFamilyType", RelationshipTypes.Child) { FieldName = "FKNodeFamily", FieldType = typeof(NodeFamilies), SecondaryTableName = "tblLookup_NodeType", PrimaryJoinFieldName = "FKNodeType", SecondaryJoinFieldName = "Pkey" } } });

            /// <summary>
            /// ID maps to the Pkey column; Initialize copies this column name onto the base queue's
            /// ID property.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(RingGroup), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = RegisterProperty<string>(typeof(RingGroup), new PropertyInfo<string>("Name", BusinessObjectsResources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> Created = RegisterProperty(typeof(RingGroup), new PropertyInfo<DateTime>("Created", BusinessObjectsResources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = RegisterProperty(typeof(RingGroup), new PropertyInfo<DateTime>("LastModified", BusinessObjectsResources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = RegisterProperty(typeof(RingGroup), new PropertyInfo<string>("CreatedBy", BusinessObjectsResources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty(typeof(RingGroup), new PropertyInfo<string>("LastModifiedBy", BusinessObjectsResources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            /// <summary>
            /// Creates the helper instance on first access, inside the sync lock.
            /// </summary>
            static private RingGroup Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new RingGroup();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Copies the Name and ID column names onto the base queue's property infos, so shared
            /// base-queue code reads and writes the same columns as this type; run from RingGroup's
            /// static constructor.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueBase>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<QueueBase>.Properties.ID.FieldName = Properties.ID.FieldName;
            }

            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unknown name throws KeyNotFoundException
                // rather than returning null.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the lookup under a lock on the first call and returns the same shared
            /// dictionary every time. Names are keys, so a name registered twice keeps the info
            /// enumerated last.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties()
                                .ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }
        }

        #endregion

        #region IResiliantMediaEntity

        /// <summary>
        /// check to see that a failover media server has been specified
        /// </summary>
        /// <returns></returns>
        public bool IsResilient()
        {
            // Counts as resilient exactly when a failover server ID is set, whether or not that
            // server can be loaded.
            return FailOverMediaServerRefId != Guid.Empty;
        }

        /// <summary>
        /// load and return the server responsible for failover
        /// </summary>
        /// <returns></returns>
        public MediaServerBase GetFailOverMediaServer()
        {
            // With no failover ID the cache is cleared and null returned. Otherwise the server is
            // reloaded when nothing is cached or the cached server's ID no longer matches the
            // field, which covers an ID changed without going through a cache reset.
            if (mFailOverMediaServerRefId == Guid.Empty)
            {
                mFailOverMediaServer = null;
            }
            else if (mFailOverMediaServer == null || mFailOverMediaServer.ID != mFailOverMediaServerRefId)
            {
                mFailOverMediaServer = MediaServerBase.GetByID(mFailOverMediaServerRefId);
            }

            return mFailOverMediaServer;
        }

        #endregion

        #region IMediaResyncEntity

		/// <summary>
		/// Identifies this queue for media resync by the base queue table name, a Dialable
		/// key/value pair, the queue ID and the primary media server ID.
		/// </summary>
		public override MediaEntityID MediaEntityID()
		{
            return new MediaEntityID(Entity<QueueBase>.TableName,
                                     new KeyValuePair<string, string>("Dialable", Dialable),
                                     ID,
                                     MediaServerRefId);
		}

		#endregion
    }
}
