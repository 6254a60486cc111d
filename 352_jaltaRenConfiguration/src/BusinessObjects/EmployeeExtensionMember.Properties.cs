/*
 * Registers the persisted properties of an employee-extension link record and maps each to its
 * database column. The two foreign keys also carry a linked property that describes a join through
 * the member table: its "Pkey" column joins to "FKExtension". A private instance, created on first
 * use, supplies the registered list, and GetAll caches that list under a lock as a name-to-info
 * dictionary for lookups by name. Initialize copies the Name and ID column names into the generic
 * Entity property set. The entity's static constructor calls it first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Csla;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    public partial class EmployeeExtensionMember
    {
        /// <summary>
        /// Nested static registry for EmployeeExtensionMember. Because it is nested in the partial
        /// class, it can use cJoinTableName, which is declared in the other part.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
        public static class Properties
        {
            #region Cached Isolated Copy Of Bo

            /// <summary>
            /// Holds the instance returned by Local. It stays null until Local is first read.
            /// </summary>
            private static EmployeeExtensionMember local = null;

            /// <summary>
            /// Run from the entity's static constructor before SetTableName. It makes base Entity
            /// queries use the "Name" and "Pkey" columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<EmployeeExtensionMember>.Properties.Name.FieldName = Name.FieldName;
                Entity<EmployeeExtensionMember>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Supplies a private instance for its FieldManager. The instance is built with the
            /// internal parameterless constructor.
            /// </summary>
            private static EmployeeExtensionMember Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new EmployeeExtensionMember();
                        }
                    }

                    return local;
                }
            }

            #endregion

            #region Define PropertyInfo Objects

            /// <summary>
            /// Name-to-info cache filled once by GetAll. sync guards creation of Local, and
            /// lLookupSync guards this cache.
            /// </summary>
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup;
            private static object sync = new object();
            private static object lLookupSync = new object();

            /// <summary>
            /// Employee key stored in "FKEmployee". Its linked property tells query building to
            /// reach the column through the member join table, joining that table's "FKExtension"
            /// column to this table's "Pkey".
            /// </summary>
            public static PropertyInfo<Guid> EmployeeRefId =
                    BusinessBase.RegisterProperty<Guid>(typeof(EmployeeExtensionMember), new PropertyInfo<Guid>("EmployeeRefId", 
                        "EmployeeRefId", 
                        new Guid(), 

                        RelationshipTypes.PrivateField)
                      {
                          FieldName = "FKEmployee",
                          FieldType = typeof(Guid),
                          LinkedProperty = new Csla.PropertyInfo<Guid>("FKEmployee", "EmployeeRefId", Csla.RelationshipTypes.PrivateField)
                            {
                                FieldName = "FKEmployee",
                                FieldType = typeof(Guid),
                                SecondaryTableName = cJoinTableName,
                                PrimaryJoinFieldName = "Pkey",
                                SecondaryJoinFieldName = "FKExtension"
                            }
                      });

            /// <summary>
            /// Extension key stored in "FKExtension". It uses the same join description as
            /// EmployeeRefId: the member table's "FKExtension" joined to "Pkey".
            /// </summary>
            public static PropertyInfo<Guid> ExtensionRefId =
                    BusinessBase.RegisterProperty<Guid>(typeof(EmployeeExtensionMember), new PropertyInfo<Guid>("ExtensionRefId", 
                        "ExtensionRefId", 
                        new Guid(), 

                        RelationshipTypes.PrivateField)
                      {
                          FieldName = "FKExtension",
                          FieldType = typeof(Guid),
                          LinkedProperty = new Csla.PropertyInfo<Guid>("FKExtension", "ExtensionRefId", Csla.RelationshipTypes.PrivateField)
                            {
                                FieldName = "FKExtension",
                                FieldType = typeof(Guid),
                                SecondaryTableName = cJoinTableName,
                                PrimaryJoinFieldName = "Pkey",
                                SecondaryJoinFieldName = "FKExtension"
                            }
                      });

            /// <summary>
            /// Primary key property mapped to "Pkey". Initialize copies this column name into the
            /// base property set.
            /// </summary>
            public static PropertyInfo<Guid> ID =
                    BusinessBase.RegisterProperty<Guid>(typeof(EmployeeExtensionMember), new PropertyInfo<Guid>("ID", 
                        "ID", 
                        new Guid(), 

                        RelationshipTypes.PrivateField)
                      {
                          FieldName = "Pkey",
                          FieldType = typeof(Guid)
                      });

            /// <summary>
            /// Display name, using the shared Name resource label and the "Name" column.
            /// </summary>
            public static PropertyInfo<string> Name =
                BusinessBase.RegisterProperty<string>(typeof(EmployeeExtensionMember), new PropertyInfo<string>("Name",
                                                                                                                Resources.Name,
                                                                                                                string.Empty,

                                                                                                                RelationshipTypes.PrivateField)
                  {
                      FieldName = "Name",
                      FieldType = typeof(string)
                  });

            /// <summary>
            /// Creation timestamp, read from the "CreatedOn" column.
            /// </summary>
            public static PropertyInfo<DateTime> Created =
                BusinessBase.RegisterProperty<DateTime>(typeof(EmployeeExtensionMember), new PropertyInfo<DateTime>("Created",
                                                                                                                    Resources.Created,
                                                                                                                    new DateTime(),
                                                                                                                    RelationshipTypes.PrivateField)
                 {
                     FieldName = "CreatedOn",
                     FieldType = typeof(DateTime)
                 });

            /// <summary>
            /// Last change timestamp, read from the "ModifiedOn" column.
            /// </summary>
            public static PropertyInfo<DateTime> LastModified =
                BusinessBase.RegisterProperty<DateTime>(typeof(EmployeeExtensionMember), new PropertyInfo<DateTime>("LastModified",
                                                                                                                     Resources.LastModified,
                                                                                                                     new DateTime(),
                                                                                                                     RelationshipTypes.PrivateField)
                {
                    FieldName = "ModifiedOn",
                    FieldType = typeof(DateTime)
                });

            /// <summary>
            /// User recorded at creation, in the "CreatedBy" column.
            /// </summary>
            public static PropertyInfo<string> CreatedBy =
                BusinessBase.RegisterProperty<string>(typeof(EmployeeExtensionMember), new PropertyInfo<string>("CreatedBy",
                                                                                                                 Resources.CreatedBy,
                                                                                                                 string.Empty,
                                                                                                                 RelationshipTypes.PrivateField)
                {
                    FieldName = "CreatedBy",
                    FieldType = typeof(string)
                });

            /// <summary>
            /// User recorded at the last change, mapped to "ModifiedBy".
            /// </summary>
            public static PropertyInfo<string> LastModifiedBy =
                BusinessBase.RegisterProperty<string>(typeof(EmployeeExtensionMember), new PropertyInfo<string>("LastModifiedBy",
                                                                                                                  Resources.LastModifiedBy,
                                                                                                                  string.Empty,
                                                                                                                  RelationshipTypes.PrivateField)
                {
                    FieldName = "ModifiedBy",
                    FieldType = typeof(string)
                });

            /// <summary>
            /// The column name is taken from the Sites ID property at initialization rather than
            /// written out, so it matches whatever Sites registers.
            /// </summary>
            public static PropertyInfo<Guid> SiteRefId =
                BusinessBase.RegisterProperty<Guid>(typeof(EmployeeExtensionMember), new PropertyInfo<Guid>("SiteRefId",
                     Resources.SiteRefId,
                     new Guid(),
                     RelationshipTypes.PrivateField)
                {
                    FieldName = Sites.Properties.ID.FieldName,
                    FieldType = typeof(Guid)
                });          

            #endregion

            /// <summary>
            /// Looks up a property by its registered name. An unknown name throws
            /// KeyNotFoundException from the dictionary.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the cache once inside the lock from the registered properties, keyed by Name.
            /// Later callers get the same dictionary.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => 
                                                                             mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }
        }
    }
}
