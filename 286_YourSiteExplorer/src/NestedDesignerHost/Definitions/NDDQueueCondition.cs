/*
 * Builds the nested-designer definition for the editor of queue conditions. It creates the overlay
 * controls, keyed by QCOverlayID, that the editors show: selectors for stat type, operator and
 * join, plus value inputs. It lays out those editors in a grid for each designer type. It chooses
 * the operator and value overlay for each condition from static tables keyed by stat type, and
 * resets the operator and value whenever the stat type changes. It also adds import and export
 * verbs that move a whole ConditionQueue through XAML files, and provides string converters for
 * display and persistence.
 */
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Presentation;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using YourSiteExplorer.Controls.NestedDesignerHost;
using YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using YourSiteExplorer.NestedDesignerHost.NDControls;
using YourSiteExplorer.NestedDesignerHost.NDOverlays;

namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    /// <summary>
    /// Generic arguments are, in order, the collection, the member condition, the join operator and
    /// the grouping type, so the base class works on QueueCondition items grouped by Guid ranges
    /// and joined with CombinationOperator.
    /// </summary>
    public class NDDQueueCondition : NDDExpressionBase<QueueConditionCollection, 
                                                       QueueCondition, 
                                                       CombinationOperator, 
                                                       GuidGrouping>
    {
        //if our operator will allow grouping
        //otherwise no AND/OR child operators will be in grouping, and there will be no verbs
        private bool m_GroupingEnabled;

        //workflow or inbound branch
        public WorkflowType WorkflowType { get; private set; }

        //Derived Class Must Define Root/Child/Group designer Type
        //Which Overlays must be present on Designer
        protected override Dictionary<System.Enum,INestedDesignerHostOverlay> GenerateOverlays(INestedDesignerHost target)
        {
            var types = new CallVariableCollection().WhereIsModifieable(CombinationOperator.And).Load();

            // Every overlay is stored under a QCOverlayID key. Those keys are what the editors and
            // the overlay rules below return, so each ID they can return must be added here.
            // Dictionary.Add throws on a duplicate key, so each ID is added once.
            var retVal = new Dictionary<System.Enum, INestedDesignerHostOverlay>();

            var menu = new NDOMenu(target);
            retVal.Add(QCOverlayID.Menu, menu);

            // Both type arguments are CombinationOperator and the mapping is the identity, so the
            // selected item is stored as the enum value itself. The empty string means this
            // selector has no placeholder text.
            var joinTypeSelector = new NDOEnumSelector<CombinationOperator, CombinationOperator>(target, E => E, string.Empty)
                                   {
                                       Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                       MinimumSize = new Size(45, 21),
                                   };
            retVal.Add(QCOverlayID.JoinType, joinTypeSelector);

            // One width is shared by the two stat type selectors. Their 21-pixel height matches
            // every other overlay in this method.
            int minWidth = 180;

            // Lists every eQueueStatType. Its placeholder is the localized stat type label in
            // angle brackets. The stat editor built in Generate_NestedDesignerControls asks for
            // this key.
            var enumSelectorElderixVersion = new NDOEnumSelector<eQueueStatType, eQueueStatType>(target, E => E, "<" + Properties.Resources.StatType + ">")
                                           {
                                               Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                               MinimumSize = new Size(minWidth, 21),
                                           };
            retVal.Add(QCOverlayID.QC_StatType_Elderix, enumSelectorElderixVersion);

            var statsToRemove = new List<eQueueStatType> { eQueueStatType.AvailableAgents,
                                                           eQueueStatType.StaffedAgents,
                                                           eQueueStatType.LastQueueUpdateRecieved,
                                                           eQueueStatType.AgentsReady};

            // Same as the Elderix selector, minus the stats in statsToRemove. Both selectors share
            // the same minimum width, so swapping between them does not shift the layout.
            var enumSelectorLyncVersion = new NDOEnumSelector<eQueueStatType, eQueueStatType>(target, E => E, "<" + Properties.Resources.StatType + ">", statsToRemove)
                                          {
                                              Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                              MinimumSize = new Size(minWidth, 21),
                                          };
            retVal.Add(QCOverlayID.QC_StatType_Lync, enumSelectorLyncVersion);


            // The list argument names operators to leave out, so numeric stats can't pick
            // NotEqual, GreaterThanOrEqual or LessThanOrEqual.
            var enumOperSelectorForNumberType = new NDOEnumSelector<eOperator, eOperator>(target, E => E, string.Empty, new List<eOperator> { eOperator.NotEqual, eOperator.GreaterThanOrEqual, eOperator.LessThanOrEqual })
                                                {
                                                    Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                                    MinimumSize = new Size(50, 21)
                                                };
            retVal.Add(QCOverlayID.QC_Operator_Number, enumOperSelectorForNumberType);


            // Leaves out the string operators and the ordering comparisons as well.
            // D_OverlayLookup_Operator assigns this selector to AnsweredCounter and LastExecuted.
            var enumOperSelectorForBoolType = new NDOEnumSelector<eOperator, eOperator>(target, E => E, string.Empty, new List<eOperator> { eOperator.NotEqual, eOperator.Contains, eOperator.NotContains, eOperator.StartsWith, eOperator.EndsWith, eOperator.GreaterThanOrEqual, eOperator.LessThanOrEqual })
                                               {
                                                   Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                                   MinimumSize = new Size(50, 21)
                                               };
            retVal.Add(QCOverlayID.QC_Operator_Bool, enumOperSelectorForBoolType);



            //Integers
            var valueTextBoxInteger = new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                                                                        {
                                                                            {Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Integer},
                                                                            {Properties.Resources.QueueStats, NDOSelectValueOrEntity.ValueType.QueueStat_Value}
                                                                        }, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                                                                        {
                                                                            { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>> (D_SourceData_Lookup[SourceID.CallVariable],
                                                                                                                                                                                           D_WhereInfo_Lookup[WhereID.CallVariable_Number],
                                                                                                                                                                                           CallVariable.Properties.DisplayName) }
                                                                        }, () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(), Properties.Resources.ValueToEvaluate)
                                                                        {
                                                                            Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                                                            MinimumSize = new Size(160, 21)
                                                                        };
            // D_OverlayLookup_ValueToEval sends OfferedCalls, CallsInQueue, LongestWaitingCall,
            // AverageDuration and AverageWaitTime here.
            retVal.Add(QCOverlayID.QC_ValueToEvaluate_Number, valueTextBoxInteger);

            //Percent
            var valueTextBoxPercent= new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                                                                        {
                                                                            {Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Percent}
                                                                        }, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                                                                        {
                                                                            { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>> (D_SourceData_Lookup[SourceID.CallVariable],
                                                                                                                                                                                           D_WhereInfo_Lookup[WhereID.CallVariable_Number],
                                                                                                                                                                                           CallVariable.Properties.DisplayName) }
                                                                        }, () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(), Properties.Resources.ValueToEvaluate)
                                                                        {
                                                                            Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                                                            MinimumSize = new Size(160, 21)
                                                                        };
            retVal.Add(QCOverlayID.QC_ValueToEvaluate_Percent, valueTextBoxPercent);

            //TimeSpans
            var valueTextBoxTime = new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                                                                       {
                                                                            {Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Time},
                                                                            {Properties.Resources.QueueStats, NDOSelectValueOrEntity.ValueType.QueueStat_Time}
                                                                       }, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                                                                       {
                                                                            { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>> (D_SourceData_Lookup[SourceID.CallVariable],
                                                                                                                                                                                           D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                                                                                                                                                                                           CallVariable.Properties.DisplayName) }
                                                                       }, () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(), Properties.Resources.ValueToEvaluate)
                                                                       {
                                                                           Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                                                           MinimumSize = new Size(160, 21)
                                                                       };
            retVal.Add(QCOverlayID.QC_ValueToEvaluate_Time, valueTextBoxTime);

            //TimeSpans
            var valueTextBoxLastQueueUpdateReceivedTime = new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                                                                                            {
                                                                                                {Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.LastQueueUpdateReceived_Time},
                                                                                                {Properties.Resources.QueueStats, NDOSelectValueOrEntity.ValueType.QueueStat_Time}
                                                                                            }, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                                                                                            {
                                                                                                { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>> (D_SourceData_Lookup[SourceID.CallVariable],
                                                                                                                                                                                               D_WhereInfo_Lookup[WhereID.CallVariable_TimeSpan],
                                                                                                                                                                                               CallVariable.Properties.DisplayName) }
                                                                                            }, () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(), Properties.Resources.ValueToEvaluate)
                                                                                            {
                                                                                                Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                                                                                MinimumSize = new Size(160, 21)
                                                                                            };
            retVal.Add(QCOverlayID.QC_ValueToEvaluate_LastQueueUpdateReceived_Time, valueTextBoxLastQueueUpdateReceivedTime);

            //Bools
            var valueTextBoxBool = new NDOSelectValueOrEntity(target, new Dictionary<string, NDOSelectValueOrEntity.ValueType>
                                                                      {
                                                                          {Properties.Resources.Value, NDOSelectValueOrEntity.ValueType.Bool},
                                                                      }, new Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>>>
                                                                      {
                                                                          { Properties.Resources.CallVariable, new Tuple<IEntityCollection, List<WhereInfo>, Csla.PropertyInfo<string>> (D_SourceData_Lookup[SourceID.CallVariable],
                                                                                                                                                                                           new List<WhereInfo>(),
                                                                                                                                                                                           CallVariable.Properties.DisplayName) }
                                                                      }, () => LookupManagerEx.GetLookupValueList<CallVariableCollection>().ToList(), Properties.Resources.ValueToEvaluate)
                                                                      {
                                                                          Style = Syncfusion.Windows.Forms.VisualStyle.Office2010,
                                                                          MinimumSize = new Size(160, 21)
                                                                      };
            retVal.Add(QCOverlayID.QC_ValueToEvaluate_Bool, valueTextBoxBool);

            return retVal;
        }

        //Dictionaries To Easily Switch Between Enum Types
        //Which Overlays Need To Show For What Enum
        private static Dictionary<eQueueStatType, QCOverlayID> D_OverlayLookup_Operator = new Dictionary<eQueueStatType, QCOverlayID>
        {
            { eQueueStatType.OfferedCalls, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.CallsInQueue, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.LongestWaitingCall, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.AvailableAgents, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.StaffedAgents, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.AverageDuration, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.TotalDuration, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.AverageHandleTime, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.AverageWaitTime, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.AnsweredCounter, QCOverlayID.QC_Operator_Bool },
            { eQueueStatType.AgentsReady, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.LastQueueUpdateRecieved, QCOverlayID.QC_Operator_Number },
            { eQueueStatType.LastExecuted, QCOverlayID.QC_Operator_Bool }
        };

        /// <summary>
        /// Read by f_ValueToEval_OverlayRule for each condition. Every stat type a condition can
        /// hold needs an entry here, because the dictionary indexer throws KeyNotFoundException on
        /// a missing key. For example, AgentsReady selects the percent input, and AvailableAgents
        /// selects the time input, which matches its "00:00:00" default.
        /// </summary>
        private static Dictionary<eQueueStatType, QCOverlayID> D_OverlayLookup_ValueToEval = new Dictionary<eQueueStatType, QCOverlayID>
        {
            { eQueueStatType.OfferedCalls, QCOverlayID.QC_ValueToEvaluate_Number },
            { eQueueStatType.CallsInQueue, QCOverlayID.QC_ValueToEvaluate_Number },
            { eQueueStatType.LongestWaitingCall, QCOverlayID.QC_ValueToEvaluate_Number },
            { eQueueStatType.AvailableAgents, QCOverlayID.QC_ValueToEvaluate_Time },
            { eQueueStatType.StaffedAgents, QCOverlayID.QC_ValueToEvaluate_Time },
            { eQueueStatType.AverageDuration, QCOverlayID.QC_ValueToEvaluate_Number },
            { eQueueStatType.TotalDuration, QCOverlayID.QC_ValueToEvaluate_Time },
            { eQueueStatType.AverageHandleTime, QCOverlayID.QC_ValueToEvaluate_Time },
            { eQueueStatType.AverageWaitTime, QCOverlayID.QC_ValueToEvaluate_Number },
            { eQueueStatType.AnsweredCounter, QCOverlayID.QC_ValueToEvaluate_Bool },
            { eQueueStatType.AgentsReady, QCOverlayID.QC_ValueToEvaluate_Percent },
            { eQueueStatType.LastQueueUpdateRecieved, QCOverlayID.QC_ValueToEvaluate_LastQueueUpdateReceived_Time },
            { eQueueStatType.LastExecuted, QCOverlayID.QC_ValueToEvaluate_Bool }
        };

        //Stat type accessors for the stat editor
        private Func<NDCDataSourceMultiEditor<eQueueStatType, QueueCondition>, eQueueStatType> f_StatType_Get = (This) =>
        {
            // The host designer's DataSource must be a QueueCondition. The as cast gives null for
            // any other type, and reading StatType then throws.
            return (This.HostNestedDesigner.DataSource as QueueCondition).StatType;
        };

        //Changing the stat type resets the operator and the value to a default matching the stat
        private Action<NDCDataSourceMultiEditor<eQueueStatType, QueueCondition>, eQueueStatType> a_StatType_Set = (This, value) =>
        {
            // Same precondition as the getter: the host designer's DataSource must be a
            // QueueCondition.
            var condition = This.HostNestedDesigner.DataSource as QueueCondition;
            condition.StatType = value;
            // Equal is absent from both operator exclusion lists, so it is valid whichever
            // operator overlay the new stat type selects. An earlier choice such as Contains would
            // not appear in the numeric selector.
            condition.Operator = eOperator.Equal;

            // Stat types not named in the switch keep an empty value.
            string defaultValue = string.Empty;
            // Each default matches the value overlay that D_OverlayLookup_ValueToEval picks for
            // the stat. For example, OfferedCalls gives "0" for the integer input, TotalDuration
            // gives "00:00:00" for the time input, and LastExecuted gives "True" for the bool
            // input.
            switch(value)
            {
                case eQueueStatType.OfferedCalls:
                case eQueueStatType.LongestWaitingCall:
                case eQueueStatType.CallsInQueue:
                case eQueueStatType.AverageDuration:
                case eQueueStatType.AverageWaitTime:
                case eQueueStatType.AgentsReady:
                    defaultValue = "0";
                    break;
                case eQueueStatType.AverageHandleTime:
                case eQueueStatType.TotalDuration:
                case eQueueStatType.AvailableAgents:
                case eQueueStatType.StaffedAgents:
                    defaultValue = "00:00:00";
                    break;
                case eQueueStatType.AnsweredCounter:
                case eQueueStatType.LastExecuted:
                    defaultValue = "True";
                    break;
                // A default of thirty seconds for the input that is only used by this stat.
                case eQueueStatType.LastQueueUpdateRecieved:
                    defaultValue = "00:00:30";
                    break;
            }

            // Written after StatType and Operator. It replaces whatever the condition held before,
            // including a call variable Guid.
            condition.ValueToEvaluate = defaultValue;
        };

        //Overlay rules, which overlay to show for the current stat type
        private Func<NDCDataSourceEditor<string, QueueCondition>, Enum> f_ValueToEval_OverlayRule = (This) =>
        {
            // Returns the overlay key for the value editor. When no editor is passed, it falls
            // back to the OfferedCalls entry, which is the integer input.
            return This != null ? D_OverlayLookup_ValueToEval[(This.HostNestedDesigner.DataSource as QueueCondition).StatType] : D_OverlayLookup_ValueToEval[eQueueStatType.OfferedCalls];
        };

        private Func<NDCDataSourceEditor<eOperator, QueueCondition>, Enum> f_Operator_OverlayRule = (This) =>
        {
            // Same fallback for the operator editor: OfferedCalls maps to the numeric operator
            // selector.
            return This != null ? D_OverlayLookup_Operator[(This.HostNestedDesigner.DataSource as QueueCondition).StatType] : D_OverlayLookup_Operator[eQueueStatType.OfferedCalls];
        };

        //statics for ease of access
        public static Func<QueueCondition, Guid> f_GetID = N => N.GroupingID;
        /// <summary>
        /// A null condition gives an empty list. Otherwise ToList gives a new list, so adding to or
        /// removing from the result leaves the condition's own collection unchanged.
        /// </summary>
        public static Func<ConditionQueue, List<QueueCondition>> f_CollectionAccess = (condition) => 
        { 
            return condition == null? new List<QueueCondition>() : condition.QueueConditions.ToList(); 
        };
        public static Func<ConditionQueue, GuidGroupingContainer> f_GroupAccess = (condition) => { return condition.Groupings; };


        /// <summary>
        /// Field positions in a comma-separated condition entry: id, stat type, operator, value,
        /// join, and then Guid pairs for groupings from position 5. The value comes before the join
        /// even though the names are declared in a different order.
        /// </summary>
        private static int QUEUE_CONDITION_GUID_INDEX = 0;
        private static int E_QUEUE_STAT_TYPE_INDEX = 1;
        private static int E_OPERATOR_INDEX = 2;
        private static int VALUE_TO_EVALUATE_INDEX = 3;
        private static int E_JOIN_TYPE = 4;
        private static int GROUPINGS_START_INDEX = 5;


        /// <summary>
        /// Built once for the type. These map enum values to the display text used by
        /// f_EntityDisplay, f_JoinDisplay and f_MemberToExperession.
        /// </summary>
        private static IDictionary<CombinationOperator, string> Trans_CombinationOperator = NDUtility.BuildEnumTranslationSet<CombinationOperator>();
        private static IDictionary<eQueueStatType, string> Trans_eQueueStatType = NDUtility.BuildEnumTranslationSet<eQueueStatType>();
        private static IDictionary<eOperator, string> Trans_eOperator = NDUtility.BuildEnumTranslationSet<eOperator>();

        /// <summary>
        /// The workflow type goes to the base class. The grouping flag decides the layout of the
        /// leaf rows.
        /// </summary>
        public NDDQueueCondition(WorkflowType workflowType, bool allowGrouping) : base(workflowType)
        {
            // Read in Generate_NestedDesignerControls. When it is false, each condition row gets
            // its own join selector; when it is true, the value editor ends the row.
            m_GroupingEnabled = allowGrouping;
        }

        //Enumerated keys for overlays
        //Must be unique to each 
        public enum QCOverlayID
        {
            /// <summary>
            /// Each member keys one entry in the dictionary built by GenerateOverlays. The operator
            /// and value members are chosen per stat type by the lookup tables.
            /// </summary>
            Menu,
            JoinType,
            QC_StatType_Elderix,
            QC_StatType_Lync,
            QC_Operator_Number,
            QC_Operator_Bool,
            QC_ValueToEvaluate_Number,
            QC_ValueToEvaluate_Percent,
            QC_ValueToEvaluate_Bool,
            QC_ValueToEvaluate_Time,
            QC_ValueToEvaluate_LastQueueUpdateReceived_Time
        }

        //generate the designer which will represent the root of the designer chain
        //can be overriden if required for other implementations around this abstract class
        public override NestedDesigner Generate_RootDesigner(INestedDesignerHost target)
        {
            // Get_DesignedObject, Set_DesignedObject, Get_CollectionRoot and the import and export
            // verbs all cast RootDesigner to ConditionQueueDesigner. A different type returned
            // here would make those casts give null.
            return new ConditionQueueDesigner(target);
        }

        //Custom Theming per type,per overlay
        //left alone, theming will be inherited from the root designer
        //via the execution context. This allows for custom theme, per thread
        //which is good as we don't want to draw any issues, when we deploy to another target
        //where the controls will be drawn on the same thread
        //Dictionary<Designer_Type, Dictionary<Overlay_ID, Theme>>
        protected override Dictionary<Enum, NestedDesignerTheme<NestedDesigner>> StyleLookup
        {
            get
            {
                // A new dictionary is built on each read. Grouping designers are sized by their
                // preferred width, and leaf designers by their full preferred size.
                return new Dictionary<Enum, NestedDesignerTheme<NestedDesigner>>
                {
                    { QueueConditionCollectionDesigner.Types.CollectionRoot, new NDTRootTheme() },
                    { QueueConditionCollectionDesigner.Types.Grouping, new NDTBranchTheme((designer)=> designer.PreferredSize.Width) },
                    { QueueConditionCollectionDesigner.Types.Object, new NDTLeafTheme((designer, layout)=> designer.PreferredSize) }
                };
            }
        }

        //Generate The Ordering of the overlays.
        public override Dictionary<INestedDesignerControl, GridBagConstraints> Generate_NestedDesignerControls(NestedDesigner hostDesigner)
        {
            // Only condition (Object) and Grouping designers get controls. The CollectionRoot
            // branch and any other designer type return this empty dictionary.
            var retVal = new Dictionary<INestedDesignerControl, GridBagConstraints>();


            //Menu To All Designers
            if(hostDesigner.DesignerType.ToString() == QueueConditionCollectionDesigner.Types.Object.ToString())
            {
                //Main Faces
                var menu = new NDControlBase<object>(NDDQueueCondition.QCOverlayID.Menu, hostDesigner);

                // The overlay rule always returns the full stat type selector, whatever the
                // workflow type. The property list names StatType, Operator and ValueToEvaluate
                // because a_StatType_Set writes all three when the stat changes.
                var statEditor = new NDCDataSourceMultiEditor<eQueueStatType, QueueCondition>(This => NDDQueueCondition.QCOverlayID.QC_StatType_Elderix, hostDesigner, 
                                                                                              This => 
                                                                                              {
                                                                                                  var returnVal = new List<PropertyInfo>();
                                                                                                  returnVal.Add(typeof(QueueCondition).GetProperty("StatType"));
                                                                                                  returnVal.Add(typeof(QueueCondition).GetProperty("Operator"));
                                                                                                  returnVal.Add(typeof(QueueCondition).GetProperty("ValueToEvaluate"));
                                                                                                  return returnVal;
                                                                                              }, null, f_StatType_Get, a_StatType_Set);


                // The overlay comes from f_Operator_OverlayRule, so it follows the condition's
                // current stat type rather than a fixed key.
                var operatorEditor = new NDCDataSourceEditor<eOperator, QueueCondition>(f_Operator_OverlayRule, hostDesigner, This => typeof(QueueCondition).GetProperty("Operator"), null);
                // Same for the value: f_ValueToEval_OverlayRule picks the integer, percent, time
                // or bool input from the stat type.
                var valueEditor = new NDCDataSourceEditor<string, QueueCondition>(f_ValueToEval_OverlayRule, hostDesigner, This => typeof(QueueCondition).GetProperty("ValueToEvaluate"), null);

                // Column 0 of the single row holds the condition's menu. The stat, operator, value
                // and optional join editors follow in columns 1 to 4.
                retVal.Add(menu, new GridBagConstraints
                                 {
                                     GridPosX = 0,
                                     GridPosY = 0,
                                     WeightX = 0,
                                     Anchor = AnchorTypes.East,
                                     Fill = FillType.Vertical,
                                     Insets = new Insets(66, 0, 0, 0)
                                 });

                retVal.Add(statEditor, new GridBagConstraints
                                       {
                                           GridPosX = 1,
                                           GridPosY = 0,
                                           WeightX = 0,
                                           Anchor = AnchorTypes.Center,
                                           Fill = FillType.Vertical,
                                       });

                retVal.Add(operatorEditor, new GridBagConstraints
                                           {
                                               GridPosX = 2,
                                               GridPosY = 0,
                                               WeightX = 0,
                                               Anchor = AnchorTypes.Center,
                                               Fill = FillType.Vertical
                                           });

                // Without grouping, the join between conditions is kept on each condition's
                // DecisionType. With grouping, the join is edited on grouping designers instead.
                if(!m_GroupingEnabled)
                {
                    // The property is looked up by both name and return type, so it must be a
                    // CombinationOperator property named DecisionType.
                    var joinTypeEditor = new NDCDataSourceEditor<jaltaRen.Common.CombinationOperator, QueueCondition>(QCOverlayID.JoinType, hostDesigner, typeof(QueueCondition).GetProperty("DecisionType", typeof(CombinationOperator)), null);

                    // WeightX 0 here, because the join editor after it takes the spare width.
                    retVal.Add(valueEditor, new GridBagConstraints
                                            {
                                                GridPosX = 3,
                                                GridPosY = 0,
                                                WeightX = 0,
                                                Anchor = AnchorTypes.Center,
                                                Fill = FillType.Vertical
                                            });

                    // As the last column, the join editor has WeightX 1 and absorbs any extra row
                    // width, anchored to the west.
                    retVal.Add(joinTypeEditor, new GridBagConstraints
                                               {
                                                   GridPosX = 4,
                                                   GridPosY = 0,
                                                   WeightX = 1,
                                                   Anchor = AnchorTypes.West,
                                                   Fill = FillType.Vertical,
                                                   Insets = new Insets(0, 0, 16, 0)
                                               });
                }
                else
                {
                    // With no join editor, the value editor is the last column and takes the spare
                    // width instead.
                    retVal.Add(valueEditor, new GridBagConstraints
                                            {
                                                GridPosX = 3,
                                                GridPosY = 0,
                                                WeightX = 1,
                                                Anchor = AnchorTypes.West,
                                                Fill = FillType.Vertical,
                                                Insets = new Insets(0, 0, 16, 0)
                                            });
                }


            }
            else if(hostDesigner.DesignerType.ToString() == QueueConditionCollectionDesigner.Types.Grouping.ToString())
            {
                //Main Faces
                var menu = new NDControlBase<object>(NDDQueueCondition.QCOverlayID.Menu, hostDesigner);
                //Data Faces
                var logicalJoinEditor = new NDCPropertyEditor<CombinationOperator, QueueConditionCollectionDesigner>(QCOverlayID.JoinType, (QueueConditionCollectionDesigner)hostDesigner, hostDesigner.GetType().GetProperty("GroupingData", typeof(CombinationOperator)), null);

                // A grouping row has only its menu and a join selector. The join is read from the
                // designer's own GroupingData property through reflection, not from a
                // QueueCondition.
                retVal.Add(menu, new GridBagConstraints
                {
                    GridPosX = 0,
                    GridPosY = 0,
                    WeightX = 0,
                    Anchor = AnchorTypes.Center,
                    Fill = FillType.Vertical,
                });
                // Placed in column 1, next to the menu, with no spare width given to either
                // column.
                retVal.Add(logicalJoinEditor, new GridBagConstraints
                                            {
                                                GridPosX = 1,
                                                GridPosY = 0,
                                                WeightX = 0,
                                                Anchor = AnchorTypes.West,
                                                Fill = FillType.Vertical
                                            });
            }
            else if(hostDesigner.DesignerType.ToString() == QueueConditionCollectionDesigner.Types.CollectionRoot.ToString())
            {

            }

            // Callers get the controls mapped to their grid constraints. An empty dictionary
            // places nothing.
            return retVal;
        }

        /*******************************************************************
         * Option To Pass All Data To Outside Window
         ******************************************************************/
        //Get An Object Based On Passed In Host
        public override object Get_DesignedObject(INestedDesignerHost target)
        {
            // Returns the ConditionQueue the root designer edits, which is the same object the
            // export verb writes out.
            return (target.RootDesigner as ConditionQueueDesigner).DataSource;
        }

        //Set A New Object Based On Passed In Host
        public override void Set_DesignedObject(object toDesign, INestedDesignerHost target)
        {
            (target.RootDesigner as ConditionQueueDesigner).DataSource = toDesign as Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions.ConditionQueue;
        }
        /*******************************************************************
         * END
         ******************************************************************/

        /*******************************************************************
         * Verbs const
         ******************************************************************/
        protected override List<NestedDesignerVerb> Generate_DesignerVerbs(INestedDesignerHost target)
        {
            // Starts from the base verbs and adds Import and Export as host verbs, with command
            // numbers 5 and 6 under the host verb Guid.
            var retVal = base.Generate_DesignerVerbs(target);

            //Host Verbs
            retVal.Add(new NestedDesignerVerb(target, Properties.Resources.ND_Import, Properties.Resources.import1, Import_To_Root, new CommandID(NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 5)));
            retVal.Add(new NestedDesignerVerb(target, Properties.Resources.ND_Export, Properties.Resources.export1, Export_From_Root, new CommandID(NDHDBase.VerbGuids[NDHDBase.VerbID.Host], 6)));

            return retVal;
        }

        protected override GroupedObjectCollectionDesigner<QueueConditionCollection, QueueCondition, GuidGrouping, CombinationOperator> Get_CollectionRoot(INestedDesignerHost host)
        {
            // The collection root is the root designer's grouping designer. Import_To_Root inserts
            // into the same designer.
            return (host.RootDesigner as ConditionQueueDesigner).GroupingDesigner;
        }

        //D&D. Overridden because we need the condition type for initial population
        //That scope isn't available at base
        protected override void Group_AND(object sender, EventArgs e)
        {
            // The sender must be a NestedDesignerVerb, which carries the host. The join type is
            // passed here so that new groupings start with AND.
            var host = (sender as NestedDesignerVerb).Host;
            GroupExpressions(host, CombinationOperator.And);
        }
        protected override void Group_OR(object sender, EventArgs e)
        {
            // Same as Group_AND, but new groupings start with OR.
            var host = (sender as NestedDesignerVerb).Host;
            GroupExpressions(host, CombinationOperator.Or);
        }

        /// <summary>
        /// Writes the root designer's whole data source to a .xaml file chosen by the user,
        /// starting in the client install folder. Nothing is written if the dialog is cancelled.
        /// </summary>
        protected void Export_From_Root(object sender, EventArgs e)
        {
            var host = (sender as NestedDesignerVerb).Host;

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = jaltaRen.BAL.Settings.Client.InstallDir;
            saveFileDialog.Filter = "XAML Files (*.xaml)|*.xaml";
            if(saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                var fileName = string.Empty;
                var filePath = saveFileDialog.FileName;
                // The whole root ConditionQueue is written as XAML, with its conditions and
                // groupings. It is serialized before the file is opened, so a failed save leaves
                // the file as it was.
                var xaml = Elderix.Routing.Workflow.Presentation.MiActivityXamlServices.ToXaml(host.RootDesigner.DataSource);

                // Passing false overwrites an existing file instead of appending to it.
                using(var outputFile = new StreamWriter(filePath, false))
                {
                    outputFile.Write(xaml);
                    outputFile.Close();
                }
            }
        }

        /// <summary>
        /// Reads ConditionQueue XAML files and appends their conditions and groupings to the end of
        /// the current collection. Multiselect is left at its default, so FileNames holds the one
        /// chosen file, though the loop and merge work for any count.
        /// </summary>
        protected void Import_To_Root(object sender, EventArgs e)
        {
            var host = (sender as NestedDesignerVerb).Host;
            // If any file fails to parse, the flag cancels the whole import, so nothing is partly
            // added.
            var error = false;

            var openFileDialog = new OpenFileDialog();
            var objectsToImport = new List<ConditionQueue>();
            openFileDialog.InitialDirectory = jaltaRen.BAL.Settings.Client.InstallDir;
            openFileDialog.Filter = "XAML Files (*.xaml)|*.xaml";
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (var file in openFileDialog.FileNames)
                {
                    using (var objectInput = new StreamReader(file))
                    {
                        try
                        {
                            // A file that parses to something other than a ConditionQueue throws
                            // on the cast and is handled like a parse failure.
                            var newObject = (ConditionQueue)Elderix.Routing.Workflow.Presentation.MiActivityXamlServices.FromXaml(objectInput.ReadToEnd());
                            objectsToImport.Add(newObject);
                        }
                        catch (Exception exc)
                        {
                            // The failure is logged with the file name and exception. No message
                            // is shown to the user here.
                            jaltaRen.Framework.Common.Logging.Logger.Log(Level.Error, "Error importing Condition Queue from file '{0}' : {1}", file, exc);
                            error = true;
                        }

                        objectInput.Close();
                    }
                }

                if (!error)
                {
                    //import in all cases at the end
                    var finalCondition = new ConditionQueue();
                    finalCondition.Groupings = new GuidGroupingContainer();
                    var allConditions = new List<QueueCondition>();
                    
                    foreach (ConditionQueue conditionSubset in objectsToImport)
                    {
                        allConditions.AddRange(conditionSubset.Members);

                        foreach (var restored in conditionSubset.Groupings.GuidConditionGroupings)
                        {
                            finalCondition.Groupings.AddGrouping(restored);
                        }
                    }

                    finalCondition.QueueConditions = allConditions;

                    // Gives every imported condition a new ID, with the groupings remapped, so
                    // importing the same file twice doesn't repeat IDs already in the designer.
                    RefreshGuids(finalCondition);

                    var rootDesigner = (host.RootDesigner as ConditionQueueDesigner);
                    // Inserting at the current Count places the imported conditions after all
                    // existing ones.
                    rootDesigner.GroupingDesigner.Action_Import_At(rootDesigner.GroupingDesigner.DataSource.Count,
                                                                   finalCondition.QueueConditions.ToList(),
                                                                   finalCondition.Groupings.GuidConditionGroupings.ToList(),
                                                                   true);
                }
            }
        }
        #region Utility
        //Create Condition From Entry
        private QueueCondition CreateQueueConditionFromEntry(string line)
        {
            // Parses one entry laid out by the index constants. For example,
            // "id,OfferedCalls,Equal,5,And" gives stat OfferedCalls, operator Equal, value "5" and
            // join And. Enum names are matched without regard to case. An entry with fewer than
            // five fields throws IndexOutOfRangeException, and a malformed id throws
            // FormatException. A value containing a comma would be split into extra fields.
            var entity = QueueCondition.New();
            var splitLine = line.Split(',');
            entity.QueueConditionId = new Guid(splitLine[QUEUE_CONDITION_GUID_INDEX]);
            entity.StatType = (eQueueStatType)Enum.Parse(typeof(eQueueStatType), splitLine[E_QUEUE_STAT_TYPE_INDEX], true);
            entity.Operator = (eOperator)Enum.Parse(typeof(eOperator), splitLine[E_OPERATOR_INDEX], true);
            entity.DecisionType = (CombinationOperator)Enum.Parse(typeof(CombinationOperator), splitLine[E_JOIN_TYPE], true);
            entity.ValueToEvaluate = splitLine[VALUE_TO_EVALUATE_INDEX];


            return entity;
        }

        //Given A Entry With Grouping Guids
        //Convert It To A List Of Guid Groupings
        private List<GuidGrouping> GetGroupingsFromLine(string line)
        {
            // Reads the fields after position 4 two at a time as the start and end Guids of a
            // grouping. Nine fields give two groupings: 5 and 6, then 7 and 8. An odd number of
            // trailing fields throws when the second read runs past the end.
            var returnValue = new List<GuidGrouping>();
            var splitLine = line.Split(',');

            if(splitLine.Length > GROUPINGS_START_INDEX)
            {
                int pos = GROUPINGS_START_INDEX;

                while(pos < splitLine.Length)
                {
                    Guid first = new Guid(splitLine[pos++]);
                    Guid last = new Guid(splitLine[pos++]);
                    returnValue.Add(new GuidGrouping(first, last));
                }
            }

            return returnValue;
        }

        private void RefreshGuids(ConditionQueue toRefresh)
        {
            foreach (QueueCondition condition in toRefresh.QueueConditions)
            {
                // The old ID is kept before anything is changed so it can still be matched against
                // the groupings.
                var oldID = new Guid(condition.ID.ToString());
                var newID = Guid.NewGuid();

                //Update the associated grouping...
                foreach (var grouping in toRefresh.Groupings.GuidConditionGroupings)
                {
                    // The end and the start are checked separately. A grouping that starts and
                    // ends on the same condition has both moved.
                    if (grouping.EndingCondition.Equals(oldID))
                    {
                        grouping.EndingCondition = newID;
                    }
                    if (grouping.StartingCondition.Equals(oldID))
                    {
                        grouping.StartingCondition = newID;
                    }
                }

                // The ID is replaced only after every grouping that used the old ID has been moved
                // to the new one.
                condition.ID = newID;
            }
        }

        //This function does the actual intercept logic
        //To build more sophisticated value strings
        private static string GetDisplayValue(string valueToEval)
        {
            // A value that parses as a Guid is treated as a call variable reference. It shows that
            // variable's DisplayName, or an empty string if no such variable is known. Any other
            // value, such as "15" or "00:00:30", is shown as written.
            Guid guidCheck;        
            if(Guid.TryParse(valueToEval, out guidCheck))
            {
                if (LookUpManager.CallVariableAll.Contains(guidCheck))
                {
                    return LookUpManager.CallVariableAll[guidCheck].DisplayName;
                }

                return string.Empty;
            }
            else
            {
                return valueToEval;
            }
        }
        #endregion

        //Utility
        //member converter for expression translation
        public static Func<QueueCondition, string> f_EntityDisplay = (entity) =>
                                                       {
                                                           // Display text made from the translated stat, the
                                                           // translated operator and the value as resolved by
                                                           // GetDisplayValue, separated by spaces. For example,
                                                           // OfferedCalls, Equal and "0" give the two
                                                           // translations followed by 0.
                                                           return Trans_eQueueStatType[entity.StatType] + " " + Trans_eOperator[entity.Operator] + " " + GetDisplayValue(entity.ValueToEvaluate);
                                                       };
        
        //Utility
        //Join Converter for expression translation
        public static Func<QueueCondition, string> f_JoinDisplay = (entity) =>
                                                                   {
                                                                       // Shows the translated join word for the condition's
                                                                       // DecisionType.
                                                                       return Trans_CombinationOperator[entity.DecisionType];
                                                                   };

        //Utility
        //converts a member into an experssion for with wich to persist
        public static Func<QueueCondition, string> f_MemberToExperession = (qc) =>
                                                           {
                                                               // Unlike f_EntityDisplay, the stat is written as its
                                                               // enum name and the value is written raw, so a call
                                                               // variable stays as its Guid. The operator is still
                                                               // translated.
                                                               string returnValue = string.Empty;
                                                               returnValue += qc.StatType.ToString() + " " + Trans_eOperator[qc.Operator] + " " + qc.ValueToEvaluate;
                                                               return returnValue;
                                                           };

        //Utility
        public static Func<QueueCondition, string> f_MemberJoinExperession = (entity) =>
                                                                         {
                                                                            // Writes the join as its untranslated enum name,
                                                                            // such as And or Or.
                                                                            return entity.DecisionType.ToString();
                                                                         };
    }
}
