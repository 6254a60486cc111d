/*
 * Describes a workflow activity type T to the designer. ShowInToolbox reads the
 * DefinitionAttribute on the runtime subclass to decide whether the activity appears in the
 * toolbox. The indexer finds public properties of T by name through reflection. The settings,
 * context-menu and Create members give empty or throwing defaults that concrete definitions
 * override. No state is kept between calls, and each default getter builds a fresh collection.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Utils;

namespace Elderix.Routing.Workflow.Presentation.Designer.Interfaces
{
    /// <summary>
    /// This attribute sits on the abstract base only, and ShowInToolbox reads attributes with
    /// inherit set to false, so it never makes a subclass visible; each concrete definition needs
    /// its own.
    /// </summary>
    [Definition(typeof(Activity), typeof(System.Activities.Presentation.ActivityDesigner), EnterpriseVWMLicense.All, new WorkflowType[0], new PlatformType[0], WorkflowToolboxVisibility.Licensed,
                "Name_[T]", "Desc_[T]", "Icon_[T]")]
    public abstract class ActivityDefinition<T> : IActivityDefinition<T>
        where T : Activity
    {
        /// <summary>
        /// The toolbox group that a ToolboxHint names: the one group the toolbox shows.
        /// </summary>
        protected const string ToolboxCategory = "All";

        #region IActivityDefinition Methods

        /// <summary>
        /// Checks to see if the activity will be shown in the Toolbox: unless a definition says
        /// otherwise, when its Definition attribute shows it in the toolbox, and it is licensed and
        /// supported for the context.
        /// </summary>
        /// <param name="context">Editing Context for the current progject.</param>
        /// <returns>True to show in toolbox; otherwise, False.</returns>
        public virtual bool ShowInToolbox(EditingContext context)
        {
            // GetType() is the concrete subclass, not this base, and FirstOrDefault yields null
            // when that subclass carries no DefinitionAttribute.
            var definition = GetType().GetCustomAttributes(typeof(DefinitionAttribute), false).OfType<DefinitionAttribute>().FirstOrDefault();
            // A missing attribute or a visibility of None gives false before the licence and
            // support checks run, so those checks only ever see a found attribute.
            return definition != null && definition.ToolboxVisibility != WorkflowToolboxVisibility.None
                && definition.IsLicensed(context) && definition.IsSupported(context);
        }
        #endregion

        #region IActivityDefinition<T> Properties

        public PropertyInfo this[string propertyName]
        {
            // Case-sensitive lookup of a public property on T; an unknown name gives null.
            get { return ActivityType.GetProperty(propertyName); }
        }

        public Type ActivityType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Each of these settings getters builds a new empty dictionary on every read, so entries a
        /// caller adds are lost; subclasses override them to supply settings.
        /// </summary>
        public virtual IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return new Dictionary<PropertyInfo, ObjectEditorSettings>(); }
        }

        public virtual IDictionary<string, ActivityConfiguration> ActivityConfigSettings
        {
            get { return new Dictionary<string, ActivityConfiguration>(); }
        }

        public virtual IDictionary<PropertyInfo, IDictionary<string,PropertyConfiguration>> PropertyConfigSettings
        {
            get { return new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>(); }
        }
        #endregion

        #region IDynamicContextMenuSource

        public virtual List<IDynamicObject> GetWorkflowContextMenu(EditingContext context)
        {
            // Each menu source returns a new empty list, which means no extra menu items unless a
            // subclass overrides it.
            return new List<IDynamicObject>();
        }

        public virtual List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        { 
            return new List<IDynamicObject>();
        }

        public virtual List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            return new List<IDynamicObject>();
        }

        #endregion

        #region IActivityTemplateFactory Methods

        public virtual Activity Create(DependencyObject target)
        {
            // Calling Create on a definition that does not override it throws.
            throw new NotImplementedException(); 
        }

        #endregion
    }
}
