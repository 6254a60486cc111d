/*
 * Supplies the variable-compare designer's specializations: enum-to-text tables, a map from
 * variable type to operator overlay, a per-workflow builder of queue lookup sources, and static
 * delegates the grid uses to read IDs, condition lists, groupings and display text. GetQueues
 * reads the instance's mWorkflowType together with the D_SourceData_Lookup and D_WhereInfo_Lookup
 * dictionaries to pick source data and filters. f_EntityDisplay and f_JoinDisplay depend on the
 * static translation tables, and f_EntityDisplay also resolves each condition's variable through
 * LookUpManager.CallVariableAll.
 */
using Csla.Core;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Lookup;
using System;
using System.Collections.Generic;
using System.Linq;

namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    public partial class NDDVariableCompare : NDDExpressionBase<VariableCompareConditionCollection, VariableCompareCondition, CombinationOperator, GuidGrouping>
    {
        #region Specializations (Variables)

        /// <summary>
        /// Built once per type by BuildEnumTranslationSet. f_JoinDisplay indexes it directly with
        /// no TryGetValue fallback, so every CombinationOperator shown in the grid needs an entry
        /// here.
        /// </summary>
        private static IDictionary<CombinationOperator, string> Trans_CombinationOperator = YourSiteExplorer.Controls.NestedDesignerHost.NDUtility.BuildEnumTranslationSet<CombinationOperator>();
        /// <summary>
        /// Operator captions used by f_EntityDisplay, again indexed directly by the condition's
        /// Operator.
        /// </summary>
        private static IDictionary<eOperator, string> Trans_eOperator = YourSiteExplorer.Controls.NestedDesignerHost.NDUtility.BuildEnumTranslationSet<eOperator>();

        #endregion

        #region Specializations (Columns)

        /// <summary>
        /// Chooses the operator overlay from a variable's type. All numeric types and Boolean share
        /// Operator_Integer, while Binary maps to Operator_Boolean. Time-like types use
        /// Operator_Lookup. For example, VariableType.Float maps to Operator_Integer, and
        /// VariableType.Duration maps to Operator_Lookup.
        /// </summary>
        private static Dictionary<VariableType, VCOverlayID> D_OperatorID_VariableType =
            new Dictionary<VariableType, VCOverlayID>
            {
                { VariableType.Boolean,    VCOverlayID.Operator_Integer }
                ,{ VariableType.Digit,     VCOverlayID.Operator_Integer }
                ,{ VariableType.Float,     VCOverlayID.Operator_Integer }
                ,{ VariableType.Int,       VCOverlayID.Operator_Integer }
                ,{ VariableType.IntExtended, VCOverlayID.Operator_Integer }
                ,{ VariableType.Int64,     VCOverlayID.Operator_Integer }
                ,{ VariableType.Long,      VCOverlayID.Operator_Integer }
                ,{ VariableType.String,    VCOverlayID.Operator_String }
                ,{ VariableType.Timespan,  VCOverlayID.Operator_Lookup }
                ,{ VariableType.Date,      VCOverlayID.Operator_Lookup }
                ,{ VariableType.DateTime,  VCOverlayID.Operator_Lookup }
                ,{ VariableType.Time,      VCOverlayID.Operator_Lookup }
                ,{ VariableType.Duration,  VCOverlayID.Operator_Lookup }
                ,{ VariableType.Binary,    VCOverlayID.Operator_Boolean }
            };
        /// <summary>
        /// Builds a fresh dictionary on each call. Each key is a localized tab title, and each
        /// value is a tuple of source collection, filters and display properties. Across the four
        /// known families, only the queue filter differs. QueueGroups always gets an empty filter
        /// list, and the CallVariable filter always passes through FilterAllowedVariables first.
        /// </summary>
        public Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> GetQueues()
        {
            // The family comes from the workflow type of this instance, so the same designer shows
            // different queue sets for different callflow kinds.
            switch (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow.GetNodeFamily(mWorkflowType))
            {
                // Voice callflows see only voice queues, via Queue_VoiceOnly. Their queues are
                // displayed by Name and Reporting.
                case NodeFamilies.VoiceCallflow:
                    return new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>
                    {{ Properties.Resources.Queues, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.Queue]
                    , D_WhereInfo_Lookup[WhereID.Queue_VoiceOnly]
                    ,new List<IPropertyInfo>{jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Name,jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Reporting})}
                    ,{ Properties.Resources.QueueGroups, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.QueueGroup]
                    , new List<WhereInfo>{}
                    , new List<IPropertyInfo> {jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup.Properties.Name})}
                    ,{ Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.CallVariable]
                    , FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Queue])
                    ,new List<IPropertyInfo>{CallVariable.Properties.DisplayName})}
                    };
                // Email callflows differ from voice only in using the Queue_EmailOnly filter.
                case NodeFamilies.EmailCallflow:
                    return new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>{
                    {Properties.Resources.Queues, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.Queue]
                    , D_WhereInfo_Lookup[WhereID.Queue_EmailOnly]
                    ,new List<IPropertyInfo>{jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Name,jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Reporting})}
                    ,{ Properties.Resources.QueueGroups, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.QueueGroup]
                    , new List<WhereInfo>{}
                    ,new List<IPropertyInfo> {jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup.Properties.Name})}
                    ,{ Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.CallVariable]
                    , FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Queue])
                    ,new List<IPropertyInfo>{CallVariable.Properties.DisplayName})}
                    };
                // Agent-work callflows use the Queue_ChatOnly filter. The rest of the entries
                // match the other families.
                case NodeFamilies.AgentWorkCallflow:
                    return new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>{
                    {Properties.Resources.Queues, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.Queue]
                    , D_WhereInfo_Lookup[WhereID.Queue_ChatOnly]
                    ,new List<IPropertyInfo>{jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Name,jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Reporting})}
                    ,{ Properties.Resources.QueueGroups, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.QueueGroup]
                    , new List<WhereInfo>{}
                    ,new List<IPropertyInfo> {jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup.Properties.Name})}
                    ,{ Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.CallVariable]
                    , FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Queue])
                    ,new List<IPropertyInfo>{CallVariable.Properties.DisplayName})}                   
                    };
                // Open-media callflows use Queue_OpenMediaOnly. The rest of the entries match the
                // other families.
                case NodeFamilies.OpenMediaCallflow:
                    return new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>{
                    {Properties.Resources.Queues, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.Queue]
                    , D_WhereInfo_Lookup[WhereID.Queue_OpenMediaOnly]
                    ,new List<IPropertyInfo>{jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Name,jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.Reporting})}
                    ,{ Properties.Resources.QueueGroups, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.QueueGroup]
                    , new List<WhereInfo>{}
                    ,new List<IPropertyInfo> {jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup.Properties.Name})}
                    ,{ Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>(
                      D_SourceData_Lookup[SourceID.CallVariable]
                    , FilterAllowedVariables(D_WhereInfo_Lookup[WhereID.CallVariable_Queue])
                    ,new List<IPropertyInfo>{CallVariable.Properties.DisplayName})}                   
                    };
                // Any other family gets an empty dictionary rather than null, so callers can
                // enumerate the result without a null check and simply find no sources.
                default:
                    return new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>>();
            }
        }
        #endregion

        #region Specializations (Grid)

        /// <summary>
        /// Rows are identified by their GroupingID, which ties each condition to its grouping in
        /// the grid.
        /// </summary>
        public static Func<VariableCompareCondition, Guid> f_GetID = N => N.GroupingID;

        /// <summary>
        /// ToList copies the conditions into a new List. Adding or removing items in the result
        /// does not change VariableCompareConditions itself.
        /// </summary>
        public static Func<ConditionVariableCompare, List<VariableCompareCondition>> f_CollectionAccess = (collection) => collection.VariableCompareConditions.ToList();
        /// <summary>
        /// Returns the Groupings container exposed by the condition, without building anything new.
        /// </summary>
        public static Func<ConditionVariableCompare, GuidGroupingContainer> f_GroupAccess = (collection) => collection.Groupings;

        /// <summary>
        /// Renders a condition as variable name, translated operator and formatted value, separated
        /// by single spaces. For example, a variable whose DisplayName is "Priority", compared with
        /// an operator translated as "equals" against a value that GetDisplayValue formats as "5",
        /// renders as "Priority equals 5". GetDisplayValue receives the variable's type so that it
        /// can format the raw ValueToEvaluate for that type.
        /// </summary>
        public static Func<VariableCompareCondition, string> f_EntityDisplay = (entity) =>
        {
            // Membership is checked first, so a condition whose variable is not in CallVariableAll
            // renders as an empty string instead of failing on the indexer lookups that follow.
            return LookUpManager.CallVariableAll.Contains(entity.Variable) ?
                  LookUpManager.CallVariableAll[entity.Variable].DisplayName
                + " " + Trans_eOperator[entity.Operator]
                + " " + GetDisplayValue(LookUpManager.CallVariableAll[entity.Variable].VariableType, entity.ValueToEvaluate)
                : string.Empty;
        };
        /// <summary>
        /// Shows how a condition joins the next one, using the translated text of its DecisionType.
        /// </summary>
        public static Func<VariableCompareCondition, string> f_JoinDisplay = (entity) => Trans_CombinationOperator[entity.DecisionType];

        #endregion
    }
}
