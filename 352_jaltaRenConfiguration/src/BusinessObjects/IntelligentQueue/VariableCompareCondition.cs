/*
 * Maps one condition row of a decision tree: a call variable, a comparison operator, a value and a
 * combining operator, stored under its parent condition id plus a sequence number. The static
 * constructor names the table and registers int conversions for the two enum properties before any
 * instance is used. LoadFields and AdditionalParams move the six column values between query
 * results and command parameters. SetupDeleteCommand deletes by the parent id and sequence pair,
 * because the entity ID is replaced with a fresh GUID on every load. GetConditionAsString and
 * GetConditionAsEnumString render the condition as text and use GetValue to turn the stored value
 * into display text according to the variable's type.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq.Expressions;
using System.Reflection;
using System.Collections;
using System.Xml.Serialization;
using System.Text;
using Csla.Validation;
using Csla;
using System.Linq;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Elderix.Configuration.DataProviders;
using System.ServiceModel;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Util;
using Elderix.Routing.Workflow.Common.Variable;


namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    /// <summary>
    /// Represents a single row in the <c>tblConfig_VariableCompareCondition_DecisionTree</c> table.
    /// </summary>
    [Serializable]
    public partial class VariableCompareCondition : Entity<VariableCompareCondition>, IGroupedByGuid<jaltaRen.Common.CombinationOperator>
    {
        /// <summary>
        /// Runs once before the type is first used, so the table name, property field names and
        /// converters are in place for every load and save.
        /// </summary>
        static VariableCompareCondition()
        {
            SetTableName("tblConfig_VariableCompareCondition_DecisionTree");

            //Since this class uses custom properties, the properties are initialized here
            Properties.Initialize();

            // Operator is stored in an int column (FieldType int in Properties), so the converter
            // casts the enum to int one way and back to the enum the other; DecisionType below is
            // registered the same way.
            PropertyConverter.GetInstance()
                             .Register(Properties.Operator,
                                       aOperator => (int)aOperator,
                                       aInt => (eOperator)aInt);
            PropertyConverter.GetInstance()
                             .Register(Properties.DecisionType,
                                       aDescisionType => (int)aDescisionType,
                                       aInt => (CombinationOperator)aInt);
        }

        /// <summary>
        /// Returns a new, unsaved instance with a freshly generated ID on every read, not a shared
        /// one.
        /// </summary>
        public static VariableCompareCondition EmptyCallType
        {
            get
            {
                return new VariableCompareCondition();
            }
        }

        #region Custom properties...example

        #region Properties
        private Guid m_variable = Guid.Empty;
        private eOperator m_operator = eOperator.Always;
        private Guid m_VariableCompareConditionId = Guid.Empty;
        private string m_valueToEvaluate = string.Empty;
        private int m_sequenceNumber;
        private CombinationOperator m_decisionType;

        /// <summary>
        /// Set as a side effect of GetCallVariable; GetValue does its own lookup and does not read
        /// it.
        /// </summary>
        private CallVariable m_callVariable;

        #endregion


        internal VariableCompareCondition(Guid id) : base(id) { }

        public VariableCompareCondition(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild) { }

        /// <summary>
        /// Each new condition gets a random ID through the internal Guid constructor.
        /// </summary>
        public VariableCompareCondition() : this(Guid.NewGuid()) { }

        #region Declarative Properties
        [PropertyMetadata("")]
        public Guid ID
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

        /// <summary>
        /// Looks the variable up by the Variable GUID and caches the result in m_callVariable. When
        /// nothing is found it returns a blank CallVariable.New(), so GetConditionAsString can read
        /// DisplayName without a null check.
        /// </summary>
        public CallVariable GetCallVariable()
        {
            m_callVariable = Entity<CallVariable>.GetByID(Variable);

            if (m_callVariable == null)
                return CallVariable.New();
            else
                return m_callVariable;
        }

        [PropertyMetadata("FKVariableCompareCondition")]
        public Guid VariableCompareConditionId
        {
            get { return m_VariableCompareConditionId; }
            set { SetPropertyValue(ref m_VariableCompareConditionId, value, "ConditionId"); }
        }

        [PropertyMetadata("FKVariableToEvaluate", FieldType = typeof(int))]
        public Guid Variable
        {
            get { return m_variable ; }
            set { SetPropertyValue(ref m_variable, value, Properties.Variable); }
        }

        [PropertyMetadata("FKOperator")]
        public eOperator Operator
        {
            get { return m_operator; }
            set { SetPropertyValue(ref m_operator, value, Properties.Operator); }
        }

        [PropertyMetadata("ValueToEvaluate")]
        public string ValueToEvaluate
        {
            get { return m_valueToEvaluate; }
            // Empty text is stored as two single quotes, so setting "" stores "''", and GetValue
            // treats both forms as no value; a null value is not replaced.
            set { SetPropertyValue(ref m_valueToEvaluate, value != string.Empty ? value : "''", Properties.ValueToEvaluate); }
        }

        [PropertyMetadata("ConditionNumber")]
        public int SequenceNumber
        {
            get { return m_sequenceNumber; }
            set { SetPropertyValue(ref m_sequenceNumber, value, Properties.SequenceNumber); }
        }

        [PropertyMetadata("DecisionTreeLogical", FieldType = typeof(int))]
        public CombinationOperator DecisionType
        {
            get { return m_decisionType; }
            set { SetPropertyValue(ref m_decisionType, value, Properties.DecisionType); }
        }
        #endregion

        /// <summary>
        /// Identifying values for this row's constraint check: the table name and Name.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }
        /// <summary>
        /// Binds the parent condition id and sequence number as the delete key; the entity ID
        /// cannot serve here, because LoadFields replaces it with a new GUID each time.
        /// </summary>
        protected override void SetupDeleteCommand(System.Data.IDbCommand command, jaltaRen.Configuration.BusinessObjects.Entity<VariableCompareCondition>.EntityCriteria criteria)
        {
            this.mDbWrapper.SetParamValue(command, Properties.VariableCompareConditionId, criteria.Entity.VariableCompareConditionId);
            this.mDbWrapper.SetParamValue(command, Properties.SequenceNumber, criteria.Entity.SequenceNumber);
        }

        /// <summary>
        /// Takes the base criteria and sets SupportsBatchDelete to false for this entity; the row
        /// itself is picked out by the two values SetupDeleteCommand binds.
        /// </summary>
        public override jaltaRen.Configuration.BusinessObjects.Entity<VariableCompareCondition>.EntityCriteria GetDeleteCriteria()
        {
            EntityCriteria retVal = base.GetDeleteCriteria();
            retVal.SupportsBatchDelete = false;
            return retVal;
        }


        #region Overrriden
        /// <summary>
        /// Reads the six mapped columns straight into the backing fields and bypasses the setters,
        /// so a stored empty value stays empty instead of becoming ''.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            this.m_VariableCompareConditionId = aQueryResult.GetField<Guid>(Properties.VariableCompareConditionId);
            this.m_variable = aQueryResult.GetField<Guid>(Properties.Variable);
            this.m_operator = aQueryResult.GetField<eOperator>(Properties.Operator);
            this.m_valueToEvaluate = aQueryResult.GetField<string>(Properties.ValueToEvaluate);
            this.m_sequenceNumber = aQueryResult.GetField<int>(Properties.SequenceNumber);
            this.m_decisionType = aQueryResult.GetField<CombinationOperator>(Properties.DecisionType);

            //objects exist independently of the database
            SetId(Guid.NewGuid());
        }

        /// <summary>
        /// Supplies the column values for insert and update; ID is left out, in line with it being
        /// regenerated on load.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, Properties.VariableCompareConditionId, VariableCompareConditionId);
            AddParamTo(aParams, Properties.Variable, Variable);
            AddParamTo(aParams, Properties.Operator, Operator);
            AddParamTo(aParams, Properties.ValueToEvaluate, ValueToEvaluate);
            AddParamTo(aParams, Properties.SequenceNumber, SequenceNumber);
            AddParamTo(aParams, Properties.DecisionType, DecisionType);
        }

        /// <summary>
        /// Makes the base MarkOld public, so code outside the class hierarchy can mark the object
        /// as not new and not dirty, in CSLA terms.
        /// </summary>
        public void MarkOld()
        {
            base.MarkOld();
        }

        #endregion

        /// <summary>
        /// Loads the conditions that match both the parent id and the sequence number and returns
        /// the first one, or null when none match; this is the same pair the delete uses as its
        /// key.
        /// </summary>
        public static VariableCompareCondition GetSingleRecord(Guid id, int sequenceNumber)
        {
            VariableCompareConditionCollection retVal = new VariableCompareConditionCollection()
                                                        .Where(Properties.VariableCompareConditionId, id)
                                                        .Where(Properties.SequenceNumber, sequenceNumber)
                                                        .Load();

            if (retVal.Count > 0)
                return retVal[0];

            return null;
        }
        #endregion

        /// <summary>
        /// With numBracketsToPrefix 2, numBracketsToSuffix 1 and appendLogicalOperator true, the
        /// result reads "((Name Op Value) Logic": the display name, the localized operator text,
        /// the resolved value and the localized DecisionType text. An unknown variable contributes
        /// the blank variable's DisplayName.
        /// </summary>
        public string GetConditionAsString(int numBracketsToPrefix, int numBracketsToSuffix, bool appendLogicalOperator)
        {
            StringBuilder retVal = new StringBuilder();
            retVal.Append(new string('(', numBracketsToPrefix));
            retVal.Append(GetCallVariable().DisplayName);
            retVal.Append(" ");
            retVal.Append(ConvertEnumToString(Operator));

            retVal.Append(" ");

            retVal.Append(GetValue());

            retVal.Append(new string(')', numBracketsToSuffix));

            if (appendLogicalOperator)
            {
                retVal.Append(" ");
                retVal.Append(ConvertEnumToString(DecisionType));
            }
            return retVal.ToString();
        }


        /// <summary>
        /// Same layout as GetConditionAsString, except that the combining operator is written as
        /// the enum identifier from ToString() rather than localized text and is followed by a
        /// trailing space.
        /// </summary>
        public string GetConditionAsEnumString(int numBracketsToPrefix, int numBracketsToSuffix, bool appendLogicalOperator)
        {
            StringBuilder retVal = new StringBuilder();
            retVal.Append(new string('(', numBracketsToPrefix));
            retVal.Append(GetCallVariable().DisplayName);
            retVal.Append(" ");
            retVal.Append(ConvertEnumToString(Operator));

            retVal.Append(" ");

            retVal.Append(GetValue());

            retVal.Append(new string(')', numBracketsToSuffix));

            if (appendLogicalOperator)
            {
                retVal.Append(" ");
                retVal.Append(DecisionType.ToString());
                retVal.Append(" ");
            }
            return retVal.ToString();
        }

        /// <summary>
        /// Finds the localized text for an enum value by matching the value against the key of each
        /// entry ResourceEnumConverter returns for that enum type.
        /// </summary>
        private static string ConvertEnumToString(Enum e)
        {
            return ResourceEnumConverter.GetValues(e.GetType()).Find(c => c.Key.Equals(e)).Value;
        }

        /// <summary>
        /// Plain variable types return the stored text unchanged. Reference types treat it as the
        /// GUID of a related entity and return that entity's Dialable, Reporting or Name value.
        /// </summary>
        private string GetValue()
        {
            string retVal = string.Empty;
            CallVariable callVariable = Entity<CallVariable>.GetByID(Variable);

            // The setter replaces empty input with '', so that text is treated as empty as well as
            // an empty value loaded from the database.
            if (callVariable == null || ValueToEvaluate == string.Empty || ValueToEvaluate == "''")
                return retVal;

            // Variable types with no case below fall through and yield an empty string.
            switch (callVariable.VariableType)
            {
                case VariableType.Boolean:
                case VariableType.CallDistTable:
                case VariableType.CallType:
                case VariableType.PhoneOffHook:
                case VariableType.String:
                case VariableType.Time:
                    retVal = ValueToEvaluate;
                    break;
                case VariableType.Agent:
                    // ValueToEvaluate must be GUID text here, since new Guid throws
                    // FormatException otherwise. If no extension has that ID, the value may name
                    // another call variable, whose display name is shown instead; the result is
                    // empty when neither exists.
                    Extension extension = Entity<Extension>.GetByID(new Guid(ValueToEvaluate));

                    if (extension != null)
                        retVal = extension.Dialable;
                    else
                        retVal = CheckIfVariable(new Guid(ValueToEvaluate));
                    break;

                case VariableType.CalculatedString:
                    DateTime date;

                    try
                    {
                        // A value that parses as a date and time is re-rendered by
                        // DateTime.ToString in the current culture's default format; any other
                        // text is returned as it is.
                        if (DateTime.TryParse(ValueToEvaluate, out date))
                            retVal = date.ToString();
                        else
                            retVal = ValueToEvaluate;
                    }
                    catch (Exception)
                    {
                        retVal = ValueToEvaluate;
                    }
                    break;

                case VariableType.Combo:
                    // For Combo the GUID is looked up as a hunt group and shown by its Dialable;
                    // otherwise the call variable fallback applies.
                    HuntGroup hg = EntityMembership<HuntGroup, HuntGroupMember, HuntGroupMemberCollection>.GetByID(new Guid(ValueToEvaluate));

                    if (hg != null)
                        retVal = hg.Dialable;
                    else
                        retVal = CheckIfVariable(new Guid(ValueToEvaluate));
                    break;

                case VariableType.PlayMessage:
                    // Prompts are shown by Name rather than by a dialable value.
                    Prompt pm = EntityMembership<Prompt, PromptMember, PromptMemberCollection>.GetByID(new Guid(ValueToEvaluate));

                    if (pm != null)
                        retVal = pm.Name;
                    else
                        retVal = CheckIfVariable(new Guid(ValueToEvaluate));
                    break;

                case VariableType.Queue:
                    // Queues are tried first as a voice queue, then as a queue group shown by its
                    // Reporting value, then as a call variable.
                    VoiceQueue vq = VoiceQueue.GetByID(new Guid(ValueToEvaluate));

                    if (vq != null)
                        retVal = vq.Dialable;
                    else
                    {
                        QueueGroup qg = QueueGroup.GetByID(new Guid(ValueToEvaluate));

                        if (qg != null)
                            retVal = qg.Reporting;
                        else
                            retVal = CheckIfVariable(new Guid(ValueToEvaluate));
                    }

                    break;

                case VariableType.Subroutine:
                    // Subroutines are shown by Name, with the same call variable fallback.
                    Subroutine sr = Subroutine.GetByID(new Guid(ValueToEvaluate));

                    if (sr != null)
                        retVal = sr.Name;
                    else
                        retVal = CheckIfVariable(new Guid(ValueToEvaluate));
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Covers the scenario where the valueToCheck is a variable, if so, return the variable else returned string emty
        /// </summary>
        private string CheckIfVariable(Guid valueToCheck)
        {
            var retVal = string.Empty;

            var cv = Entity<CallVariable>.GetByID(valueToCheck);
            if (cv != null)
                retVal = cv.DisplayName;

            return retVal;
        }

        /// <summary>
        /// These three members implement IGroupedByGuid. GroupingID is the entity ID, which changes
        /// on each load; OrderedIndex maps to SequenceNumber and GroupingData to DecisionType, both
        /// through the normal setters.
        /// </summary>
        public Guid GroupingID
        {
            get { return this.ID; }
        }

        public int OrderedIndex
        {
            get
            {
                return SequenceNumber;
            }
            set
            {
                SequenceNumber = value;
            }
        }

        public jaltaRen.Common.CombinationOperator GroupingData
        {
            get
            {
                return DecisionType;
            }
            set
            {
                DecisionType = value;
            }
        }
    }
}
