/*
 * Maps shift types stored in tblCCS_ShiftType, where only the ID (ShiftTypeID) and the display
 * name (DisplayName) have registered columns. The audit properties and the site reference are
 * registered with empty column names. SupportsLastModified reads that empty name to report that
 * last-modified tracking is off. The static constructor sets the table and copies the ID and name
 * column names into the generic entity metadata before any instance is used. LoadFields and
 * AdditionalParams are empty, so no shift-type-specific columns are read or written.
 */
using System.Collections.Generic;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using System;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using jaltaRen.Configuration.BusinessObjects.Properties;

    [Serializable]
    public class ShiftType : Entity<ShiftType>
    {
        #region RegisterProperties

        public static class Properties
        {
            private static ShiftType local;
            static Properties()
            {
            }

            /// <summary>
            /// The audit properties have empty column names, so no audit column is mapped for shift
            /// types; SupportsLastModified depends on this.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(c => c.Created, Resources.Created, fieldName: "");
            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(c => c.LastModified, Resources.LastModified, fieldName: "");
            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(c => c.CreatedBy, Resources.CreatedBy, fieldName: "");
            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(c => c.LastModifiedBy, Resources.LastModifiedBy, fieldName: "");
            public static PropertyInfo<string> Name = RegisterProperty<string>(c => c.Name, Resources.DisplayName, "", fieldName: "DisplayName", fieldType: typeof(string));
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(c => c.ID, fieldType: typeof(Guid), fieldName: "ShiftTypeID");
            /// <summary>
            /// The site reference also has no column.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(c => c.SiteRefId, Resources.SiteRefId, fieldName: "");

            /// <summary>
            /// A single instance, created on first use through the private constructor, whose
            /// FieldManager gives GetAll the registered properties.
            /// </summary>
            private static ShiftType Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new ShiftType();
                        }
                    }
                    return local;
                }
            }
            /// <summary>
            /// Copies ShiftTypeID and DisplayName into the Entity&lt;ShiftType&gt; metadata so base
            /// queries use those column names.
            /// </summary>
            internal static void Initialize()
            {
                Entity<ShiftType>.Properties.Name.FieldName = Name.FieldName;
                Entity<ShiftType>.Properties.ID.FieldName = ID.FieldName;
            }

            private static object sync = new object();
            private static object lLookupSync = new object();
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            public static IPropertyInfo GetBy(string propertyName)
            {
                var lByName = GetAll();
                return lByName[propertyName];
            }

            /// <summary>
            /// Filled once under lLookupSync and returned unchanged afterwards; GetBy throws
            /// KeyNotFoundException for names not found here.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return mPropInfoLookup;
            }
        }

        #endregion

        #region Inherited Properties

        /// <summary>
        /// The four audit overrides pass straight through to the base but carry empty metadata,
        /// matching their empty registered column names.
        /// </summary>
        [PropertyMetadata("")]
        public override DateTime Created
        {
            get
            {
                return base.Created;
            }

            set
            {
                base.Created = value;
            }
        }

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

        [PropertyMetadata("")]
        public override string CreatedBy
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

        [PropertyMetadata("")]
        public override string LastModifiedBy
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

        [PropertyMetadata("DisplayName")]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        [PropertyMetadata("ShiftTypeID")]
        public override Guid ID
        {
            get
            {
                return base.ID;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Returns a new, unsaved ShiftType on every read.
        /// </summary>
        public static ShiftType EmptyShiftType
        {
            get { return new ShiftType(); }
        }

        private ShiftType()
        { /* require use of factory method */ }

        internal ShiftType(Guid id)
            : base(id)
        {
        }

        public ShiftType(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #endregion

        /// <summary>
        /// Runs before the first ShiftType is created, so the table name and column names are in
        /// place for every instance.
        /// </summary>
        static ShiftType()
        {
            Entity<ShiftType>.SetTableName("tblCCS_ShiftType");
            Properties.Initialize();
        }

        #region Business Methods


        /// <summary>
        /// Example: LastModified is registered with fieldName "", so IsNullOrEmpty is true and this
        /// returns false. Giving it a column name would make it return true.
        /// </summary>
        protected override bool SupportsLastModified()
        {
            return !String.IsNullOrEmpty(Properties.LastModified.FieldName);
        }

        protected override void AddBusinessRules()
        {
        }

        /// <summary>
        /// Uses the table name and display name as constraint values, as Schedule does.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// Reads no shift-type-specific columns.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        { }

        /// <summary>
        /// Sends no columns on save beyond those the base class adds.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        { }
        #endregion
    }
}
