#region using

using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.Properties;
#endregion

namespace YourSiteExplorer.Workflow.Definitions.Branches
{
    using Resources = YourSiteExplorer.Properties.Resources;
  /// <summary>
  /// Description of BranchVariableCompareDefinition.
  /// </summary>
  public sealed class BranchVariableCompareDefinition : ActivityDefinition<BranchVariableCompare>
  {
    /// <summary>
    /// Property Config
    /// </summary>
    private static string EditCondition = "EditCondition";

    /// <summary>
    /// Reference to Condition property
    /// </summary>
    private static PropertyInfo Condition = typeof( BranchVariableCompare ).GetProperty( "Condition" );

    /// <summary>
    /// Property Grid Settings for this definition.
    /// </summary>
    private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
    {
      { Condition, new ObjectEditorSettings( Condition, ( ActivityDefinitionHelper.EditorSource[ "ConditionEntity" ] as DataTemplate ) ) }
    };

    /// <summary>
    /// Property Config Settings for this definition.
    /// </summary>
    private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
    {
      { 
        Condition,
          new Dictionary<string, PropertyConfiguration>()
          {
            { 
              PropertyConfiguration.DefaultConfigKey,
              new PropertyConfiguration( typeof( BranchVariableCompare ).GetProperty( "Condition" ),
                EditCondition, 
                ( mp )=> 
                {
                  // The edit callback receives the Condition property; its parent is the branch
                  // model item, whose current value must be a BranchVariableCompare or the
                  // callback does nothing.
                  object currentValue = mp.Parent.GetCurrentValue();
                  if ( currentValue is BranchVariableCompare )
                  {
                    BranchVariableCompare branch = (BranchVariableCompare)currentValue;
                    if ( branch.Condition is ConditionVariableCompare )
                    {
                      // The dialog edits a clone so that cancelling leaves the branch's stored
                      // condition untouched.
                      ConditionVariableCompare clone = ( (ConditionVariableCompare)branch.Condition ).Clone() as ConditionVariableCompare;
                      clone.ConditionName = ActivityDefinitionHelper.GetDisplayName(mp.Parent);

                      // The smart header title is captured before editing so SetSmartHeaderValue
                      // can compare old and new titles afterwards.
                      string oldSmartHeaderValue = clone.GetSmartHeaderTitle( null );
                      // Three levels up from the property: branch, then the branches collection,
                      // then the activity that owns the branches, whose type selects the dialog
                      // variant.
                      var parent = mp.Parent.Parent.Parent;

                      #region Special Case (LastMenuCollect, To, From)
                      // From and Ask owners compare against a fixed system call variable, so the
                      // dialog is opened bound to that variable.
                      CallVariable cv  = null;
                      if ( parent.ItemType == typeof( FromActivity ) )
                      {
                        // The mapping indexer is expected to contain this key; a missing key
                        // throws rather than falling back.
                        cv = Entity<CallVariable>.GetByID( SystemVariableConstants.CallVariableMapping[ "<<From>>" ] );
                      }
                      else if ( parent.ItemType == typeof( AskActivity ) )
                      {
                        cv = Entity<CallVariable>.GetByID( SystemVariableConstants.CallVariableMapping[ "<<LastDataCollected>>" ] );
                      }
                      #endregion //Special Case (LastMenuCollect, To, From)

                      ConditionEditorDialog d = null;
                      if ( cv != null )
                      {
                        d = new ConditionEditorDialog(mp.Parent.GetEditingContext(), cv )
                        {
                          Title = parent.Properties[ "DisplayName" ].ComputedValue as string,
                          ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                          Target = mp,
                          Condition = clone,
                          AllowRename = true
                        };
                      }

                      // VariableCompare and To owners open the unbound dialog; this check runs
                      // after the special case, so if a type matched both, this dialog would
                      // replace the earlier one.
                      if ( parent.ItemType == typeof( VariableCompareActivity ) || 
                        parent.ItemType == typeof( ToActivity ) )
                      {
                        d = new ConditionEditorDialog( mp.Parent.GetEditingContext() )
                        {
                          Title = string.Format( "{0} - {1}", parent.Properties[ "DisplayName" ].ComputedValue as string, mp.Parent.Properties["DisplayName"].ComputedValue as string ),
                          ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                          Target = mp,
                          Condition = clone,
                          AllowRename = true
                        };
                      }

                      #region Show The Editor

                      // if someone was able to figure out the parent in either case above, then show the editor
                      if ( d != null )
                      {
                        // ShowDialog returns a nullable bool; only an explicit true applies
                        // changes, so closing the window counts as cancel.
                        if ( d.ShowDialog() == true )
                        {
                          // The result is cloned again before storing so the model does not share
                          // an instance with the dialog.
                          ConditionVariableCompare cvc = ( d.Condition as ConditionVariableCompare ).Clone() as ConditionVariableCompare;
                          mp.SetValue( cvc );

                          // Reportability is written after the condition; IsChecked.Value throws
                          // if the checkbox is left in its indeterminate state.
                          mp.Parent.Properties[ "IsReportable" ].SetValue( d.IsReportable.IsChecked.Value );                                             

                          ActivityDefinitionHelper.SetSmartHeaderValue(
                            cvc.GetSmartHeaderTitle( null ), // new SH
                            cvc.ConditionName,// new DisplayName
                            oldSmartHeaderValue,  // old SH
                            mp.Parent );
                        }
                      }
                      else
                      {
                        // Owners of any other type reach here and the edit is silently skipped
                        // apart from this warning.
                        jaltaRen.Framework.Common.Logging.Logger.Log( jaltaRen.Framework.Common.Logging.Level.Warning, "BranchVariableCompareDefinition - no matching activity type found to launch dialog" );
                      }

                      #endregion //Show The Editor
                    }
                    else
                    {
                      // This branch runs when Condition is not a ConditionVariableCompare: a branch
                      // without a condition is edited from a new one, and any other condition type
                      // is skipped with a warning.
                      if ( branch.Condition != null )
                      {
                        jaltaRen.Framework.Common.Logging.Logger.Log( jaltaRen.Framework.Common.Logging.Level.Warning, "BranchVariableCompareDefinition - condition is not a variable compare condition" );
                        return;
                      }
                      ConditionVariableCompare clone = new ConditionVariableCompare();
                      clone.ConditionName = ActivityDefinitionHelper.GetDisplayName(mp.Parent);

                      // Without a recognised owner, the dialog is bound to the last menu collected
                      // digits variable.
                      CallVariable m = Entity<CallVariable>.GetByID( SystemVariableConstants.CallVariableMapping[ "<<LastMenuCollectedDigits>>" ] );
                      ConditionEditorDialog d = new ConditionEditorDialog( mp.Parent.GetEditingContext(), m )
                      {
                        ActiveTheme = mp.Parent.GetEditingContext().Items.GetValue<WorkflowTheme>(),
                        Target = mp,
                        Condition = clone,
                        AllowRename = true
                      };
                      if ( d.ShowDialog() == true )
                      {
                        ConditionVariableCompare newValue = ( d.Condition as ConditionVariableCompare ).Clone() as ConditionVariableCompare;
                        // clone.ConditionName was set to the display name before the dialog
                        // opened, so this holds the pre-edit name.
                        string oldDisplayName = clone.ConditionName;
                        mp.SetValue( newValue );
                        mp.Parent.Properties[ "IsReportable" ].SetValue( d.IsReportable.IsChecked.Value );

                        ActivityDefinitionHelper.SetSmartHeaderValue(
                          newValue.GetSmartHeaderTitle( null ),
                          clone.ConditionName,
                          oldDisplayName, 
                          mp.Parent );
                      }
                    }
                  }
                }
              )
            }
          }
      }
    };

