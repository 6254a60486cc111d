/*
 * Describes how the designer builds and extends an activity that picks a branch by comparing
 * variables. Create gives a new ToActivity its MediaRecord expression, a display name and a
 * NoMatch branch. The context menu entry carries the "ChildBranches" name and "AddCondition" key,
 * which index mPropertyConfigSettings to reach AddBranchKey. That action opens the condition
 * editor with a blank variable-compare condition. On confirmation it builds a
 * BranchVariableCompare around the result of the condition's Clone(), adds it to the ChildBranches
 * collection, applies the reportable flag and sets the branch's smart header. No properties have
 * custom grid editors.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Reflection;
using System.Activities;
using Microsoft.VisualBasic.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using Activities = Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Base;

using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;

using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using Elderix.Routing.Workflow.Common.Properties;
using Elderix.Routing.Workflow.Presentation.Dialogs;
using YourSiteExplorer.Dialogs.Ivr;
using System.Collections.ObjectModel;
using Elderix.Routing.Workflow.Activities.Interfaces;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
   public sealed class ToDefinition : ActivityDefinition<ToActivity>
   {
      #region Private

      /// <summary>
      /// Declaration order matters: AddConditionKey and ChildBranches must precede AddBranchKey and
      /// mPropertyConfigSettings, because static initialisers run top to bottom.
      /// </summary>
      private static String AddConditionKey = "AddCondition";
      private static PropertyInfo ChildBranches = typeof( ToActivity ).GetProperty( "ChildBranches" );
      /// <summary>
      /// The action receives the ChildBranches collection property. mp.Parent is the ToActivity
      /// model item, and mp.Collection receives the new branch.
      /// </summary>
      private static PropertyConfiguration AddBranchKey = new PropertyConfiguration( ChildBranches,
                                                                                          AddConditionKey,
                                                                                          ( mp ) =>
                                                                                          {
                                                                                             // The direct cast throws InvalidCastException,
                                                                                             // rather than yielding null, if the parent's view is
                                                                                             // some other type.
                                                                                             var activityDesigner = ( MiActivityDesigner )mp.Parent.View;

                                                                                             // The dialog title is the activity's current
                                                                                             // DisplayName and becomes null if that value is not
                                                                                             // a string. Each invocation starts from a new, empty
                                                                                             // ConditionVariableCompare.
                                                                                             var editor = new YourSiteExplorer.Dialogs.Ivr.ConditionEditorDialog( mp.Parent.GetEditingContext() )
                                                                                             {
                                                                                                Title = mp.Parent.Properties[ "DisplayName" ].ComputedValue as String,
                                                                                                ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                                                                                                Target = mp,
                                                                                                Condition = new Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare(),
                                                                                                AllowRename = true,
                                                                                                AddValueGenerator = ( cond ) =>
                                                                                                                    {
                                                                                                                       // Gives the dialog a branch-building callback that
                                                                                                                       // mirrors the confirmed path below. It names the
                                                                                                                       // branch after the condition and stores the result
                                                                                                                       // of Clone() cast with `as`, which yields null if
                                                                                                                       // Clone returns another type.
                                                                                                                       var variableBranch = new BranchVariableCompare()
                                                                                                                       {
                                                                                                                          DisplayName = cond.ConditionName,
                                                                                                                          Condition = cond.Clone() as Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare
                                                                                                                       };
                                                                                                                       return variableBranch;
                                                                                                                    }
                                                                                             };
                                                                                             // Only an explicit true from the nullable result
                                                                                             // continues; a cancelled or closed dialog adds
                                                                                             // nothing.
                                                                                             Boolean? dlg = editor.ShowDialog();

                                                                                             if( dlg.HasValue && dlg.Value == true )
                                                                                             {
                                                                                                // The branch is built again from the condition the
                                                                                                // dialog holds at close, independently of any branch
                                                                                                // the callback produced.
                                                                                                var variableBranch = new BranchVariableCompare()
                                                                                                {
                                                                                                   DisplayName = editor.Condition.ConditionName,
                                                                                                   Condition = editor.Condition.Clone() as Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare
                                                                                                };

                                                                                                // IsReportable is set on the branch object after it
                                                                                                // is added; IsChecked.Value requires the checkbox to
                                                                                                // be checked or unchecked rather than indeterminate.
                                                                                                mp.Collection.Add( variableBranch );
                                                                                                variableBranch.IsReportable = editor.IsReportable.IsChecked.Value;

                                                                                                // Set the proper smart header
                                                                                                var newMi = mp.Collection.SingleOrDefault( mi => mi.GetCurrentValue() == variableBranch );
                                                                                                // SingleOrDefault throws if more than one model item
                                                                                                // wraps this branch and yields null if none does.
                                                                                                // The header title comes from GetSmartHeaderTitle,
                                                                                                // which assumes editor.Condition is still a
                                                                                                // ConditionVariableCompare; the condition name is
                                                                                                // the second argument.
                                                                                                ActivityDefinitionHelper.SetSmartHeaderValue( ( editor.Condition as Activities.Inbound.DynamicBranch.Conditions.ConditionVariableCompare ).GetSmartHeaderTitle() , editor.Condition.ConditionName, String.Empty, newMi );
                                                                                             }
                                                                                          } );

      #endregion

      #region Overrides

      /// <summary>
      /// Empty, so no property of ToActivity gets a custom template editor in the property grid.
      /// </summary>
      private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
                                                                                    {
                                                                                    };
      public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

      /// <summary>
      /// Registers the add-condition action under ChildBranches and "AddCondition", the pair the
      /// context menu item names.
      /// </summary>
      private static Dictionary<PropertyInfo, IDictionary<String, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<String, PropertyConfiguration>>()
                                                                                           {
                                                                                              {
                                                                                                 ChildBranches, new Dictionary<String, PropertyConfiguration>
                                                                                                                {
                                                                                                                   { AddConditionKey,   AddBranchKey }
                                                                                                                }
                                                                                              }
                                                                                           };
      public override IDictionary<PropertyInfo, IDictionary<String, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

      /// <summary>
      /// The activity starts with only a NoMatch branch. Condition branches are added later through
      /// the context menu action.
      /// </summary>
      public override Activity Create( DependencyObject target )
      {
         var act = new ToActivity()
         {
            MediaRecord = new VisualBasicValue<IMediaRecord>( "MediaRecord" )
         };
         var tA = act;

         // Set the display name of the component
         ActivityDefinitionHelper.SetDisplayName( target, tA );

         // Default VirtualBranch - NoMatch
         tA.NoMatchBranch = Definitions.Branches.BranchDefinition.NoMatchBranch( target, tA, WorkflowLocalizationHelper.Branches.NoMatch );

         return tA;
      }

      /// <summary>
      /// A single menu entry is returned, labelled with the localised add-condition text and keyed
      /// to the ChildBranches action registered above.
      /// </summary>
      public override List<IDynamicObject> GetActivityContextMenu( ModelItem target )
      {
         List<IDynamicObject> mi = new List<IDynamicObject>();

         // Add New Condition
         mi.Add( new ModelPropertyMenuItem( "ChildBranches", AddConditionKey ) { Header = WorkflowLocalizationHelper.Menu.AddToCondition } );

         return mi;
      }

      #endregion
   }
}
