#region Imports

using System.Activities.Presentation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using System.Activities.ExpressionParser;

#endregion

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    /// <summary>
    /// A Context Item holding the Activity and Interface definitions known to the Workflow Designer
    /// </summary>
    public class WorkflowDesignerDefinition : ContextItem, IDisposable
    {
        #region Properties
        /// <summary>
        /// Gets the source of walkable assemblies for definitions
        /// </summary>
        public IEnumerable<Assembly> Assemblies { get; private set; }

        /// <summary>
        /// Gets the source of Activity Annotation decorators, as derived from the given assemblies
        /// </summary>
        public IEnumerable<Type> ActivityDefinitionSource { get; private set; }

        /// <summary>
        /// Gets the source of Interface Annotation decorators, as derived from the given assemblies
        /// </summary>
        public IEnumerable<Type> InterfaceDefinitionSource { get; private set; }

        /// <summary>
        /// Gets Known Activity Decorators, keyed by the Type it decorates
        /// </summary>
        public IDictionary<Type, IActivityDefinition> ActivityDefinitions { get; private set; }

        /// <summary>
        /// Gets Known Interface Decorators, keyed by the Type it decorates
        /// </summary>
        public IDictionary<Type, IInterfaceDefinition> InterfaceDefinitions { get; private set; }


        #endregion

        #region Constructors

        //Parameterless Constructor
        public WorkflowDesignerDefinition()
            : this(new List<Assembly>())
        {
        }

        public WorkflowDesignerDefinition(List<Assembly> sources)
        {
            Assemblies = sources;

            // Only public, top-level, concrete, closed types implementing IActivityDefinition
            // qualify, since each must be created through a parameterless constructor below.
            ActivityDefinitionSource = (from type in Assemblies.SelectMany(asm => asm.GetExportedTypes(),
                                                                                (asm, type) => new { asm, type })
                                        where type.type.IsPublic && !type.type.IsNested && !type.type.IsAbstract
                                        && !type.type.ContainsGenericParameters && typeof(IActivityDefinition).IsAssignableFrom(type.type)
                                        select type.type);

            // The same filter is applied for IInterfaceDefinition types.
            InterfaceDefinitionSource = (from type in Assemblies.SelectMany(asm => asm.GetExportedTypes(),
                                                                                 (asm, type) => new { asm, type })
                                         where type.type.IsPublic && !type.type.IsNested && !type.type.IsAbstract
                                         && !type.type.ContainsGenericParameters && typeof(IInterfaceDefinition).IsAssignableFrom(type.type)
                                         select type.type);

            List<IActivityDefinition> activityDefinitions = new List<IActivityDefinition>();
            List<IInterfaceDefinition> interfaceDefinitions = new List<IInterfaceDefinition>();

            // This query is deferred, so the assemblies are enumerated again here and any later
            // read of the source property repeats the reflection.
            foreach (Type type in ActivityDefinitionSource)
            {
                // A definition whose constructor throws is skipped and simply is not known to the
                // designer.
                try
                {
                    activityDefinitions.Add(Activator.CreateInstance(type) as IActivityDefinition);
                }
                catch (Exception)
                {
                }
            }

            // Unlike activity definitions, a failing interface definition constructor propagates
            // and aborts construction of this item.
            foreach (Type type in InterfaceDefinitionSource)
            {
                interfaceDefinitions.Add(Activator.CreateInstance(type) as IInterfaceDefinition);
            }

            ActivityDefinitions = new Dictionary<Type, IActivityDefinition>();
            InterfaceDefinitions = new Dictionary<Type, IInterfaceDefinition>();

            foreach (IActivityDefinition act in activityDefinitions)
            {
                // Keyed by the type each definition decorates; two definitions for the same
                // ActivityType make Add throw.
                ActivityDefinitions.Add(act.ActivityType, act);
            }

            foreach (IInterfaceDefinition interf in interfaceDefinitions)
            {
                // Two interface definitions for the same InterfaceType likewise make Add throw.
                InterfaceDefinitions.Add(interf.InterfaceType, interf);
            }
        }

        /// <summary>
        /// Gets all properties, which are intended to be visible for mapping an Activity in the Property Grid
        /// </summary>
        /// <param name="activityType">The Type of Activity</param>
        /// <returns>All properties, which are intended to be visible for mapping an Activity in the Property Grid</returns>
        public IEnumerable<PropertyInfo> GetPropertyGridInfo(Type activityType, EditingContext context)
        {
            // Only activity types with a definition get the merged list; any other type falls back
            // to its own Browsable attributes.
            if (ActivityDefinitions.ContainsKey(activityType))
            {
                List<PropertyInfo> list = new List<PropertyInfo>();

                // Interface settings go in first so the activity's own settings, added afterwards,
                // can replace them by name.
                foreach (Type type in activityType.GetInterfaces().Where(i => InterfaceDefinitions.ContainsKey(i)))
                {
                    foreach (var def in InterfaceDefinitions[type].PropertyGridSettings.Values)
                    {
                        // A property is listed once, and only when its visibility rule passes for
                        // the current editing context.
                        if (!list.Contains(def.Property) && def.VisibilityRule(context))
                        {
                            list.Add(def.Property);
                        }
                    }
                }

                foreach (var oes in ActivityDefinitions[activityType].PropertyGridSettings.Values)
                {
                    if (!list.Contains(oes.Property) && oes.VisibilityRule(context))
                    {
                        // An activity property sharing a name with an interface property replaces
                        // it, so the grid never shows two entries with one name; the replacement
                        // moves to the end of the list.
                        if (list.Any(p => p.Name == oes.Property.Name))
                        {
                            list.RemoveAll(p => p.Name == oes.Property.Name);
                            list.Add(oes.Property);
                        }
                        else
                        {
                            list.Add(oes.Property);
                        }
                    }
                }

                return list;
            }
            else
            {
                // A property needs an explicit Browsable attribute set to true; properties without
                // the attribute are hidden here, unlike the usual default.
                return activityType.GetProperties().Where(info => info.GetCustomAttributes<BrowsableAttribute>().Count() != 0 && info.GetCustomAttribute<BrowsableAttribute>().Browsable);
            }
        }

        /// <summary>
        /// Get the PropertyGrid definition for the given property, on the reflected type
        /// </summary>
        /// <param name="property">The Property for whom we are getting the definition</param>
        /// <returns>The PropertyGrid definition for the given property, on the reflected type</returns>
        public ObjectEditorSettings GetPropertyGridDefinition(EditingContext context, PropertyInfo property)
        {
            // Lookup is by ReflectedType, so the PropertyInfo must have been obtained from the
            // defined activity or interface type itself.
            if (ActivityDefinitions.ContainsKey(property.ReflectedType))
            {
                // Throws KeyNotFoundException when the definition has no grid settings for this
                // property.
                return ActivityDefinitions[property.ReflectedType].PropertyGridSettings[property];
            }
            else if (InterfaceDefinitions.ContainsKey(property.ReflectedType))
            {
                return InterfaceDefinitions[property.ReflectedType].PropertyGridSettings[property];
            }
            else
            {
                throw new InvalidOperationException(string.Format("Property [{0}] on Relfected Type [{1}] does not match any known definitions", property, property.ReflectedType));
            }
        }

        /// <summary>
        /// Gets the Property Configuration definition for the givel property for the reflected type, and the given key
        /// </summary>
        /// <param name="context">The Parent Editing Context</param>
        /// <param name="property">The Property to whom to define the Configuration</param>
        /// <param name="key">The Key corresponding to the Configuration</param>
        /// <returns>The Property Configuration definition for the givel property for the reflected type, and the given key</returns>
        public PropertyConfiguration GetPropertyConfigurationDefinition(EditingContext context, PropertyInfo property, string key)
        {
            // Missing property or key settings yield null; only a reflected type with no
            // definition at all throws.
            if (ActivityDefinitions.ContainsKey(property.ReflectedType))
            {
                if (ActivityDefinitions[property.ReflectedType].PropertyConfigSettings.ContainsKey(property))
                {
                    if (ActivityDefinitions[property.ReflectedType].PropertyConfigSettings[property].ContainsKey(key))
                    {
                        return ActivityDefinitions[property.ReflectedType].PropertyConfigSettings[property][key];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else if (InterfaceDefinitions.ContainsKey(property.ReflectedType))
            {
                if (InterfaceDefinitions[property.ReflectedType].PropertyConfigSettings.ContainsKey(property))
                {
                    if (InterfaceDefinitions[property.ReflectedType].PropertyConfigSettings[property].ContainsKey(key))
                    {
                        return InterfaceDefinitions[property.ReflectedType].PropertyConfigSettings[property][key];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format("Property [{0}] on Relfected Type [{1}] does not match any known definitions", property, property.ReflectedType));
            }
        }

        /// <summary>
        /// Gets the Property Configuration definition for the givel property for the reflected type, and the given key
        /// </summary>
        /// <param name="context">The Parent Editing Context</param>
        /// <param name="property">The Property to whom to define the Configuration</param>
        /// <returns>The Property Configuration definition for the givel property for the reflected type, ans default key</returns>
        public PropertyConfiguration GetPropertyConfigurationDefinition(EditingContext context, PropertyInfo property)
        {
            return GetPropertyConfigurationDefinition(context, property, PropertyConfiguration.DefaultConfigKey);
        }

        /// <summary>
        /// Gets the Activity Configuration definition for the givel property for the reflected type, and the given key
        /// </summary>
        /// <param name="context">The Parent Editing Context</param>
        /// <param name="activityType">The Type of Activity for whom we are getting Configuration settings</param>
        /// <param name="key">The Key corresponding to the Configuration</param>
        /// <returns>The Property Configuration definition for the givel property for the reflected type, and the given key</returns>
        public ActivityConfiguration GetActivityConfigurationDefinition(EditingContext context, Type activityType, string key)
        {
            // Requires the type to be keyed in the activity definitions, the only definition
            // read.
            if (ActivityDefinitions.ContainsKey(activityType))
            {
                // Throws KeyNotFoundException when the key has no activity configuration.
                return ActivityDefinitions[activityType].ActivityConfigSettings[key];
            }
            else
            {
                throw new InvalidOperationException(string.Format("Activity Type [{0}] does not match any known definitions", activityType));
            }
        }
      /// <summary>
     /// Gets the Activity Configuration definition for the givel property for the reflected type, and the given key
     /// </summary>
     /// <param name="context">The Parent Editing Context</param>
     /// <param name="activityType">The Type of Activity for whom we are getting Configuration settings</param>
     /// <returns>The Property Configuration definition for the givel property for the reflected type, and the given key</returns>
        public ActivityConfiguration GetActivityConfigurationDefinition(EditingContext context,Type activityType)
        {
            return GetActivityConfigurationDefinition(context, activityType, ActivityConfiguration.DefaultConfigKey);
        }
        #endregion

        #region ContextItem Overrides
        /// <summary>
        /// Gets the Type of this ContextItem
        /// </summary>
        public override System.Type ItemType
        {
            get { return typeof(WorkflowDesignerDefinition); }
        }
        #endregion

        #region IDispose Implementation

        /// <summary>
        /// Dispose clears the dictionaries, so references to them handed out earlier become empty
        /// as well.
        /// </summary>
        public void Dispose()
        {
            ActivityDefinitions.Clear();
            InterfaceDefinitions.Clear();
            InterfaceDefinitionSource = null;
            ActivityDefinitionSource = null;
            Assemblies = null;
        }

        /// <summary>
        /// Lists the type itself first, then each base type up to and including object; e.g. for a
        /// class deriving directly from object the result is that class, then object.
        /// </summary>
        public static IEnumerable<Type> GetClassAncestry(Type type)
        {
            List<Type> ancestry = new List<Type>();
            Type currentType = type;
            ancestry.Add(currentType);
            // An interface type has a null BaseType and never reaches object, so the loop would
            // then dereference null.
            while (currentType != typeof(object))
            {
                currentType = currentType.BaseType;
                ancestry.Add(currentType);
            }


            return ancestry;

        }
        #endregion
        /// <summary>
        /// Counts base-type steps from child up to parent; e.g. a class two levels below parent
        /// returns 2.
        /// </summary>
        public static int InheritanceDistance(Type child, Type parent)
        {

            // Throws unless parent is assignable from child; when parent is an interface, the walk
            // climbs base classes until the base is no longer assignable and throws there.
            if (parent.IsAssignableFrom(child))
            {
                if (child.Equals(parent))
                {
                    return 0;
                }
                else
                {
                    return InheritanceDistance(child.BaseType, parent) + 1;
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format("Type {0} must be assignabled from {1}", parent, child));
            }
        }
    }
}
