/*
 * Describes the settings held for an interface type: property grid settings and per-name property
 * configuration keyed by reflected PropertyInfo, activity configuration keyed by string, and the
 * Type itself. It has the same three dictionaries as IActivityDefinition but no toolbox, menu or
 * template members.
 */
using System.Collections.Generic;
using System.Reflection;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;


namespace Elderix.Routing.Workflow.Presentation.Designer.Interfaces
{
    #region IInterfaceDefinition
    public interface IInterfaceDefinition
    {
        IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings { get; }
        IDictionary<string, ActivityConfiguration> ActivityConfigSettings { get; }
        IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings { get; }
        System.Type InterfaceType { get; }
    }
    #endregion
}
