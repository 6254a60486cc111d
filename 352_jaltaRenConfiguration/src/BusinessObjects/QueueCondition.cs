/*
 * Holds one condition row of the table "tblConfig_QueueCondition_DecisionTree": a StatType
 * compared by an Operator against ValueToEvaluate, ordered by SequenceNumber and joined to the
 * next condition by DecisionType. The static constructor sets the table name, copies column names
 * into the shared Entity properties and registers enum-to-int converters before any instance reads
 * or writes its row. LoadFields fills the fields from a query result, AdditionalParams hands them
 * back for saving, and deletes are keyed on the QueueConditionId plus SequenceNumber pair, one row
 * per command. The two GetCondition methods render a condition as text, with the caller supplying
 * bracket counts so several conditions can be chained into one expression.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using Csla.Serialization;

    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects.Util;
    using jaltaRen.Configuration.BusinessObjects.Reusable;

    [Serializable]
    public class QueueCondition : Entity<QueueCondition>, IGroupedByGuid<jaltaRen.Common.CombinationOperator>
    {
        /// <summary>
        /// Registered CSLA property descriptors; each FieldName is the database column the property
        /// maps to, and ID, Name and SiteRefId leave it empty.
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// Instance created on first use only to reach FieldManager's list of registered
            /// properties in GetAll.
            /// </summary>
            private static QueueCondition local = null;
            /// <summary>
            /// Name-to-descriptor cache, built once under lLookupSync and then shared by every
            /// caller.
            /// </summary>
            private static IDictionary<string, Csla.Core.IPropertyInfo> mPropInfoLookup = null;
            private static object sync = new object();
            private static object lLookupSync = new object();

            public static Csla.PropertyInfo<Guid> ID = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(QueueCondition), new Csla.PropertyInfo<Guid>("ID", string.Empty, default(Guid), Csla.RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });
            public static Csla.PropertyInfo<string> Name = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(QueueCondition), new Csla.PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, Csla.RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(string) });
            public static Csla.PropertyInfo<Guid> QueueConditionId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(QueueCondition), new Csla.PropertyInfo<Guid>("QueueConditionId", "QueueConditionId", default(Guid), Csla.RelationshipTypes.PrivateField) { FieldName = "FKQueueCondition", FieldType = typeof(Guid) });
            /// <summary>
            /// Stored as an int column; the converter registered in the static constructor turns
            /// the enum into that int and back.
            /// </summary>
            public static Csla.PropertyInfo<jaltaRen.Common.eQueueStatType> StatType = Csla.Core.BusinessBase.RegisterProperty<jaltaRen.Common.eQueueStatType>(typeof(QueueCondition), new Csla.PropertyInfo<jaltaRen.Common.eQueueStatType>("StatType", "StatType", default(jaltaRen.Common.eQueueStatType), Csla.RelationshipTypes.PrivateField) { FieldName = "FKVariableToEvaluate", FieldType = typeof(int) });
            public static Csla.PropertyInfo<jaltaRen.Common.eOperator> Operator = Csla.Core.BusinessBase.RegisterProperty<jaltaRen.Common.eOperator>(typeof(QueueCondition), new Csla.PropertyInfo<jaltaRen.Common.eOperator>("Operator", "Operator", default(jaltaRen.Common.eOperator), Csla.RelationshipTypes.PrivateField) { FieldName = "FKOperator", FieldType = typeof(int) });
            public static Csla.PropertyInfo<string> ValueToEvaluate = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(QueueCondition), new Csla.PropertyInfo<string>("ValueToEvaluate", "ValueToEvaluate", string.Empty, Csla.RelationshipTypes.PrivateField) { FieldName = "ValueToEvaluate", FieldType = typeof(string) });
            public static Csla.PropertyInfo<int> SequenceNumber = Csla.Core.BusinessBase.RegisterProperty<int>(typeof(QueueCondition), new Csla.PropertyInfo<int>("SequenceNumber", "SequenceNumber", default(int), Csla.RelationshipTypes.PrivateField) { FieldName = "ConditionNumber", FieldType = typeof(int) });
            public static Csla.PropertyInfo<jaltaRen.Common.CombinationOperator> DecisionType = Csla.Core.BusinessBase.RegisterProperty<jaltaRen.Common.CombinationOperator>(typeof(QueueCondition), new Csla.PropertyInfo<jaltaRen.Common.CombinationOperator>("DecisionType", "DecisionType", default(jaltaRen.Common.CombinationOperator), Csla.RelationshipTypes.PrivateField) { FieldName = "DecisionTreeLogical", FieldType = typeof(int) });
            public static Csla.PropertyInfo<DateTime> Created = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(QueueCondition), new Csla.PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime), Csla.RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static Csla.PropertyInfo<DateTime> LastModified = Csla.Core.BusinessBase.RegisterProperty<DateTime>(typeof(QueueCondition), new Csla.PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime), Csla.RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static Csla.PropertyInfo<string> CreatedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(QueueCondition), new Csla.PropertyInfo<string>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, Csla.RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static Csla.PropertyInfo<string> LastModifiedBy = Csla.Core.BusinessBase.RegisterProperty<string>(typeof(QueueCondition), new Csla.PropertyInfo<string>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, Csla.RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            public static Csla.PropertyInfo<Guid> SiteRefId = Csla.Core.BusinessBase.RegisterProperty<Guid>(typeof(QueueCondition), new Csla.PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(Guid), Csla.RelationshipTypes.PrivateField) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// The lock guards only the construction; the null test runs outside it.
            /// </summary>
            private static QueueCondition Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new QueueCondition();
                        }
                    }
                    return local;
                }
            }

            /// <summary>
            /// Called from the static constructor so that the base Entity's ID and Name descriptors
            /// use this class's column names, which are both empty here.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueCondition>.Properties.Name.FieldName = Name.FieldName;
                Entity<QueueCondition>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
            /// instead of returning null.
            /// </summary>
            public static Csla.Core.IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// The returned dictionary is the cached instance itself, so changes a caller makes to
            /// it are seen by every later caller; properties registered after the first call are
            /// not added.
            /// </summary>
            public static IDictionary<string, Csla.Core.IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, Csla.Core.IPropertyInfo>();
                        // A name registered twice keeps the last descriptor, since the indexer
                        // overwrites.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                return mPropInfoLookup;
            }

        };

        /// <summary>
        /// Each read builds a new, separate condition with its own fresh Guid.
        /// </summary>
        public static QueueCondition EmptyCallType
        {
            get { return new QueueCondition(); }
        }

        private eQueueStatType m_statType;
        /// <summary>
        /// New conditions start with Equal; the other enum fields start at their zero value.
        /// </summary>
        private jaltaRen.Common.eOperator m_operator = eOperator.Equal;
        private Guid m_queueConditionId = Guid.Empty;

        private string m_valueToEvaluate = string.Empty;
        private int m_sequenceNumber;
        private jaltaRen.Common.CombinationOperator m_decisionType;

        /// <summary>
        /// Order matters: the table name and column mapping must be in place before loading or
        /// saving, and the three converters cover each property whose FieldType is int.
        /// </summary>
        static QueueCondition()
        {
            Entity<QueueCondition>.SetTableName("tblConfig_QueueCondition_DecisionTree");
            Properties.Initialize();
            PropertyConverter.GetInstance().Register<eQueueStatType, int>(Properties.StatType, (lStatType) => { return (int)lStatType; }, (lInt) => { return (eQueueStatType)lInt; });
            PropertyConverter.GetInstance().Register<jaltaRen.Common.eOperator, int>(Properties.Operator, (lOperator) => { return (int)lOperator; }, (lInt) => { return (eOperator)lInt; });
            PropertyConverter.GetInstance().Register<jaltaRen.Common.CombinationOperator, int>(Properties.DecisionType, (lDecisionType) => { return (int)lDecisionType; }, (lInt) => { return (CombinationOperator)lInt; });
        }

        internal QueueCondition(Guid id) : base(id) { }

        public QueueCondition(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>
        /// Every parameterless construction gets a new random ID.
        /// </summary>
        public QueueCondition() : this(Guid.NewGuid()) { }

        [PropertyMetadata("")]
        public System.Guid ID
        {
            get { return base.ID; }
            set { SetId(value); }
        }

        [PropertyMetadata("")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        [PropertyMetadata("FKQueueCondition")]
        public Guid QueueConditionId
        {
            get { return m_queueConditionId; }
            // The change is reported under the registered property "QueueConditionId".
            set { SetPropertyValue(ref m_queueConditionId, value, Properties.QueueConditionId); }
        }

        [PropertyMetadata("FKVariableToEvaluate", FieldType = typeof(int))]
        public jaltaRen.Common.eQueueStatType StatType
        {
            get
            {
                return m_statType;
            }
            set
            {
                // CSLA's SetPropertyValue changes the field, marks the object dirty and raises
                // PropertyChanged only when the new value differs.
                SetPropertyValue(ref m_statType, value, Properties.StatType);
            }
        }

        [PropertyMetadata("FKOperator", FieldType = typeof(int))]
        public jaltaRen.Common.eOperator Operator
        {
            get
            {
                return m_operator;
            }
            set
            {
                SetPropertyValue(ref m_operator, value, Properties.Operator);
            }
        }

        [PropertyMetadata("ValueToEvaluate")]
        public string ValueToEvaluate
        {
            get { return m_valueToEvaluate; }
            set { SetPropertyValue(ref m_valueToEvaluate, value, Properties.ValueToEvaluate); }
        }

        [PropertyMetadata("ConditionNumber")]
        public int SequenceNumber
        {
            get { return m_sequenceNumber; }
            set { SetPropertyValue(ref m_sequenceNumber, value, Properties.SequenceNumber); }
        }

        [PropertyMetadata("DecisionTreeLogical", FieldType = typeof(int))]
        public jaltaRen.Common.CombinationOperator DecisionType
        {
            get { return m_decisionType; }
            set { SetPropertyValue(ref m_decisionType, value, Properties.DecisionType); }
        }

        /// <summary>
        /// Only the table name and Name are returned, so two conditions with the same Name in this
        /// table give identical constraint values.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[]
                {
                    QueueCondition.TableName,
                    Name
                };
        }

        /// <summary>
        /// The row is identified by QueueConditionId and SequenceNumber rather than ID, because ID
        /// is not a stored column and is regenerated on every load.
        /// </summary>
        protected override void SetupDeleteCommand(System.Data.IDbCommand command, Entity<QueueCondition>.EntityCriteria criteria)
        {
            mDbWrapper.SetParamValue(command, Properties.QueueConditionId, criteria.Entity.QueueConditionId);
            mDbWrapper.SetParamValue(command, Properties.SequenceNumber, criteria.Entity.SequenceNumber);
        }

        /// <summary>
        /// Batch delete is turned off so that each condition is deleted by its own command,
        /// carrying its own pair of key values.
        /// </summary>
        public override EntityCriteria GetDeleteCriteria()
        {
            var lCriteria = base.GetDeleteCriteria();

            lCriteria.SupportsBatchDelete = false;

            return lCriteria;
        }
        /// <summary>
        /// Returning false tells the base class this entity does not take part in LastModified
        /// handling.
        /// </summary>
        protected override bool SupportsLastModified()
        {
            return false;
        }

        /// <summary>
        /// Assigns the backing fields directly, bypassing SetPropertyValue, so loading doesn't mark
        /// the object dirty; each column is found through the descriptor's FieldName.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            m_queueConditionId = aQueryResult.GetField<Guid>(Properties.QueueConditionId);
            m_statType = aQueryResult.GetField<eQueueStatType>(Properties.StatType);
            m_operator = aQueryResult.GetField<eOperator>(Properties.Operator);
            m_valueToEvaluate = aQueryResult.GetField<string>(Properties.ValueToEvaluate);
            m_sequenceNumber = aQueryResult.GetField<int>(Properties.SequenceNumber);
            m_decisionType = aQueryResult.GetField<CombinationOperator>(Properties.DecisionType);
            // ID has no column, so each load assigns a new Guid; loading the same row twice yields
            // two different IDs and GroupingIDs.
            SetId(Guid.NewGuid());
        }

        /// <summary>
        /// Adds only the condition-specific columns; SiteRefId, Created and the audit fields are
        /// not added here.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.QueueConditionId, QueueConditionId);
            AddParamTo(aParams, Properties.StatType, StatType);
            AddParamTo(aParams, Properties.Operator, Operator);
            AddParamTo(aParams, Properties.ValueToEvaluate, ValueToEvaluate);
            AddParamTo(aParams, Properties.SequenceNumber, SequenceNumber);
            AddParamTo(aParams, Properties.DecisionType, DecisionType);
        }

        /// <summary>
        /// Makes CSLA's protected MarkOld public; CSLA then treats the object as existing and
        /// clean, so a save updates rather than inserts.
        /// </summary>
        public void MarkOld()
        {
            base.MarkOld();
        }

        /// <summary>
        /// Clears the dirty state without changing whether the object counts as new.
        /// </summary>
        public void MarkClean()
        {
            base.MarkClean();
        }

        /// <summary>
        /// Filters on both key columns; if none match it returns null, and if several match only
        /// the first loaded is returned.
        /// </summary>
        public static QueueCondition GetSingleRecord(Guid id, int sequenceNumber)
        {
            var lCollection = new QueueConditionCollection()
                            .Where(Properties.QueueConditionId, id)
                            .Where(Properties.SequenceNumber, sequenceNumber)
                            .Load();

            if (lCollection.Count > 0)
            {
                return lCollection[0];
            }

            return null;
        }

        /// <summary>
        /// Builds display text from resource strings, for example prefix 2, suffix 1 and
        /// appendLogicalOperator true gives "((" + stat text + " " + operator text + " " + value +
        /// ")" followed by a space and the DecisionType text.
        /// </summary>
        public string GetConditionAsString(int numBracketsToPrefix, int numBracketsToSuffix, bool appendLogicalOperator)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(new string('(', numBracketsToPrefix));
            sb.Append(ConvertEnumToString(StatType));
            sb.Append(" ");
            sb.Append(ConvertEnumToString(Operator));
            sb.Append(" ");
            sb.Append(GetValueToEvaluateAsHumanReadable());
            sb.Append(new string(')', numBracketsToSuffix));
            if (appendLogicalOperator)
            {
                sb.Append(" ");
                sb.Append(ConvertEnumToString(DecisionType));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the same shape from raw enum names, symbol operators and the unconverted value;
        /// with GreaterThan, "30", eSecondsInQueue and one bracket each side it gives
        /// "(eSecondsInQueue &gt; 30)", and appending DecisionType also adds a trailing space.
        /// </summary>
        public string GetConditionAsEnumString(int numBracketsToPrefix, int numBracketsToSuffix, bool appendLogicalOperator)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(new string('(', numBracketsToPrefix));
            sb.Append(StatType.ToString());
            sb.Append(" ");
            sb.Append(ConvertOperatorToString(Operator));
            sb.Append(" ");
            sb.Append(ValueToEvaluate);
            sb.Append(new string(')', numBracketsToSuffix));
            if (appendLogicalOperator)
            {
                sb.Append(" ");
                sb.Append(DecisionType.ToString());
                sb.Append(" ");
            }

            return sb.ToString();
        }


        /// <summary>
        /// Returns the Value of the first resource entry whose Key equals the given enum value.
        /// </summary>
        static string ConvertEnumToString(Enum e)
        {
            return ResourceEnumConverter.GetValues(e.GetType())
                .Find(c => c.Key.Equals(e)).Value;
        }

        /// <summary>
        /// Any operator not listed in the switch falls through to the text "Not_Set".
        /// </summary>
        static string ConvertOperatorToString(jaltaRen.Common.eOperator e)
        {
            string _opString = "Not_Set";
            switch (e)
            {
                case eOperator.Equal:
                    _opString = "=";
                    break;
                case eOperator.GreaterThan:
                    _opString = ">";
                    break;
                case eOperator.GreaterThanOrEqual:
                    _opString = ">=";
                    break;
                case eOperator.LessThan:
                    _opString = "<";
                    break;
                case eOperator.LessThanOrEqual:
                    _opString = "<=";
                    break;
                case eOperator.NotEqual:
                    _opString = "!=";
                    break;
            }
            return _opString;
        }

        /// <summary>
        /// Picks a conversion by StatType; any failure in the time or bool branch leaves the result
        /// empty instead of throwing.
        /// </summary>
        private string GetValueToEvaluateAsHumanReadable()
        {
            string convertedValue = string.Empty;
            if (IsTimeEnum(StatType))
            {
                try
                {
                    // Treats the value as seconds, for example "90" becomes "00:01:30";
                    // non-numeric text or an out-of-range number lands in the catch and yields an
                    // empty string.
                    convertedValue = TimeSpan.FromSeconds(Convert.ToDouble(ValueToEvaluate)).ToString();
                }
                catch (Exception)
                {

                }

            }
            else if (IsBoolEnum(StatType))
            {
                try
                {
                    // Parses case-insensitively into eTrueFalse and returns its resource text.
                    convertedValue = ConvertEnumToString((eTrueFalse)Enum.Parse(typeof(eTrueFalse), ValueToEvaluate, true));
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    double _value;
                    // Numeric text is kept verbatim, so "5" is never turned into an enum name;
                    // other text is parsed case-insensitively as an eQueueStatType name and shown
                    // by its resource text.
                    convertedValue = (double.TryParse(ValueToEvaluate, out _value))
                        ? ValueToEvaluate
                        : ConvertEnumToString((eQueueStatType)Enum.Parse(typeof(eQueueStatType), ValueToEvaluate, true));
                }
                catch (ArgumentException)
                {
                    // Enum.Parse throws ArgumentException for text that names no member, and
                    // ArgumentNullException, a subclass, for null, so unknown text is shown raw
                    // while null or empty text gives an empty result.
                    if (!string.IsNullOrEmpty(ValueToEvaluate))
                    {
                        convertedValue = ValueToEvaluate;
                    }
                }
                catch (Exception)
                {
                    // Any other exception still yields an empty string.
                    convertedValue = string.Empty;
                }
            }
            return convertedValue;
        }



        /// <summary>
        /// These five stat types hold a number of seconds and are shown as a TimeSpan.
        /// </summary>
        private static bool IsTimeEnum(eQueueStatType e)
        {
            return e == eQueueStatType.eWaitTimeForLongest_FromAgent ||
                   e == eQueueStatType.eWaitTimeForLongestAVG ||
                   e == eQueueStatType.eWaitTimeForLongest_FromVisitor ||
                   e == eQueueStatType.eSecondsInQueue ||
                   e == eQueueStatType.SecondsFromLastCall;
        }

        /// <summary>
        /// Only this stat type holds a true or false value.
        /// </summary>
        private static bool IsBoolEnum(eQueueStatType e)
        {
            return e == eQueueStatType.IsPlayingNothingAvailable;
        }

        #region IGroupByGuid Implementation
        /// <summary>
        /// Returns ID, which changes on every load.
        /// </summary>
        public Guid GroupingID
        {
            get { return ID; }
        }

        /// <summary>
        /// Writes through SequenceNumber, so reordering marks the object dirty and also changes the
        /// key used for its delete.
        /// </summary>
        public int OrderedIndex
        {
            get { return SequenceNumber; }
            set { SequenceNumber = value; }
        }

        /// <summary>
        /// Reads and writes DecisionType, the operator that joins this condition to the next.
        /// </summary>
        public CombinationOperator GroupingData
        {
            get { return DecisionType; }
            set { DecisionType = value; }
        }

        #endregion
    }

}
