/*
 * Models a contact seen as a member of a contact group. Rows come from the contact table, and the
 * group reference is reached through the group-membership join table on its FKContact column. The
 * nested static Properties class registers each property's metadata with CSLA: its display name,
 * column name, type and, for the linked references, the join details. The type's static
 * constructor copies the Name and ID column names onto the base entity's metadata and sets the
 * table name before any instance is created. LoadFields fills the backing fields from a query
 * result, and AdditionalParams sends the same five values back as parameters.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.Contacts
{
    [Serializable()]
    public class ContactGroupContactMember: Entity<ContactGroupContactMember>
    {
        #region Constants

        /// <summary>
        /// This is the join table named by the linked properties. The entity's own table is the
        /// contact table, set in the static constructor.
        /// </summary>
        private const string cJoinTableName = "tblConfig_ContactGroupMembers";
        #endregion
        #region Meta Data & Constructor

        /// <summary>
        /// Holds metadata shared by every instance. GetAll and GetBy turn it into a lookup by
        /// property name.
        /// </summary>
        public static class Properties
        {
            #region Local Fields

            /// <summary>
            /// This template instance is only used to reach FieldManager's list of registered
            /// properties. It is never handed out.
            /// </summary>
            private static ContactGroupContactMember local;
            /// <summary>
            /// Stays null until the first GetAll call, then holds the name-to-metadata cache for
            /// the life of the process.
            /// </summary>
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Both lock objects are created in the static constructor. sync guards creation of the
            /// template instance, and lLookupSync guards building the lookup.
            /// </summary>
            private static object sync;
            private static object lLookupSync;

            #endregion
            #region Properties

            /// <summary>
            /// Creates the template instance on first use, so no instance is built unless GetAll is
            /// called.
            /// </summary>
            private static ContactGroupContactMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ContactGroupContactMember();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Maps to the FKContactGroup column. The linked metadata describes reaching it through
            /// the join table: the join table's FKContact is matched against this table's Pkey.
            /// </summary>
            public static Csla.PropertyInfo<Guid> ContactGroupRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.Guid>("ContactGroupRefId", "ContactGroupRefId", new System.Guid())
             {
                FieldName= "FKContactGroup",
                FieldType = typeof(System.Guid),
                LinkedProperty = new Csla.PropertyInfo<System.Guid>("FKContactGroup", "ContactGroupRefId", Csla.RelationshipTypes.PrivateField)
                {
                    FieldName= "FKContactGroup",
                    FieldType = typeof(System.Guid),
                    SecondaryTableName = cJoinTableName,
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKContact"
                }
            });
            /// <summary>
            /// The contact reference uses the same join as the group reference. Both sides match on
            /// FKContact, so the value read is the contact's key as stored in the membership row.
            /// </summary>
            public static Csla.PropertyInfo<Guid> ContactRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.Guid>("ContactRefId", "ContactRefId", new System.Guid())
             {
                FieldName= "FKContact",
                FieldType = typeof(System.Guid),
                LinkedProperty = new Csla.PropertyInfo<System.Guid>("FKContact", "ContactRefId", Csla.RelationshipTypes.PrivateField)
                {
                    FieldName= "FKContact",
                    FieldType = typeof(System.Guid),
                    SecondaryTableName = cJoinTableName,
                    PrimaryJoinFieldName = "Pkey",
                    SecondaryJoinFieldName = "FKContact"
                }
            });
            /// <summary>
            /// The empty column name means this property has no column here. LoadFields and
            /// AdditionalParams both leave it out, so it keeps its default unless set in code.
            /// </summary>
            public static Csla.PropertyInfo<Guid> EmployeeRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.Guid>("EmployeeRefId", "", new System.Guid())
             {
                FieldName= "",
                FieldType = typeof(System.Guid)
            });
            /// <summary>
            /// Name has an empty column name too. Initialize copies that empty name onto the base
            /// entity's Name metadata.
            /// </summary>
            public static Csla.PropertyInfo<String> Name = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, String.Empty)
             {
                FieldName= "",
                FieldType = typeof(System.String)
            });
            public static Csla.PropertyInfo<String> FirstName = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.String>("FirstName", jaltaRen.Configuration.BusinessObjects.Properties.Resources.FirstName, String.Empty)
             {
                FieldName= "FirstName",
                FieldType = typeof(System.String)
            });
            public static Csla.PropertyInfo<String> LastName = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.String>("LastName", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastName, String.Empty)
             {
                FieldName= "LastName",
                FieldType = typeof(System.String)
            });
            public static Csla.PropertyInfo<String> EmailAddress = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.String>("EmailAddress", "EmailAddress", String.Empty)
             {
                FieldName= "EmailAddress",
                FieldType = typeof(System.String)
            });
            /// <summary>
            /// Pkey is the primary key column. Initialize copies it to the base ID metadata, and
            /// the linked properties use it as their primary join field.
            /// </summary>
            public static Csla.PropertyInfo<Guid> ID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.Guid>("ID", "ID", new System.Guid())
             {
                FieldName= "Pkey",
                FieldType = typeof(System.Guid)
            });
            /// <summary>
            /// The audit properties map to CreatedOn, ModifiedOn, CreatedBy and ModifiedBy.
            /// LoadFields in this class does not read them.
            /// </summary>
            public static Csla.PropertyInfo<DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, new System.DateTime())
             {
                FieldName= "CreatedOn",
                FieldType = typeof(System.DateTime)
            });
            public static Csla.PropertyInfo<DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, new System.DateTime())
             {
                FieldName= "ModifiedOn",
                FieldType = typeof(System.DateTime)
            });
            public static Csla.PropertyInfo<String> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, String.Empty)
             {
                FieldName= "CreatedBy",
                FieldType = typeof(System.String)
            });
            public static Csla.PropertyInfo<String> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<String>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, String.Empty)
             {
                 FieldName = "ModifiedBy",
                 FieldType = typeof(System.String)
             });
            /// <summary>
            /// The site reference has no column in this entity.
            /// </summary>
            public static Csla.PropertyInfo<Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(ContactGroupContactMember), new Csla.PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, new System.Guid())
             {
                FieldName= "",
                FieldType = typeof(System.Guid)
            });

            /// <summary>
            /// The base Entity&lt;T&gt;.Properties has its own Name and ID metadata. Overwriting
            /// their column names makes base-level code use this type's columns, Pkey for ID and
            /// the empty name for Name.
            /// </summary>
            internal static void Initialize()
            {
                Entity<ContactGroupContactMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<ContactGroupContactMember>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// These initialisers run before any static member of Properties is used, so the locks
            /// exist before Local or GetAll needs them.
            /// </summary>
            static Properties()
            {
                sync = new object();
                lLookupSync = new object();
            }

            #endregion
            #region Functions

            /// <summary>
            /// Keys are the first constructor argument of each registration, such as
            /// "ContactRefId", and are case-sensitive. Because the lookup is a Dictionary, an
            /// unknown name throws KeyNotFoundException.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// The lookup is built once under the lock, and the same dictionary instance is
            /// returned to every caller. If two registrations share a name, the last one read wins.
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
        /// Initialize must run before the table name is set and before any instance exists. Rows
        /// for this entity are read from the contact table.
        /// </summary>
        static ContactGroupContactMember()
        {
            Properties.Initialize();

            SetTableName("tblConfig_Contact");
        }
        #endregion
        #region Local Fields

        /// <summary>
        /// The strings start empty, not null. The Guid references start as Guid.Empty until loaded
        /// or set.
        /// </summary>
        private string mFirstName = String.Empty;
        private string mLastName = String.Empty;
        private string mEmailAddress = String.Empty;
        private Guid mContactGroupRefId;
        private Guid mContactRefId;
        private Guid mEmployeeRefId;
        #endregion
        #region Constructors - Don't Add Code

        internal ContactGroupContactMember()
        {
        }

        /// <summary>
        /// Creates an entity that carries an existing identifier.
        /// </summary>
        internal ContactGroupContactMember(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Builds an instance from a query result row. The base constructor takes the row and the
        /// child flag.
        /// </summary>
        public ContactGroupContactMember(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }

        #endregion
        #region Properties

        /// <summary>
        /// .  ContactGroupRefId = FK to ContactGroupRefId
        /// </summary>
        [LinkPropertyMetadata("FKContactGroup", "tblConfig_ContactGroupMembers", "FKContact", "Pkey")]
        [PropertyMetadata("FKContactGroup")]
        public Guid ContactGroupRefId
        {
            get { return this.mContactGroupRefId; }
            set
            {
                // The setter goes through SetPropertyValue with the registered metadata instead of
                // assigning the field directly. Each setter in this class follows the same
                // pattern.
                SetPropertyValue(ref this.mContactGroupRefId, value, Properties.ContactGroupRefId);
            }
        }

        /// <summary>
        /// .  ContactRefId = FK to ContactRefId
        /// </summary>
        [LinkPropertyMetadata("FKContact", "tblConfig_ContactGroupMembers", "FKContact", "Pkey")]
        [PropertyMetadata("FKContact")]
        public Guid ContactRefId
        {
            get { return this.mContactRefId; }
            set
            {
                SetPropertyValue(ref this.mContactRefId, value, Properties.ContactRefId);
            }
        }

        [PropertyMetadata("")]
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
            // The override adds only the empty PropertyMetadata attribute. The value itself is
            // still stored by the base entity.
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
        /// Assigns the backing fields directly, so loading does not go through the setters.
        /// EmployeeRefId, Name and the audit fields are not read here.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            this.mContactGroupRefId = aQueryResult.GetField<Guid>(Properties.ContactGroupRefId);
            this.mContactRefId = aQueryResult.GetField<Guid>(Properties.ContactRefId);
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
        /// Sends the same five values that LoadFields reads. Each is keyed by its registered
        /// metadata, so parameters follow the registered column names.
        /// </summary>
        protected override void AdditionalParams(IDictionary<String, object> aParams)
        {
            AddParamTo(aParams, Properties.ContactGroupRefId, ContactGroupRefId);
            AddParamTo(aParams, Properties.ContactRefId, ContactRefId);
            AddParamTo(aParams, Properties.FirstName, FirstName);
            AddParamTo(aParams, Properties.LastName, LastName);
            AddParamTo(aParams, Properties.EmailAddress, EmailAddress);
        }
        #endregion
    }
}
