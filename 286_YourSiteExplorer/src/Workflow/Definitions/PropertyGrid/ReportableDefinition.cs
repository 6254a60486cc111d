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
  /// Defines the property grid for the IReportable interface.
  /// </summary>
  public class ReportableDefinition : InterfaceDefinition<IReportable>
  {
    #region Property Grid Settings
    /// <summary>
    /// Reference to the 'IsReportable' property
    /// </summary>
    private static PropertyInfo IsReportable = typeof( IReportable ).GetProperty( "IsReportable" );
    
    /// <summary>
    /// on update hook to propogate property change to all children
    /// </summary>
    private static Action< ModelItem > OnIsReportable = ( mi ) =>
      {
        // Two levels up from the property: the reportable activity, then its container, which is
        // the candidate IReport owner.
        var parent = mi.Parent.Parent;

        // if the parent is an IReport type, then reset its childreportingenabled property (which will trigger it to propogate)
        if ( parent.ItemType.GetInterfaces().Contains( typeof( IReport ) ) )
        {
          // A single edit scope keeps the reset as one undoable change.
          using ( ModelEditingScope scope = parent.BeginEdit() )
          {
            // Writing null resets the owner to its mixed state; per the comment above, this write
            // is what triggers the owner's propagation.
            parent.Properties[ "ChildReportingEnabled" ].SetValue( null ); // null is the default        
            scope.Complete();
          }
        }
      };
        
    /// <summary>
    /// Property Grid Settings for this definition.
    /// </summary>
    private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
    {
      { IsReportable, new ObjectEditorSettings( IsReportable, ( ActivityDefinitionHelper.EditorSource[ "BoolCheckBox" ] as System.Windows.DataTemplate ), ( c ) => true, null, OnIsReportable ) }
    };

    /// <summary>
    /// Gets the settings for all the properties in this definition.
    /// </summary>
    public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
    {
      get
      {
        // The checkbox is always shown; OnIsReportable is passed as the update hook so each change
        // notifies the owner.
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
        // Empty: IsReportable has no context menu or dialog configuration.
        return mPropertyConfigSettings;
      }
    }
    #endregion //Property Config Settings

    #region Constructors
    /// <summary>
    /// Creates a new instance of the definition.
    /// </summary>
    public ReportableDefinition()
    {
    }
    #endregion //Constructors
  }
}
