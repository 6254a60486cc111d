using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Linq;
using System.Windows.Input;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using System.Reflection;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    /// <summary>
    /// A service to request pre-defined configuration dialogues for WF Activity configuration.
    /// </summary>
    public class ActivityConfigurationProvider
    {
        public ActivityConfigurationProvider()
        {
        }

        /// <summary>
        /// Request a pre-defined configuration dialogue for a WF model property.
        /// </summary>
        /// <remarks>The appropriate dialogue will be found by building a new PropertyKey from the passed in targetProperty of the passed in key.</remarks>
        /// <param name="targetProperty">The ModelProperty to find a configuration for</param>
        /// <param name="key">The special key to find the configuration</param>
        public void RequestConfiguration(ModelProperty targetProperty, string key)
        {
            // The CLR property is looked up by the model property's name on the parent's type; pi
            // is null when there is no matching public property.
            PropertyInfo pi = targetProperty.Parent.ItemType.GetProperty(targetProperty.Name);
            // WorkflowDesignerDefinition is assumed to be present in the parent's editing context.
            // When no configuration is registered for the property and key, nothing happens.
            PropertyConfiguration pConfig = targetProperty.Parent.GetEditingContext().Items.GetValue<WorkflowDesignerDefinition>().GetPropertyConfigurationDefinition(targetProperty.Parent.GetEditingContext(), pi, key);
            if (pConfig != null)
            {
                pConfig.Configuration(targetProperty);
            }
        }
        /// <summary>
        /// Request the default pre-defined configuration dialogue for a WF model property.
        /// </summary>
        /// <param name="targetProperty">The ModelProperty to find a configuration for</param>
        public void RequestConfiguration(ModelProperty targetProperty)
        {
            // Uses the key that BuildDefaultConfiguration registers, so default configurations are
            // found under it.
            RequestConfiguration(targetProperty, PropertyConfiguration.DefaultConfigKey);
        }
        /// <summary>
        /// Request a pre-defined configuration dialogue for a WF model activity.
        /// </summary>
        /// <remarks>The appropriate dialogue will be found by building a new ActivityKey from the passed in target's ItemType and the passed in key.</remarks>
        /// <param name="target">The ModelItem for which a configuration is wanted. The ItemType of which is used to derive the ActivityKey.</param>
        /// <param name="key">The special key to find the configuration</param>
        public void RequestConfiguration(ModelItem target, string key)
        {
            // WorkflowDesignerDefinition is assumed to be present in the target's context. The
            // lookup goes by the item's ItemType and the key, and a missing entry is ignored.
            ActivityConfiguration config = target.GetEditingContext().Items.GetValue<WorkflowDesignerDefinition>().GetActivityConfigurationDefinition(target.GetEditingContext(), target.ItemType, key);
            if (config != null)
            {
                config.Configuration(target);
            }
        }

        /// <summary>
        /// Request a pre-defined configuration dialogue for a WF model activity.
        /// </summary>
        /// <remarks>The appropriate dialogue will be found by building a new ActivityKey from the passed in target's ItemType and the default key.</remarks>
        /// <param name="target">The ModelItem for which a configuration is wanted. The ItemType of which is used to derive the ActivityKey.</param>
        public void RequestConfiguration(ModelItem target)
        {
            RequestConfiguration(target, ActivityConfiguration.DefaultConfigKey);
        }
    }

    /// <summary>
    /// Holds a reference to a method capable of setting up a pre-defined configuration for a WF ModelItem.
    /// </summary>
    public class PropertyConfiguration
    {
        public PropertyInfo Property { get; private set; }
        public string Key { get; private set; }
        public Action<ModelProperty> Configuration { get; private set; }

        public PropertyConfiguration(PropertyInfo property, string configurationKey, Action<ModelProperty> configuration)
        {
            Property = property;
            Key = configurationKey;
            Configuration = configuration;
        }

        /// <summary>
        /// A static field rather than a constant, so a change here also changes which key the
        /// default lookups in ActivityConfigurationProvider use.
        /// </summary>
        public static string DefaultConfigKey = string.Empty;
        public static PropertyConfiguration BuildDefaultConfiguration(PropertyInfo property, Action<ModelProperty> configuration)
        {
            return new PropertyConfiguration(property, DefaultConfigKey, configuration);
        }
    }


    /// <summary>
    /// Holds a reference to a method capable of setting up a pre-defined configuration for a WF ModelItem.
    /// </summary>
    public class ActivityConfiguration
    {
        public Type Activity { get; private set; }
        public string Key { get; private set; }
        public Action<ModelItem> Configuration { get; private set; }

        public ActivityConfiguration(Type activity, string configurationKey, Action<ModelItem> configuration)
        {
            Activity = activity;
            Key = configurationKey;
            Configuration = configuration;
        }

        /// <summary>
        /// The same kind of mutable static field, shared by every activity default lookup.
        /// </summary>
        public static string DefaultConfigKey = string.Empty;
        public static ActivityConfiguration BuildDefaultConfiguration(Type activity, Action<ModelItem> configuration)
        {
            return new ActivityConfiguration(activity, DefaultConfigKey, configuration);
        }
    }
}
