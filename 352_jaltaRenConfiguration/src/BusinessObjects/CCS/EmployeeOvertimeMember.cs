/*
 * Maps rows of tblCCS_OvertimeType to EmployeeOvertimeMember entities, pairing an overtime type
 * with an employee ID described through the tblCCS_EmployeeOvertimeTypeRelation table. The entity
 * ID and OvertimeRefId both use the OvertimeTypeID column. EmployeeRefId and OvertimeRefId carry
 * link metadata that joins the relation table on OvertimeTypeID at both ends. The static
 * constructor points the base Name and ID at DisplayName and OvertimeTypeID, then sets the table
 * name. LoadFields and AdditionalParams move values by the PropertyInfo entries of the nested
 * Properties class, which also builds a name lookup once, and EmployeeOvertimeMemberCollection
 * holds sets of these entities.
 */
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla;
using Csla.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Contracts;


namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Holds two Guid references, EmployeeRefId and OvertimeRefId. Name, ID and the audit values
    /// are kept by the base Entity.
    /// </summary>
    [Serializable]
    public class EmployeeOvertimeMember : Entity<EmployeeOvertimeMember>
    {

        /// <summary>
        /// Runs once before first use. Initialize sets the base Name and ID column names first,
        /// then SetTableName names the table that EmployeeOvertimeMemberCollection also reads.
        /// </summary>
        static EmployeeOvertimeMember()
        {
            Properties.Initialize();
 
            SetTableName("tblCCS_OvertimeType");
        }

        /// <summary>
        /// Internal rather than private, so code in the same assembly can create an empty member.
        /// Properties.Local also uses this constructor.
        /// </summary>
        internal EmployeeOvertimeMember()
        {}

        /// <summary>
        /// Ties the instance to a known ID, which maps to the OvertimeTypeID column.
        /// </summary>
        internal EmployeeOvertimeMember(Guid id) : base (id)
        {;}

        /// <summary>
        /// Public constructor that passes the query result and child flag straight to the base
        /// constructor.
        /// </summary>
        public EmployeeOvertimeMember(IQueryResult aResult, Boolean aIsChild) 
          : base(aResult, aIsChild) {; }

        /// <summary>
        /// The relation table named in both attribute metadata sets and both LinkedProperty
        /// definitions. Sharing one constant keeps all four places naming the same table.
        /// </summary>
        private const string cJoinTableName = "tblCCS_EmployeeOvertimeTypeRelation";

        #region properties
        private Guid mEmployeeRefId;
        /// <summary>
        /// The direct column is EmployeeID. The link metadata reads EmployeeID from cJoinTableName,
        /// joining OvertimeTypeID on this side to OvertimeTypeID on the relation side.
        /// </summary>
        [PropertyMetadata("EmployeeID")]
        [LinkPropertyMetadata("EmployeeID", cJoinTableName, "OvertimeTypeID", "OvertimeTypeID")]
        public Guid EmployeeRefId
        {
            get { return mEmployeeRefId; }
            // Written through SetPropertyValue with Properties.EmployeeRefId, while LoadFields
            // assigns mEmployeeRefId directly.
            set { SetPropertyValue(ref mEmployeeRefId, value, Properties.EmployeeRefId); }
        }

        private Guid mOverTimeRefId;
        /// <summary>
        /// The plain metadata names the column OvertimeTypeID, and the link metadata reads
        /// OvertimeTypeID through the relation table. Both must be kept in step with the
        /// LinkedProperty in Properties.
        /// </summary>
        [PropertyMetadata("OvertimeTypeID")]
        [LinkPropertyMetadata("OvertimeTypeID", cJoinTableName, "OvertimeTypeID", "OvertimeTypeID")]
        public Guid OvertimeRefId
        {
            get { return mOverTimeRefId; }
            set 
            { 
                SetPropertyValue(ref mOverTimeRefId, value, Properties.OvertimeRefId); }
        }


        ///Name 
        [PropertyMetadata("DisplayName")]
        public override String Name
        {
            // Maps to DisplayName, the column that Initialize copies to the base Name.
            get { return base.Name; }
            set { base.Name = value; }
        }

        ///Date Created.
        [PropertyMetadata("")]
        public override DateTime Created
        {
            // Empty metadata name, matching the empty FieldName of Properties.Created; the
            // accessors only pass through to the base. LastModified, CreatedBy and LastModifiedBy
            // follow the same pattern.
            get
            {
                return base.Created;
            }

            set
            {
                base.Created = value;
            }
        }

        ///Last Modified
        [PropertyMetadata("")]
        public override DateTime LastModified
        {
            get
            {
                return base.LastModified;
            }

            set
            {
                base.LastModified = value;
            }
        }



        ///Created By
        [PropertyMetadata("")]
        public override String CreatedBy
        {
            get
            {
                return base.CreatedBy;
            }

            set
            {
                base.CreatedBy = value;
            }
        }

        ///Last Modified By
        [PropertyMetadata("")]
        public override String LastModifiedBy
        {
            get
            {
                return base.LastModifiedBy;
            }

            set
            {
                base.LastModifiedBy = value;
            }
        }


        ///ID
        [PropertyMetadata("OvertimeTypeID")]
        public override Guid ID
        {
            // Read-only here. ID maps to OvertimeTypeID, the same column OvertimeRefId names, so
            // both properties are tied to one column.
            get { return base.ID; }
        }
        #endregion

        #region methods
        protected override bool SupportsLastModified()
        {
            // Properties.LastModified has FieldName "", so this returns false.
            return (!string.IsNullOrEmpty(Properties.LastModified.FieldName));
        }

        protected override string[] ConstraintValues()
        {
            // An empty array, so this entity supplies no constraint values, unlike BreakType,
            // which returns its table name and Name.
            return new String[] { };
        }

        /// <summary>
        /// Reads only the two Guid references by PropertyInfo into their fields. Name and ID are
        /// not read here.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            mEmployeeRefId = aQueryResult.GetField<Guid>(Properties.EmployeeRefId);
            mOverTimeRefId = aQueryResult.GetField<Guid>(Properties.OvertimeRefId);
           
        }

        /// <summary>
        /// Only the employee link ID is added as a parameter; ID and Name come from the base
        /// entity, and ID already writes the OvertimeTypeID column that OvertimeRefId maps to.
        /// </summary>
        protected override void AdditionalParams(IDictionary<String, object> aParams)
        {
            AddParamTo(aParams, Properties.EmployeeRefId, EmployeeRefId);
        }

        #endregion

        #region Property Class
        /// <summary>
        /// Registrations that map each property to a column. Two of them also carry a
        /// LinkedProperty that describes the join to the relation table. A name lookup is built
        /// once on demand.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Lazily creates one private instance, whose FieldManager lists the registered
            /// properties for GetAll.
            /// </summary>
            static EmployeeOvertimeMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new EmployeeOvertimeMember();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// local backs Local, and mPropInfoLookup stays null until the first GetAll call fills
            /// it.
            /// </summary>
            static EmployeeOvertimeMember local;
            static IDictionary<String, IPropertyInfo> mPropInfoLookup = null;
            static Object sync = new object();
            static Object lLookupSync = new Object();

            #region Common Properties

            /// <summary>
            /// The outer FieldName names the direct EmployeeID column. The LinkedProperty names the
            /// same field in cJoinTableName, joined where OvertimeTypeID matches OvertimeTypeID,
            /// mirroring the LinkPropertyMetadata on EmployeeRefId.
            /// </summary>
            public static PropertyInfo<Guid> EmployeeRefId =
                 RegisterProperty<Guid>(typeof(EmployeeOvertimeMember), new PropertyInfo<Guid>(
                                             "EmployeeRefId",
                                             Resources.EmployeeID,
                                             default(Guid),
                                             RelationshipTypes.Child)
                                             {
                                                 FieldName="EmployeeID",
                                                 FieldType=typeof(Guid),
                                                 LinkedProperty = new PropertyInfo<Guid>(
                                                     "EmployeeID",
                                                     Resources.EmployeeID,
                                                     RelationshipTypes.Child)
                                                     {
                                                         FieldName="EmployeeID",
                                                         FieldType=typeof(Guid),
                                                         SecondaryTableName=cJoinTableName,
                                                         PrimaryJoinFieldName="OvertimeTypeID",                                                         SecondaryJoinFieldName="OvertimeTypeID"
                                                     }
                                             });

            /// <summary>
            /// The outer FieldName and the linked FieldName are both OvertimeTypeID; the direct
            /// column and the joined column are separate mappings.
            /// </summary>
            public static PropertyInfo<Guid> OvertimeRefId =
                RegisterProperty<Guid>(typeof(EmployeeOvertimeMember), new PropertyInfo<Guid>(
                                            "OvertimeRefId",
                                            "OvertimeRefId",
                                            default(Guid),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="OvertimeTypeID",
                                                FieldType=typeof(Guid),
                                                LinkedProperty = new PropertyInfo<Guid>(
                                                    "OvertimeTypeID",
                                                    "OvertimeRefId",
                                                    RelationshipTypes.Child)
                                                    {
                                                        FieldName="OvertimeTypeID",
                                                        FieldType=typeof(Guid),
                                                        SecondaryTableName=cJoinTableName,
                                                        PrimaryJoinFieldName="OvertimeTypeID",
                                                        SecondaryJoinFieldName="OvertimeTypeID"
                                                    }
                                            });

            /// <summary>
            /// Initialize copies DisplayName onto the base Name.
            /// </summary>
            public static PropertyInfo<String> Name =
           RegisterProperty<String>(typeof(EmployeeOvertimeMember), new PropertyInfo<String>("Name",
                                               Resources.DisplayName,
                                               String.Empty,
                                               RelationshipTypes.Child)
                                               {
                                                   FieldName="DisplayName",
                                                   FieldType=typeof(String)
                                               });

            /// <summary>
            /// The audit properties here all have FieldName "". The empty name on LastModified is
            /// what makes SupportsLastModified return false.
            /// </summary>
            public static PropertyInfo<DateTime> Created =
                RegisterProperty<DateTime>(typeof(EmployeeOvertimeMember), new PropertyInfo<DateTime>(
                                            "Created",
                                            Resources.Created,
                                            default(DateTime),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="",
                                                FieldType=typeof(DateTime)
                                            });


            public static PropertyInfo<DateTime> LastModified =
                RegisterProperty<DateTime>(typeof(EmployeeOvertimeMember), new PropertyInfo<DateTime>(
                                            "LastModified",
                                            Resources.LastModified,
                                            default(DateTime),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="",
                                                FieldType=typeof(DateTime)
                                            });

            public static PropertyInfo<String> CreatedBy =
                RegisterProperty<String>(typeof(EmployeeOvertimeMember), new PropertyInfo<String>(
                                            "CreatedBy",
                                            Resources.CreatedBy,
                                            String.Empty,
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="",
                                                FieldType=typeof(String)
                                            });

            public static PropertyInfo<String> LastModifiedBy =
                RegisterProperty<String>(typeof(EmployeeOvertimeMember), new PropertyInfo<String>(
                                                "LastModifiedBy",
                                                Resources.LastModifiedBy,
                                                String.Empty,
                                                RelationshipTypes.Child)
                                                {
                                                    FieldName="",
                                                    FieldType=typeof(String)
                                                });



            #endregion

            #region Type Specific Properties
            /// <summary>
            /// OvertimeTypeID is the key column, shared with OvertimeRefId. Initialize copies it to
            /// the base ID.
            /// </summary>
            public static PropertyInfo<Guid> ID =
                RegisterProperty<Guid>(typeof(EmployeeOvertimeMember), new PropertyInfo<Guid>(
                                                "ID",
                                                "ID",
                                                default(Guid),
                                                RelationshipTypes.Child)
                                                {
                                                    FieldName="OvertimeTypeID",
                                                    FieldType=typeof(Guid)
                                                });




            public static PropertyInfo<Guid> SiteRefId =
                RegisterProperty<Guid>(typeof(EmployeeOvertimeMember), new PropertyInfo<Guid>(
                                            "SiteRefId",
                                            Resources.SiteRefId,
                                            default(Guid),
                                            RelationshipTypes.Child)
                                            {
                                                FieldName="",
                                                FieldType=typeof(Guid)
                                            });


            #endregion

            /// <summary>
            /// Called first in the static constructor, before SetTableName. It overwrites the base
            /// Name and ID field names with DisplayName and OvertimeTypeID.
            /// </summary>
            internal static void Initialize()
            {
                Entity<EmployeeOvertimeMember>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<EmployeeOvertimeMember>.Properties.ID.FieldName = Properties.ID.FieldName;
               
            }

            /// <summary>
            /// Method to fetch a IPropertyInfo Interface given, a property name.
            /// </summary>
            /// <param name="propertyName">property for which a propertyinfo interface is required</param>
            /// <exception cref="KeyNotFoundException"> if property name is 
            /// invalid, a key not found exception would be thrown.</exception>
            /// <returns>IPropertyInfo Matching the property name. </returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Names match case-sensitively through the dictionary indexer. A null name throws
                // ArgumentNullException.
                IDictionary<string, IPropertyInfo> properties = GetAll();
                return properties[propertyName];
                
            }

            /// <summary>
            /// Method to fetch a dictionary of IPropertyInfo Interface, a property name is the key. It utilizes singletons.
            /// </summary>
            /// <returns>Dictionary of IPropertyInfo keyed by property name. </returns>
            public static IDictionary<string,IPropertyInfo> GetAll()
            {
                // The lock covers both the null check and the build, so the lookup is built at
                // most once.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<String, IPropertyInfo>();
                       
                        // Reading Local here creates the private instance on first use.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => {
                            
                                // A repeated name overwrites the earlier entry rather than
                                // throwing.
                                mPropInfoLookup[aInfo.Name] = aInfo;
                            });
                    }
                   
                }
                // Every caller receives this same dictionary instance rather than a copy.
                return mPropInfoLookup;
            }
        }
        #endregion
    }


    /// <summary>
    /// Collection of EmployeeOvertimeMember entities. The internal Get factory wraps the private
    /// IDataReader constructor.
    /// </summary>
    [Serializable]
    public class EmployeeOvertimeMemberCollection : EntityCollection<EmployeeOvertimeMemberCollection, EmployeeOvertimeMember>
    {
        public EmployeeOvertimeMemberCollection() { }
 
        private EmployeeOvertimeMemberCollection(IDataReader aDataReader) : base(aDataReader) {}

        internal static EmployeeOvertimeMemberCollection Get(System.Data.IDataReader aDataReader)
        {
            return new EmployeeOvertimeMemberCollection(aDataReader);
        }

        protected override string TableName
        {
            get
            {
                // Reads the table name that EmployeeOvertimeMember's static constructor sets,
                // tblCCS_OvertimeType.
                return Entity<EmployeeOvertimeMember>.TableName;
            }
        }


    }
}
