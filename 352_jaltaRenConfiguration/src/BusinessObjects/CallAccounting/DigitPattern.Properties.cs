/*
 * Declares the CSLA property metadata for DigitPattern: each static PropertyInfo field registers
 * one property with its display label, its default value and the database column it maps to
 * through FieldName. Initialize copies the Name and ID column mappings onto the shared
 * Entity<DigitPattern> property definitions, and DigitPattern's static constructor calls it.
 * GetAll builds, once, a name-keyed dictionary of every registered property by asking a private,
 * lazily created DigitPattern for its field manager's registered list. GetBy reads from that
 * dictionary. The cached instance and the dictionary are shared static state, each with its own
 * lock object.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.DataProviders;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    public partial class DigitPattern
    {
       
        #region Properties

        public static class Properties
        {
            /// <summary>
            /// Private instance made on first use through the parameterless constructor; it exists
            /// only so GetAll can reach FieldManager.GetRegisteredProperties.
            /// </summary>
            private static DigitPattern Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new DigitPattern();
                        }
                    }
                    return local;
                }
            }

            private static DigitPattern local;

            /// <summary>
            /// Cache from property name to metadata; it stays null until the first GetAll call
            /// fills it, and later calls return the same dictionary.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            #region object definitions 

            #region RateRefId

            /// <summary>
            /// Maps to column FKRate; its label is the literal text rather than a resource string,
            /// and Guid.Empty as the default stands for no rate, as DigitPattern.GetRate treats it.
            /// </summary>
            public static PropertyInfo<System.Guid> RateRefId = RegisterProperty<System.Guid>(typeof(DigitPattern), new PropertyInfo<System.Guid>("RateRefId", "RateRefId", default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "FKRate", FieldType = typeof(System.Guid) });

            #endregion

            #region CallTypeRefId

            public static PropertyInfo<System.Guid> CallTypeRefId = RegisterProperty<System.Guid>(typeof(DigitPattern), new PropertyInfo<System.Guid>("CallTypeRefId", "CallTypeRefId", default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "FKCallType", FieldType = typeof(System.Guid) });

            #endregion

            #region ParentRefId

            /// <summary>
            /// Maps to column FKParent, which links a pattern to its parent pattern; Guid.Empty
            /// marks a top-level pattern, and DigitPatternCollection.Where filters on this
            /// property.
            /// </summary>
            public static PropertyInfo<System.Guid> ParentRefId = RegisterProperty<System.Guid>(typeof(DigitPattern), new PropertyInfo<System.Guid>("ParentRefId", "ParentRefId", default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "FKParent", FieldType = typeof(System.Guid) });

            #endregion

            #region IsTollFraud

            /// <summary>
            /// The label comes from the resource string TollFraud while the property and column
            /// keep the name IsTollFraud.
            /// </summary>
            public static PropertyInfo<bool> IsTollFraud = RegisterProperty<bool>(typeof(DigitPattern), new PropertyInfo<bool>("IsTollFraud", jaltaRen.Configuration.BusinessObjects.Properties.Resources.TollFraud, false, RelationshipTypes.PrivateField) { FieldName = "IsTollFraud", FieldType = typeof(bool) });

            #endregion

            #region Name

            /// <summary>
            /// FieldName is empty, so Name maps to no column of its own; DigitPattern keeps Name
            /// equal to Pattern, which does have a column, and Initialize copies this empty mapping
            /// onto the base entity's Name.
            /// </summary>
            public static PropertyInfo<System.String> Name = RegisterProperty<System.String>(typeof(DigitPattern), new PropertyInfo<System.String>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(System.String) });

            #endregion

            #region Pattern

            public static PropertyInfo<System.String> Pattern = RegisterProperty<System.String>(typeof(DigitPattern), new PropertyInfo<System.String>("Pattern", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Pattern, string.Empty, RelationshipTypes.PrivateField) { FieldName = "Pattern", FieldType = typeof(System.String) });

            #endregion

            #region ID

            /// <summary>
            /// The primary key column is named Pkey; Initialize pushes this name onto the base
            /// entity's ID definition so base queries and the delete command use it.
            /// </summary>
            public static PropertyInfo<System.Guid> ID = RegisterProperty<System.Guid>(typeof(DigitPattern), new PropertyInfo<System.Guid>("ID", "ID", default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "Pkey", FieldType = typeof(System.Guid) });

            #endregion

            #region Created

            public static PropertyInfo<System.DateTime> Created = RegisterProperty<System.DateTime>(typeof(DigitPattern), new PropertyInfo<System.DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(System.DateTime), RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(System.DateTime) });

            #endregion

            #region LastModified

            public static PropertyInfo<System.DateTime> LastModified = RegisterProperty<System.DateTime>(typeof(DigitPattern), new PropertyInfo<System.DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(System.DateTime), RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(System.DateTime) });

            #endregion

            #region CreatedBy

            public static PropertyInfo<System.String> CreatedBy = RegisterProperty<System.String>(typeof(DigitPattern), new PropertyInfo<System.String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(System.String) });

            #endregion

            #region LastModifiedBy

            public static PropertyInfo<System.String> LastModifiedBy = RegisterProperty<System.String>(typeof(DigitPattern), new PropertyInfo<System.String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(System.String) });

            #endregion

            #region SiteRefId

            /// <summary>
            /// Like Name, SiteRefId has an empty FieldName and so maps to no column here.
            /// </summary>
            public static PropertyInfo<System.Guid> SiteRefId = RegisterProperty<System.Guid>(typeof(DigitPattern), new PropertyInfo<System.Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(System.Guid), RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(System.Guid) });
            #endregion

            #endregion // Object definitions

            /// <summary>
            /// Must run before the base entity builds queries; DigitPattern's static constructor
            /// calls it right after setting the table name.
            /// </summary>
            internal static void Initialize()
            {
                Entity<DigitPattern>.Properties.Name.FieldName = Name.FieldName;
                Entity<DigitPattern>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Return the field information (name and type) for a field name specified.
            /// If the field name does not match a known name, null is returned.
            /// </summary>
            /// <param name="propertyName">The name of the field to be checked</param>
            /// <returns>The Type and Name of the Database Field ( or null if not found)</returns>
            public static IPropertyInfo GetBy(string propertyName)
            {
                // Looks the name up in the dictionary built by GetAll, so the first call to either
                // method triggers the one-time build.
                return GetAll()[propertyName];
            }

            static object sync = new object();
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    // The check and the fill both happen under the lock, so the dictionary is
                    // built at most once; a later registration with an existing name would
                    // overwrite that entry.
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }

            static Object lLookupSync = new object();

            // constructor

            static Properties()
            {
            }
        }

        #endregion // Properties

    }
}
