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
  /// Defines the property grid for the IAuditable interface.
  /// </summary>
  public class AuditableDefinition : InterfaceDefinition<IAuditable>
  {
    #region Property Grid Settings
    /// <summary>
    /// Reference to the 'CreatedBy' property
    /// </summary>
    private static PropertyInfo CreatedBy = typeof( IAuditable ).GetProperty( "CreatedBy" );
    
    /// <summary>
    /// Reference to the 'CreatedOn' property
    /// </summary>
    private static PropertyInfo CreatedOn = typeof( IAuditable ).GetProperty( "CreatedOn" );
    
    /// <summary>
    /// Reference to the 'LastModifiedBy' property
    /// </summary>
    private static PropertyInfo LastModifiedBy = typeof( IAuditable ).GetProperty( "LastModifiedBy" );
    
    /// <summary>
    /// Reference to the 'LastModifiedOn' property
    /// </summary>
    private static PropertyInfo LastModifiedOn = typeof( IAuditable ).GetProperty( "LastModifiedOn" );
    
    /// <summary>
    /// Property Grid Settings for this definition.
    /// </summary>
    private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
    {
      { CreatedBy, new ObjectEditorSettings( CreatedBy, ( ActivityDefinitionHelper.EditorSource[ "StringLabel" ] as System.Windows.DataTemplate ) ) }, 
      { CreatedOn, new ObjectEditorSettings( CreatedOn, ( ActivityDefinitionHelper.EditorSource[ "StringLabel" ] as System.Windows.DataTemplate ) ) }, 
      { LastModifiedBy, new ObjectEditorSettings( LastModifiedBy, ( ActivityDefinitionHelper.EditorSource[ "StringLabel" ] as System.Windows.DataTemplate ) ) }, 
      { LastModifiedOn, new ObjectEditorSettings( LastModifiedOn, ( ActivityDefinitionHelper.EditorSource[ "StringLabel" ] as System.Windows.DataTemplate ) ) }
    };

    /// <summary>
    /// Gets the settings for all the properties in this definition.
    /// </summary>
    public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
    {
      get
      {
        // All four audit fields use the read-only StringLabel template, so they are shown but not
        // editable in the grid.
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
        // Empty: audit fields have no context menu or dialog configuration.
        return mPropertyConfigSettings;
      }
    }
    #endregion //Property Config Settings

    #region Constructors
    /// <summary>
    /// Creates a new instance of the definition.
    /// </summary>
    public AuditableDefinition()
    {
    }
    #endregion //Constructors
  }
}
