/*
 * Describes a type T to the designer's property grid without the toolbox, context-menu or Create
 * members of ActivityDefinition. The indexer finds T's public properties by name, and the three
 * settings getters return empty defaults for subclasses to override.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Utils;

namespace Elderix.Routing.Workflow.Presentation.Designer.Interfaces
{
    /// <summary>
    /// T has no constraint, so it may be an interface, class or struct; InterfaceType is simply
    /// typeof(T).
    /// </summary>
    public abstract class InterfaceDefinition<T> : IInterfaceDefinition
    {
        #region IInterfaceDefinition<T> Properties

        public PropertyInfo this[string propertyName]
        {
            // On an interface type GetProperty sees only properties declared on that interface,
            // not those of the interfaces it extends.
            get { return InterfaceType.GetProperty(propertyName); }
        }

        public Type InterfaceType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Each read builds a new empty dictionary, so additions made by a caller are not kept.
        /// </summary>
        public virtual IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return new Dictionary<PropertyInfo, ObjectEditorSettings>(); }
        }

        public virtual IDictionary<string, ActivityConfiguration> ActivityConfigSettings
        {
            get { return new Dictionary<string, ActivityConfiguration>(); }
        }

        public virtual IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>(); }
        }
        #endregion
    }
}
