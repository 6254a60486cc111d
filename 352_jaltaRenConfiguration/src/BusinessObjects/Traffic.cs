/*
 * Represents a traffic device configuration record that is read from the view "vw_ConfigTraffic"
 * and written or deleted through stored procedures. The static constructor sets the table name,
 * maps the shared Name and ID properties to this entity's column names, and registers an
 * enum-to-int converter for TrafficType. Rows are loaded through LoadFields, saved through
 * InsertUpdateCommand followed by InsertUpdateCommandSetup, and deleted through GetDeleteCommand
 * followed by SetupDeleteCommand. TrafficCollection holds lists of these entities and adds the
 * columns required on CSV import and the site filter.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Validation;
using System.Data;
using System.Linq;
using jaltaRen.Lookup;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable()]
    public class Traffic : Entity<Traffic>
    {
        /// <summary>
        /// Foreign key to the media server. GetMediaServer caches the loaded object in mMediaServer
        /// and reloads it whenever this key no longer matches the cached object's ID.
        /// </summary>
        private Guid mMediaServerRefId;
        private MediaServerBase mMediaServer;


        /// <summary>
        /// Runs once before Traffic is first used. The converter turns a stored 0 into
        /// TrafficAttendant and casts any other int straight to DeviceTypes without checking it, so
        /// a stored 5 becomes (DeviceTypes)5.
        /// </summary>
        static Traffic()
        {
            Entity<Traffic>.SetTableName("vw_ConfigTraffic");
            Properties.Initialize();

            PropertyConverter.GetInstance().Register<DeviceTypes, int>(Traffic.Properties.TrafficType,
                aType => (int)aType,
                aInt => aInt == 0 ? DeviceTypes.TrafficAttendant : (DeviceTypes)aInt
                );

        }

        /// <summary>
        /// Matches the default given in the property metadata and in Properties.TrafficType.
        /// </summary>
        private DeviceTypes mTrafficType = DeviceTypes.TrafficAttendant;

        /// <summary>
        /// Used by Properties.Local to create a throwaway instance that gives access to the
        /// FieldManager.
        /// </summary>
        private Traffic()
        {
        }

        internal Traffic(Guid id)
            : base(id)
        {
        }

        public Traffic(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        [PropertyMetadata("FKDeviceType", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.DeviceTypes.TrafficAttendant")]
        public DeviceTypes TrafficType
        {
            get
            {
                return mTrafficType;
            }
            set
            {
                // A value that DeviceTypes does not define is ignored without error, and the old
                // value stays. A WriteOnce rule is also registered for this property in
                // AddCanWriteRules.
                if (Enum.IsDefined(typeof(DeviceTypes), value))
                {
                    SetPropertyValue(ref mTrafficType, value, Properties.TrafficType);
                }
            }
        }
        protected override bool SupportsLastModified()
        {
            return false;
        }

        private string mReporting = string.Empty;
        [PropertyMetadata("Reporting")]
        public string Reporting
        {
            get
            {
                return mReporting;
            }
            set
            {
                SetPropertyValue(ref mReporting, value, Properties.Reporting);
            }
        }

        [PropertyMetadata("FKNode")]
        public Guid MediaServerRefId
        {
            get
            {
                return mMediaServerRefId;
            }
            set
            {
                // Returns early when the value is unchanged, so SetPropertyValue is not called for
                // the same key.
                if (mMediaServerRefId == value)
                {
                    return;
                }
                SetPropertyValue(ref mMediaServerRefId, value, Properties.MediaServerRefId);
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
        [PropertyMetadata("LastModified")]
        public override DateTime LastModified
        {
            get 
            { 
                return base.LastModified; 
            }
            set
            {
                if (base.LastModified != value)
                {
                    base.LastModified = value;
                    PropertyHasChanged("LastModified");
                }
            }
        }

        public override EntityCriteria GetDeleteCriteria()
        {
            EntityCriteria criteria = base.GetDeleteCriteria();
            criteria.SupportsBatchDelete = false;
            return criteria;
        }

        /// <summary>
        /// Returns null and clears the cache when no server is assigned. Otherwise it calls GetByID
        /// only when nothing is cached or the cached ID differs. For example, after the key changes
        /// from A to B, the next call loads B, and later calls reuse it.
        /// </summary>
        public MediaServerBase GetMediaServer()
        {
            if (mMediaServerRefId == Guid.Empty)
            {
                mMediaServer = null;
            }
            else if (mMediaServer == null || mMediaServer.ID != mMediaServerRefId)
            {
                mMediaServer = MediaServerBase.GetByID(mMediaServerRefId);
            }

            return mMediaServer;

        }

        /// <summary>
        /// No constraint values are supplied for this entity.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[0];
        }
        /// <summary>
        /// Copies the Reporting, media server and type columns directly into the backing fields, so
        /// no change notification is raised. SiteRefId goes through the base property setter
        /// instead. Created is set to the current local time when the row left it at
        /// DateTime.MinValue.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            this.mReporting = aQueryResult.GetField<string>(Properties.Reporting);
            mMediaServerRefId = aQueryResult.GetField<Guid>(Properties.MediaServerRefId);
            mTrafficType = aQueryResult.GetField<DeviceTypes>(Properties.TrafficType);
            if (Created == DateTime.MinValue)
            {
                Created = DateTime.Now;
            }
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);

        }

        /// <summary>
        /// Returns an empty command. InsertUpdateCommandSetup later fills in the procedure name and
        /// the parameters.
        /// </summary>
        protected override IDbCommand InsertUpdateCommand(IDbConnection aConnection)
        {
            return aConnection.CreateCommand();
        }
        protected override void InsertUpdateCommandSetup(IDbCommand aCommand)
        {
            // The base setup runs first, and its parameters are then cleared. Only the ten
            // parameters added below reach the stored procedure.
            base.InsertUpdateCommandSetup(aCommand);
            aCommand.Parameters.Clear();
            aCommand.CommandType = CommandType.StoredProcedure;

            aCommand.CommandText = "proc_InsertUpdate_ConfigTraffic";
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.ID, ID);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.Reporting, this.Reporting);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.Name, this.Name);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.LastModified, this.LastModified);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.TrafficType, this.TrafficType);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.MediaServerRefId, this.MediaServerRefId);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.Created, this.Created);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.CreatedBy, CreatedBy);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.LastModifiedBy, LastModifiedBy);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.SiteRefId, SiteRefId);
        }

        protected override IDbCommand GetDeleteCommand(IDbConnection aConnection, EntityCriteria criteria)
        {
            return aConnection.CreateCommand();
        }

        /// <summary>
        /// TrafficType is the only property given an extra rule here, so it can be written once.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();
            AddCanWriteRule(Traffic.Properties.TrafficType, Util.CommonRules.WriteOnce<Traffic>);
        }

        /// <summary>
        /// Sends both the ID and the entity's TrafficType to the delete procedure, so
        /// aCriteria.Entity must be set. GetDeleteCriteria marks the criteria as not supporting
        /// batch delete.
        /// </summary>
        protected override void SetupDeleteCommand(IDbCommand aCommand, EntityCriteria aCriteria)
        {

            aCommand.Parameters.Clear();
            aCommand.CommandType = CommandType.StoredProcedure;
            aCommand.CommandText = "proc_Delete_ConfigTraffic";
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.ID, aCriteria.ID);
            mDbWrapper.AddParamWithValue(aCommand, Traffic.Properties.TrafficType, aCriteria.Entity.TrafficType);
        }

        /// <summary>
        /// The counter numbers the four rules in order from 1 to 4, from Reporting through
        /// TrafficType. The base rules are added after them.
        /// </summary>
        protected override void AddBusinessRules()
        {
            int i = 1;
            ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs(Properties.Reporting.Name, RuleSeverity.Error) { Description = string.Format(Resources.Invalid_EmptyField, Resources.Reporting) }, i++);
            ValidationRules.AddRule(Util.CommonRules.StringRequired, new RuleArgs(Properties.Name.Name, RuleSeverity.Error) { Description = string.Format(Resources.Invalid_EmptyField, Resources.Name) }, i++);
            ValidationRules.AddRule(Util.CommonRules.EmptyGuidValdation, new RuleArgs(Properties.MediaServerRefId.Name, RuleSeverity.Error) { Description = string.Format(Resources.Invalid_EmptyField, Resources.MediaServer) }, i++);
            ValidationRules.AddRule<Traffic, RuleArgs>(CheckValidDeviceType, new RuleArgs(Traffic.Properties.TrafficType, RuleSeverity.Error) { Description = Resources.TrafficType }, i++);
            base.AddBusinessRules();
        }


        /// <summary>
        /// Passes only when the numeric type value is above zero. Because the loader maps a stored
        /// 0 to TrafficAttendant, this rule fails only for values set in code that are zero or
        /// negative.
        /// </summary>
        public static bool CheckValidDeviceType(Traffic aTraffic, RuleArgs args)
        {
            return ((int)aTraffic.TrafficType) > 0;
        }
        /// <summary>
        /// Adds the three Traffic-specific fields to the parameters collected by the base class.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Traffic.Properties.Reporting, this.Reporting);
            AddParamTo(aParams, Traffic.Properties.TrafficType, TrafficType);
            AddParamTo(aParams, Traffic.Properties.MediaServerRefId, MediaServerRefId);
        }

        #region BusinessProperties
        /// <summary>
        /// Holds the registered property descriptors. Each descriptor links a property name to its
        /// database column (FieldName) and storage type (FieldType).
        /// </summary>
        public static class Properties
        {
            private static Traffic local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();
            /// <summary>
            /// Creates a Traffic instance on first access. Only GetAll uses it, to read the
            /// registered properties from its FieldManager.
            /// </summary>
            private static Traffic Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new Traffic();
                        }
                    }
                    return local;
                }
            }
            /// <summary>
            /// Copies this entity's column names, "Name" and "Pkey", onto the shared Entity
            /// property descriptors so that base-class queries use them.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Traffic>.Properties.Name.FieldName = Name.FieldName;
                Entity<Traffic>.Properties.ID.FieldName = ID.FieldName;
            }
            /// <summary>
            /// Stored in the FKDeviceType column as an int. The converter registered in the static
            /// constructor handles the conversion.
            /// </summary>
            public static readonly PropertyInfo<DeviceTypes> TrafficType = RegisterProperty(typeof(Traffic), new PropertyInfo<DeviceTypes>("TrafficType", Resources.TrafficType, DeviceTypes.TrafficAttendant) { FieldName = "FKDeviceType", FieldType = typeof(int) });

            public static readonly PropertyInfo<string> Reporting = RegisterProperty<string>(typeof(Traffic), new PropertyInfo<string>("Reporting", Resources.Reporting, string.Empty) { FieldName = "Reporting", FieldType = typeof(string) });
            public static readonly PropertyInfo<Guid> MediaServerRefId = RegisterProperty<Guid>(typeof(Traffic), new PropertyInfo<Guid>("MediaServerRefId", "MediaServerRefId", default(Guid)) { FieldName = "FKNode", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(Traffic), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid)) { FieldName = "FKSite", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(Traffic), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime)) { FieldName = "LastModified", FieldType = typeof(DateTime) });
            public static readonly PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(Traffic), new PropertyInfo<Guid>("ID", "ID", default(Guid)) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static readonly PropertyInfo<string> Name = RegisterProperty<string>(typeof(Traffic), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
            public static readonly PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(Traffic), new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime)) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static readonly PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(Traffic), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static readonly PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(Traffic), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            /// <summary>
            /// Searches for the associated property information based on the property name
            /// </summary>
            /// <param name="propertyName"></param>
            /// <returns></returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the Dictionary indexer, so a name that is not registered throws
                // KeyNotFoundException instead of returning null.
                var lookup = GetAll();
                return lookup[propertyName];
            }
            /// <summary>
            /// Gets a lookup of all property information for this entity
            /// </summary>
            /// <returns></returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // Builds the lookup once under the lock, and later calls return the same
                // dictionary. Indexer assignment means that if two registered properties share a
                // name, the later one wins.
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
        }
        #endregion
    }

    /// <summary>
    /// Collection of Traffic entities. It is loaded from a data reader through Get or built empty
    /// through the public constructor.
    /// </summary>
    [Serializable]
    public class TrafficCollection : EntityCollection<TrafficCollection, Traffic>
    {
        internal static TrafficCollection Get(IDataReader aDataReader)
        {
            return new TrafficCollection(aDataReader);
        }
        public TrafficCollection()
            : base()
        { }
        private TrafficCollection(IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Reporting and Name are appended to the base class's mandatory CSV columns, matching the
        /// StringRequired rules on those two properties.
        /// </summary>
        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {

            List<IPropertyInfo> Temp = base.GetMandatoryCSVFields().Concat(new IPropertyInfo[]
            {
                Traffic.Properties.Reporting
                , Traffic.Properties.Name 
            }).ToList();
            return Temp;
        }
        protected override string TableName
        {
            get
            {
                // Resolves to the table name set in Traffic's static constructor,
                // "vw_ConfigTraffic".
                return Traffic.TableName;
            }
        }
        protected override TrafficCollection WhereAssociatedToSite()
        {
            // Uses the shared helper for the standard site-association filter, with no
            // Traffic-specific filtering.
            return Helper.WhereStandardAssociatedToSiteClause<TrafficCollection, Traffic>(this);
        }
    }
}
