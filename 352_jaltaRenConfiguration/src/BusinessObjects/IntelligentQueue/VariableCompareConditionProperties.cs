/*
 * Declares the CSLA property descriptors for VariableCompareCondition, each pairing a property
 * name and label with its column name and stored type. The entity's setters, LoadFields,
 * AdditionalParams and queries use these descriptors as keys. Initialize copies the ID and Name
 * field names onto the base Entity descriptors and is called from the entity's static constructor.
 * GetAll builds a name-to-descriptor dictionary once, from the properties registered for a lazily
 * created instance, and GetBy reads from that dictionary.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Common;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    public partial class VariableCompareCondition
    {
        public static class Properties
        {
            /// <summary>
            /// A private instance used only to reach FieldManager.GetRegisteredProperties in
            /// GetAll, created on first access under the sync lock.
            /// </summary>
            private static VariableCompareCondition Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new VariableCompareCondition();
                        }
                    }
                    return local;
                }
            }

            private static VariableCompareCondition local = null;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// ID and Name carry empty field names, which Initialize copies onto the base Entity
            /// descriptors.
            /// </summary>
            public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(
                typeof(VariableCompareCondition), new PropertyInfo<Guid>("ID", "") {
                    FieldName = "",
                    FieldType = typeof(Guid)
                });

            /// <summary>
            /// Gets the name for this entity.
            /// </summary>
            public static PropertyInfo<string> Name = RegisterProperty<string>(
                typeof(VariableCompareCondition), new PropertyInfo<string>("Name", Resources.Name, string.Empty) {
                    FieldName = "",
                    FieldType = typeof(string)
                });

            public static PropertyInfo<Guid> VariableCompareConditionId = RegisterProperty<Guid>(
                typeof(VariableCompareCondition), new PropertyInfo<Guid>("VariableCompareConditionId", "VariableCompareConditionId")
                {
                    FieldName = "FKVariableCompareCondition",
                    FieldType = typeof(Guid)
                });

            public static PropertyInfo<Guid> Variable = RegisterProperty<Guid>(
                typeof(VariableCompareCondition), new PropertyInfo<Guid>("Variable", Resources.Variable)
                {
                    FieldName = "FKVariableToEvaluate",
                    FieldType = typeof(int)
                });

            /// <summary>
            /// Operator and DecisionType are stored as int columns; the entity's static constructor
            /// registers the enum-to-int converters for exactly these two descriptors.
            /// </summary>
            public static PropertyInfo<eOperator> Operator = RegisterProperty<eOperator>(
                typeof(VariableCompareCondition), new PropertyInfo<eOperator>("Operator", "Operator") {
                    FieldName = "FKOperator",
                    FieldType = typeof(int)
                });

            public static PropertyInfo<string> ValueToEvaluate = RegisterProperty<string>(
                typeof(VariableCompareCondition), new PropertyInfo<string>("ValueToEvaluate", "ValueToEvaluate") {
                    FieldName = "ValueToEvaluate",
                    FieldType = typeof(string)
                });

            public static PropertyInfo<int> SequenceNumber = RegisterProperty<int>(
                typeof(VariableCompareCondition), new PropertyInfo<int>("SequenceNumber", "SequenceNumber") {
                    FieldName = "ConditionNumber",
                    FieldType = typeof(int)
                });

            public static PropertyInfo<CombinationOperator> DecisionType = RegisterProperty<CombinationOperator>(
                typeof(VariableCompareCondition), new PropertyInfo<CombinationOperator>("DecisionType", "DecisionType") {
                    FieldName = "DecisionTreeLogical",
                    FieldType = typeof(int)
                });

            /// <summary>
            /// Neither the four audit descriptors below nor SiteRefId is read in the entity's
            /// LoadFields or written in its AdditionalParams.
            /// </summary>
            public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(
                typeof(VariableCompareCondition), new PropertyInfo<DateTime>("Created", Resources.Created) {
                    FieldName = "CreatedOn",
                    FieldType = typeof(DateTime)
                });

            public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(
                typeof(VariableCompareCondition), new PropertyInfo<DateTime>("LastModified", Resources.LastModified) {
                    FieldName = "ModifiedOn",
                    FieldType = typeof(DateTime)
                });

            public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(
                typeof(VariableCompareCondition), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty) {
                    FieldName = "CreatedBy",
                    FieldType = typeof(string)
                });

            public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(
                typeof(VariableCompareCondition), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty) {
                    FieldName = "ModifiedBy",
                    FieldType = typeof(string)
                });

            public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(
                typeof(VariableCompareCondition), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId) {
                    FieldName = "",
                    FieldType = typeof(Guid)
                });

            /// <summary>
            /// Runs from the entity's static constructor before the enum converters are registered.
            /// It copies only the two field names, so a change to the ID or Name field names here
            /// reaches the base descriptors through this call.
            /// </summary>
            internal static void Initialize()
            {
                Entity<VariableCompareCondition>.Properties.Name.FieldName = Name.FieldName;
                Entity<VariableCompareCondition>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Looks a descriptor up by property name, such as "SequenceNumber", and not by column
            /// name, such as "ConditionNumber"; an unknown name throws KeyNotFoundException from
            /// the dictionary indexer.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Fills the lookup on the first call under lLookupSync and returns the same dictionary
            /// on every later call; if two properties share a name, the indexer keeps the last one.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties()
                             .ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }

            /// <summary>
            /// Two separate lock objects: sync guards the creation of Local, and lLookupSync guards
            /// the building of the lookup.
            /// </summary>
            private static object sync = new object();
            private static object lLookupSync = new object();
        }

    }
}
