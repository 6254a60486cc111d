/*
 * Supplies the operator-selection pieces of the variable-compare designer definition. It holds
 * translated display text for combination and comparison operators, and a map from variable type
 * to the overlay ID that offers operators for that type. Static delegates read a condition's
 * grouping ID, the condition list and groupings of a ConditionVariableCompare, and the text that
 * displays a condition and its join.
 */
using System;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays;
using jaltaRen.Common;
using YourSiteExplorer.NestedDesignerHost;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.Controls.NestedDesignerHost;
using System.Collections.Generic;

namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    public partial class NDDVariableCompareSingle : NDDExpressionBase<VariableCompareConditionCollection, VariableCompareCondition, CombinationOperator, GuidGrouping>
    {
        #region Operator value selector overlay
        #region Translation Dictionary
        /// <summary>
        /// Static lookups built once from the enum values by NDUtility; both display delegates
        /// below index into them.
        /// </summary>
        private static IDictionary<CombinationOperator, string> Trans_CombinationOperator = NDUtility.BuildEnumTranslationSet<CombinationOperator>();
        private static IDictionary<eOperator, string> Trans_eOperator = NDUtility.BuildEnumTranslationSet<eOperator>();

        #endregion


        #region Value type / Overlay ID pairs
        /// <summary>
        /// Several variable types share one overlay: integer-like types, including time stamps and
        /// caller counts, use Operator_Integer, and the list types use Operator_Lookup. A type
        /// missing from this map has no entry here.
        /// </summary>
        private static Dictionary<VariableType, VCOverlayID> D_OperatorID_VariableType = new Dictionary<VariableType, VCOverlayID>()
        {
            { VariableType.Integer,   VCOverlayID.Operator_Integer },
            { VariableType.IntegerId,   VCOverlayID.Operator_Integer },
            { VariableType.TimeStamp,   VCOverlayID.Operator_Integer },
            { VariableType.CallerDigitCount,   VCOverlayID.Operator_Integer },
            { VariableType.CallerNumberCount,   VCOverlayID.Operator_Integer },
            { VariableType.List_MAX_CALL_LIST_NUMBER_OF_LINE_REQUESTS,   VCOverlayID.Operator_Integer },
            { VariableType.String,    VCOverlayID.Operator_String },
            { VariableType.Lookup,    VCOverlayID.Operator_Lookup },
            { VariableType.List_DIVERSION_REASON,    VCOverlayID.Operator_Lookup },
            { VariableType.List_NUMBER_TYPE, VCOverlayID.Operator_Lookup },
            { VariableType.List_CALL_LIST_OUTCOME_TAG,   VCOverlayID.Operator_Lookup },
            {VariableType.List_SKILLGROUP_MSM_SERVICE_LEVEL,  VCOverlayID.Operator_Lookup },
        };
        #endregion
        #endregion

        #region Overlay Task Definitions
        public static Func<VariableCompareCondition, Guid> f_GetID = N => N.GroupingID;
        /// <summary>
        /// ToList builds a new list, so adding or removing items in the result leaves the source
        /// VariableCompareConditions unchanged.
        /// </summary>
        public static Func<ConditionVariableCompare, List<VariableCompareCondition>> f_CollectionAccess = collection => collection.VariableCompareConditions.ToList();
        /// <summary>
        /// Returns the Groupings container itself rather than a copy.
        /// </summary>
        public static Func<ConditionVariableCompare, GuidGroupingContainer> f_GroupAccess = collection => collection.Groupings;

        /// <summary>
        /// Yields an empty string when the variable is not in LookUpManager.CallVariableAll.
        /// Otherwise it joins the display name, the translated operator and the value formatted for
        /// the variable's type, with single spaces: name A, operator text B and value text C give
        /// "A B C".
        /// </summary>
        public static Func<VariableCompareCondition, string> f_EntityDisplay = entity => !LookUpManager.CallVariableAll.Contains(entity.Variable)? 
                string.Empty
                : LookUpManager.CallVariableAll[entity.Variable].DisplayName
                + ' ' + Trans_eOperator[entity.Operator]
                + ' ' + GetDisplayValue(LookUpManager.CallVariableAll[entity.Variable].VariableType, entity.ValueToEvaluate);

        /// <summary>
        /// Join text for this condition, taken from its DecisionType through the
        /// combination-operator translations.
        /// </summary>
        public static Func<VariableCompareCondition, string> f_JoinDisplay = entity => Trans_CombinationOperator[entity.DecisionType];
        #endregion
    }
}
