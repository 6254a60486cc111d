/*
 * Models an employee seen as a member of a contact group. Rows come from the employee table, and
 * the group reference is reached through the group-membership join table on its FKEmployee column.
 * The nested static Properties class registers each property's CSLA metadata, including column
 * names and join details. The type's static constructor pushes the Name and ID column names onto
 * the base entity's metadata and sets the table name before any instance is created. LoadFields
 * reads the group and employee references, names and email from a query result, and
 * AdditionalParams writes the same five values back as parameters. Here the contact reference has
 * no column, unlike the contact variant.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Contacts
{
    [Serializable()]
    public class ContactGroupEmployeeMember: Entity<ContactGroupEmployeeMember>
    {
        #region Constants

        /// <summary>
        /// This join table holds both the contact and the employee memberships. This entity joins
        /// it through FKEmployee.
        /// </summary>
        private const string cJoinTableName = "tblConfig_ContactGroupMembers";
        #endregion
        #region Meta Data & Constructor

        /// <summary>
        /// Holds metadata shared by all instances. GetAll builds a lookup by property name from it
        /// on demand.
        /// </summary>
        public static class Properties
        {
            #region Local Fields

            /// <summary>
            /// This template instance exists only so GetAll can reach FieldManager's registered
            /// properties.
            /// </summary>
            private static ContactGroupEmployeeMember local;
            /// <summary>
            /// Stays null until the first GetAll call and is then reused for every later lookup.
            /// </summary>
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// sync guards creation of the template instance, and lLookupSync guards building the
            /// lookup. Both are set in the static constructor.
            /// </summary>
            private static object sync;
            private static object lLookupSync;

            #endregion
            #region Properties

            /// <summary>
            /// Builds the template instance on first access rather than when the type loads.
            /// </summary>
            private static ContactGroupEmployeeMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ContactGroupEmployeeMember();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Maps to FKContactGroup. The link joins the join table's FKEmployee to this table's
            /// Pkey, so each employee row picks up the groups it belongs to.
            /// </summary>
            public static Csla.PropertyInfo<Guid> ContactGroupRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.Guid>("ContactGroupRefId", "ContactGroupRefId", new System.Guid())
             {
                FieldName= "FKContactGroup",
                FieldType = typeof(System.Guid),
                LinkedProperty = new Csla.PropertyInfo<System.Guid>("FKContactGroup", "ContactGroupRefId", Csla.RelationshipTypes.PrivateField)
                {
                    FieldName= "FKContactGroup",
                    FieldType = typeof(System.Guid),
                    SecondaryTableName = cJoinTableName,
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKEmployee"
                }
            });
            /// <summary>
            /// The empty column name means the contact reference has no column here. LoadFields and
            /// AdditionalParams skip it, so it stays Guid.Empty unless set in code.
            /// </summary>
            public static Csla.PropertyInfo<Guid> ContactRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.Guid>("ContactRefId", "", new System.Guid())
             {
                FieldName= "",
                FieldType = typeof(System.Guid)
            });
            /// <summary>
            /// The employee reference reads FKEmployee from the join table, which is the same
            /// column the group link joins on.
            /// </summary>
            public static Csla.PropertyInfo<Guid> EmployeeRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.Guid>("EmployeeRefId", "EmployeeRefId", new System.Guid())
             {
                FieldName= "FKEmployee",
                FieldType = typeof(System.Guid),
                LinkedProperty = new Csla.PropertyInfo<System.Guid>("FKEmployee", "EmployeeRefId", Csla.RelationshipTypes.PrivateField)
                {
                    FieldName= "FKEmployee",
                    FieldType = typeof(System.Guid),
                    SecondaryTableName = cJoinTableName,
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKEmployee"
                }
            });
            /// <summary>
            /// Name has no column of its own. Initialize copies this empty column name onto the
            /// base Name metadata.
            /// </summary>
            public static Csla.PropertyInfo<String> Name = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, String.Empty)
             {
                FieldName= "",
                FieldType = typeof(System.String)
            });
            public static Csla.PropertyInfo<String> FirstName = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.String>("FirstName", jaltaRen.Configuration.BusinessObjects.Properties.Resources.FirstName, String.Empty)
             {
                FieldName= "FirstName",
                FieldType = typeof(System.String)
            });
            public static Csla.PropertyInfo<String> LastName = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.String>("LastName", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastName, String.Empty)
             {
                FieldName= "LastName",
                FieldType = typeof(System.String)
            });
            public static Csla.PropertyInfo<String> EmailAddress = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.String>("EmailAddress", "EmailAddress", String.Empty)
             {
                FieldName= "EmailAddress",
                FieldType = typeof(System.String)
            });
            /// <summary>
            /// Pkey is the primary key. It is used as the base ID column and as the primary join
            /// field of both linked properties.
            /// </summary>
            public static Csla.PropertyInfo<Guid> ID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.Guid>("ID", "ID", new System.Guid())
             {
                FieldName= "Pkey",
                FieldType = typeof(System.Guid)
            });
            /// <summary>
            /// The audit properties map to CreatedOn, ModifiedOn, CreatedBy and ModifiedBy. This
            /// class's LoadFields does not read them.
            /// </summary>
            public static Csla.PropertyInfo<DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, new System.DateTime())
             {
                FieldName= "CreatedOn",
                FieldType = typeof(System.DateTime)
            });
            public static Csla.PropertyInfo<DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, new System.DateTime())
             {
                FieldName= "ModifiedOn",
                FieldType = typeof(System.DateTime)
            });
            public static Csla.PropertyInfo<String> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, String.Empty)
             {
                FieldName= "CreatedBy",
                FieldType = typeof(System.String)
            });
            public static Csla.PropertyInfo<String> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, String.Empty)
             {
                 FieldName = "ModifiedBy",
                 FieldType = typeof(System.String)
             });
            /// <summary>
            /// The site reference has no column in this entity.
            /// </summary>
            public static Csla.PropertyInfo<Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupEmployeeMember), new Csla.PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, new System.Guid())
             {
                FieldName= "",
                FieldType = typeof(System.Guid)
            });

            /// <summary>
            /// Overwrites the column names on the base Entity&lt;T&gt;.Properties metadata, so
            /// base-level code uses Pkey for ID and the empty name for Name.
            /// </summary>
            internal static void Initialize()
            {
                Entity<ContactGroupEmployeeMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<ContactGroupEmployeeMember>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// These initialisers run before any static member of Properties is touched, so the
            /// locks are ready for Local and GetAll.
            /// </summary>
            static Properties()
            {
                sync = new object();
                lLookupSync = new object();
            }

            #endregion
            #region Functions

            /// <summary>
            /// Looks up by the registered property name, such as "EmployeeRefId". An unknown name
            /// throws KeyNotFoundException from the Dictionary indexer.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// The lookup is built once under the lock, and every caller receives the same
            /// dictionary instance. A repeated property name keeps the last registration read.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                            mPropInfoLookup[aInfo.Name] = aInfo
                        );
                    }
                }
                return mPropInfoLookup;
            }

            #endregion
        }
        /// <summary>
        /// Initialize runs first, then the employee table is set as the source of rows for this
        /// entity.
        /// </summary>
        static ContactGroupEmployeeMember()
        {
            Properties.Initialize();

            SetTableName("tblConfig_Employee");
        }
        #endregion
        #region Local Fields

        /// <summary>
        /// The strings start empty, not null. The Guid references start as Guid.Empty.
        /// </summary>
        private string mFirstName = String.Empty;
        private string mLastName = String.Empty;
        private string mEmailAddress = String.Empty;
        private Guid mContactGroupRefId;
        private Guid mContactRefId;
        private Guid mEmployeeRefId;
        #endregion
        #region Constructors - Don't Add Code

        internal ContactGroupEmployeeMember()
        {
        }

        /// <summary>
        /// Creates an entity that carries an existing identifier.
        /// </summary>
        internal ContactGroupEmployeeMember(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Builds an instance from a query result row and passes the child flag on to the base
        /// constructor.
        /// </summary>
        public ContactGroupEmployeeMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }

        #endregion
        #region Properties

        /// <summary>
        /// .  ContactGroupRefId = FK to ContactGroupRefId
        /// </summary>
        [LinkPropertyMetadata("FKContactGroup", "tblConfig_ContactGroupMembers", "FKEmployee", "Pkey")]
        [PropertyMetadata("FKContactGroup")]
        public Guid ContactGroupRefId
        {
            get { return this.mContactGroupRefId; }
            set
            {
                // Every setter here goes through SetPropertyValue with the registered metadata
                // instead of writing the field directly.
                SetPropertyValue(ref this.mContactGroupRefId, value, Properties.ContactGroupRefId);
            }
        }

        [PropertyMetadata("")]
        public Guid ContactRefId
        {
            get { return this.mContactRefId; }
            set
            {
                SetPropertyValue(ref this.mContactRefId, value, Properties.ContactRefId);
            }
        }

        /// <summary>
        /// .  EmployeeRefId = FK to EmployeeRefId
        /// </summary>
        [LinkPropertyMetadata("FKEmployee", "tblConfig_ContactGroupMembers", "FKEmployee", "Pkey")]
        [PropertyMetadata("FKEmployee")]
        public Guid EmployeeRefId
        {
            get { return this.mEmployeeRefId; }
            set
            {
                SetPropertyValue(ref this.mEmployeeRefId, value, Properties.EmployeeRefId);
            }
        }

        [PropertyMetadata("")]
        public override String Name
        {
            // The override only attaches the empty PropertyMetadata attribute. The value is still
            // stored by the base entity.
            get => base.Name;
            set => base.Name = value;
        }

        [PropertyMetadata("FirstName")]
        public String FirstName
        {
            get { return this.mFirstName; }
            set
            {
                SetPropertyValue(ref this.mFirstName, value, Properties.FirstName);
            }
        }

        [PropertyMetadata("LastName")]
        public String LastName
        {
            get { return this.mLastName; }
            set
            {
                SetPropertyValue(ref this.mLastName, value, Properties.LastName);
            }
        }

        [PropertyMetadata("EmailAddress")]
        public String EmailAddress
        {
            get { return this.mEmailAddress; }
            set
            {
                SetPropertyValue(ref this.mEmailAddress, value, Properties.EmailAddress);
            }
        }

        #endregion
        #region Functions

        /// <summary>
        /// Writes the backing fields directly, bypassing the setters. ContactRefId, Name and the
        /// audit fields are not read here.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            this.mContactGroupRefId = aQueryResult.GetField<Guid>(Properties.ContactGroupRefId);
            this.mEmployeeRefId = aQueryResult.GetField<Guid>(Properties.EmployeeRefId);
            this.mFirstName = aQueryResult.GetField<String>(Properties.FirstName);
            this.mLastName = aQueryResult.GetField<String>(Properties.LastName);
            this.mEmailAddress = aQueryResult.GetField<String>(Properties.EmailAddress);
        }

        /// <summary>A membership row has no unique value of its own: no constraint values are supplied.</summary>
        protected override string[] ConstraintValues()
        {
            return new string[0];
        }

        /// <summary>
        /// Mirrors LoadFields, sending the group and employee references, names and email keyed by
        /// their registered metadata.
        /// </summary>
        protected override void AdditionalParams(IDictionary<String, object> aParams)
        {
            AddParamTo(aParams, Properties.ContactGroupRefId, ContactGroupRefId);
            AddParamTo(aParams, Properties.EmployeeRefId, EmployeeRefId);
            AddParamTo(aParams, Properties.FirstName, FirstName);
            AddParamTo(aParams, Properties.LastName, LastName);
            AddParamTo(aParams, Properties.EmailAddress, EmailAddress);
        }
        #endregion
    }
}
