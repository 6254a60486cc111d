/*
 * Builds the outline node for one workflow model item and supplies its display data to the outline
 * view. Construction adds a property node for each of the item's properties that holds an
 * activity, an activity action with a handler, or an activity collection. Those property nodes
 * wrap their current model items in turn, so the tree alternates between item and property levels.
 * Name, icon, validation icon and context menu are worked out on each read from the outline's
 * editing context. RespondModelChanged passes a change down the tree before re-raising
 * notifications for those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities;

using System.Windows.Media;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;

using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Activities.Interfaces;


namespace Elderix.Routing.Workflow.Presentation.Designer.DocumentOutline
{
    public class ModelItemWrapper : ModelObjectWrapper
    {
        #region Public Properties
        /// <summary>
        /// IsOutlinedProperty checks against this list. ModelPropertyWrapper keeps its own list of
        /// the same types for GetModelItems, so changing this one does not change which values a
        /// property node lists.
        /// </summary>
        public static List<Type> SupportedOutlineTypes = new List<Type>()
        {
            typeof(Activity),
            typeof(ActivityAction),
            typeof(IEnumerable<Activity>),
            typeof(ICollection<Activity>)
        };
        #endregion



        #region Constructor
        /// <summary>
        /// Passing true as the active flag lets the base constructor mark composite activity types.
        /// The property nodes created here are inactive.
        /// </summary>
        public ModelItemWrapper(WorkflowDocumentOutline outline, ModelItem item)
            : base(outline, item, true)
        {
            (from prop in item.Properties
             where IsOutlinedProperty(prop)
             select prop).ToList().ForEach(
               prop => Children.Add(new ModelPropertyWrapper(Outline, prop, false))
             );
        }
        #endregion



        #region Properties
        public override ImageSource ItemIcon
        {
            get
            {
                if (DataSource != null)
                {
                    WorkflowTheme theme = Outline.Context.Items.GetValue<WorkflowTheme>();
                    if (theme != null)
                    {
                        var x = theme[(DataSource as ModelItem).ItemType];
                        // The theme is indexed by the item's CLR type. A missing or non-image
                        // entry gives null through the as-cast.
                        return (theme[(DataSource as ModelItem).ItemType] as ImageSource);
                    }
                    return null;
                }

                return null;
            }
        }

        public override ImageSource ItemValidationIcon
        {
            get
            {
                // Only items whose type implements IUniquelyIdentifiable can show a validation
                // icon, because errors are looked up by their ID property, read here as a Guid.
                if (DataSource is ModelItem && typeof(IUniquelyIdentifiable).IsAssignableFrom((DataSource as ModelItem).ItemType))
                {
                    WorkflowTheme theme = Outline.Context.Items.GetValue<WorkflowTheme>();
                    WorkflowValidationErrors validationErrors = Outline.Context.Items.GetValue<WorkflowValidationErrors>();
                    if (theme != null && validationErrors != null)
                    {
                        Guid id = (Guid)(DataSource as ModelItem).Properties["ID"].ComputedValue;
                        if (validationErrors.IDs.Contains(id) && validationErrors[id].Count() > 0)
                        {
                            // Any error outranks warnings. An item with one error and two warnings
                            // shows the error image; one with only warnings shows the warning
                            // image.
                            return validationErrors[id].Any(i => { return !i.IsWarning; }) ? (theme[ThemeDrawing.DrawingImage_Validation_Error] as ImageSource) : (theme[ThemeDrawing.DrawingImage_Validation_Warning] as ImageSource);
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
                    return null;
                }
            }
        }

        /// <summary>
        /// Reading the name also sets IsActive, which raises its own change notification.
        /// Activities use DisplayName and activity builders use Name (empty when unset). Anything
        /// else is marked inactive and shown as "NULL".
        /// </summary>
        public override string ItemName
        {
            get
            {
                if (DataSource is ModelItem)
                {
                    Type type = (DataSource as ModelItem).ItemType;

                    if (typeof(Activity).IsAssignableFrom(type))
                    {
                        this.IsActive = true;
                        return (DataSource as ModelItem).Properties["DisplayName"].ComputedValue.ToString();
                    }
                    else if (typeof(ActivityBuilder).IsAssignableFrom(type))
                    {
                        this.IsActive = true;
                        object propValue = (DataSource as ModelItem).Properties["Name"].ComputedValue;
                        return (propValue == null) ? string.Empty : propValue.ToString();
                    }
                    else
                    {
                        this.IsActive = false;
                        return "NULL";
                    }
                }
                else
                {
                    this.IsActive = false;
                    return "NULL";
                }
            }
        }

        public override ContextMenu ItemMenu
        {
            get
            {
                DynamicContextMenuProvider dynContextMenus = Outline.Context.Services.GetService<DynamicContextMenuProvider>();
                if (dynContextMenus != null)
                {
                    // The provider builds the menu for this model item. With no provider
                    // registered in the context, the node has no menu.
                    return dynContextMenus.GetContextMenu(DataSource as ModelItem);
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion



        #region Methods
        /// <summary>
        /// A property is outlined only when it has a value. An ActivityAction property also needs a
        /// Handler. Other properties qualify when their declared type is assignable to an entry of
        /// SupportedOutlineTypes, so a Body typed Activity qualifies and a string property does
        /// not.
        /// </summary>
        private static bool IsOutlinedProperty(ModelProperty property)
        {
            if (property.Value != null)
            {
                if (typeof(ActivityAction).IsAssignableFrom(property.PropertyType))
                {
                    return property.Value != null && property.Value.Properties["Handler"].Value != null;
                }

                return SupportedOutlineTypes.Any(t => { return t.IsAssignableFrom(property.PropertyType); });
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Searches in pre-order: this node is tested before its property children are searched. A
        /// null filter returns only this node and does not descend.
        /// </summary>
        public override List<ModelObjectWrapper> Filter(Func<ModelObjectWrapper, bool> filter)
        {
            if (filter != null)
            {
                List<ModelObjectWrapper> matches = new List<ModelObjectWrapper>();
                if (filter(this))
                {
                    matches.Add(this);
                }

                // Each child's result is appended in child order. Property nodes answer a non-null
                // filter with an empty list.
                Children.ToList().ForEach(
                  child => matches.AddRange(child.Filter(filter))
                );
                return matches;
            }
            else
            {
                return new List<ModelObjectWrapper>() { this };
            }
        }

        public override void RespondModelChanged(ModelChangedEventArgs e)
        {
            // Children are refreshed first so that property nodes resync their item lists before
            // this node's own bindings are told to re-read.
            Children.ToList().ForEach(child => child.RespondModelChanged(e));
            NotifyPropertyChanged("ItemName");
            NotifyPropertyChanged("ItemIcon");
            NotifyPropertyChanged("ItemMenu");
            NotifyPropertyChanged("Children");
            NotifyPropertyChanged("ItemValidationIcon");
        }
        #endregion
    }
}