    /// <summary>
    /// Move a branch to the right
    /// </summary>
    /// <param name="branch">The branch item</param>
    private static void MoveBranchRight( ModelItem branch )
    {
      // Branches are assumed to sit directly in a ModelItemCollection; any other parent gives null
      // and the next line throws.
      ModelItemCollection parent = branch.Parent as ModelItemCollection;
      // The edit scope groups the move into one undoable change.
      using ( var scope = parent.BeginEdit() )
      {
        int branchIndex = parent.IndexOf( branch );
        // Callers must check CanMoveBranchRight first; at the last index the target is out of
        // range.
        parent.Move( branchIndex, branchIndex + 1 );
        
        scope.Complete();
      }
    }

    /// <summary>
    /// Whether a branch can move to the right
    /// </summary>
    /// <param name="branch">The branch item</param>
    private static bool CanMoveBranchRight( ModelItem branch )
    {
      ModelItemCollection parent = branch.Parent as ModelItemCollection;
      // True except for the last item, e.g. in a collection of 3, index 2 cannot move right.
      return ( parent.IndexOf( branch ) != parent.Count - 1 );
    }

    /// <summary>
    /// Move a branch to the left
    /// </summary>
    /// <param name="branch">The branch item</param>
    private static void MoveBranchLeft( ModelItem branch )
    {
      ModelItemCollection parent = branch.Parent as ModelItemCollection;
      using ( var scope = parent.BeginEdit() )
      {
        int branchIndex = parent.IndexOf( branch );
        // Callers must check CanMoveBranchLeft first; at index 0 the target would be -1.
        parent.Move( branchIndex, branchIndex - 1 );

        scope.Complete();
      }
    }

