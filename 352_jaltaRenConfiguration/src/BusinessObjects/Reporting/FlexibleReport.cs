/*
 * Persists report definitions in the "tblFlexibleReports" table through the Entity base, and
 * FlexibleReportCollection queries that table. Column names are held in the nested Properties
 * class as registered property infos. LoadFields reads four of those columns into backing fields,
 * and AdditionalParams writes the same ones back when saving. The static constructor sets the
 * table name and device type, then calls Properties.Initialize; touching Properties runs its
 * static constructor first, so every info is registered before the Name and ID column names are
 * copied to the base class. GetByReportId filters a collection on ID and returns the first match
 * or null.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Csla;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections;
using Csla.Serialization;
using Csla.Data;
using Csla.Core;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Reporting
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable()]
    public class FlexibleReport : Entity<FlexibleReport>
    {
        #region Initialization
        /// <summary>
        /// The override only forwards to the base getter and attaches the "Pkey" column metadata to
        /// ID on this type.
        /// </summary>
        [PropertyMetadataAttribute("Pkey")]
        public override Guid ID
        {
            get
            {
                return base.ID;
            }
        }

        static FlexibleReport()
        {
            SetTableName("tblFlexibleReports");
            mDeviceType = (DeviceTypes)31;
            // Touching Properties runs its static constructor first, so Properties.Name and
            // Properties.ID are already registered when Initialize reads them.
            Properties.Initialize();
        }

        /// <summary>
        /// This parameterless constructor backs EmptyReport and the Properties.Local instance.
        /// </summary>
        private FlexibleReport()
        { }

        internal FlexibleReport(Guid id)
            : base(id)
        { }

        /// <summary>
        /// Used when a query row becomes a report; both arguments pass unchanged to the base
        /// constructor.
        /// </summary>
        public FlexibleReport(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {}

        /// <summary>
        /// Each read returns a new unsaved instance, so two reads never give the same object.
        /// </summary>
        public static FlexibleReport EmptyReport
        {
            get { return new FlexibleReport(); }
        }

        public static class Properties
        {
            /// <summary>
            /// Each registration pairs a property name with display text from Resources and a
            /// column name in FieldName; RegisterProperty ties it to FlexibleReport so the field
            /// manager lists it.
            /// </summary>
            static Properties()
            {
                IsShared = RegisterProperty<bool>(typeof(FlexibleReport), new PropertyInfo<bool>("IsShared", "IsShared", false, RelationshipTypes.Child) { FieldName = "Global", FieldType = typeof(bool) });
                Name = RegisterProperty<string>(typeof(FlexibleReport), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "ReportTitle", FieldType = typeof(string) });
                User = RegisterProperty<Guid>(typeof(FlexibleReport), new PropertyInfo<Guid>("User", Resources.User, Guid.Empty, RelationshipTypes.Child) { FieldName = "FKCreator", FieldType = typeof(Guid) });
                RdlDocument = RegisterProperty<string>(typeof(FlexibleReport), new PropertyInfo<string>("RdlDocument", "RdlDocument", string.Empty, RelationshipTypes.Child) { FieldName = "RDLocation", FieldType = typeof(string) });
                // ID is registered with the "Pkey" column, and Initialize later copies that column
                // name to the base class info.
                ID = RegisterProperty<Guid>(typeof(FlexibleReport), new PropertyInfo<Guid>("ID", "ID", Guid.Empty, RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
                // SupportedDeviceTypes and SiteRefId get an empty FieldName, so no column is named
                // for them, and neither LoadFields nor AdditionalParams reads or writes them.
                SupportedDeviceTypes = RegisterProperty<List<int>>(typeof(FlexibleReport), new PropertyInfo<List<int>>("SupportedDeviceTypes", string.Empty, new List<int>(), RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(List<int>) });
                Created = RegisterProperty<DateTime>(typeof(FlexibleReport), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(FlexibleReport), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(FlexibleReport), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(FlexibleReport), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                SiteRefId = RegisterProperty<Guid>(typeof(FlexibleReport), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child) { FieldName = string.Empty, FieldType = typeof(Guid) });
            }

            /// <summary>
            /// local and sync only back Local, which exists to reach a field manager for GetAll.
            /// </summary>
            private static FlexibleReport local = null;
            private static object sync = new object();

            /// <summary>
            /// Lazily creates one FlexibleReport through the private constructor; its FieldManager
            /// lists the properties registered above.
            /// </summary>
            private static FlexibleReport Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new FlexibleReport();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Copies the column names of Name and ID onto the matching infos of
            /// Entity&lt;FlexibleReport&gt;, so those infos carry "ReportTitle" and "Pkey" as well.
            /// </summary>
            internal static void Initialize()
            {
                Entity<FlexibleReport>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<FlexibleReport>.Properties.ID.FieldName = Properties.ID.FieldName;
            }

            #region LookupMethods
            /// <summary>
            /// The name-to-info map is built once by GetAll and shared by all callers; lLookupSync
            /// guards its creation.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup = null;
            private static object lLookupSync = new object();

            /// <summary>
            /// Uses the dictionary indexer, so a name that was never registered throws
            /// KeyNotFoundException rather than returning null.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        // Keys are property names such as "IsShared" or "RdlDocument"; if two
                        // infos shared a name, the indexer assignment would keep the later one
                        // instead of throwing.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Every caller receives the same dictionary instance, so a change made by one
                // caller is seen by every later GetAll and GetBy.
                return mPropInfoLookup;
            }
            #endregion LookupMethods

            public static readonly PropertyInfo<bool> IsShared;

            public static readonly PropertyInfo<string> Name;

            public static readonly PropertyInfo<Guid> User;

            public static readonly PropertyInfo<string> RdlDocument;

            public static readonly PropertyInfo<Guid> ID;

            public static readonly PropertyInfo<List<int>> SupportedDeviceTypes;

            public static readonly PropertyInfo<DateTime> Created;
            public static readonly PropertyInfo<DateTime> LastModified;
            public static readonly PropertyInfo<string> CreatedBy;
            public static readonly PropertyInfo<string> LastModifiedBy;
            public static readonly PropertyInfo<Guid> SiteRefId;
        }
        #endregion Initialization

        #region Members
        /// <summary>
        /// Backing fields for the public properties; LoadFields fills four of them straight from
        /// the query result without going through SetPropertyValue.
        /// </summary>
        private string mRdlDocument;
        private List<int> mReportDeviceTypes;
        private Guid mCreator = Guid.Empty;
        private bool mShared = false;
        private string mReportTitle;

        [PropertyMetadataAttribute("Global")]
        public bool IsShared
        {
            get { return mShared; }
            set { SetPropertyValue(ref mShared, value, Properties.IsShared); }
        }

        [PropertyMetadataAttribute("ReportTitle")]
        public override string Name
        {
            get { return mReportTitle; }
            // Passes the text "Name" rather than Properties.Name; this matches the name
            // Properties.Name is registered under.
            set { SetPropertyValue(ref mReportTitle, value, "Name"); }
        }

        [PropertyMetadataAttribute("FKCreator")]
        public Guid User
        {
            get { return mCreator; }
            set { SetPropertyValue(ref mCreator, value, Properties.User); }
        }

        [PropertyMetadataAttribute("RDLocation")]
        public string RdlDocument
        {
            get
            {
                return mRdlDocument;
            }
            set
            {
                SetPropertyValue(ref mRdlDocument, value, Properties.RdlDocument);
            }
        }

        [PropertyMetadataAttribute("")]
        public List<int> SupportedDeviceTypes
        {
            get { return mReportDeviceTypes; }
            // Raises the change under the name this property is registered under.
            set { SetPropertyValue<List<int>>(ref mReportDeviceTypes, value, Properties.SupportedDeviceTypes); }
        }
        #endregion Members

        #region Methods
        /// <summary>
        /// Builds a new collection, adds an equality filter on the "Pkey" column, loads it and
        /// returns the first report, or null when no row matches.
        /// </summary>
        public static FlexibleReport GetByReportId(Guid reportId)
        {
            return new FlexibleReportCollection().Where(Properties.ID, reportId).Load().FirstOrDefault();
        }

        /// <summary>
        /// Each GetField call is keyed by a property info whose FieldName gives the column; for
        /// example, Properties.IsShared reads "Global".
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mRdlDocument = aQueryResult.GetField<string>(Properties.RdlDocument);
            mCreator = aQueryResult.GetField<Guid>(Properties.User);
            mShared = aQueryResult.GetField<bool>(Properties.IsShared);
            mReportTitle = aQueryResult.GetField<string>(Properties.Name);
        }

        /// <summary>The same columns as LoadFields (the title is the base Name), so a saved row round-trips.</summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.RdlDocument, RdlDocument);
            AddParamTo(aParams, Properties.User, User);
            AddParamTo(aParams, Properties.IsShared, IsShared);
        }

        /// <summary>Flexible report titles are unique per table.</summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }
        #endregion Methods
    }

    /// <summary>
    /// Holds FlexibleReport entities loaded from the table the entity declares; Get is internal and
    /// wraps a data reader passed in by other code in this assembly.
    /// </summary>
    [Serializable()]
    public class FlexibleReportCollection : EntityCollection<FlexibleReportCollection, FlexibleReport>
    {
        internal static FlexibleReportCollection Get(IDataReader aDataReader)
        {
            return new FlexibleReportCollection(aDataReader);
        }

        public FlexibleReportCollection()
        { }

        private FlexibleReportCollection(IDataReader aDataReader)
            : base(aDataReader)
        { }

        protected override string TableName
        {
            // Takes the table name from Entity<FlexibleReport>, where FlexibleReport's static
            // constructor stores it through SetTableName.
            get { return Entity<FlexibleReport>.TableName;}
        }

        public override List<IPropertyInfo> GetMandatoryCSVFields()
        {
            List<IPropertyInfo> props = base.GetMandatoryCSVFields();

            // Adds the ID info to the list the base returns, making ID one of the mandatory CSV
            // fields.
            props.Add(FlexibleReport.Properties.ID);

            return props;
        }
    }
}
