/*
 * Defines a wallboard entity that has only the base entity's data and is constrained by table name
 * and Name. The static constructor runs Properties.Initialize, and so the Properties static
 * constructor, which registers each CSLA property with its column. Initialize then points the base
 * entity's Name and ID properties at the "Name" and "Pkey" columns. Properties.GetAll builds a
 * name-to-property lookup once, from a lazily created instance. WallboardCollection takes its
 * table name from the entity.
 */
using System;
using Csla;
using System.Collections.Generic;

using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public partial class Wallboard : Entity<Wallboard>
    {
        /// <summary>
        /// Must run before any base code uses the Name or ID column names, which is why it is
        /// placed in the static constructor.
        /// </summary>
        static Wallboard()
        {
            Properties.Initialize();
        }

		public Wallboard()
		{
		}

        // Wallboard carries no fields beyond the base entity's, and is unique by name.
        protected override void LoadFields(IQueryResult aQueryResult) { }

        /// <summary>
        /// No save parameters beyond those the base entity adds.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams) { }

        /// <summary>
        /// Gives the table name and the current Name as the constraint values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new[] { TableName, Name };
        }

        #region Properties wrapper
        
        public static class Properties
        {
            /// <summary>
            /// A lazily created instance, used only to reach FieldManager's list of registered
            /// properties.
            /// </summary>
            static Wallboard Local
            {
            get
            {
                        if (local == null)
                        {
                            lock (sync)
                            {
                                local = new Wallboard();
                            }
                        }
                        return local;
                    }
            }

            /// <summary>
            /// Copies the column names registered here onto the base entity's Name and ID
            /// properties.
            /// </summary>
            internal static void Initialize()
            {
                Entity<Wallboard>.Properties.Name.FieldName = Name.FieldName;
                Entity<Wallboard>.Properties.ID.FieldName = ID.FieldName;
            }
            /// <summary>
            /// Each FieldName is the column a property maps to, for example LastModified to
            /// "ModifiedOn".
            /// </summary>
            static Properties()
            {
                ID = RegisterProperty<System.Guid>(typeof(Wallboard), new PropertyInfo<System.Guid>("ID", "ID", default(System.Guid)) { FieldName = "Pkey", FieldType = typeof(System.Guid) });
                Name = RegisterProperty<string>(typeof(Wallboard), new PropertyInfo<string>("Name", Resources.Name, string.Empty) { FieldName = "Name", FieldType = typeof(string) });
                Created = RegisterProperty<System.DateTime>(typeof(Wallboard), new PropertyInfo<System.DateTime>("Created", Resources.Created, default(System.DateTime)) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });
                LastModified = RegisterProperty<System.DateTime>(typeof(Wallboard), new PropertyInfo<System.DateTime>("LastModified", Resources.LastModified, default(System.DateTime)) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(Wallboard), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(Wallboard), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                SiteRefId = RegisterProperty<System.Guid>(typeof(Wallboard), new PropertyInfo<System.Guid>("SiteRefId", Resources.SiteRefId, default(System.Guid)) { FieldName = "", FieldType = typeof(System.Guid) });
            }

            /// <summary>
            /// Uses the Dictionary indexer, so an unregistered name throws KeyNotFoundException.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }
            
            /// <summary>
            /// Built once, under lLookupSync, keyed by property name; every later call returns the
            /// same dictionary.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => { mPropInfoLookup[aInfo.Name] = aInfo;});
                    }
                }
                return mPropInfoLookup;
            }

            static Wallboard local;
            static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            static readonly object sync = new object();
            static readonly object lLookupSync = new object();
            public static PropertyInfo<System.Guid> ID;
			public static PropertyInfo<string> Name;
			public static PropertyInfo<System.DateTime> Created;
			public static PropertyInfo<System.DateTime> LastModified;
			public static PropertyInfo<string> CreatedBy;
			public static PropertyInfo<string> LastModifiedBy;
			public static PropertyInfo<System.Guid> SiteRefId;
		}

        #endregion
    }

    [Serializable]
    public partial class WallboardCollection : EntityCollection<WallboardCollection, Wallboard>
    {
        public WallboardCollection() { }

        /// <summary>
        /// Uses the entity's table name, so the collection and its items always share one table.
        /// </summary>
        protected override string TableName
        {
            get { return Entity<Wallboard>.TableName; }
        }
    }
}