    /// <summary>
    /// Whether a branch can move to the left
    /// </summary>
    /// <param name="branch">The branch item</param>
    private static bool CanMoveBranchLeft( ModelItem branch )
    {
      ModelItemCollection parent = branch.Parent as ModelItemCollection;
      // Only the first branch is blocked from moving left.
      return ( parent.IndexOf( branch ) != 0 );
    }

    /// <summary>
    /// Gets the Activity Definitions Settings
    /// </summary>
    public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
    {
      get
      {
        return mPropertyGridSettings;
      }
    }

    /// <summary>
    /// Gets the collection of config settings for this activity definition
    /// </summary>
    public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
    {
      get
      {
        return mPropertyConfigSettings;
      }
    }
    
    #region Constructors
    #endregion //Constructors
    
    #region Methods
    
    /// <summary>
    /// Should the activity show in the toolbox
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public override bool ShowInToolbox( EditingContext context )
    {
      // Branches are created by their owning activity, never dragged from the toolbox.
      return false;
    }

    /// <summary>
    /// Creates a new, empty branch activity.
    /// </summary>
    /// <param name="target">The designer the activity is created for.</param>
    /// <returns>A new BranchVariableCompare.</returns>
    public override Activity Create( DependencyObject target )
    {
      BranchVariableCompare activity = new BranchVariableCompare();
      return activity;
    }

    /// <summary>
    /// Returns a list of menu items that should appear on the context menu.
    /// </summary>
    /// <param name="target">The item the menu will appear for.</param>
    /// <returns>A list of menu definitions.</returns>
    public override List<IDynamicObject> GetActivityContextMenu( ModelItem target )
    {
      // Menu order is Edit, then Move Right, then Move Left; Edit uses the default key of the
      // Condition configuration set up above.
      List<IDynamicObject> menu = new List<IDynamicObject>();

      // Edit Condition
      menu.Add( new ModelPropertyMenuItem( "Condition", PropertyConfiguration.DefaultConfigKey )
      {
        Header = Resources.Edit
      } );

      // Move Branch Right (ParentChildActivity)
      menu.Add( new ModelItemMenuItem( MoveBranchRight, CanMoveBranchRight )
      {
        Header = WorkflowLocalizationHelper.Branches.MoveBranchRight
      } );

      // Move Branch Left (ParentChildActivity)
      menu.Add( new ModelItemMenuItem( MoveBranchLeft, CanMoveBranchLeft )
      {
        Header = WorkflowLocalizationHelper.Branches.MoveBranchLeft
      } );

      return menu;
    }

    #endregion //Methods

    #region Static Methods

    /// <summary>
    /// Generate an activity that can be inserted into the designer.
    /// </summary>
    /// <typeparam name="T">A Workflow Activity</typeparam>
    /// <param name="target">The IVR Configuration editor.</param>
    /// <param name="parent">The ParentChildActivity Plugin</param>
    /// <param name="condition">The condition to handle.</param>
    /// <returns>A ParentChildActivity.BranchVariableComparer</returns>
    public static BranchVariableCompare Generate<T>( DependencyObject target, T parent, ConditionVariableCompare condition ) where T : Activity, IUniquelyIdentifiable
    {
      // Creation goes through Create so any setup added there also applies to generated branches.
      BranchVariableCompare activity = new BranchVariableCompareDefinition().Create( target ) as BranchVariableCompare;
     
      // The condition is assigned before the display name is set, since the name is derived from
      // the condition.
      activity.Condition = condition;      

      // Set the display name (based off the condition).
      ActivityDefinitionHelper.SetDisplayName( target, activity );

      return activity;
    }

    #endregion //Static Methods

  }
}
