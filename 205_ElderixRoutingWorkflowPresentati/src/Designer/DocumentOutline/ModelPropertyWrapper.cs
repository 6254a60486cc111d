/*
 * Builds the outline node for one property of a model item; its children are item nodes for the
 * activities the property currently holds. GetModelItems reads a single value, a collection or a
 * dictionary's values, and keeps them only when the item type matches SupportedOutlineTypes.
 * SyncState reconciles the child list with that result: it drops nodes whose item is gone, adds
 * nodes for new items and moves nodes into the model's order. It runs at construction through
 * RespondModelChanged and again on every model change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities;

using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;

using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using System.Xml.Linq;

namespace Elderix.Routing.Workflow.Presentation.Designer.DocumentOutline
{
    public class ModelPropertyWrapper : ModelObjectWrapper
    {
        #region Public Properties
        public static List<Type> SupportedOutlineTypes = new List<Type>()
        {
            typeof(Activity),
            typeof(ActivityAction),
            typeof(IEnumerable<Activity>),
            typeof(ICollection<Activity>)
        };
        #endregion



        #region Constructor
        public ModelPropertyWrapper(WorkflowDocumentOutline outline, ModelProperty property, bool isVisible)
            : base(outline, property, isVisible)
        {
            // Only this constructor fills the children at once. The two-argument constructor
            // leaves Children empty until RespondModelChanged is called.
            RespondModelChanged(null);
        }

        public ModelPropertyWrapper(WorkflowDocumentOutline outline, ModelProperty property)
            : base(outline, property, false)
        {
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
                        var x = theme[(DataSource as ModelProperty).PropertyType];
                        // The icon is looked up by the property's declared type, not the type of
                        // its current value.
                        return (theme[(DataSource as ModelProperty).PropertyType] as ImageSource);
                    }
                    return null;
                }

                return null;
            }
        }

        public override string ItemName
        {
            get
            {
                if (DataSource == null)
                {
                    return "EMPTY";
                }
                else
                {
                    return (DataSource as ModelProperty).Name;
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
                    return dynContextMenus.GetContextMenu(DataSource as ModelProperty);
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion



        #region Methods
        public override void RespondModelChanged(ModelChangedEventArgs e)
        {
            // Syncing first means the children that receive the change are the current ones,
            // including nodes just created.
            SyncState();
            Children.ToList().ForEach(child => child.RespondModelChanged(e));
            NotifyPropertyChanged("ItemName");
            NotifyPropertyChanged("ItemIcon");
            NotifyPropertyChanged("ItemMenu");
            NotifyPropertyChanged("Children");
        }

        protected void SyncState()
        {
            // Iterating over a ToList copy lets entries be removed from Children without breaking
            // the enumeration.
            Children.ToList().ForEach(
              c =>
              {
                  // Meaning that the underlying item is either empty (null) or has been replaced
                  if (c.DataSource == null)
                  {
                      Children.Remove(c);
                  }
              }
            );

            // The steps below compare these items by reference with each child's DataSource.
            var current = GetModelItems(DataSource as ModelProperty);

            // Remove the ones that are not there anymore


            Children.Where(mi => !current.Contains(mi.DataSource)).ToList().ForEach(
              mi => Children.Remove(mi)
            );

            // Now we need to know what and where to insert
            current.Where(mi => !Children.Any(w => w.DataSource == mi)).ToList().ForEach(mi => Children.Add(new ModelItemWrapper(Outline, mi)));

            // Now we need to sort it
            current.ForEach(mi =>
            {
                try
                {
                    // After the removals and additions, Children holds one node per current item,
                    // so moving each node to its item's index in current gives model order. For
                    // example, current [A,B,C] with children [B,C,A] ends as [A,B,C]. Any
                    // exception is logged and the loop goes on with the next item.
                    ModelObjectWrapper wrapper = Children.FirstOrDefault(w => w.DataSource == mi);
                    if (wrapper != null)
                        Children.Move(Children.IndexOf(wrapper), current.IndexOf(mi));
                }
                catch (Exception ex)
                {

                    jaltaRen.Framework.Common.Logging.Logger.Log(ex);
                }
            }
            );
        }

        /// <summary>
        /// Returns an empty list, not null, when nothing qualifies. Collection and dictionary
        /// contents are kept or dropped as a whole based on the container's ItemType, not checked
        /// element by element.
        /// </summary>
        public static List<ModelItem> GetModelItems(ModelProperty source)
        {
            if (source.IsCollection)
            {
                ModelItemCollection mic = source.Collection;
                if (mic != null && SupportedOutlineTypes.Any(t => { return t.IsAssignableFrom(mic.ItemType); }))
                {
                    return (from item in mic select item).ToList();
                }
                else
                {
                    return new List<ModelItem>();
                }
            }
            else if (source.IsDictionary)
            {
                ModelItemDictionary mid = source.Dictionary;
                if (mid != null && SupportedOutlineTypes.Any(t => { return t.IsAssignableFrom(mid.ItemType); }))
                {
                    // Only the dictionary's values are listed; keys are not shown.
                    return (from item in mid.Values select item).ToList();
                }
                else
                {
                    return new List<ModelItem>();
                }
            }
            else
            {
                ModelItem mi = source.Value;
                if (mi != null && SupportedOutlineTypes.Any(t => { return t.IsAssignableFrom(mi.ItemType); }))
                {
                    return new List<ModelItem>() { mi };
                }
            }

            return new List<ModelItem>();
        }

        public override List<ModelObjectWrapper> Filter(Func<ModelObjectWrapper, bool> filter)
        {
            if (filter == null)
            {
                // With no filter, a property node contributes its item children. Any non-null
                // filter gets an empty list.
                return Children.ToList();
            }
            else
            {
                return new List<ModelObjectWrapper>();
            }
        }
        #endregion



        #region IDisposable
        public override void Dispose()
        {
            base.Dispose();
        }
        #endregion
    }
}
