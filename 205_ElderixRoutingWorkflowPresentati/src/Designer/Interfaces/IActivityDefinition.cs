/*
 * Describes one activity type for the designer: it acts as a context-menu source and an
 * IActivityTemplateFactory, names the activity Type, and decides toolbox visibility from an
 * EditingContext. Settings come in three dictionaries: property grid settings keyed by reflected
 * PropertyInfo, activity configuration keyed by string, and property configuration keyed first by
 * PropertyInfo, then by string.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using System.Reflection;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Attributes;

namespace Elderix.Routing.Workflow.Presentation.Designer.Interfaces
{
    #region IActivityDefinition
    /// <summary>
    /// The attribute receives the base Activity and ActivityDesigner types,
    /// EnterpriseVWMLicense.Any, empty workflow and platform arrays, the Licensed toolbox flag and
    /// bracketed name, description and icon keys.
    /// </summary>
    [Definition(typeof(Activity), typeof(ActivityDesigner), new object[]{EnterpriseVWMLicense.Any}, new WorkflowType[]{}, new PlatformType[]{}, WorkflowToolboxVisibility.Licensed, "Name_[Activity]", "Desc_[Activity]", "Icon_[Activity]")]
    public interface IActivityDefinition : IDynamicContextMenuSource, IActivityTemplateFactory
    {
        IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings { get; }
        IDictionary<string, ActivityConfiguration> ActivityConfigSettings { get; }
        IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings { get; }
        System.Type ActivityType { get; }
        bool ShowInToolbox(EditingContext context);
    }

    /// <summary>
    /// The definition of one activity type; the activity's properties are found by name.
    /// </summary>
    public interface IActivityDefinition<T> : IActivityDefinition
        where T : Activity
    {
        PropertyInfo this[string propertyName] { get; }
    }
    #endregion
}
