/*
 * Defines a call type entity stored in tblConfig_CA_CallType that carries only the shared key,
 * name, audit and site properties. The static constructor sets the table name and then runs
 * Properties.Initialize, which copies the Name and ID column names onto the generic base entries.
 * Validation requires a Name of at most 50 characters. LoadFields and AdditionalParams add
 * nothing, because there are no columns beyond the shared ones.
 */
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;
using Csla.Core;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [System.Serializable]
    public class CallType : Entity<CallType>
    {
        #region Constructors

        /// <summary>
        /// SetTableName runs before Initialize, so the table name is in place before the property
        /// entries are touched.
        /// </summary>
        static CallType()
        {
            SetTableName("tblConfig_CA_CallType");
            Properties.Initialize();
        }

        /// <summary>
        /// Returns a new instance on every call, so changes to one result never affect another.
        /// </summary>
        public static CallType EmptyCallType
        {
            get
            {
                return new CallType();
            }
        }

        /// <summary>
        /// Private so outside code gets blank instances only through EmptyCallType;
        /// Properties.Local also relies on it.
        /// </summary>
        private CallType()
        {
        }

        internal CallType(System.Guid id)
            : base(id)
        {
        }

        /// <param name="aResult">The QueryResult being used to instantiate an CallType.</param>
        public CallType(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }
        #endregion

        #region Business Rules

        /// <summary>
        /// The two rules run at priorities 1 and 2, so the presence check on Name comes before the
        /// length check.
        /// </summary>
        protected override void AddBusinessRules()
        {
            //we need a call type name
            ValidationRules.AddRule(
                Util.CommonRules.StringRequired,
                new RuleArgs("Name", RuleSeverity.Error)
                {
                    Description = Resources.ErrorEmptyName
                },
                1
            );

            //call type name must be 50 or less chars
            ValidationRules.AddRule(
                Util.CommonRules.StringMaxLength,
                new DecoratedRuleArgs("Name", RuleSeverity.Error, new Dictionary<string, object>() { { "MaxLength", 50 } })
                {
                    // The limit itself, 50, is passed as the MaxLength entry of the rule arguments
                    // dictionary; the message here is only the text shown when the rule fails.
                    Description = Resources.ErrorNameMaxLength50
                },
                2
            );
        }
        #endregion

        #region Overridden Implementation

        /// <summary>
        /// Returns the table name followed by Name, so two call types with the same name yield the
        /// same pair.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// CallType registers no columns of its own beyond the shared ones, so there is nothing
        /// extra to read from the row.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
        }

        /// <summary>
        /// Likewise empty: there are no type-specific values to add to the parameters.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }
        #endregion

        /// <summary>
        /// This bag contains all of the property information.
        /// These properties provide strong typing for WhenBuilder statements
        /// as well as definitions of the string names for fields stored in the
        /// database for properties that need additional configuration other than
        /// defaults.
        /// </summary>
        public static class Properties
        {
            #region Properties Infrastructure

            /// <summary>
            /// Lazily creates one CallType under the sync lock; GetAll reads its FieldManager to
            /// collect the registered properties.
            /// </summary>
            private static CallType Local { get { if (local == null) lock (sync) local = new CallType(); return local; } }

            /// <summary>
            /// Points the generic base's Name and ID entries at the columns registered below, Name
            /// and Pkey.
            /// </summary>
            internal static void Initialize()
            {
                Entity<CallType>.Properties.Name.FieldName = Name.FieldName;
                Entity<CallType>.Properties.ID.FieldName = ID.FieldName;

            }

            /// <summary>
            /// Returns a single property by it's name.
            /// </summary>
            /// <param name="propertyName"></param>
            /// <returns></returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // An unknown name throws KeyNotFoundException from the Dictionary indexer.
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Returns all properties of this object in a lookup by property name.
            /// </summary>
            /// <returns>prop.name,prop</returns>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lookup is built once under lLookupSync and keyed by property name; a later
                // registration with the same name overwrites the earlier one.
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

            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static CallType local;
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            // Unique Key Properties ==========================================================================
            public static PropertyInfo<System.Guid> ID =
                    RegisterProperty<System.Guid>(typeof(CallType), new PropertyInfo<System.Guid>("ID", "ID", default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });

            /// <summary>
            /// Name and the audit fields below map to the columns Name, CreatedOn, ModifiedOn,
            /// CreatedBy and ModifiedBy, with display names taken from Resources.
            /// </summary>
            public static PropertyInfo<string> Name =
                    RegisterProperty<string>(typeof(CallType), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });

            public static PropertyInfo<System.DateTime> Created =
                    RegisterProperty<System.DateTime>(typeof(CallType), new PropertyInfo<System.DateTime>("Created", Resources.Created, default(System.DateTime), RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });

            public static PropertyInfo<System.DateTime> LastModified =
                    RegisterProperty<System.DateTime>(typeof(CallType), new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, default(System.DateTime), RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });

            public static PropertyInfo<string> CreatedBy =
                    RegisterProperty<string>(typeof(CallType), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });

            public static PropertyInfo<string> LastModifiedBy =
                    RegisterProperty<string>(typeof(CallType), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });

            public static PropertyInfo<System.Guid> SiteRefId =
                    RegisterProperty<System.Guid>(typeof(CallType), new PropertyInfo<System.Guid>("SiteRefId", Resources.SiteRefId, default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(System.Guid) });

            #endregion
        }
    }
}
