/*
 * Maps rows of "tblConfig_VWM_PromptUsedInCallflows", each linking a prompt to the callflow or
 * subroutine that uses it under an activity name. The static constructor sets that table name and
 * then has Properties.Initialize point the base Name and ID properties at the ActivityName and
 * Pkey columns. LoadFields fills the three reference IDs from a query result, and AdditionalParams
 * sends only the prompt reference. The collection shares the entity's table name and filters rows
 * to those whose callflow or subroutine reference equals a workflow's ID.
 */
using System;
using System.Collections.Generic;

using Csla;
using Csla.Core;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
	/// <summary>
	/// A prompt member that is used in callflow or subroutine
	/// </summary>
    [Serializable]    
    public class PromptWorkflowMember : Entity<PromptWorkflowMember>
    {
		/// <summary>
		/// Backing field so the PromptRefID setter can go through SetPropertyValue with its
		/// property info.
		/// </summary>
		private Guid mPromptRefId;

	    #region Constructors

		/// <summary>
		/// Constructor
		/// </summary>		
        private PromptWorkflowMember() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">id to load</param>
        internal PromptWorkflowMember(Guid id)
            : base(id) { }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="aResult">query result</param>
        /// <param name="aIsChild">if this object is a child object to another</param>
        public PromptWorkflowMember(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

	    #endregion

	    #region Base Class Stuff

		/// <summary>
		/// static constructor
		/// </summary>
		static PromptWorkflowMember()
		{
			// Set before Properties.Initialize, and read by the collection's TableName.
			SetTableName("tblConfig_VWM_PromptUsedInCallflows");

			// Points the base Name and ID properties at the ActivityName and Pkey columns.
			Properties.Initialize();
		}

	    /// <summary>
	    /// The audit properties are overridden only to carry empty metadata, matching their empty
	    /// FieldName registrations in Properties.
	    /// </summary>
	    [PropertyMetadata("")]
        public override DateTime Created
        {
            get { return base.Created; }
            set { base.Created = value; }
        }

	    [PropertyMetadata("")]
        public override DateTime LastModified
        {
            get { return base.LastModified; }
            set { base.LastModified = value; }
        }

	    [PropertyMetadata("")]
        public override string CreatedBy
        {
            get { return base.CreatedBy; }
            set { base.CreatedBy = value; }
        }

	    [PropertyMetadata("")]
        public override string LastModifiedBy
        {
            get { return base.LastModifiedBy; }
            set { base.LastModifiedBy = value; }
        }

	    /// <summary>
	    /// Name is stored in the ActivityName column.
	    /// </summary>
	    [PropertyMetadata("ActivityName")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

		[PropertyMetadata("FKPrompt")]
	    public Guid PromptRefID
	    {
		    get { return mPromptRefId; }
		    // Unlike CallflowRefID and SubroutineRefID, which are plain auto-properties, this
		    // setter goes through SetPropertyValue with the registered PromptRefID info.
		    set { SetPropertyValue(ref mPromptRefId, value, Properties.PromptRefID); }
	    }

		/// <summary>
		/// Foreign key to a callflow, read from FKCallflow; it is not sent by AdditionalParams.
		/// </summary>
		[PropertyMetadata("FKCallflow")]
	    public Guid CallflowRefID { get; set; }

		/// <summary>
		/// Foreign key to a subroutine, read from FKsubroutine; the collection's Where matches it
		/// against the workflow ID.
		/// </summary>
		[PropertyMetadata("FKsubroutine")]
		public Guid SubroutineRefID { get; set; }

		/// <summary>
        /// Additional parameters to insert
        /// </summary>
        /// <param name="aParams"></param>
		protected override void AdditionalParams(IDictionary<string, object> aParams)
		{
			// Only the prompt reference is added to the parameter dictionary.
			AddParamTo(aParams, Properties.PromptRefID, PromptRefID);
		}      

        protected override string[] ConstraintValues()
        {
            // Returns null instead of an array, unlike PromptVariable, which returns its table
            // name and Name.
            return null;
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Goes through the PromptRefID setter and so through SetPropertyValue; the other two
            // are assigned directly.
            PromptRefID = aQueryResult.GetField<Guid>(Properties.PromptRefID);
			CallflowRefID = aQueryResult.GetField<Guid>(Properties.CallflowRefID);
			SubroutineRefID = aQueryResult.GetField<Guid>(Properties.SubroutineRefID);
        } 

		#endregion

        #region Property Info

        /// <summary>
        /// Registered property information of this business object
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// A single instance is kept only to reach its FieldManager when building the name
            /// lookup.
            /// </summary>
            private static PromptWorkflowMember local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            /// <summary>
            /// The four audit properties register an empty FieldName.
            /// </summary>
            public static PropertyInfo<DateTime> Created = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
            public static PropertyInfo<string> Name = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "ActivityName", FieldType = typeof(string) });
            /// <summary>
            /// The three references map to FKPrompt, FKCallflow and FKsubroutine, the same names
            /// used in the PropertyMetadata attributes above.
            /// </summary>
            public static PropertyInfo<Guid> PromptRefID = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<Guid>("PromptRefID", "PromptRefID", default(Guid), RelationshipTypes.Child) { FieldName = "FKPrompt", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> CallflowRefID = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<Guid>("CallflowRefID", "CallflowRefID", default(Guid), RelationshipTypes.Child) { FieldName = "FKCallflow", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> SubroutineRefID = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<Guid>("SubroutineRefID", "SubroutineRefID", default(Guid), RelationshipTypes.Child) { FieldName = "FKsubroutine", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> ID = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<Guid> SiteRefId = BusinessBase.RegisterProperty(typeof(PromptWorkflowMember),
                new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// Created lazily on first use by GetAll.
            /// </summary>
            private static PromptWorkflowMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new PromptWorkflowMember();
                        }
                    }
                    return local;
                }
            }

            internal static void Initialize()
            {
                // Called from the static constructor after SetTableName.
                Entity<PromptWorkflowMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<PromptWorkflowMember>.Properties.ID.FieldName = ID.FieldName;
            }

            public static IPropertyInfo GetBy(string propertyName)
            {
                // An unregistered name throws KeyNotFoundException from the dictionary indexer.
                return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lock makes the lookup get built once; later calls return the same
                // dictionary.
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
	/// Collection of PromptWorkflowMember items
	/// </summary>
    [Serializable]
    public class PromptWorkflowMemberCollection : EntityCollection<PromptWorkflowMemberCollection, PromptWorkflowMember>
    {
        /// <summary>
        /// Reads the table name set by PromptWorkflowMember's static constructor, so the collection
        /// and the entity query the same source.
        /// </summary>
        protected override string TableName => Entity<PromptWorkflowMember>.TableName;

        #region Storage Functions

        /// <summary>
        /// Filter the members used by the workflow as callflow or as subroutine
        /// </summary>
        /// <param name="aWorkflow">workflow object</param>
        /// <param name="aReturnNonMembers">flag to return non member of the workflow</param>
        /// <returns></returns>
        public PromptWorkflowMemberCollection Where(IWorkflowEntity aWorkflow, bool aReturnNonMembers)
        {
            // Two conditions joined with Or: for a workflow whose ID is X, the result holds rows
            // where FKCallflow is X or FKsubroutine is X.
            PromptWorkflowMemberCollection lResult = Where(PromptWorkflowMember.Properties.CallflowRefID, aWorkflow.ID)
                .Where(PromptWorkflowMember.Properties.SubroutineRefID, aWorkflow.ID, CombinationOperator.Or);
            return lResult;
        }

        #endregion

        #region Constructors

        public PromptWorkflowMemberCollection() { }

        /// <summary>
        /// Private, so readers outside the class build collections through Get.
        /// </summary>
        private PromptWorkflowMemberCollection(System.Data.IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aDataReader"></param>
        /// <returns></returns>
        internal static PromptWorkflowMemberCollection Get(System.Data.IDataReader aDataReader)
        {
            // Wraps the private reader constructor so internal callers can build a collection
            // straight from a data reader.
            PromptWorkflowMemberCollection coll = new PromptWorkflowMemberCollection(aDataReader);
            return coll;
        }

        #endregion
    }
}
