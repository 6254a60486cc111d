#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities.Presentation.Model;
using System.Reflection;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Activities.Interfaces;
#endregion

namespace YourSiteExplorer.Workflow.Definitions.PropertyGrid
{
  /// <summary>
  /// Defines the property grid for the IReport interface.
  /// </summary>
  public class IReportDefinition : InterfaceDefinition<IReport>
  {   
    #region Property Grid Settings
    /// <summary>
    /// Reference to the 'ChildReportingEnabled' property
    /// </summary>
    private static PropertyInfo ChildReportingEnabled = typeof( IReport ).GetProperty( "ChildReportingEnabled" );

    /// <summary>
    /// the before update to set all children isreportable property
    /// </summary>
    private static Action< ModelItem, object > BeforeChildReportingEnabled = ( mi, newVal ) =>
      {
        // Null or a non-bool value counts as false, so clearing the tri-state box switches every
        // child off.
        bool newIsReportableValue = newVal as bool? ?? false;
        var editingContext = mi.GetEditingContext();
        var _modelService = editingContext.Services.GetService< System.Activities.Presentation.Services.ModelService >();

        // All child updates share one scope so they undo together.
        using ( ModelEditingScope scope = mi.BeginEdit() )
        {
          // get the list of the "original" children (*before* any changes are made).
          IEnumerable< IReportable > children = ( mi.GetCurrentValue() as IReport ).GetReportableChildren();
          
          // The model service searches the whole subtree, so matches are limited to the owner's
          // own reportable children, captured before the loop changes anything.
          foreach ( var reportable in _modelService.Find( mi, typeof( IReportable ) ).Where( result => children.Contains( result.GetCurrentValue() ) ) )
          {
            // Each write may fire that child's OnIsReportable hook, which resets this owner's
            // ChildReportingEnabled.
            reportable.Properties[ "IsReportable" ].SetValue( newIsReportableValue );
          }

          scope.Complete();
        }
      };
        
    /// <summary>
    /// Property Grid Settings for this definition.
    /// </summary>
    private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
    {
      { ChildReportingEnabled, new ObjectEditorSettings( ChildReportingEnabled, ( ActivityDefinitionHelper.EditorSource[ "TriSateCheckBox" ] as System.Windows.DataTemplate ), ( c ) => true, BeforeChildReportingEnabled, null ) }
    };

    /// <summary>
    /// Gets the settings for all the properties in this definition.
    /// </summary>
    public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
    {
      get
      {
        // The three-state checkbox allows the null mixed state that ReportableDefinition writes
        // back.
        return mPropertyGridSettings;
      }
    }
    #endregion //Property Grid Settings

    #region Property Config Settings
    /// <summary>
    /// Property Config Settings for this definition.
    /// </summary>
    private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>();

    /// <summary>
    /// Gets the Property Config Settings for the definition
    /// </summary>
    public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
    {
      get
      {
        // Empty: ChildReportingEnabled has no context menu or dialog configuration.
        return mPropertyConfigSettings;
      }
    }
    #endregion //Property Config Settings

    #region Constructors
    /// <summary>
    /// Creates a new instance of the definition.
    /// </summary>
    public IReportDefinition()
    {
    }
    #endregion //Constructors
  }
}
