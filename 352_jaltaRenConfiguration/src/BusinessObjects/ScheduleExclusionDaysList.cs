/*
 * Keeps a named list of excluded calendar days for a site as a CSLA-style entity, with a matching
 * collection type. The assigned days live in a lazily created assignment helper. Assign and
 * unassign calls only change that helper's pending state. The insert/update post-operation then
 * deletes removed link rows, saves changed days, clears the tracking state and reloads the
 * assigned days. When Cloudlink is configured, it also re-posts, on a background task, each
 * Cloudlink queue whose business-hours schedule uses this list. Validation requires a unique name
 * of at most 40 characters and at least one assigned day. A nested Properties class registers the
 * column mappings that the base Entity relies on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Util;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Util;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    [Serializable]
    public class ScheduleExclusionDaysList : Entity<ScheduleExclusionDaysList>
    {
        #region Private Members

        /// <summary>
        /// Holds the assigned and unassigned day state. NotUndoable keeps it out of CSLA undo
        /// snapshots. Always reach it through ScheduleExclusionDaysAssignmentHelper, which creates
        /// it on first use.
        /// </summary>
        [NotUndoable]
        AssignmentHelper<ScheduleExclusionDayCollection, ScheduleExclusionDay> m_scheduleExclusionDaysAssignmentHelper;

        #endregion

        #region Properties

        /// <summary>
        /// Hides the base ID as a read-only property, mapped to the PKey column.
        /// </summary>
        [PropertyMetadata("PKey")]
        public new Guid ID
        {
            get
            {
                return base.ID;
            }
        }
        /// <summary>
        /// Reads and writes go straight to the helper. The setter hands the whole collection to
        /// Assign, so a null value fails at ToArray.
        /// </summary>
        [Browsable(false)]
        [PropertyMetadata("")]
        public ScheduleExclusionDayCollection AssignedScheduleExclusionDays
        {
            get
            {
                return ScheduleExclusionDaysAssignmentHelper.Assigned;
            }
            set
            {
                ScheduleExclusionDaysAssignmentHelper.Assign(value.ToArray());
            }
        }

        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get
            {
                return base.SiteRefId;
            }
            set
            {
                base.SiteRefId = value;
            }
        }


        #endregion

        #region Public Functions

        #region Assign, Unassign, Load, Save

        /// <summary>
        /// The batch is all-or-nothing. Each incoming day is matched by ExcludeDay.Date against the
        /// already assigned days, so the time of day is ignored. If any one matches, nothing is
        /// assigned and no error is raised. Example: with 25 Dec assigned, passing [25 Dec 09:00, 1
        /// Jan] assigns neither day. Days in the array are not compared with each other.
        /// </summary>
        public void AssignScheduleExclusionDay(ScheduleExclusionDay[] exclusionDays)
        {

            // Select is lazy; the lookups run inside Any below, which stops at the first non-null
            // match.
            var queryExcludedDays =
                new List<ScheduleExclusionDay>(exclusionDays)
                    .Select(day => ScheduleExclusionDaysAssignmentHelper.Assigned.Find(excludedDay => day.ExcludeDay.Date.Equals(excludedDay.ExcludeDay.Date)));
            if (!queryExcludedDays.Any(matchingDay => null != matchingDay))
            {
                ScheduleExclusionDaysAssignmentHelper.Assign(exclusionDays);
            }


        }
        public void AssignScheduleExclusionDay(ScheduleExclusionDay exclusionDay)
        {
            AssignScheduleExclusionDay(new ScheduleExclusionDay[] { exclusionDay });
        }
        /// <summary>
        /// Unlike assigning, removal does no date matching and passes the array straight to the
        /// helper.
        /// </summary>
        public void UnassignScheduleExclusionDay(ScheduleExclusionDay[] exclusionDays)
        {
            ScheduleExclusionDaysAssignmentHelper.Unassign(exclusionDays);
        }
        public void UnassignScheduleExclusionDay(ScheduleExclusionDay exclusionDay)
        {
            UnassignScheduleExclusionDay(new ScheduleExclusionDay[] { exclusionDay });
        }
        /// <summary>
        /// Loads without paging by passing -1 for both the page index and the page size.
        /// </summary>
        public ScheduleExclusionDayCollection LoadAssignedScheduleExclusionDays()
        {
            return LoadAssignedScheduleExclusionDays(-1, -1);
        }
        /// <summary>
        /// The Assigned collection is first narrowed to this list's days, and then the helper loads
        /// it.
        /// </summary>
        public ScheduleExclusionDayCollection LoadAssignedScheduleExclusionDays(int aPageIndex, int aPageSize)
        {
            ScheduleExclusionDaysAssignmentHelper.Assigned.WhereIsAssignedToScheduleExclusionDayList(this);
            return ScheduleExclusionDaysAssignmentHelper.LoadAssigned();
            
        }

        /// <summary>
        /// Runs on the connection used for the insert/update. Link rows for removed days are
        /// deleted first, then changed days are saved, then the tracking state is cleared. Clearing
        /// it only after both steps keeps a later save from repeating them.
        /// </summary>
        protected override void InsertUpdateQueryPostOp(IDbConnection aConnection)
        {
            foreach (var exclusionDay in ScheduleExclusionDaysAssignmentHelper.PagingStateHelper.MembersRemoved)
            {
                // The placeholders are filled by ExecuteScheduleExclusionDayNonQuery. {0} is the
                // day table, {1} its ID column and {2} its list reference column. The delete
                // therefore touches only the row that links that day to this list.
                ExecuteScheduleExclusionDayNonQuery(aConnection,
                    @"delete from {0} where {1} = @ScheduleExclusionDayID and {2} = @ScheduleExclusionListID",
                    new KeyValuePair<string, object>("@ScheduleExclusionDayID", exclusionDay.ID),
                    new KeyValuePair<string, object>("@ScheduleExclusionListID", this.ID));
            }

            ScheduleExclusionDaysAssignmentHelper.PagingStateHelper.MembersDirtied.Save();
            ScheduleExclusionDaysAssignmentHelper.PagingStateHelper.ResetState();
            ScheduleExclusionDaysAssignmentHelper.Assigned.WhereIsAssignedToScheduleExclusionDayList(this);
            LoadAssignedScheduleExclusionDays();

            // The Cloudlink write-back happens only after the local save work above has finished.
            if (Enterprise.CloudlinkConfigured())
            {
                // Resets the cached exclusion-list lookup before the lookups below are read.
                LookUpManager.ResetScheduleExclusionDaysLists();
                // Collects the IDs of schedules whose ScheduleExclusionDaysListRefId points at
                // this list. If there are none, nothing is posted.
                var associatedScheduleIds = LookUpManager.Schedules.Where(s => s.ScheduleExclusionDaysListRefId == this.ID).Select(s => s.ID).ToList();
                if (associatedScheduleIds.Any())
                {
                    var cloudlinkEnabledMediaIds = LookUpManager.MediaServersAll.Where(ms => ms.CloudlinkEnabled).Select(ms=>ms.ID).ToList();
                    // Keeps queues whose BusinessHoursRefId is one of those schedules and whose
                    // media server has Cloudlink enabled. ToList fixes this set before the task
                    // starts.
                    var associatedCloudlinkQueues = LookUpManager.Queue.Where(q => associatedScheduleIds.Contains(q.BusinessHoursRefId) && cloudlinkEnabledMediaIds.Contains(q.MediaServerRefId)).ToList();
                    // The task is started and not awaited, so the save returns before the posts
                    // finish. Each queue has its own try block, so one failed post is logged and
                    // the loop moves on to the next queue.
                    System.Threading.Tasks.Task.Factory.StartNew(() => associatedCloudlinkQueues.ForEach(q =>
                    {
                        try
                        {
                            Logger.Log(Level.INFO, "Updated Business Schedule for Cloudlink Enabled Queue {0}. Writing Back Queue to Cloudlink Proxy", q.ID);
                            jaltaRen.Configuration.BusinessObjects.Util.CloudlinkConfigurationHelper.PostQueue(q);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERRORS, "Error occurred Writing Back Queue {0}", q.ID);
                            Logger.Log(ex);
                        }
                    }));
                }                
            }
        }
        #endregion

        /// <summary>
        /// Created on first access. The PropertyChanged subscription forwards the helper's change
        /// notifications to this entity's own property-change handling.
        /// </summary>
        public AssignmentHelper<ScheduleExclusionDayCollection, ScheduleExclusionDay> ScheduleExclusionDaysAssignmentHelper
        {
            get
            {
                if (m_scheduleExclusionDaysAssignmentHelper == null)
                {
                    m_scheduleExclusionDaysAssignmentHelper = new AssignmentHelper<ScheduleExclusionDayCollection, ScheduleExclusionDay>();
                    m_scheduleExclusionDaysAssignmentHelper.PropertyChanged += new PropertyChangedEventHandler(m_scheduleExclusionDaysAssignmentHelper_PropertyChanged);
                    var assigned = m_scheduleExclusionDaysAssignmentHelper.Unassigned;
                }
                return m_scheduleExclusionDaysAssignmentHelper;
            }
        }

        #endregion

        #region static members
        /// <summary>
        /// Returns a new instance from the private constructor on every call, not a shared object.
        /// </summary>
        public static ScheduleExclusionDaysList EmptyScheduleExclusionDaysList
        {
            get
            {
                return new ScheduleExclusionDaysList();
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Sets the table name, then Initialize copies column names into the base Entity
        /// properties. Touching the nested Properties class runs its static constructor first, so
        /// those fields are registered before they are copied.
        /// </summary>
        static ScheduleExclusionDaysList()
        {
            ScheduleExclusionDaysList.SetTableName("tblConfig_Schedule_ExclusionDaysList");
            jaltaRen.Configuration.BusinessObjects.ScheduleExclusionDaysList.Properties.Initialize();
        }
        private ScheduleExclusionDaysList()
        {
        }

        /// <summary>
        /// Creates an instance with a given ID through the base constructor.
        /// </summary>
        internal ScheduleExclusionDaysList(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Builds the entity from a query result. The base constructor receives the result and the
        /// child flag.
        /// </summary>
        public ScheduleExclusionDaysList(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        #endregion

        #region Overriden functions
        /// <summary>
        /// Supplies the table name and the current Name as this entity's constraint values to the
        /// base class.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { Entity<ScheduleExclusionDaysList>.TableName, this.Name };
        }

        /// <summary>
        /// Only SiteRefId is read here from the query result, using its registered column mapping.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            this.SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
        }

        /// <summary>
        /// Adds SiteRefId to the parameters that go with the base insert/update.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.SiteRefId, this.SiteRefId);
        }

        #endregion


        #region Events
        /// <summary>
        /// Renames the helper's Assigned and Unassigned notifications to this entity's property
        /// names. Any other name is passed on as an empty string.
        /// </summary>
        void m_scheduleExclusionDaysAssignmentHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = String.Empty;

            if (e.PropertyName == "Assigned")
            {
                propertyName = "AssignedScheduleExclusionDays";
            }
            else if (e.PropertyName == "Unassigned")
            {
                propertyName = "UnassignedScheduleExclusionDays";
            }


            PropertyHasChanged(propertyName);
        }
        #endregion

        #region properties

        /// <summary>
        /// Holds the registered property metadata and the mapping from each property to its column.
        /// GetAll builds a name lookup from it on first use.
        /// </summary>
        public static class Properties
        {
            static ScheduleExclusionDaysList local;
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            static object sync = new object();
            static object lLookupSync = new object();

            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<ScheduleExclusionDayCollection> AssignedScheduleExclusionDays;
            public static PropertyInfo<Guid> SiteRefId;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;

            /// <summary>
            /// A private instance used only so GetAll can reach
            /// FieldManager.GetRegisteredProperties.
            /// </summary>
            private static ScheduleExclusionDaysList Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ScheduleExclusionDaysList();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Copies the Name and ID column names onto the generic Entity properties, so
            /// base-class queries use this table's columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<ScheduleExclusionDaysList>.Properties.Name.FieldName = ScheduleExclusionDaysList.Properties.Name.FieldName;
                Entity<ScheduleExclusionDaysList>.Properties.ID.FieldName = ScheduleExclusionDaysList.Properties.ID.FieldName;

            }

            static Properties()
            {
                ID = RegisterProperty<Guid>(typeof(ScheduleExclusionDaysList),
                    new PropertyInfo<Guid>("ID", "ID", Guid.Empty)
                    {
                        FieldName = "PKey",
                        FieldType = typeof(Guid)
                    });

                // The default value is a new empty collection. FieldName is empty because assigned
                // days are not stored in a column of this table.
                AssignedScheduleExclusionDays = RegisterProperty<ScheduleExclusionDayCollection>(typeof(ScheduleExclusionDaysList),
                    new PropertyInfo<ScheduleExclusionDayCollection>("AssignedScheduleExclusionDays", "", (ScheduleExclusionDayCollection)System.Activator.CreateInstance(typeof(ScheduleExclusionDayCollection)))
                    {
                        FieldName = "",
                        FieldType = typeof(ScheduleExclusionDayCollection)
                    });


                SiteRefId = RegisterProperty<Guid>(typeof(ScheduleExclusionDaysList),
                    new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty)
                    {
                        FieldName = "FKSite",
                        FieldType = typeof(Guid)
                    });

                Name = RegisterProperty<string>(typeof(ScheduleExclusionDaysList),
                    new PropertyInfo<string>("Name", Resources.Name, string.Empty)
                    {
                        FieldName = "Name",
                        FieldType = typeof(string)
                    });

                Created = RegisterProperty<DateTime>(typeof(ScheduleExclusionDaysList),
                    new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue)
                    {
                        FieldName = "CreatedOn",
                        FieldType = typeof(DateTime)
                    });

                LastModified = RegisterProperty<DateTime>(typeof(ScheduleExclusionDaysList),
                    new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue)
                    {
                        FieldName = "ModifiedOn",
                        FieldType = typeof(DateTime)
                    });

                CreatedBy = RegisterProperty<string>(typeof(ScheduleExclusionDaysList),
                    new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty)
                    {
                        FieldName = "CreatedBy",
                        FieldType = typeof(string)
                    });

                LastModifiedBy = RegisterProperty<string>(typeof(ScheduleExclusionDaysList),
                    new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty)
                    {
                        FieldName = "ModifiedBy",
                        FieldType = typeof(string)
                    });

            }

            /// <summary>
            /// Unknown names throw from the dictionary indexer.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return Properties.GetAll()[propertyName];
            }

            /// <summary>
            /// The lookup is built once under lLookupSync. It is keyed by property name, and a
            /// repeated name keeps the last registration. Every call returns the same dictionary.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (Properties.lLookupSync)
                {
                    if (Properties.mPropInfoLookup == null)
                    {
                        Properties.mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach((IPropertyInfo aInfo) =>
                        {
                            Properties.mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return Properties.mPropInfoLookup;
            }
        }
        #endregion

        #region Business rules

        /// <summary>
        /// Rule priorities: required Name and unique Name are 1, maximum length is 2, and at least
        /// one day is 3.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Name", RuleSeverity.Error)
            {
                Description = Resources.ErrorEmptyName
            }, 1);
            ValidationRules.AddRule<ScheduleExclusionDaysList, RuleArgs>((target, e) =>
                {

                    // The check is case-insensitive against the cached list of all exclusion
                    // lists, skipping this entity's own ID. For example, renaming to "HOLIDAYS"
                    // fails if another list is called "Holidays", but saving "Holidays" under its
                    // own ID passes.
                    return !LookupManagerEx.GetLookupValueList<ScheduleExclusionDaysListCollection>().Where(s => s.Name.Equals(target.Name, StringComparison.InvariantCultureIgnoreCase) && !s.ID.Equals(target.ID)).ToList().Any();
                }, new RuleArgs("Name", RuleSeverity.Error)
                {
                    Description = Resources.ErrorNameMustBeUnique
                }, 1);
            Dictionary<string, object> data = new Dictionary<string, object>()
            {
                {"MaxLength", 40}
            };

            // The StringMaxLength rule reads the limit from the MaxLength entry in the data
            // dictionary, here 40.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new DecoratedRuleArgs("Name", RuleSeverity.Error, data)
            {
                Description = Resources.ErrorNameMaxLength40
            }, 2);
            // Reading AssignedScheduleExclusionDays creates the helper if needed. A list with no
            // assigned days fails validation and cannot be saved.
            ValidationRules.AddRule<ScheduleExclusionDaysList, RuleArgs>((target, e) =>
            {
                bool result = (target.AssignedScheduleExclusionDays != null && target.AssignedScheduleExclusionDays.Count > 0);

                return result;
            }, new RuleArgs("AssignedScheduleExclusionDays", RuleSeverity.Error)
            {
                Description = Resources.ErrorMustSpecifyAtLeastOneDayForExclusionList
            }, 3);
        }

        #endregion

        #region privates
        /// <summary>
        /// Formats the command text with the ScheduleExclusionDay table and its ID and
        /// list-reference column names. It adds each parameter through mDbWrapper and executes
        /// once; the using block disposes the command.
        /// </summary>
        private void ExecuteScheduleExclusionDayNonQuery(IDbConnection aConnection, string aCommandText, params KeyValuePair<string, object>[] aParams)
        {
            using (var command = aConnection.CreateCommand())
            {
                command.CommandText = String.Format(aCommandText,
                    Entity<ScheduleExclusionDay>.TableName,
                    ScheduleExclusionDay.Properties.ID.FieldName,
                    ScheduleExclusionDay.Properties.ScheduleExclusionDaysListRefId.FieldName
                    );

                foreach (var aParam in aParams)
                {
                    mDbWrapper.AddParamWithValue(command, aParam.Key, aParam.Value);
                }

                command.ExecuteNonQuery();
            }
        }
        #endregion
    }

    /// <summary>
    /// A collection of exclusion lists, read from the same table as the entity.
    /// </summary>
    [Serializable]
    public class ScheduleExclusionDaysListCollection : EntityCollection<ScheduleExclusionDaysListCollection, ScheduleExclusionDaysList>
    {
        public ScheduleExclusionDaysListCollection()
        {

        }

        private ScheduleExclusionDaysListCollection(IDataReader reader)
            : base(reader)
        {
        }

        #region EntityCollection Override Methods
        protected override string TableName
        {
            get
            {
                return Entity<ScheduleExclusionDaysList>.TableName;
            }
        }

        /// <summary>
        /// Restricts the collection to lists associated with the site, using the shared standard
        /// clause helper.
        /// </summary>
        protected override ScheduleExclusionDaysListCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause<ScheduleExclusionDaysListCollection, ScheduleExclusionDaysList>(this);
        }
        #endregion
    }

}
