/*
 * Describes how the schedule activity, which routes through a NoMatch branch plus user-added child
 * branches, is built and edited in the workflow designer. Create makes the activity with only its
 * NoMatch branch. Further branches come from the context menu: its item carries the
 * "ChildBranches" name and the "AddCondition" key, the same pair that indexes
 * mPropertyConfigSettings to reach AddBranchKey. AddBranchKey's action opens the condition editor
 * and, on confirmation, builds a branch through BranchScheduleDefinition.Generate, adds it to the
 * ChildBranches collection and sets its smart header. The TimezoneReason property gets a template
 * editor in the property grid.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Reflection;
using System.Activities;
using Microsoft.VisualBasic.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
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
using YourSiteExplorer.Dialogs.Ivr;
using Elderix.Routing.Workflow.Activities.Interfaces;

using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
   public sealed class ScheduleDefinition : ActivityDefinition<Activities.Inbound.DynamicBranch.ScheduleActivity>
   {
      #region Private

      /// <summary>
      /// These three fields must stay above AddBranchKey and the two dictionaries, because static
      /// initialisers run in textual order and later fields would otherwise capture null.
      /// </summary>
      private static String AddConditionKey = "AddCondition";
      private static PropertyInfo ChildBranches = typeof( Activities.Inbound.DynamicBranch.ScheduleActivity ).GetProperty( "ChildBranches" );
      private static PropertyInfo ReasonCode = typeof( Activities.Inbound.DynamicBranch.ScheduleActivity ).GetProperty( "TimezoneReason" );

      /// <summary>
      /// The action receives the collection property being edited. mp.Parent is the schedule
      /// activity's model item, and mp.Collection is the branch list the new branch goes into.
      /// </summary>
      private static PropertyConfiguration AddBranchKey = new PropertyConfiguration( ChildBranches,
                                                                                          AddConditionKey,
                                                                                          ( mp ) =>
                                                                                          {
                                                                                             Stack<IUniquelyIdentifiable> stack = new Stack<IUniquelyIdentifiable>();
                                                                                             // Both `as` casts give null, rather than throwing,
                                                                                             // when the parent is not a ScheduleActivity or its
                                                                                             // view is not an MiActivityDesigner. Those values
                                                                                             // are passed on to Generate as they are.
                                                                                             Activities.Inbound.DynamicBranch.ScheduleActivity schedAct = mp.Parent.GetCurrentValue() as Activities.Inbound.DynamicBranch.ScheduleActivity;
                                                                                             MiActivityDesigner schedDesign = mp.Parent.View as MiActivityDesigner;
                                                                                             // The dialog starts from a fresh schedule condition
                                                                                             // whose name is the default branch text from the
                                                                                             // resource file.
                                                                                             var condition = new Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule( Elderix.Routing.Workflow.Common.Properties.Resource.ScheduleBranch_DefaultText );

                                                                                             // AddValueGenerator lets the dialog build a branch
                                                                                             // from a condition with the same Generate call used
                                                                                             // after confirmation. AllowRename lets the user
                                                                                             // change the condition name that later becomes the
                                                                                             // branch header.
                                                                                             var editor = new YourSiteExplorer.Dialogs.Ivr.ConditionEditorDialog( mp.Parent.GetEditingContext() )
                                                                                             {
                                                                                                ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                                                                                                Target = mp,
                                                                                                Condition = condition,
                                                                                                AllowRename = true,
                                                                                                AddValueGenerator = ( cond ) => Definitions.Branches.BranchScheduleDefinition.Generate( schedDesign, schedAct, cond as Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule )
                                                                                             };
                                                                                             // ShowDialog returns a nullable bool. Only an
                                                                                             // explicit true adds a branch, so false or null (the
                                                                                             // dialog cancelled or closed) leaves the collection
                                                                                             // unchanged.
                                                                                             Boolean? dlg = editor.ShowDialog();

                                                                                             if( dlg.HasValue && dlg.Value == true )
                                                                                             {
                                                                                                // The branch is built from editor.Condition, not the
                                                                                                // seeded condition, so it reflects whatever
                                                                                                // condition the dialog holds when it closes.
                                                                                                var branchSched = Definitions.Branches.BranchScheduleDefinition.Generate( schedDesign, schedAct, editor.Condition as Activities.Inbound.DynamicBranch.Conditions.ConditionSchedule );

                                                                                                // IsChecked is a nullable bool, and reading .Value
                                                                                                // requires the checkbox to hold a definite checked
                                                                                                // or unchecked state.
                                                                                                branchSched.IsReportable = editor.IsReportable.IsChecked.Value;

                                                                                                // The branch must be added before the lookup below,
                                                                                                // which searches the collection for the model item
                                                                                                // wrapping this exact branch object by reference.
                                                                                                mp.Collection.Add( branchSched );

                                                                                                // Set the proper smart header
                                                                                                var newMi = mp.Collection.FirstOrDefault( mi => mi.GetCurrentValue() == branchSched );
                                                                                                // FirstOrDefault yields null when no model item
                                                                                                // wraps the new branch. The condition name is passed
                                                                                                // as both the header title and the second text
                                                                                                // argument, with an empty third argument.
                                                                                                ActivityDefinitionHelper.SetSmartHeaderValue( editor.Condition.ConditionName, editor.Condition.ConditionName, String.Empty, newMi );
                                                                                             }
                                                                                          } );

      #endregion

      #region Overrides

      /// <summary>
      /// The TimezoneReason property is edited with the "TimezoneCodes" template; as above, a
      /// resource that is not a DataTemplate becomes null.
      /// </summary>
      private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
                                                                                    {
                                                                                       { ReasonCode, new ObjectEditorSettings( ReasonCode, ActivityDefinitionHelper.EditorSource[ "TimezoneCodes" ] as DataTemplate ) },
                                                                                    };
      public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

      /// <summary>
      /// Maps the ChildBranches property and the "AddCondition" key to the add-branch action; the
      /// menu item built below names the same pair.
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
      /// Only the NoMatch branch is created here; schedule branches are added later through the
      /// context menu action.
      /// </summary>
      public override Activity Create( DependencyObject target )
      {
         // Create the activities that comprise the "scheduler"
         var act = new Activities.Inbound.DynamicBranch.ScheduleActivity()
         {
            MediaRecord = new VisualBasicValue<IMediaRecord>( "MediaRecord" )
         };
         var sA = act;

         // Set the display name of the component
         ActivityDefinitionHelper.SetDisplayName( target, sA );

         // Default VirtualBranch - NoMatch
         sA.NoMatchBranch = Definitions.Branches.BranchDefinition.NoMatchBranch( target, sA, WorkflowLocalizationHelper.Branches.NoMatch );

         return sA;
      }

      /// <summary>
      /// Returns true for every platform and license combination.
      /// </summary>
      public override Boolean ShowInToolbox( EditingContext context )
      {
         // Pull out the current platform information
         PlatformType platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
         WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;

         // Pull out the current LicenseInformation
         LicenseInformation licInfo = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
         // Generate our license type
         IvrLicenseType iType = ActivityDefinitionHelper.GetLicenseType( licInfo );

         return true;
      }

      /// <summary>
      /// The single menu item names the "ChildBranches" property and AddConditionKey, which must
      /// match the keys registered in mPropertyConfigSettings.
      /// </summary>
      public override List<IDynamicObject> GetActivityContextMenu( ModelItem target )
      {
         List<IDynamicObject> mi = new List<IDynamicObject>();

         // Add New Condition
         mi.Add( new ModelPropertyMenuItem( "ChildBranches", AddConditionKey ) { Header = WorkflowLocalizationHelper.Menu.AddScheduleCondition } );

         return mi;
      }

      #endregion
   }
}
