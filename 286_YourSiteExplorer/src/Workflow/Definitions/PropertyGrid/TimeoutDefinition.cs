#region using
using System.Collections.Generic;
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
  /// Defines the property grid for the ITimeout interface.
  /// </summary>
  public class TimeoutDefinition : InterfaceDefinition<ITimeout>
  {
    #region Property Grid Settings
    /// <summary>
    /// Reference to the 'Timeout' property
    /// </summary>
    private static PropertyInfo Timeout = typeof( ITimeout ).GetProperty( "Timeout" );
    
    /// <summary>
    /// Property Grid Settings for this definition.
    /// </summary>
    private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
    {
      { Timeout, new ObjectEditorSettings( Timeout, ( ActivityDefinitionHelper.EditorSource[ "TimeSpanEditor_HHMMSS" ] as System.Windows.DataTemplate ) ) }
    };

    /// <summary>
    /// Gets the settings for all the properties in this definition.
    /// </summary>
    public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
    {
      get
      {
        // The timeout is edited as hours, minutes and seconds.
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
        // Empty: Timeout has no context menu or dialog configuration.
        return mPropertyConfigSettings;
      }
    }
    #endregion //Property Config Settings

    #region Constructors
    /// <summary>
    /// Creates a new instance of the definition.
    /// </summary>
    public TimeoutDefinition()
    {
    }
    #endregion //Constructors
  }
}
