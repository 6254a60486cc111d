/*
 * Filters call variable collections by category, variable type, read-only flag and mask type,
 * building criteria through the Where, WhereIn and grouping calls inherited from the entity
 * collection base. Each channel filter passes a three-item category list to
 * WhereIsSpecificCategoryTypes, which ends in a WhereIn on the CategoryType property.
 * WhereClauseForCollectedDigits chains several such calls on the same instance and then reads the
 * accumulated conditions back with GetWhereInfos. The Where override turns a criterion on the
 * DisplayName property into one on the Name column, so DisplayName filters given to that overload
 * are matched against stored names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Linq;
using Csla;
using jaltaRen.Common;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    /// <summary>
    /// The collection portion of a CallVariable object as part of a call
    /// </summary>
    [Serializable]
    public class CallVariableCollection : EntityCollection<CallVariableCollection, CallVariable>
    {

        public CallVariableCollection()
        { }

        private CallVariableCollection(IDataReader aDataReader)
            : base(aDataReader)
        { }

        /// <summary>
        /// Used inside the assembly to build a collection from an open reader; the rows are read by
        /// the base constructor.
        /// </summary>
        internal static CallVariableCollection Get(IDataReader aDataReader)
        {
            return new CallVariableCollection(aDataReader);
        }

        #region Filtering

        /// <summary>
        /// Selects Inqueue Variables
        /// </summary>
        /// <returns></returns>
        public CallVariableCollection WhereInqueueVariables()
        {
            // Matches Inqueue variables plus the System and Custom categories; a variable matches
            // if its category is any one of the three.
            return WhereIsSpecificCategoryTypes(new List<global::Elderix.Routing.Workflow.Common.Variable.CategoryType>(new global::Elderix.Routing.Workflow.Common.Variable.CategoryType[] {
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Inqueue,                
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.System,
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Custom}));
        }

        /// <summary>
        /// Follows the same pattern as WhereInqueueVariables with Email as the channel category;
        /// the channel filters below differ only in that first entry, and each keeps System and
        /// Custom.
        /// </summary>
        public CallVariableCollection WhereEmailInboundVariables()
        {
            return WhereIsSpecificCategoryTypes(new List<global::Elderix.Routing.Workflow.Common.Variable.CategoryType>(new global::Elderix.Routing.Workflow.Common.Variable.CategoryType[] {
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Email,                
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.System,
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Custom }));
        }

        public CallVariableCollection WhereChatInboundVariables()
        {
            return WhereIsSpecificCategoryTypes(new List<global::Elderix.Routing.Workflow.Common.Variable.CategoryType>(new global::Elderix.Routing.Workflow.Common.Variable.CategoryType[] {
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Chat,                
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.System,
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Custom  }));
        }

        public CallVariableCollection WhereOpenMediaInboundVariables()
        {
            return WhereIsSpecificCategoryTypes(new List<global::Elderix.Routing.Workflow.Common.Variable.CategoryType>(new global::Elderix.Routing.Workflow.Common.Variable.CategoryType[] {
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.OpenMedia,                
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.System,
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Custom}));

        }
        
        public CallVariableCollection WhereSMSInboundVariables()
        {
            return WhereIsSpecificCategoryTypes(new List<global::Elderix.Routing.Workflow.Common.Variable.CategoryType>(new global::Elderix.Routing.Workflow.Common.Variable.CategoryType[] {
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Sms,                
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.System,
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Custom}));
        }

        public CallVariableCollection WhereVoiceVariables()
        {
            return WhereIsSpecificCategoryTypes(new List<global::Elderix.Routing.Workflow.Common.Variable.CategoryType>(new global::Elderix.Routing.Workflow.Common.Variable.CategoryType[] {
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Voice,                
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.System,
                                    global::Elderix.Routing.Workflow.Common.Variable.CategoryType.Custom }));
        }

        /// <summary>
        /// Selects Get System Variables
        /// </summary>
        /// <param name="operatorType"></param>
        /// <returns></returns>
        public CallVariableCollection WhereIsSystem(CombinationOperator operatorType = CombinationOperator.And)
        {
            // Adds a condition that CategoryType equals System, joined to earlier criteria with
            // operatorType, which is And by default.
            return Where(CallVariable.Properties.CategoryType, global::Elderix.Routing.Workflow.Common.Variable.CategoryType.System, operatorType);
        }

        /// <summary>
        /// Selects Modifieable (IsReadOnly == False) Variables
        /// </summary>
        /// <param name="operatorType"></param>
        /// <returns></returns>
        public CallVariableCollection WhereIsModifieable(CombinationOperator operatorType = CombinationOperator.And)
        {
            // Matches only variables whose IsReadOnly flag is false.
            return Where(CallVariable.Properties.IsReadOnly, false);
        }

        /// <summary>
        /// Selects Not Masked Variables
        /// </summary>
        /// <param name="operatorType"></param>
        /// <returns></returns>
        public CallVariableCollection WhereIsNotMasked(CombinationOperator operatorType = CombinationOperator.And)
        {
            // Keeps variables whose MaskType equals VariableMaskType.NoMask; any other mask type
            // is excluded.
            return Where(CallVariable.Properties.MaskType, global::Elderix.Routing.Workflow.Common.Telephony.VariableMaskType.NoMask, operatorType);
        }

        public CallVariableCollection WhereIsSpecificType(global::Elderix.Routing.Workflow.Common.Variable.VariableType type)
        {
            // Wraps the single type in a one-item list so the single and list forms share one
            // WhereIn path.
            return WhereIsSpecificTypes(new List<global::Elderix.Routing.Workflow.Common.Variable.VariableType> { type });
        }

        public CallVariableCollection WhereIsSpecificTypes(List<global::Elderix.Routing.Workflow.Common.Variable.VariableType> types)
        {
            // A variable matches when its VariableType is any member of types.
            return this.WhereIn(CallVariable.Properties.VariableType, types); 
        }

        public CallVariableCollection WhereIsSpecificCategoryType(global::Elderix.Routing.Workflow.Common.Variable.CategoryType type)
        {
            // Same wrapping as WhereIsSpecificType, but for the category.
            return WhereIsSpecificCategoryTypes(new List<global::Elderix.Routing.Workflow.Common.Variable.CategoryType> { type });
        }

        public CallVariableCollection WhereIsSpecificCategoryTypes(List<global::Elderix.Routing.Workflow.Common.Variable.CategoryType> types)
        {
            // A variable matches when its CategoryType is any member of types.
            return WhereIn(CallVariable.Properties.CategoryType, types);
        }
        #endregion Filtering

        /// <summary>
        /// generate the where clause for collected digits
        /// </summary>
        /// <returns></returns>
        public IEnumerable<WhereInfo> WhereClauseForCollectedDigits()
        {
            // Criteria accumulate on this instance and the return values here are not used; the
            // read-only test is added first, outside the bracketed group that follows.
            WhereIsModifieable();
            // The group brackets the Or-joined type tests so they form one set of alternatives
            // next to the read-only test: String, ALPHANUMERIC, Date, DateTime, MONEY, Number,
            // Time or SwitchState.
            BeginWhereGroup();
            Where(CallVariable.Properties.VariableType, global::Elderix.Routing.Workflow.Common.Variable.VariableType.String, CombinationOperator.Or);
            Where(CallVariable.Properties.VariableType, global::Elderix.Routing.Workflow.Common.Variable.VariableType.ALPHANUMERIC, CombinationOperator.Or);
            Where(CallVariable.Properties.VariableType, global::Elderix.Routing.Workflow.Common.Variable.VariableType.Date, CombinationOperator.Or);
            Where(CallVariable.Properties.VariableType, global::Elderix.Routing.Workflow.Common.Variable.VariableType.DateTime, CombinationOperator.Or);
            Where(CallVariable.Properties.VariableType, global::Elderix.Routing.Workflow.Common.Variable.VariableType.MONEY, CombinationOperator.Or);
            Where(CallVariable.Properties.VariableType, global::Elderix.Routing.Workflow.Common.Variable.VariableType.Number, CombinationOperator.Or);
            Where(CallVariable.Properties.VariableType, global::Elderix.Routing.Workflow.Common.Variable.VariableType.Time, CombinationOperator.Or);
            Where(CallVariable.Properties.VariableType, global::Elderix.Routing.Workflow.Common.Variable.VariableType.SwitchState, CombinationOperator.Or);
            EndWhereGroup();
            // Returns the conditions accumulated above rather than a filtered collection.
            return this.GetWhereInfos();
        }

        /// <summary>
        /// Add Name as a special case for virtual property DisplayName
        /// </summary>
        public override CallVariableCollection Where(Csla.Core.IPropertyInfo propertyInfo, IEnumerable<object> aValue, DataProviders.CriteriaOperator criteriaOperator, CombinationOperator combinationOperator)
        {
            // A filter on DisplayName is rewritten as a filter on the Name column with each value
            // prefixed by <<; any other property goes unchanged to the base method.
            if (propertyInfo.Name == CallVariable.Properties.DisplayName.Name)
            {
                // The replacement PropertyInfo points at the Name field with string type, so the
                // base method builds its criterion against that column.
                propertyInfo = new PropertyInfo<string>(nameof(CallVariable.Properties.Name), Properties.Resources.Name)
                {
                    FieldName = "Name",
                    FieldType = typeof(string)
                };

                var newValues = new List<object>();
                // Example: values "Caller" and null become "<<Caller" and "<<", because
                // concatenating a null string adds nothing.
                for (int i = 0; i < aValue.Count(); i++)
                {
                    newValues.Add("<<" + aValue.ToArray()[i]?.ToString());
                }

                return base.Where(propertyInfo, newValues, criteriaOperator, combinationOperator);
            }
            return base.Where(propertyInfo, aValue, criteriaOperator, combinationOperator);
        }

        protected override string TableName
        {
            // The table name is taken from the CallVariable entity, so the collection and the
            // entity use the same table.
            get { return Entity<CallVariable>.TableName; }
        }

        protected override CallVariableCollection WhereAssociatedToSite()
        {
            // The site restriction is delegated to the shared helper that builds the standard
            // site-association clause.
            return Util.Helper.WhereStandardAssociatedToSiteClause<CallVariableCollection, CallVariable>(this);
        }
    }
}
