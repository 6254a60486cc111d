/*
 * Supplies the nested-designer logic for editing variable-compare conditions. It creates the root
 * designer and gives each designer type (collection root, grouping, object) a theme. It also
 * builds the controls each designer shows, placed with grid-bag constraints. The designed object
 * is read and written through the root designer's DataSource, and the collection root is that
 * designer's GroupingDesigner. The grouping verbs pass And or Or to GroupExpressions, and the add
 * verbs, when mSingleVariableCompareTarget is set, point every condition at that variable.
 * GetDisplayValue turns a GUID-valued comparison value into a readable name from LookUpManager,
 * chosen by variable type.
 */
using Csla;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.NDControls;

namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    public partial class NDDVariableCompare : NDDExpressionBase
         <VariableCompareConditionCollection, VariableCompareCondition, CombinationOperator, GuidGrouping>
    {
        #region NestedDesigner Logic
        #region Override Usage
        #region Custom Overrides

        /// <summary>
        /// Creates a new root designer for the given host on every call, so each host gets its own
        /// instance rather than a shared one.
        /// </summary>
        public override NestedDesigner Generate_RootDesigner(INestedDesignerHost target)
        {
            VariableCompareConditionDesigner Root = new VariableCompareConditionDesigner(target);
            return Root;
        }
        #endregion

        #region Auto Handled Overrides

        /// <summary>
        /// A new dictionary is built on every read. Its keys are the three designer types. Grouping
        /// designers take their width from their preferred width, and object (leaf) designers take
        /// their whole size from their preferred size.
        /// </summary>
        protected override Dictionary<Enum, NestedDesignerTheme<NestedDesigner>> StyleLookup
        {
            get
            {
                return new Dictionary<Enum, NestedDesignerTheme<NestedDesigner>>()
                {
                    {VariableCompareConditionCollectionDesigner.Types.CollectionRoot, new NDTRootTheme()},
                    {VariableCompareConditionCollectionDesigner.Types.Grouping, new NDTBranchTheme(Designer => Designer.PreferredSize.Width)},
                    {VariableCompareConditionCollectionDesigner.Types.Object, new NDTLeafTheme((Designer, Layout) => Designer.PreferredSize)},
                };
            }
        }

        public override Dictionary<INestedDesignerControl, GridBagConstraints> Generate_NestedDesignerControls(NestedDesigner hostDesigner)
        {
            Dictionary<INestedDesignerControl, GridBagConstraints> Result = new Dictionary<INestedDesignerControl, GridBagConstraints>();
            // Designer types are matched by comparing enum names as strings. A DesignerType from
            // any enum whose member has the same name text therefore takes the same branch.
            if (hostDesigner.DesignerType.ToString() == VariableCompareConditionCollectionDesigner.Types.Object.ToString())
            {
                #region Overlays
                NDControlBase<object> MenuOverlay = new NDControlBase<object>(VCOverlayID.Menu, hostDesigner);
                #endregion

                #region Controls
                // The variable editor uses the Variable overlay ID. The host designer is also
                // copied into a separate local that is handed only to this editor.
                Enum ControlID = VCOverlayID.Variable;
                NestedDesigner hostDesignerForVCC = hostDesigner;
                NDCDataSourceMultiEditor<Guid, VariableCompareCondition> Variable_Combobox;
                NDCDataSourceEditor<eOperator, VariableCompareCondition> Operator_Combobox;
                NDCDataSourceEditor<string, VariableCompareCondition> ValueToEval_Combobox;

                #region MultiEditor Data
                // The member path lists the Variable property first and then Operator. The
                // multi-editor receives both, together with the GUID conversion and the get and
                // set delegates.
                List<PropertyInfo> MultiEditorMemberPath = new List<PropertyInfo>();
                MultiEditorMemberPath.Add(typeof(VariableCompareCondition).GetProperty(nameof(VariableCompareCondition.Properties.Variable)));
                MultiEditorMemberPath.Add(typeof(VariableCompareCondition).GetProperty(nameof(VariableCompareCondition.Properties.Operator)));
                Variable_Combobox = new NDCDataSourceMultiEditor<Guid, VariableCompareCondition>(
                    ControlID, 
                    hostDesignerForVCC, 
                    MultiEditorMemberPath,
                    f_ObjectToGuid, 
                    f_Variable_Get,
                    a_Variable_Set);
                #endregion

                #region Operator Combo
                // The operator editor finds its bound property through a lambda that ignores the
                // host it is given, so it always binds Operator. The final constructor argument is
                // passed as null.
                Operator_Combobox = new NDCDataSourceEditor<eOperator, VariableCompareCondition>(
                    f_Operator_OverlayRule,
                    hostDesigner,
                    Host => typeof(VariableCompareCondition).GetProperty(nameof(VariableCompareCondition.Properties.Operator)),
                    null);
                #endregion

                #region ValueToEvaluate Combo
                // Built like the operator editor but bound to ValueToEvaluate as a string. This is
                // the value that GetDisplayValue can later resolve to a name.
                ValueToEval_Combobox = new NDCDataSourceEditor<string, VariableCompareCondition>(
                   f_ValueToEval_OverlayRule,
                   hostDesigner,
                   Host => typeof(VariableCompareCondition).GetProperty(nameof(VariableCompareCondition.Properties.ValueToEvaluate)),
                   null);
                #endregion
                #endregion

                #region ControlSpecification
                // All four controls sit in row 0, in columns 0 to 3 in the order menu, variable,
                // operator, value. Only the value editor has WeightX 1, so it alone takes any
                // extra width; it is anchored centre-right.
                Result.Add(MenuOverlay, new GridBagConstraints() { GridPosX = 0, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.None, Fill = FillType.Both, Insets = new Insets(66, 0, 0, 0) });
                Result.Add(Variable_Combobox, new GridBagConstraints() { GridPosX = 1, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.None, Fill = FillType.Both });
                Result.Add(Operator_Combobox, new GridBagConstraints() { GridPosX = 2, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.None, Fill = FillType.Both });
                Result.Add(ValueToEval_Combobox, new GridBagConstraints() { GridPosX = 3, GridPosY = 0, WeightX = 1, Anchor = AnchorTypes.CenterRight, Fill = FillType.Both, Insets = new Insets(0, 0, 16, 0) });
                #endregion
            }
            else if (hostDesigner.DesignerType.ToString() == VariableCompareConditionCollectionDesigner.Types.Grouping.ToString())
            {
                #region OverlayControls

                NDControlBase<object> MenuOverlay = new NDControlBase<object>(VCOverlayID.Menu, hostDesigner);

                #endregion

                #region Controls
                // The host is cast through object to VariableCompareConditionCollectionDesigner,
                // which throws InvalidCastException if a grouping-type designer is some other
                // class. GetProperty is given the CombinationOperator return type so that it
                // selects the GroupingData property of that type.
                NDCPropertyEditor<CombinationOperator, VariableCompareConditionCollectionDesigner> JoinType_Display = new NDCPropertyEditor<CombinationOperator, VariableCompareConditionCollectionDesigner>(
                    VCOverlayID.JoinType,
                    (VariableCompareConditionCollectionDesigner)(object)hostDesigner,
                    typeof(VariableCompareConditionCollectionDesigner).GetProperty(nameof(VariableCompareConditionCollectionDesigner.GroupingData), typeof(CombinationOperator)),
                    null);
                #endregion

                #region ControlSpecification
                // The grouping row has the menu overlay in column 0 and the join-type editor in
                // column 1. Neither has a horizontal weight.
                Result.Add(MenuOverlay, new GridBagConstraints() { GridPosX = 0, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.None, Fill = FillType.Both });
                Result.Add(JoinType_Display, new GridBagConstraints() { GridPosX = 1, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.CenterRight, Fill = FillType.Both });
                #endregion
            }
            else if (hostDesigner.DesignerType.ToString() == VariableCompareConditionCollectionDesigner.Types.CollectionRoot.ToString())
            {
            }
            return Result;
        }

        public override Object Get_DesignedObject(INestedDesignerHost target)
        {
            // The "as" cast yields null when the root designer is another class, and the
            // DataSource access then throws NullReferenceException.
            return (target.RootDesigner as VariableCompareConditionDesigner).DataSource;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when toDesign is not a
        /// ConditionVariableCompare. A null value passes through and clears the DataSource.
        /// </summary>
        public override void Set_DesignedObject(Object toDesign, INestedDesignerHost target)
        {
            (target.RootDesigner as VariableCompareConditionDesigner).DataSource = (ConditionVariableCompare)toDesign;
        }
        #endregion
        #endregion

        #region Base Overrides/Standard Logic
        #region Base
        /// <summary>
        /// Returns the base verbs unchanged; no verbs are added for this designer.
        /// </summary>
        protected override List<NestedDesignerVerb> Generate_DesignerVerbs(INestedDesignerHost target)
        {
            List<NestedDesignerVerb> retVal = base.Generate_DesignerVerbs(target);
            return retVal;
        }
        #endregion

        #region Override (Auto handled)
        /// <summary>
        /// The grouped collection designer is taken from the root designer's GroupingDesigner, so
        /// this needs a VariableCompareConditionDesigner root.
        /// </summary>
        protected override GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator> Get_CollectionRoot(INestedDesignerHost host)
        {
            return (host.RootDesigner as VariableCompareConditionDesigner).GroupingDesigner;
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// The sender must be a NestedDesignerVerb; any other sender makes the Host access throw
        /// NullReferenceException.
        /// </summary>
        protected override void Group_AND(Object sender, System.EventArgs e)
        {
            INestedDesignerHost target = (sender as NestedDesignerVerb).Host;
            GroupExpressions(target, CombinationOperator.And);
        }

        protected override void Group_OR(Object sender, System.EventArgs e)
        {
            INestedDesignerHost target = (sender as NestedDesignerVerb).Host;
            GroupExpressions(target, CombinationOperator.Or);
        }

        /// <summary>
        /// The base adds the condition first, and only then is the Variable overwritten, so the new
        /// condition is included in the rewrite.
        /// </summary>
        protected override void Add_Condition_ToTarget(object sender, EventArgs e)
        {
            base.Add_Condition_ToTarget(sender, e);

            if (mSingleVariableCompareTarget != null)
            {
                GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator> root = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
                using (var loader = root.GetLoader())
                {
                    // ToList takes a snapshot of the filtered set before any Variable is changed,
                    // because each assignment alters the filter's condition. Example: with target
                    // ID T and conditions whose variables are A, T and B, the conditions holding A
                    // and B are set to T. The work runs inside the loader, which is disposed when
                    // the block ends.
                    root.DataSource.WhereNotIn(VariableCompareCondition.Properties.Variable, new List<Guid>() { mSingleVariableCompareTarget.ID }).ToList()
                        .ForEach(vcc => vcc.Variable = mSingleVariableCompareTarget.ID);
                }
            }
        }

        protected override void Add_ToRoot(object sender, EventArgs e)
        {
            // Mirrors Add_Condition_ToTarget for items added at the root. After the base add,
            // every condition in the root data source is forced onto the single target variable.
            base.Add_ToRoot(sender, e);
            if (mSingleVariableCompareTarget != null)
            {
                GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator> root = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
                using (var loader = root.GetLoader())
                {
                    root.DataSource.WhereNotIn(VariableCompareCondition.Properties.Variable, new List<Guid>() { mSingleVariableCompareTarget.ID }).ToList()
                        .ForEach(vcc => vcc.Variable = mSingleVariableCompareTarget.ID);
                }
            }
        }
        #endregion
        #endregion
        #endregion

        #region Implementation Specific Methods
        #region Specific Methods
        /// <summary>
        /// Values that do not parse as a GUID are returned unchanged, for example "5" comes back as
        /// "5". A GUID that is not found in the lookup chosen for its type returns an empty string,
        /// not the GUID text.
        /// </summary>
        private static string GetDisplayValue(Elderix.Routing.Workflow.Common.Variable.VariableType type, string valueToEval)
        {
            Guid baseID;
            if (Guid.TryParse(valueToEval, out baseID))
            {
                switch (type)
                {
                    case Elderix.Routing.Workflow.Common.Variable.VariableType.UserDefined:
                        // User-defined values are looked up among extensions first and then among
                        // all agents. When the GUID is present in both, the extension name wins.
                        if (LookUpManager.Extensions.Contains(baseID))
                        {
                            return LookUpManager.Extensions[baseID].Name;
                        }
                        else if (LookUpManager.AgentsAll.Contains(baseID))
                        {
                            return LookUpManager.AgentsAll[baseID].Name;
                        }
                        return string.Empty;
                    case Elderix.Routing.Workflow.Common.Variable.VariableType.UserGroup:
                        if (!LookUpManager.HuntGroups.Contains(baseID)) { return string.Empty; }
                        return LookUpManager.HuntGroups[baseID].Name;
                    case Elderix.Routing.Workflow.Common.Variable.VariableType.PromptList:
                        if (!LookUpManager.PromptAll.Contains(baseID)) { return string.Empty; }
                        return LookUpManager.PromptAll[baseID].Name;
                    case Elderix.Routing.Workflow.Common.Variable.VariableType.QueueList:
                        {
                            // Queue-list values are looked up among queues first and then among
                            // queue groups.
                            if (LookUpManager.Queue.Contains(baseID))
                            {
                                return LookUpManager.Queue[baseID].Name;
                            }
                            else
                            {
                                if (!LookUpManager.QueueGroup.Contains(baseID)) { return string.Empty; }
                                return LookUpManager.QueueGroup[baseID].Name;
                            }
                        }
                    case Elderix.Routing.Workflow.Common.Variable.VariableType.Subroutine:
                        if (!LookUpManager.SubroutineAll.Contains(baseID)) { return string.Empty; }
                        return LookUpManager.SubroutineAll[baseID].Name;
                    default:
                        // Any other variable type is treated as a call variable, and this branch
                        // returns DisplayName instead of Name.
                        if (!LookUpManager.CallVariableAll.Contains(baseID)) { return string.Empty; }
                        return LookUpManager.CallVariableAll[baseID].DisplayName;
                }
            }
            return valueToEval;
        }

        /// <summary>
        /// Filters user defined variables that need to be removed when the activity is loaded in the context of some scenarios
        /// </summary>
        private List<WhereInfo> FilterAllowedVariables(List<WhereInfo> whereInfo)
        {
            // Builds a new list with the allowed variables first, followed by the given entries,
            // and leaves the input list unchanged. A null argument makes AddRange throw
            // ArgumentNullException.
            List<WhereInfo> retVal = new List<WhereInfo>();
            retVal.AddRange(mAllowedVariables);
            retVal.AddRange(whereInfo);

            return retVal;
        }

        public bool IsEmailToFromActivity()
        {
            // Returns true only when a single target is set and its Name is exactly "<<To>>" or
            // "<<From>>". The == comparison is ordinal and case-sensitive.
            return mSingleVariableCompareTarget != null
                    && (mSingleVariableCompareTarget.Name == "<<To>>" || mSingleVariableCompareTarget.Name == "<<From>>");
        }
        #endregion
        #endregion
    }
}
