/*
 * Supplies the nested designer with what it needs to edit a routing-rule collection: overlay
 * editors keyed by RROverlayID, themes per designer type, the root designer, and the row controls
 * for rule rows and grouping rows. Each rule row has two editors. One is a rule-type selector
 * whose overlay is chosen from the parent Rules' workflow type. The other is a value editor whose
 * overlay is chosen from the rule's own Type through D_Overlay_Lookup. Rule values are stored as
 * strings: comma-joined patterns, an EmergencyModeEnabled name, or XAML-serialized ConditionQueue
 * and ConditionSchedule objects. The static display delegates turn these into readable text, and
 * a_Condition_Set writes that text to DisplayValue each time a value is set.
 */
using Csla;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using YourSiteExplorer.Controls.NestedDesignerHost;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.NestedDesignerHost.Base;
using YourSiteExplorer.NestedDesignerHost.Definitions;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using YourSiteExplorer.NestedDesignerHost.NDControls;
using YourSiteExplorer.NestedDesignerHost.NDOverlays;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Workflow.Definitions;
using Trans = YourSiteExplorer.Controls.NestedDesignerHost.NDUtility;

namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    using Resources = YourSiteExplorer.Properties.Resources;
  /// <summary>
  /// Defines and represents a set of Routing Rules for binding
  /// to a GroupedObjectCollectionDesigner
  /// </summary>
  public class DDRoutingRuleCollection :
    NDDExpressionBase<RoutingRuleCollection, RoutingRule, RuleOperators, GuidGrouping>
  {
    #region Overlay IDs

    /// <summary>
    /// Keys for the overlay dictionary built by GenerateOverlays. The seven RuleType_ keys
    /// correspond to workflow types in f_RuleType_OverlayRule. The seven Condition_ keys are
    /// reached from rule types through D_Overlay_Lookup. Menu and JoinType belong to the menu
    /// control and the grouping operator editor.
    /// </summary>
    public enum RROverlayID
    {
      Menu,
      JoinType,
      RuleType_Rad,
      RuleType_Voice,
      RuleType_Outbound,
      RuleType_Management,
      RuleType_InQueue,
      RuleType_Media,
      RuleType_Agent,
      Condition_Ani,
      Condition_Dnis,
      Condition_Emergency,
      Condition_HuntGroup,
      Condition_Queue,
      Condition_Redirect,
      Condition_Schedule,
    }

    #endregion Overlay IDs

    #region Ctor

    /// <summary>
    /// Constructs a new DDRoutingRuleCollection object pair.
    /// </summary>
    /// <param name="getParentRules">The Rules obj/parent for the Rules Collection.</param>
    public DDRoutingRuleCollection(Func<INestedDesignerHost, Rules> getParentRules) : base(WorkflowType.ivrWorkflow)
    {
      // Kept for the life of this definition. Generate_RootDesigner passes it to the root
      // designer, and f_RuleType_OverlayRule reads it through the host's Definition to learn the
      // workflow type.
      this.f_GetParentRule = getParentRules;
    }

    #endregion Ctor

    /// <summary>
    /// Resolves the Rules parent for a given host. The Type of that parent, a WorkflowType, decides
    /// which rule-type selector overlay a rule row uses.
    /// </summary>
    private Func<INestedDesignerHost, Rules> f_GetParentRule;

    #region Editor Delegates

    /// <summary>
    /// Chooses the value overlay from the bound rule's Type through D_Overlay_Lookup. A null editor
    /// falls back to the Emergency key, which gives Condition_Emergency. The dictionary indexer
    /// throws for any Type that is not one of its seven entries.
    /// </summary>
    private Func<NDCDataSourceMultiEditor<string, RoutingRule>, Enum> f_Value_OverlayRule =
      This =>
      {
        return This == null ? D_Overlay_Lookup[RuleTypes.Emergency]
                            : D_Overlay_Lookup[(This.HostNestedDesigner.DataSource as RoutingRule).Type];
      };

    /// <summary>
    /// Reads Type straight from the RoutingRule bound to the row's designer. Together with
    /// a_Type_Set, this is the get/set pair for the rule-type editor.
    /// </summary>
    private Func<NDCDataSourceMultiEditor<RuleTypes, RoutingRule>, RuleTypes> f_Type_Get =
      This =>
      {
        return (This.HostNestedDesigner.DataSource as RoutingRule).Type;
      };

    /// <summary>
    /// Writes the new Type and then resets Value. A value written for the old type, such as
    /// serialized XAML or a pattern list, is therefore not carried into a type that reads Value
    /// differently.
    /// </summary>
    private Action<NDCDataSourceMultiEditor<RuleTypes, RoutingRule>, RuleTypes> a_Type_Set =
      (This, Value) =>
      {
        (This.HostNestedDesigner.DataSource as RoutingRule).Type = Value;

        string conValue = string.Empty;

        // The switch reads the Type just written, so conValue is picked for the new type.
        // Emergency starts as EmergencyModeEnabled.No, stored by name to match the ToString form
        // used by the emergency selector. Every other type starts empty, which f_EntityDisplay
        // treats as a new condition.
        switch ((This.HostNestedDesigner.DataSource as RoutingRule).Type)
        {
          case RuleTypes.Emergency: conValue = EmergencyModeEnabled.No.ToString(); break;
          default: conValue = string.Empty; break;
        }

        (This.HostNestedDesigner.DataSource as RoutingRule).Value = conValue;
      };

    /// <summary>
    /// Getter for the value editor; it returns the rule's Value string unchanged.
    /// </summary>
    private Func<NDCDataSourceMultiEditor<string, RoutingRule>, string> f_Condition_Get =
      This =>
      {
        return (This.HostNestedDesigner.DataSource as RoutingRule).Value;
      };

    /// <summary>
    /// The order of the two writes matters. Value is stored first because f_EntityDisplay reads
    /// entity.Value, so DisplayValue is always built from the new value.
    /// </summary>
    private Action<NDCDataSourceMultiEditor<string, RoutingRule>, string> a_Condition_Set =
      (This, Value) =>
      {
        (This.HostNestedDesigner.DataSource as RoutingRule).Value = Value;
        (This.HostNestedDesigner.DataSource as RoutingRule).DisplayValue = f_EntityDisplay(This.HostNestedDesigner.DataSource as RoutingRule);
      };

    /// <summary>
    /// An empty value is shown as the ND_NULL_Value resource text; any other string is shown as it
    /// is.
    /// </summary>
    private Func<string, string> f_Condition_Display = (string val) => { return (val == string.Empty) ? Resources.ND_NULL_Value : val; };

    /// <summary>
    /// Browse handler for queue conditions. It returns the string to store: either the new
    /// serialization or the original binding value.
    /// </summary>
    private Func<NDOObjectBuilder<ConditionQueue, string>, string> f_Condition_Browse_Queue =
     This =>
     {
       // An empty binding value starts a new ConditionQueue with an empty grouping container.
       // Otherwise the stored XAML is deserialized, and the `as` cast gives null if that XAML
       // holds some other type.
       ConditionQueue retVal
          = (This.Target_Typed.BindingValue == string.Empty)
               ? new ConditionQueue { Groupings = new GuidGroupingContainer() }
               : ActivityDefinitionHelper.DeserializeAsXaml(This.Target_Typed.BindingValue) as ConditionQueue;

       // The condition is passed both in the constructor's object array and through the Condition
       // property. What the dialog reads back afterwards is form.Condition.
       ConditionEditorDialog form = new ConditionEditorDialog(null, new object[] { retVal });

       form.Condition = retVal;

       // ShowDialog returns a nullable bool here. Only an explicit true counts as accepted, so
       // both false and null take the unchanged-value branch below.
       bool? result = form.ShowDialog();

       // When accepted, the edited condition is serialized back to XAML. Otherwise the original
       // string is returned, so cancelling leaves the stored value exactly as it was.
       return (result == true) ? ActivityDefinitionHelper.SerializeAsXaml(form.Condition) : This.Target_Typed.BindingValue;
     };

    /// <summary>
    /// Same flow as the queue browse: deserialize or start empty, edit in ConditionEditorDialog,
    /// and reserialize only when ShowDialog returns true. The difference is that a new
    /// ConditionSchedule gets only a grouping container.
    /// </summary>
    private Func<NDOObjectBuilder<ConditionSchedule, string>, string> f_Condition_Browse_Schedule =
     This =>
     {
       ConditionSchedule retVal
          = (This.Target_Typed.BindingValue == string.Empty)
               ? new ConditionSchedule { Groupings = new GuidGroupingContainer() }
               : ActivityDefinitionHelper.DeserializeAsXaml(This.Target_Typed.BindingValue) as ConditionSchedule;

       ConditionEditorDialog form = new ConditionEditorDialog(null, new object[] { retVal });
       form.Condition = retVal;

       bool? result = form.ShowDialog();

       return (result == true) ? ActivityDefinitionHelper.SerializeAsXaml(form.Condition) : This.Target_Typed.BindingValue;
     };

    /// <summary>
    /// Browse handler for ANI comparisons. A new ConditionVariableCompare gets both a grouping
    /// container and an empty VariableCompareExpression.
    /// </summary>
    private Func<NDOObjectBuilder<ConditionVariableCompare, string>, string> f_Condition_Browse_Ani =
     This =>
     {
       ConditionVariableCompare retVal
          = (This.Target_Typed.BindingValue == string.Empty)
               ? new ConditionVariableCompare { Groupings = new GuidGroupingContainer(), Expression = new VariableCompareExpression() }
               : ActivityDefinitionHelper.DeserializeAsXaml(This.Target_Typed.BindingValue) as ConditionVariableCompare;

       // Instead of the condition, the dialog's constructor array receives the call variable found
       // through the "<<ANI>>" key of CallVariableMapping. The condition itself is set through the
       // object initializer.
       ConditionEditorDialog form = new ConditionEditorDialog(null, new object[] { CallVariable.GetByID(SystemVariableConstants.CallVariableMapping["<<ANI>>"]) }) { Condition = retVal };

       bool? result = form.ShowDialog();

       // Accepted edits are reserialized; otherwise the prior binding value is returned unchanged.
       return (result == true) ? ActivityDefinitionHelper.SerializeAsXaml(form.Condition) : This.Target_Typed.BindingValue;
     };

    /// <summary>
    /// Identical to the ANI browse except that the dialog receives the call variable mapped from
    /// "&lt;&lt;DNIS&gt;&gt;".
    /// </summary>
    private Func<NDOObjectBuilder<ConditionVariableCompare, string>, string> f_Condition_Browse_Dnis =
     This =>
     {
       ConditionVariableCompare retVal
          = (This.Target_Typed.BindingValue == string.Empty)
               ? new ConditionVariableCompare { Groupings = new GuidGroupingContainer(), Expression = new VariableCompareExpression() }
               : ActivityDefinitionHelper.DeserializeAsXaml(This.Target_Typed.BindingValue) as ConditionVariableCompare;

       ConditionEditorDialog form = new ConditionEditorDialog(null, new object[] { CallVariable.GetByID(SystemVariableConstants.CallVariableMapping["<<DNIS>>"]) }) { Condition = retVal };

       bool? result = form.ShowDialog();

       return (result == true) ? ActivityDefinitionHelper.SerializeAsXaml(form.Condition) : This.Target_Typed.BindingValue;
     };

    /// <summary>
    /// Pattern-list browse used by the shared ANI/DNIS/hunt group/redirect overlay. The value is
    /// held as a comma-separated string. For example, "100,200" opens the form with two entries.
    /// </summary>
    private Func<NDOObjectBrowseSelector<string, string>, string> f_Condition_Browse =
    This =>
    {
      // PatternForm is given the bound rule's Type, read through the overlay's target designer.
      PatternForm patternForm = new PatternForm((This.Target.HostNestedDesigner.DataSource as RoutingRule).Type);
      string tmp = string.Empty;
      // Split on a comma. An empty binding value produces a single empty entry, not an empty list.
      patternForm.AddRange(This.Target_Typed.BindingValue.Split(','));

      // Items are rejoined only when the user confirms with OK and the form has left a
      // PatternContainer in Tag. For example, entries 100 and 200 become "100,200".
      if (patternForm.ShowDialog() == System.Windows.Forms.DialogResult.OK && patternForm.Tag != null)
      {
        tmp = string.Join(",", (patternForm.Tag as PatternContainer).Items.ToArray());
      }

      // For any result other than OK with a Tag, tmp is still string.Empty, and that empty string
      // is what gets returned.
      return tmp;
    };

    /// <summary>
    /// Converts the overlay's boxed value to a string. Null becomes empty, which
    /// f_Condition_Display then shows as the null-value text.
    /// </summary>
    private Func<object, string> f_Condition_UnBox = obj => obj == null ? string.Empty : obj.ToString();

    /// <summary>
    /// Placeholder text: the Value resource wrapped in angle brackets.
    /// </summary>
    private Func<string> f_Condition_GetNULL = () => { return @"<" + Resources.Value + @">"; };

    #endregion Editor Delegates

    #region Overlay/Designer Generation

    /// <summary>
    /// Builds a new set of overlays for one host each time it is called. Keys are RROverlayID
    /// values, and the row controls in Generate_NestedDesignerControls name these keys, directly or
    /// through their overlay rules, to find their editor.
    /// </summary>
    protected override Dictionary<Enum, INestedDesignerHostOverlay> GenerateOverlays(INestedDesignerHost target)
    {
      Dictionary<Enum, INestedDesignerHostOverlay> retVal = new Dictionary<Enum, INestedDesignerHostOverlay>();

      // The Menu overlay is the one that NDControlBase menu controls on both rule and grouping
      // rows refer to.
      NDOMenu menu = new NDOMenu(target);
      retVal.Add(RROverlayID.Menu, menu);

      #region Commit Button Style 50%

      // Selector over RuleOperators for grouping rows. It is bound to the JoinType key, which the
      // grouping row's property editor uses.
      NDOEnumSelector<RuleOperators, RuleOperators> ndo_commit_buttonstyle_50_percent = new NDOEnumSelector<RuleOperators, RuleOperators>
                                                                                         (target,
                                                                                          X => X,
                                                                                          string.Empty)
      {
        Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
      };

      // The minimum width for the short operator selector is 45 px; the rule-type selectors below
      // use 90 px.
      ndo_commit_buttonstyle_50_percent.MinimumSize = new Size(45, 21);

      retVal.Add(RROverlayID.JoinType, ndo_commit_buttonstyle_50_percent);

      #endregion Commit Button Style 50%

      #region Rule Type Selector - Invalid containers

      // One rule-type selector per workflow type. Each is given the list f_Invalid_RuleTypes
      // builds for that workflow, and f_RuleType_OverlayRule picks the matching key at run time.
      // The six blocks below repeat this pattern for the other workflow types.
      NDOEnumSelector<RuleTypes, RuleTypes> ndo_invalid_ruletype_container_rad =
        new NDOEnumSelector<RuleTypes, RuleTypes>(target,
                                                  X => X,
                                                  string.Empty,
                                                  f_Invalid_RuleTypes(WorkflowType.ivrRadWorkflow))
        {
          Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
        };

      // The height is 21 px, the same as every other overlay here, so rows line up.
      ndo_invalid_ruletype_container_rad.MinimumSize = new Size(90, 21);

      retVal.Add(RROverlayID.RuleType_Rad, ndo_invalid_ruletype_container_rad);

      NDOEnumSelector<RuleTypes, RuleTypes> ndo_invalid_ruletype_container_voice =
        new NDOEnumSelector<RuleTypes, RuleTypes>(target,
                                                  X => X,
                                                  string.Empty,
                                                  f_Invalid_RuleTypes(WorkflowType.ivrWorkflow))
        {
          Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
        };

      ndo_invalid_ruletype_container_voice.MinimumSize = new Size(90, 21);

      retVal.Add(RROverlayID.RuleType_Voice, ndo_invalid_ruletype_container_voice);

      NDOEnumSelector<RuleTypes, RuleTypes> ndo_invalid_ruletype_container_outbound =
        new NDOEnumSelector<RuleTypes, RuleTypes>(target,
                                                  X => X,
                                                  string.Empty,
                                                  f_Invalid_RuleTypes(WorkflowType.ivrOutboundWorkflow))
        {
          Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
        };

      ndo_invalid_ruletype_container_outbound.MinimumSize = new Size(90, 21);

      retVal.Add(RROverlayID.RuleType_Outbound, ndo_invalid_ruletype_container_outbound);

      NDOEnumSelector<RuleTypes, RuleTypes> ndo_invalid_ruletype_container_management =
        new NDOEnumSelector<RuleTypes, RuleTypes>(target,
                                                  X => X,
                                                  string.Empty,
                                                  f_Invalid_RuleTypes(WorkflowType.ivrManagementWorkflow))
        {
          Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
        };

      ndo_invalid_ruletype_container_management.MinimumSize = new Size(90, 21);

      retVal.Add(RROverlayID.RuleType_Management, ndo_invalid_ruletype_container_management);

      NDOEnumSelector<RuleTypes, RuleTypes> ndo_invalid_ruletype_container_inqueue =
        new NDOEnumSelector<RuleTypes, RuleTypes>(target,
                                                  X => X,
                                                  string.Empty,
                                                  f_Invalid_RuleTypes(WorkflowType.eInQueueAgentWorkflow))
        {
          Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
        };

      ndo_invalid_ruletype_container_inqueue.MinimumSize = new Size(90, 21);

      retVal.Add(RROverlayID.RuleType_InQueue, ndo_invalid_ruletype_container_inqueue);

      NDOEnumSelector<RuleTypes, RuleTypes> ndo_invalid_ruletype_container_media =
        new NDOEnumSelector<RuleTypes, RuleTypes>(target,
                                                  X => X,
                                                  string.Empty,
                                                  f_Invalid_RuleTypes(WorkflowType.MediaTasksWorkflow))
        {
          Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
        };

      ndo_invalid_ruletype_container_media.MinimumSize = new Size(90, 21);

      retVal.Add(RROverlayID.RuleType_Media, ndo_invalid_ruletype_container_media);

      NDOEnumSelector<RuleTypes, RuleTypes> ndo_invalid_ruletype_container_agent =
        new NDOEnumSelector<RuleTypes, RuleTypes>(target,
                                                  X => X,
                                                  string.Empty,
                                                  f_Invalid_RuleTypes(WorkflowType.AgentTasksWorkflow))
        {
          Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
        };

      ndo_invalid_ruletype_container_agent.MinimumSize = new Size(90, 21);

      retVal.Add(RROverlayID.RuleType_Agent, ndo_invalid_ruletype_container_agent);

      #endregion Rule Type Selector - Invalid containers

      #region Ani/Dnis/HuntGroup/Redirect/Condition Dialog Hook

      // The shared minimum size for every condition value overlay, so value editors keep the same
      // width whatever the rule type.
      Size CONDITION_BASE_MINIMUM_SIZE = new Size(240, 21);

      // Pattern selector built from the delegates above: display, browse, unbox, two identity
      // conversions, and the null placeholder.
      NDOObjectBrowseSelector<string, string> ndo_browse_control_A = new NDOObjectBrowseSelector<string, string>
                                                                     (target,
                                                                      f_Condition_Display,
                                                                      f_Condition_Browse,
                                                                      f_Condition_UnBox,
                                                                      X => X,
                                                                      X => X,
                                                                      f_Condition_GetNULL)
      {
        UseVisualStyle = true,
        ButtonStyle = Syncfusion.Windows.Forms.ButtonAppearance.Office2007,
        MinimumSize = CONDITION_BASE_MINIMUM_SIZE,
        AllowFreeEntry = false,
      };

      // This single instance is registered under four keys. ANI, DNIS, hunt group and redirect
      // rows therefore share one control and its settings, and a change to it affects all four.
      retVal.Add(RROverlayID.Condition_Ani, ndo_browse_control_A);
      retVal.Add(RROverlayID.Condition_Dnis, ndo_browse_control_A);
      retVal.Add(RROverlayID.Condition_HuntGroup, ndo_browse_control_A);
      retVal.Add(RROverlayID.Condition_Redirect, ndo_browse_control_A);

      // Object builder for queue conditions. Its four delegates give it display text from the
      // stored string, a browse dialog, string-to-object and object-to-string conversion through
      // XAML.
      NDOObjectBuilder<ConditionQueue, string> ndo_condition_builder_queue =
        new NDOObjectBuilder<ConditionQueue, string>
        (target,
                                                 Value =>
                                                 {
                                                   // For display, an empty string becomes a new
                                                   // ConditionQueue that also has a QueueExpression. It
                                                   // is then formatted through
                                                   // f_Display_ConditionQueue, which yields the text
                                                   // for an empty condition.
                                                   ConditionQueue queueCondition
                                                      = (Value == string.Empty)
                                                           ? new ConditionQueue { Groupings = new GuidGroupingContainer(), Expression = new QueueExpression() }
                                                           : ActivityDefinitionHelper.DeserializeAsXaml(Value) as ConditionQueue;

                                                   return f_Display_ConditionQueue(queueCondition);
                                                 },
                                                 This =>
                                                 {
                                                   return f_Condition_Browse_Queue(This);
                                                 },
                                                 Value =>
                                                 {
                                                   // ToString is called on the incoming value before
                                                   // deserializing, and the `as` cast gives null for
                                                   // XAML of another type.
                                                   return ActivityDefinitionHelper.DeserializeAsXaml(Value.ToString()) as ConditionQueue;
                                                 },
                                                 qc =>
                                                 {
                                                   return ActivityDefinitionHelper.SerializeAsXaml(qc);
                                                 })
        {
          UseVisualStyle = true,
          ButtonStyle = Syncfusion.Windows.Forms.ButtonAppearance.Office2007,
          MinimumSize = CONDITION_BASE_MINIMUM_SIZE,
        };

      retVal.Add(RROverlayID.Condition_Queue, ndo_condition_builder_queue);

      // Schedule builder, built the same way as the queue builder but over ConditionSchedule and
      // f_Display_ConditionSchedule.
      NDOObjectBuilder<ConditionSchedule, string> ndo_condition_builder_schedule =
        new NDOObjectBuilder<ConditionSchedule, string>
        (target,
                                                 Value =>
                                                 {
                                                   ConditionSchedule scheduleCondition
                                                      = (Value == string.Empty)
                                                           ? new ConditionSchedule { Groupings = new GuidGroupingContainer() }
                                                           : ActivityDefinitionHelper.DeserializeAsXaml(Value) as ConditionSchedule;

                                                   return f_Display_ConditionSchedule(scheduleCondition);
                                                 },
                                                 This =>
                                                 {
                                                   return f_Condition_Browse_Schedule(This);
                                                 },
                                                 Value =>
                                                 {
                                                   return ActivityDefinitionHelper.DeserializeAsXaml(Value) as ConditionSchedule;
                                                 },
                                                 cs =>
                                                 {
                                                   return ActivityDefinitionHelper.SerializeAsXaml(cs);
                                                 })
        {
          UseVisualStyle = true,
          ButtonStyle = Syncfusion.Windows.Forms.ButtonAppearance.Office2007,
          MinimumSize = CONDITION_BASE_MINIMUM_SIZE,
        };

      retVal.Add(RROverlayID.Condition_Schedule, ndo_condition_builder_schedule);

      // Emergency selector. It stores enum names as strings through ToString, which matches the
      // "No" default written by a_Type_Set and the parse in f_EntityDisplay.
      NDOEnumSelector<EmergencyModeEnabled, string> ndo_enum_9 =
        new NDOEnumSelector<EmergencyModeEnabled, string>(target,
                                                         X => X.ToString(),
                                                         "<" + Resources.Value + ">")
      {
        Style = Syncfusion.Windows.Forms.VisualStyle.Office2007,
      };

      ndo_enum_9.MinimumSize = CONDITION_BASE_MINIMUM_SIZE;

      retVal.Add(RROverlayID.Condition_Emergency, ndo_enum_9);

      #endregion Ani/Dnis/HuntGroup/Redirect/Condition Dialog Hook

      // The returned dictionary has one entry per RROverlayID value. Four of those entries point
      // to the same pattern overlay.
      return retVal;
    }

    /// <summary>
    /// A new dictionary and new theme objects are built on every read; nothing is cached.
    /// </summary>
    protected override Dictionary<Enum, NestedDesignerTheme<NestedDesigner>> StyleLookup
    {
      get
      {
        // The root gets the root theme. Groupings get a branch theme sized from the designer's
        // preferred width. Rule rows get a leaf theme whose size is simply the designer's
        // preferred size.
        return new Dictionary<Enum, NestedDesignerTheme<NestedDesigner>>
        {
          { RoutingRuleCollectionDesigner.Types.CollectionRoot,
            new NDTRootTheme()
          },

          { RoutingRuleCollectionDesigner.Types.Grouping,
            new NDTBranchTheme(Designer => Designer.PreferredSize.Width)
          },

          { RoutingRuleCollectionDesigner.Types.Object,
            new NDTLeafTheme((Designer, Layout) =>
            {
              return Designer.PreferredSize;
            })
          },
        };
      }
    }

    /// <summary>
    /// Builds the root level designer instance for the DD/Pair
    /// </summary>
    public override NestedDesigner Generate_RootDesigner(INestedDesignerHost target)
    {
      // The root designer receives the parent-rules delegate, so it can reach the same Rules
      // object used for overlay selection.
      RoutingRuleCollectionDesigner retVal = new RoutingRuleCollectionDesigner(target, this.f_GetParentRule);

      return retVal;
    }

    /// <summary>
    /// Builds the row controls and their GridBag positions for one designer. Only rule rows
    /// (Object) and grouping rows produce controls; any other designer type, the root included,
    /// gets an empty dictionary.
    /// </summary>
    public override Dictionary<INestedDesignerControl, GridBagConstraints> Generate_NestedDesignerControls(NestedDesigner hostDesigner)
    {
      Dictionary<INestedDesignerControl, GridBagConstraints> retVal = new Dictionary<INestedDesignerControl, GridBagConstraints>();

      // DesignerType is compared through ToString, so the match is by enum member name.
      if (hostDesigner.DesignerType.ToString() == RoutingRuleCollectionDesigner.Types.Object.ToString())
      {
        NDControlBase<object> ndcb_menu = new NDControlBase<object>(RROverlayID.Menu, hostDesigner);

        #region Non-Group Conditions

        // Changing the rule type also rewrites Value, so both Type and Value are listed as
        // properties the type editor depends on.
        Func<NDCDataSourceMultiEditor<RuleTypes, RoutingRule>, List<PropertyInfo>> f_DependantProperties_Editor_RuleTypes =
          This => { return new List<PropertyInfo> { typeof(RoutingRule).GetProperty("Type"), typeof(RoutingRule).GetProperty("Value") }; };

        // Setting the value also recomputes DisplayValue, so the value editor lists both as
        // dependent properties.
        Func<NDCDataSourceMultiEditor<string, RoutingRule>, List<PropertyInfo>> f_Dependants_Editor_Value =
          This =>
          {
            List<PropertyInfo> properties = new List<PropertyInfo>
            {
              typeof(RoutingRule).GetProperty("Value"),
              typeof(RoutingRule).GetProperty("DisplayValue")
            };

            return properties;
          };

        // Rule-type editor. Its overlay is picked per row by the parent workflow type, and reads
        // and writes go through f_Type_Get and a_Type_Set.
        NDCDataSourceMultiEditor<RuleTypes, RoutingRule> ndc_ruletypes_overlayed =
          new NDCDataSourceMultiEditor<RuleTypes, RoutingRule>
          (
            This => f_RuleType_OverlayRule(This),
            hostDesigner,
            f_DependantProperties_Editor_RuleTypes,
            null,
            f_Type_Get,
            a_Type_Set
          );

        // Value editor. Its overlay is picked per row from the rule's Type through
        // f_Value_OverlayRule, so changing the type switches the value editor too.
        NDCDataSourceMultiEditor<string, RoutingRule> ndc_value_overlayed =
            new NDCDataSourceMultiEditor<string, RoutingRule>
            (
              This => f_Value_OverlayRule(This),
              hostDesigner,
              f_Dependants_Editor_Value,
              null,
              f_Condition_Get,
              a_Condition_Set
            );

        // node level controls
        retVal.Add(ndcb_menu, new GridBagConstraints()
        {
          GridPosX = 0,
          GridPosY = 0,
          WeightX = 0,
          Anchor = Syncfusion.Windows.Forms.Tools.AnchorTypes.None,
          Fill = Syncfusion.Windows.Forms.Tools.FillType.Both,
          Insets = new Syncfusion.Windows.Forms.Tools.Insets(66, 0, 0, 0)
        });

        // node level controls
        retVal.Add(ndc_ruletypes_overlayed, new GridBagConstraints()
        {
          GridPosX = 1,
          GridPosY = 0,
          WeightX = 0,
          Anchor = Syncfusion.Windows.Forms.Tools.AnchorTypes.None,
          Fill = Syncfusion.Windows.Forms.Tools.FillType.Both
        });
        // The value column is the only one with WeightX 1.0, so it takes all the extra row width.
        // It also has a 16 px right inset. The menu column is indented 66 px from the left.
        retVal.Add(ndc_value_overlayed, new GridBagConstraints()
        {
          GridPosX = 2,
          GridPosY = 0,
          WeightX = 1.0,
          Anchor = Syncfusion.Windows.Forms.Tools.AnchorTypes.Left,
          Fill = Syncfusion.Windows.Forms.Tools.FillType.Both,
          Insets = new Syncfusion.Windows.Forms.Tools.Insets(0, 0, 16, 0)
        });

        #endregion Non-Group Conditions
      }
      else if (hostDesigner.DesignerType.ToString() == RoutingRuleCollectionDesigner.Types.Grouping.ToString())
      {
        // Grouping rows get their own menu control on the same Menu overlay, plus an operator
        // editor instead of the type and value editors.
        NDControlBase<object> ndcb_menu = new NDControlBase<object>(RROverlayID.Menu, hostDesigner);

        #region Group Conditions

        // Bound through reflection to the designer's GroupingData property of type RuleOperators,
        // and edited with the JoinType overlay.
        NDCPropertyEditor<RuleOperators, RoutingRuleCollectionDesigner> ndc_conjunctions_editor =
          new NDCPropertyEditor<RuleOperators, RoutingRuleCollectionDesigner>
          (RROverlayID.JoinType,
           (RoutingRuleCollectionDesigner)hostDesigner,
           typeof(RoutingRuleCollectionDesigner).GetProperty("GroupingData", typeof(RuleOperators)),
           null);

        #endregion Group Conditions

        // node level controls
        retVal.Add(ndcb_menu, new GridBagConstraints()
        {
          GridPosX = 0,
          GridPosY = 0,
          WeightX = 0,
          Anchor = Syncfusion.Windows.Forms.Tools.AnchorTypes.None,
          Fill = Syncfusion.Windows.Forms.Tools.FillType.Both
        });
        // The operator editor sits in column 1, next to the menu, anchored left with no extra
        // weight.
        retVal.Add(ndc_conjunctions_editor, new GridBagConstraints()
        {
          GridPosX = 1,
          GridPosY = 0,
          WeightX = 0,
          Anchor = Syncfusion.Windows.Forms.Tools.AnchorTypes.Left,
          Fill = Syncfusion.Windows.Forms.Tools.FillType.Both
        });
      }

      // Keys are the controls; values are their GridBag constraints.
      return retVal;
    }

    #endregion Overlay/Designer Generation

    #region Binding Target

    /// <summary>
    /// The designed object is whatever the root designer is bound to.
    /// </summary>
    public override object Get_DesignedObject(INestedDesignerHost target)
    {
      return target.RootDesigner.DataSource;
    }

    /// <summary>
    /// The object is cast with `as`, so anything that is not a RoutingRuleCollection binds null to
    /// the root designer.
    /// </summary>
    public override void Set_DesignedObject(object toDesign, INestedDesignerHost target)
    {
      (target.RootDesigner as RoutingRuleCollectionDesigner).DataSource = toDesign as RoutingRuleCollection;
    }

    #endregion Binding Target

    #region Context Menu Actions

    /// <summary>
    /// The sender must be a NestedDesignerVerb. Its host is where the selected expressions get
    /// grouped under And.
    /// </summary>
    protected override void Group_AND(Object sender, EventArgs e)
    {
      INestedDesignerHost target = (sender as NestedDesignerVerb).Host;
      this.GroupExpressions(target, RuleOperators.And);
    }

    /// <summary>
    /// Same as Group_AND but with the Or operator.
    /// </summary>
    protected override void Group_OR(Object sender, EventArgs e)
    {
      INestedDesignerHost target = (sender as NestedDesignerVerb).Host;
      this.GroupExpressions(target, RuleOperators.Or);
    }

    #endregion Context Menu Actions

    #region Local Utilities

    /// <summary>
    /// Turns a queue condition's comparison value into display text. A Guid string is looked up as
    /// a call variable; any other string, such as "30", is returned as it is.
    /// </summary>
    private static string GetDisplayValue_Queue(string valueToEval)
    {
      Guid retVal;

      if (Guid.TryParse(valueToEval, out retVal))
      {
        // A Guid with no entry in CallVariableAll gives an empty string, not the raw Guid.
        if (jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll.Contains(retVal) == true)
          return jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll[retVal].DisplayName;
        else
          return string.Empty;
      }
      else
        return valueToEval;
    }

    /// <summary>
    /// Formats one schedule member according to its ScheduleMemberType. Date and time ranges use
    /// the short culture formats joined by " - ". Types not handled below give an empty string.
    /// </summary>
    private static string GetDisplayValue_Schedule(ConditionScheduleMember csm)
    {
      switch (csm.ScheduleMemberType)
      {
        case ScheduleConditionType.Date:
          return csm.StartDate.ToShortDateString() + " - " + csm.EndDate.ToShortDateString();

        case ScheduleConditionType.DOW:
          string join = string.Empty;
          for (int x = 0; x < csm.DaysOfWeek.Count; x++)
          {
            // A comma goes after every day except the last. For example, three days produce
            // "A,B,C", with no trailing comma.
            join += Trans_DayOfWeek[csm.DaysOfWeek[x]] + ((x < csm.DaysOfWeek.Count - 1) ? "," : string.Empty);
          }
          return join;

        // Holiday and schedule members store an ID. The name comes from LookUpManager, and an ID
        // it does not know gives an empty string.
        case ScheduleConditionType.Holiday:
          if (LookUpManager.Holidays.Contains(csm.HolidayID) == true)
            return LookUpManager.Holidays[csm.HolidayID].Name;
          else
            return string.Empty;

        case ScheduleConditionType.Schedule:
          if (LookUpManager.Schedules.Contains(csm.BusinessScheduleID) == true)
            return LookUpManager.Schedules[csm.BusinessScheduleID].Name;
          else
            return string.Empty;

        case ScheduleConditionType.Time:
          return csm.StartTime.ToShortTimeString() + " - " + csm.EndTime.ToShortTimeString();

        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Same lookup as GetDisplayValue_Queue: a known call variable Guid becomes its display name,
    /// an unknown Guid becomes empty, and any other text passes through.
    /// </summary>
    private static string GetDisplayValue_Ani(string valueToEval)
    {
      Guid retVal;

      if (Guid.TryParse(valueToEval, out retVal))
      {
        if (jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll.Contains(retVal) == true)
          return jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll[retVal].DisplayName;
        else
          return string.Empty;
      }
      else
        return valueToEval;
    }

    /// <summary>
    /// Same lookup again, used for DNIS comparisons.
    /// </summary>
    private static string GetDisplayValue_Dnis(string valueToEval)
    {
      Guid retVal;

      if (Guid.TryParse(valueToEval, out retVal))
      {
        if (jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll.Contains(retVal) == true)
          return jaltaRen.Configuration.BusinessObjects.LookUpManager.CallVariableAll[retVal].DisplayName;
        else
          return string.Empty;
      }
      else
        return valueToEval;
    }

    #endregion Local Utilities

    #region Display Transformations

    /// <summary>
    /// Enum-to-display-text tables, built once when the type is first used. Every display delegate
    /// below indexes into them.
    /// </summary>
    private static IDictionary<RuleOperators, string> Trans_RuleOperator = NDUtility.BuildEnumTranslationSet<RuleOperators>();
    private static IDictionary<RuleTypes, string> Trans_RuleType = NDUtility.BuildEnumTranslationSet<RuleTypes>();
    private static IDictionary<EmergencyModeEnabled, string> Trans_EmergencyModeEnabled = NDUtility.BuildEnumTranslationSet<EmergencyModeEnabled>();
    private static IDictionary<CombinationOperator, string> Trans_CombinationOperator = NDUtility.BuildEnumTranslationSet<CombinationOperator>();
    private static IDictionary<eQueueStatType, string> Trans_eQueueStatType = NDUtility.BuildEnumTranslationSet<eQueueStatType>();
    private static IDictionary<eOperator, string> Trans_eOperator = NDUtility.BuildEnumTranslationSet<eOperator>();
    private static IDictionary<ScheduleConditionType, string> Trans_ScheduleConditionType = NDUtility.BuildEnumTranslationSet<ScheduleConditionType>();
    private static IDictionary<DayOfWeek, string> Trans_DayOfWeek = NDUtility.BuildEnumTranslationSet<DayOfWeek>();

    /// <summary>
    /// The seven rule types that have a value overlay. f_Value_OverlayRule indexes this directly,
    /// so a rule type must be listed here before a row of that type can show a value editor.
    /// </summary>
    private static Dictionary<RuleTypes, RROverlayID> D_Overlay_Lookup = new Dictionary<RuleTypes, RROverlayID>
    {
      { RuleTypes.Ani, RROverlayID.Condition_Ani },
      { RuleTypes.Dnis, RROverlayID.Condition_Dnis },
      { RuleTypes.Emergency, RROverlayID.Condition_Emergency },
      { RuleTypes.Hunt, RROverlayID.Condition_HuntGroup },
      { RuleTypes.Queue, RROverlayID.Condition_Queue },
      { RuleTypes.Redirect, RROverlayID.Condition_Redirect },
      { RuleTypes.Schedule, RROverlayID.Condition_Schedule }
    };

    /// <summary>
    /// Turns a schedule condition into one expression string. NDUtility.GetDisplayExpression is
    /// given the member list, the grouping container, the member ID, per-member text and per-member
    /// join text.
    /// </summary>
    private static Func<ConditionSchedule, string> f_Display_ConditionSchedule =
      cs =>
      {
        return NDUtility.GetDisplayExpression<ConditionSchedule, ConditionScheduleMember>
        (
          cs,
          f_CollectionAccess_Schedule,
          f_GroupAccess_Schedule,
          f_GetID_Schedule,
          f_EntityDisplay_Schedule,
          f_JoinDisplay_Schedule
        );
      };

    /// <summary>
    /// Same composition for queue conditions, using the Queue accessors below.
    /// </summary>
    private static Func<ConditionQueue, string> f_Display_ConditionQueue =
      cq =>
      {
        return NDUtility.GetDisplayExpression<ConditionQueue, QueueCondition>
        (
          cq,
          f_CollectionAccess_Queue,
          f_GroupAccess_Queue,
          f_GetID_Queue,
          f_EntityDisplay_Queue,
          f_JoinDisplay_Queue
        );
      };

    /// <summary>
    /// Same composition for ANI variable comparisons.
    /// </summary>
    private static Func<ConditionVariableCompare, string> f_Display_ConditionAni =
      ca =>
      {
        return NDUtility.GetDisplayExpression<ConditionVariableCompare, VariableCompareCondition>
        (
          ca,
          f_CollectionAccess_Ani,
          f_GroupAccess_Ani,
          f_GetID_Ani,
          f_EntityDisplay_Ani,
          f_JoinDisplay_Ani
        );
      };

    /// <summary>
    /// Same composition for DNIS variable comparisons.
    /// </summary>
    private static Func<ConditionVariableCompare, string> f_Display_ConditionDnis =
      ca =>
      {
        return NDUtility.GetDisplayExpression<ConditionVariableCompare, VariableCompareCondition>
        (
          ca,
          f_CollectionAccess_Dnis,
          f_GroupAccess_Dnis,
          f_GetID_Dnis,
          f_EntityDisplay_Dnis,
          f_JoinDisplay_Dnis
        );
      };

    #endregion Display Transformations

    #region RuleType Overlay Rule

    /// <summary>
    /// Chooses the rule-type selector overlay from the parent Rules' workflow type. With no editor
    /// it falls back to RuleType_Voice.
    /// </summary>
    private static Func<NDCDataSourceMultiEditor<RuleTypes, RoutingRule>, Enum> f_RuleType_OverlayRule =
      This =>
      {
        if (This == null) return RROverlayID.RuleType_Voice;

        // Goes from the row's designer to its host, casts the host's Definition to this class, and
        // calls that instance's parent-rules delegate. The selector therefore follows the workflow
        // of the document being edited.
        WorkflowType wt = (This
                              .HostNestedDesigner
                              .Host
                              .Definition as DDRoutingRuleCollection)
                                  .f_GetParentRule(This.HostNestedDesigner.Host).Type;

        // Each workflow type that has a selector in GenerateOverlays maps to its key.
        switch (wt)
        {
          case WorkflowType.AgentTasksWorkflow:
            return RROverlayID.RuleType_Agent;

          case WorkflowType.eInQueueAgentWorkflow:
            return RROverlayID.RuleType_InQueue;

          case WorkflowType.ivrManagementWorkflow:
            return RROverlayID.RuleType_Management;

          case WorkflowType.ivrOutboundWorkflow:
            return RROverlayID.RuleType_Outbound;

          case WorkflowType.ivrRadWorkflow:
            return RROverlayID.RuleType_Rad;

          case WorkflowType.ivrWorkflow:
            return RROverlayID.RuleType_Voice;

          case WorkflowType.MediaTasksWorkflow:
            return RROverlayID.RuleType_Media;
        }

        // Workflow types not listed above, such as BasicRadWorkflow, get the voice selector.
        return RROverlayID.RuleType_Voice;
      };

    #endregion RuleType Overlay Rule

    #region RuleType Invalids

    /// <summary>
    /// Builds the rule-type list for one workflow type. It starts with every RuleTypes value and
    /// removes the types listed for that workflow. GenerateOverlays passes the result to that
    /// workflow's selector.
    /// </summary>
    private static Func<WorkflowType, List<RuleTypes>> f_Invalid_RuleTypes = wt =>
    {
      List<RuleTypes> retVal = new List<RuleTypes>();

      // The starting list holds every RuleTypes value once, so each Remove below takes out at most
      // one entry.
      retVal.AddRange(Enum.GetValues(typeof(RuleTypes)).OfType<RuleTypes>());

      // True when the current process is named devenv. For ivrWorkflow this skips all removals,
      // including the licence checks.
      bool isEditor = Process.GetCurrentProcess().ProcessName == "devenv";

      switch (wt)
      {
        // RAD workflow: Schedule, Emergency and Hunt are removed, whatever the licence.
        case WorkflowType.ivrRadWorkflow:

          retVal.Remove(RuleTypes.Schedule);
          retVal.Remove(RuleTypes.Emergency);
          retVal.Remove(RuleTypes.Hunt);

          break;

        // Voice workflow. At run time Emergency and Schedule are always removed, and the other
        // removals depend on licence flags.
        case WorkflowType.ivrWorkflow:

          if (isEditor == false)
          {
            // With an IVR licence, Ani and Dnis are also removed. For example, a licence with only
            // the IVR flag gives every type except Ani, Dnis, Emergency and Schedule.
            if (YourSiteExplorer.ObjectModel.App.LicenseInfo.HasIvrLicense == true)
            {
              retVal.Remove(RuleTypes.Ani);
              retVal.Remove(RuleTypes.Dnis);
            }

            retVal.Remove(RuleTypes.Emergency);
            retVal.Remove(RuleTypes.Schedule);

            // With the ElderixCC licence, Hunt, Queue and Redirect are also removed.
            if (YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForElderixCC == true)
            {
              retVal.Remove(RuleTypes.Hunt);
              retVal.Remove(RuleTypes.Queue);
              retVal.Remove(RuleTypes.Redirect);
            }
          }

          break;

        // Outbound workflow: Dnis, Emergency and Schedule are always removed, and Queue too under
        // the ElderixCC licence.
        case WorkflowType.ivrOutboundWorkflow:

          retVal.Remove(RuleTypes.Dnis);
          retVal.Remove(RuleTypes.Emergency);
          retVal.Remove(RuleTypes.Schedule);

          // Here only Queue depends on the licence; Hunt and Redirect stay in the list.
          if (YourSiteExplorer.ObjectModel.App.LicenseInfo.IsLicensedForElderixCC == true)
            retVal.Remove(RuleTypes.Queue);

          break;

        // In-queue agent and media task workflows share one case and remove the same five types.
        case WorkflowType.eInQueueAgentWorkflow:
        case WorkflowType.MediaTasksWorkflow:

          retVal.Remove(RuleTypes.Ani);
          retVal.Remove(RuleTypes.Dnis);
          retVal.Remove(RuleTypes.Schedule);
          retVal.Remove(RuleTypes.Emergency);
          retVal.Remove(RuleTypes.Queue);

          break;

        // Agent tasks remove the same five types as the case above.
        case WorkflowType.AgentTasksWorkflow:

          retVal.Remove(RuleTypes.Ani);
          retVal.Remove(RuleTypes.Dnis);
          retVal.Remove(RuleTypes.Schedule);
          retVal.Remove(RuleTypes.Emergency);
          retVal.Remove(RuleTypes.Queue);

          break;

        // These workflows, and any WorkflowType with no case, keep the full list.
        case WorkflowType.ivrManagementWorkflow:
        case WorkflowType.BasicRadWorkflow:
        case WorkflowType.OutOfInfrastructureWorkflow:
          break;
      }

      // The caller receives a new list on each call.
      return retVal;
    };

    #endregion RuleType Invalids

    #region RuleTypes

    /// <summary>
    /// ID accessor for RoutingRule, used where rules are matched to grouping entries by Guid.
    /// </summary>
    public static Func<RoutingRule, Guid> f_GetID = N => N.ID;

    /// <summary>
    /// Returns a copy of the rules sorted by SequenceNumber, so display follows sequence order
    /// rather than storage order.
    /// </summary>
    public static Func<RoutingRuleCollection, List<RoutingRule>> f_CollectionAccess =
      collection => { return collection.ToList().OrderBy(rr => rr.SequenceNumber).ToList<RoutingRule>(); };

    /// <summary>
    /// Gives the collection's GuidGroupingContainer, which holds how rules are nested into And/Or
    /// groups.
    /// </summary>
    public static Func<RoutingRuleCollection, GuidGroupingContainer> f_GroupAccess =
      collection => { return collection.Groupings; };

    /// <summary>
    /// Formats one routing rule as text. a_Condition_Set stores the result in DisplayValue.
    /// Schedule and queue rules embed the formatted nested condition.
    /// </summary>
    public static Func<RoutingRule, string> f_EntityDisplay =
      entity =>
      {
        switch (entity.Type)
        {
          case RuleTypes.Emergency:

            // An empty Value shows nothing after " = ". Otherwise the stored name is parsed back
            // into EmergencyModeEnabled and translated. For example, "No" shows as the rule type
            // text, " = ", then the translated No.
            string emergencyEnabled = string.IsNullOrEmpty(entity.Value) ? string.Empty : Trans_EmergencyModeEnabled[NDUtility.ToEnum<EmergencyModeEnabled>(entity.Value, true)];

            return Trans_RuleType[entity.Type] + " = " + emergencyEnabled;

          // Hunt rules show the raw value after " = ", without parentheses.
          case RuleTypes.Hunt:

            return Trans_RuleType[entity.Type] + " = " + entity.Value;

          // Pattern-based types wrap the raw comma-separated value in parentheses. For example,
          // Ani with "100,200" gives the translated type followed by "(100,200)".
          case RuleTypes.Ani:
          case RuleTypes.Dnis:
          case RuleTypes.Redirect:

            return Trans_RuleType[entity.Type] + "(" + entity.Value + ")";

          // An empty value is formatted as a new, empty schedule. Otherwise the stored XAML is
          // deserialized first.
          case RuleTypes.Schedule:

            ConditionSchedule scheduleCondition = entity.Value == string.Empty ? new ConditionSchedule { Groupings = new GuidGroupingContainer() }
                                                                               : ActivityDefinitionHelper.DeserializeAsXaml(entity.Value) as ConditionSchedule;

            return Trans_RuleType[entity.Type] + "(" + f_Display_ConditionSchedule(scheduleCondition) + ")";

          // An empty queue value becomes a new ConditionQueue with a QueueExpression before
          // formatting; otherwise the stored XAML is used.
          case RuleTypes.Queue:

            ConditionQueue queueCondition = entity.Value == string.Empty ? new ConditionQueue { Groupings = new GuidGroupingContainer(), Expression = new QueueExpression() }
                                                                         : ActivityDefinitionHelper.DeserializeAsXaml(entity.Value) as ConditionQueue;

            return Trans_RuleType[entity.Type] + "(" + f_Display_ConditionQueue(queueCondition) + ")";

          // Rule types not handled above show the fixed "(???)" marker.
          default: return "(???)";
        }
      };

    /// <summary>
    /// Join text between rules is the translated RuleOperators value of the rule's own Operator.
    /// </summary>
    public static Func<RoutingRule, string> f_JoinDisplay =
      entity =>
      {
        return Trans_RuleOperator[entity.Operator];
      };

    #endregion RuleTypes

    #region Queue Condition

    /// <summary>
    /// Queue conditions are identified by QueueConditionId rather than an ID property.
    /// </summary>
    public static Func<QueueCondition, Guid> f_GetID_Queue = N => N.QueueConditionId;

    /// <summary>
    /// A null queue condition yields an empty list, so formatting can run on a failed
    /// deserialization.
    /// </summary>
    public static Func<ConditionQueue, List<QueueCondition>> f_CollectionAccess_Queue =
      condition => { return condition == null ? new List<QueueCondition>() : condition.QueueConditions.ToList(); };

    /// <summary>
    /// Grouping container of the queue condition, handed to GetDisplayExpression.
    /// </summary>
    public static Func<ConditionQueue, GuidGroupingContainer> f_GroupAccess_Queue =
      condition => { return condition.Groupings; };

    /// <summary>
    /// Formats one queue check as "stat operator value". The value passes through
    /// GetDisplayValue_Queue, so a call variable Guid shows as that variable's name.
    /// </summary>
    public static Func<QueueCondition, string> f_EntityDisplay_Queue =
      entity =>
      {
        return Trans_eQueueStatType[entity.StatType] + " " +
               Trans_eOperator[entity.Operator] + " " +
               GetDisplayValue_Queue(entity.ValueToEvaluate);
      };

    /// <summary>
    /// The join text comes from the condition's DecisionType, translated as a CombinationOperator.
    /// </summary>
    public static Func<QueueCondition, string> f_JoinDisplay_Queue =
      entity =>
      {
        return Trans_CombinationOperator[entity.DecisionType];
      };

    #endregion Queue Condition

    #region Schedule Condition

    /// <summary>
    /// Schedule members are identified by their ID Guid.
    /// </summary>
    public static Func<ConditionScheduleMember, Guid> f_GetID_Schedule = N => N.ID;

    /// <summary>
    /// Returns a copy of the schedule's members in their stored order.
    /// </summary>
    public static Func<ConditionSchedule, List<ConditionScheduleMember>> f_CollectionAccess_Schedule =
      collection => { return collection.Members.ToList(); };

    public static Func<ConditionSchedule, GuidGroupingContainer> f_GroupAccess_Schedule =
      collection => { return collection.Groupings; };

    /// <summary>
    /// Formats one schedule member as its translated type, " = ", and the type-specific text from
    /// GetDisplayValue_Schedule.
    /// </summary>
    public static Func<ConditionScheduleMember, string> f_EntityDisplay_Schedule =
      entity =>
      {
        return Trans_ScheduleConditionType[entity.ScheduleMemberType] + " = " +
               GetDisplayValue_Schedule(entity);
      };

    /// <summary>
    /// Join text between schedule members, from each member's DecisionType.
    /// </summary>
    public static Func<ConditionScheduleMember, string> f_JoinDisplay_Schedule =
      entity =>
      {
        return Trans_CombinationOperator[entity.DecisionType];
      };

    #endregion Schedule Condition

    #region Ani Condition

    /// <summary>
    /// The accessors for ANI comparisons read Members, Groupings and ID from
    /// ConditionVariableCompare, in the same way as the schedule accessors.
    /// </summary>
    public static Func<VariableCompareCondition, Guid> f_GetID_Ani = N => N.ID;

    public static Func<ConditionVariableCompare, List<VariableCompareCondition>> f_CollectionAccess_Ani =
      collection => { return collection.Members.ToList(); };

    public static Func<ConditionVariableCompare, GuidGroupingContainer> f_GroupAccess_Ani =
      collection => { return collection.Groupings; };

    /// <summary>
    /// Formats one ANI comparison with the fixed prefix "ANI", the translated operator, and the
    /// value resolved through GetDisplayValue_Ani.
    /// </summary>
    public static Func<VariableCompareCondition, string> f_EntityDisplay_Ani =
      entity =>
      {
        return "ANI " + Trans_eOperator[entity.Operator] +
               " " + GetDisplayValue_Ani(entity.ValueToEvaluate);
      };

    public static Func<VariableCompareCondition, string> f_JoinDisplay_Ani =
      entity =>
      {
        return Trans_CombinationOperator[entity.DecisionType];
      };

    #endregion Ani Condition

    #region Old-School Dnis Condition

    /// <summary>
    /// DNIS accessors mirror the ANI ones over the same ConditionVariableCompare shape.
    /// </summary>
    public static Func<VariableCompareCondition, Guid> f_GetID_Dnis = N => N.ID;

    public static Func<ConditionVariableCompare, List<VariableCompareCondition>> f_CollectionAccess_Dnis =
      collection => { return collection.Members.ToList(); };

    public static Func<ConditionVariableCompare, GuidGroupingContainer> f_GroupAccess_Dnis =
      collection => { return collection.Groupings; };

    /// <summary>
    /// Same formatting as ANI but with the fixed prefix "DNIS".
    /// </summary>
    public static Func<VariableCompareCondition, string> f_EntityDisplay_Dnis =
      entity =>
      {
        return "DNIS " + Trans_eOperator[entity.Operator] +
               " " + GetDisplayValue_Dnis(entity.ValueToEvaluate);
      };

    /// <summary>
    /// Join text between DNIS comparisons, from each member's DecisionType.
    /// </summary>
    public static Func<VariableCompareCondition, string> f_JoinDisplay_Dnis =
      entity =>
      {
        return Trans_CombinationOperator[entity.DecisionType];
      };

    #endregion Old-School Dnis Condition
  }
}
