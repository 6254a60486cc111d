/*
 * Supplies the variable-compare condition editor for the nested designer host. It creates the root
 * designer, themes each designer kind, and builds the edit controls shown on condition rows and
 * grouping rows. Reading and writing the edited object, and finding the grouping collection, all
 * go through the root designer's DataSource and GroupingDesigner. Verb handlers group the selected
 * expressions with AND or OR. After adding conditions, they point every condition at the current
 * target variable. A static helper turns a stored GUID value into a display name, looking in the
 * lookup table that matches the variable type.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;

using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;

using YourSiteExplorer.Controls;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.NDControls;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

using Syncfusion.Windows.Forms.Tools;
using ComponentFactory.Krypton.Toolkit;


namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    public partial class NDDVariableCompareSingle : NDDExpressionBase<VariableCompareConditionCollection, VariableCompareCondition, CombinationOperator, GuidGrouping>
    {
        #region Base Class Overrides

        /// <summary>
        /// The designer created here is what Get_DesignedObject, Set_DesignedObject and
        /// Get_CollectionRoot later cast RootDesigner to with "as". If the root were any other
        /// type, those casts would give null and the member access would throw
        /// NullReferenceException.
        /// </summary>
        public override NestedDesigner Generate_RootDesigner(INestedDesignerHost target)
        {
            VariableCompareConditionDesigner Designer = new VariableCompareConditionDesigner(target);

            return (Designer);
        }

        
        /// <summary>
        /// A new dictionary is built on every read. Each designer kind gets its own theme: the
        /// collection root, groupings (sized by the designer's preferred width) and single
        /// conditions (sized by the designer's full preferred size).
        /// </summary>
        protected override Dictionary<Enum, NestedDesignerTheme<NestedDesigner>> StyleLookup
        {
            get
            {
                return new Dictionary<Enum, NestedDesignerTheme<NestedDesigner>>()
                {
                    { GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator>.Types.CollectionRoot, new NDTRootTheme() },
                    { GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator>.Types.Grouping, new NDTBranchTheme((Designer => Designer.PreferredSize.Width)) },
                    { GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator>.Types.Object, new NDTLeafTheme((Designer, Layout) => Designer.PreferredSize) },
                };
            }
        }


        /// <summary>
        /// Returns the controls for one designer row, each with its grid cell. Condition rows get
        /// four controls and grouping rows get two. Any other kind, such as the collection root,
        /// gets an empty dictionary.
        /// </summary>
        public override Dictionary<INestedDesignerControl, GridBagConstraints> Generate_NestedDesignerControls(NestedDesigner hostDesigner)
        {
            Dictionary<INestedDesignerControl, GridBagConstraints> LocalControls = new Dictionary<INestedDesignerControl, GridBagConstraints>();

            // The designer type is matched by the name of its enum member, not by its enum type or
            // numeric value.
            if (hostDesigner.DesignerType.ToString() == GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator>.Types.Object.ToString())
            {
                NDControlBase<object> Menu = new NDControlBase<object>((Enum)VCOverlayID.Menu, hostDesigner);
                NDControlBase<Guid> Variable = new NDControlBase<Guid>((Enum)VCOverlayID.Variable, hostDesigner);
                // Both editors find their bound property by a name string, so "Operator" and
                // "ValueToEvaluate" must match property names on VariableCompareCondition.
                NDCDataSourceEditor<eOperator, VariableCompareCondition> Operator = new NDCDataSourceEditor<eOperator, VariableCompareCondition>(f_Operator_OverlayRule, hostDesigner, (This) => typeof(VariableCompareCondition).GetProperty("Operator"), null);
                NDCDataSourceEditor<string, VariableCompareCondition> ValueToEval = new NDCDataSourceEditor<string, VariableCompareCondition>(f_ValueToEval_OverlayRule, hostDesigner, (This) => typeof(VariableCompareCondition).GetProperty("ValueToEvaluate"), null);

                // Columns 0 to 3 sit on row 0. Only the value editor in column 3 has WeightX 1, so
                // it alone takes any spare width and is anchored west.
                LocalControls.Add(Menu, new GridBagConstraints() { GridPosX = 0, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.Center, Fill = FillType.Both });
                LocalControls.Add(Variable, new GridBagConstraints() { GridPosX = 1, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.Center, Fill = FillType.Both });
                LocalControls.Add(Operator, new GridBagConstraints() { GridPosX = 2, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.Center, Fill = FillType.Both });
                LocalControls.Add(ValueToEval, new GridBagConstraints() { GridPosX = 3, GridPosY = 0, WeightX = 1, Anchor = AnchorTypes.West, Fill = FillType.Both });
            }
            else if (hostDesigner.DesignerType.ToString() == GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator>.Types.Grouping.ToString())
            {
                var Menu = new NDControlBase<object>((Enum)VCOverlayID.Menu, hostDesigner);
                // Casting through object lets NestedDesigner be cast to the collection designer
                // type. It throws InvalidCastException at run time if the grouping row's designer
                // is not that type. Passing CombinationOperator to GetProperty picks the
                // GroupingData property of that return type.
                var Operator = new NDCPropertyEditor<CombinationOperator, VariableCompareConditionCollectionDesigner>((Enum)VCOverlayID.JoinType, (VariableCompareConditionCollectionDesigner)(object)hostDesigner, typeof(VariableCompareConditionCollectionDesigner).GetProperty("GroupingData", typeof(CombinationOperator)), null);

                LocalControls.Add(Menu, new GridBagConstraints() { GridPosX = 0, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.Center, Fill = FillType.Both });
                LocalControls.Add(Operator, new GridBagConstraints() { GridPosX = 1, GridPosY = 0, WeightX = 0, Anchor = AnchorTypes.West, Fill = FillType.Both });
            }
            else // Default Fall Through
            {
                var fChk = (hostDesigner.DesignerType.ToString() == GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator>.Types.CollectionRoot.ToString());
            }

            return (LocalControls);
        }


        public override object Get_DesignedObject(INestedDesignerHost target)
        {
            // Returns the DataSource of the root designer, which holds the whole condition being
            // edited.
            return ((target.RootDesigner as VariableCompareConditionDesigner).DataSource);
        }


        public override void Set_DesignedObject(object toDesign, INestedDesignerHost target)
        {
            var Root = (target.RootDesigner as VariableCompareConditionDesigner);

            // toDesign must be a ConditionVariableCompare; any other type makes this cast throw
            // InvalidCastException.
            Root.DataSource = (ConditionVariableCompare)toDesign;
        }


        /// <summary>
        /// The grouping collection is held by the root designer; the add handlers below use it to
        /// reach the conditions.
        /// </summary>
        protected override GroupedObjectCollectionDesigner<VariableCompareConditionCollection, VariableCompareCondition, GuidGrouping, CombinationOperator> Get_CollectionRoot(INestedDesignerHost host)
        {
            return ((host.RootDesigner as VariableCompareConditionDesigner).GroupingDesigner);
        }

        #endregion Base Class Overrides

        #region Verb Events

        protected override void Group_AND(object sender, EventArgs e)
        {
            // sender must be a NestedDesignerVerb; its Host tells GroupExpressions which designer
            // host's selection to combine.
            var Host = ((sender as NestedDesignerVerb).Host);
            GroupExpressions(Host, CombinationOperator.And);
        }


        protected override void Group_OR(object sender, EventArgs e)
        {
            var Host = ((sender as NestedDesignerVerb).Host);
            // Same as Group_AND but joins the grouped expressions with CombinationOperator.Or.
            GroupExpressions(Host, CombinationOperator.Or);
        }


        /// <summary>
        /// The base class adds the condition first; only then is each condition whose Variable
        /// differs from mTargetVariable.ID found and reassigned. For example, conditions on
        /// variables A, B and T with target T end up as T, T, T.
        /// </summary>
        protected override void Add_Condition_ToTarget(object sender, EventArgs e)
        {
            base.Add_Condition_ToTarget(sender, e);

            var Collection = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            // Every reassignment runs while the loader from GetLoader is in scope, and the loader
            // is disposed when the block ends, even if an assignment throws.
            using (Collection.GetLoader())
            {
                (Collection.DataSource as jaltaRen.Configuration.BusinessObjects.EntityCollection<VariableCompareConditionCollection, VariableCompareCondition>).WhereNotIn(VariableCompareCondition.Properties.Variable, new List<Guid> { mTargetVariable.ID }).ToList().ForEach(vcc => vcc.Variable = mTargetVariable.ID);
            }
        }


        protected override void Add_ToRoot(object sender, EventArgs e)
        {
            // Same steps as Add_Condition_ToTarget, but for a condition added at the root: the
            // base adds it, then every condition is pointed at the target variable.
            base.Add_ToRoot(sender, e);

            var Collection = Get_CollectionRoot((sender as NestedDesignerVerb).Host);
            using (Collection.GetLoader())
            {
                (Collection.DataSource as jaltaRen.Configuration.BusinessObjects.EntityCollection<VariableCompareConditionCollection, VariableCompareCondition>).WhereNotIn(VariableCompareCondition.Properties.Variable, new List<Guid> { mTargetVariable.ID }).ToList().ForEach(vcc => vcc.Variable = mTargetVariable.ID);
            }
        }

        #endregion Verb Events

        #region Value Formaters

        /// <summary>
        /// Turns a stored value into text for display. If it parses as a GUID, the name comes from
        /// the lookup table for the variable type, and a GUID not found there gives an empty
        /// string.
        /// </summary>
        private static string GetDisplayValue(VariableType type, string valueToEval)
        {
            Guid g = Guid.Empty;

            // A null or non-GUID value fails TryParse and falls through, so it is returned
            // unchanged; for example "42" is shown as "42".
            if (Guid.TryParse(valueToEval, out g) == true)
            {
                switch (type)
                {
                    // Extension values are looked up first among extensions and then among all
                    // agents, so an agent GUID still resolves to a name.
                    case VariableType.Extension:
                        if (LookUpManager.Extensions.Contains(g) == true)
                            return (LookUpManager.Extensions[g].Name);
                        else if (LookUpManager.AgentsAll.Contains(g) == true)
                            return (LookUpManager.AgentsAll[g].Name);
                        else
                            return (String.Empty);

                    case VariableType.HuntGroup:
                        if (LookUpManager.HuntGroups.Contains(g) == true)
                            return (LookUpManager.HuntGroups[g].Name);
                        else
                            return (String.Empty);

                    case VariableType.PromptEntity:
                        if (LookUpManager.PromptAll.Contains(g) == true)
                            return (LookUpManager.PromptAll[g].Name);
                        else
                            return (String.Empty);

                    case VariableType.TrunkGroup:
                        if (LookUpManager.QueueVoiceOnly.Contains(g) == true)
                            return (LookUpManager.QueueVoiceOnly[g].Name);
                        else
                            return (String.Empty);

                    case VariableType.Routine:
                        if (LookUpManager.SubroutineAll.Contains(g) == true)
                            return (LookUpManager.SubroutineAll[g].Name);
                        else
                            return (String.Empty);

                    default:
                        // Types without their own case are treated as call variables and use
                        // DisplayName rather than Name.
                        if (LookUpManager.CallVariableAll.Contains(g) == true)
                            return (LookUpManager.CallVariableAll[g].DisplayName);
                        else
                            return (String.Empty);
                }
            }

            // Reached only when the value is not a GUID.
            return (valueToEval);
        }

        #endregion Value Formaters
    }
}
