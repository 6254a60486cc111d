using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Workflow.ComponentModel;

namespace jaltaRen.Ivr.Workflow.Activities.Designers
{
    /// <summary>
    /// What the IVR designers do to their verbs and to the property grid: hide or rename a verb,
    /// hide properties and events, and name and order the property categories.
    /// </summary>
    public static class ActivityDesignerHelper
    {
        /// <summary>The text of the verb that adds a branch to a decision.</summary>
        public const string AddBranch_Verb = "&Add Branch";

        public static void HideVerb(DesignerVerbCollection verbs, string verbText)
        {
            foreach (DesignerVerb verb in verbs)
            {
                if (verb.Text == verbText)
                {
                    verb.Visible = false;
                    verb.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Gives the verb verbText the text newText (e.g. "Add Branch" becomes "Add Queue Condition").
        /// </summary>
        public static void SetVerbType(DesignerVerbCollection verbs, string newText, string verbText)
        {
            foreach (DesignerVerb verb in verbs)
            {
                if (verb.Text == verbText)
                {
                    verb.Properties["Text"] = newText;
                }
            }
        }

        /// <summary>
        /// A submenu choice of a plain activity's designer: checks the entry for value under the
        /// verb verbText (and unchecks the others) and sets the activity's property named type to
        /// value read as propType.
        /// </summary>
        public static void SelectValueFromContextMenuSimpleActivity<T>(string verbText, string value, string type, Type propType, T activity, DesignerVerbCollection verbs) where T : Activity
        {
            SelectValueFromContextMenu(verbText, value, type, propType, activity, verbs);
        }

        public static void SelectValueFromContextMenuCompositeActivity<T>(string verbText, string value, string type, Type propType, T activity, DesignerVerbCollection verbs) where T : CompositeActivity
        {
            SelectValueFromContextMenu(verbText, value, type, propType, activity, verbs);
        }

        public static void SelectValueFromContextMenuBranchActivity<T>(string verbText, string value, string type, Type propType, T activity, DesignerVerbCollection verbs) where T : CompositeActivity
        {
            SelectValueFromContextMenu(verbText, value, type, propType, activity, verbs);
        }

        private static void SelectValueFromContextMenu(string verbText, string value, string type, Type propType, Activity activity, DesignerVerbCollection verbs)
        {
            foreach (DesignerVerb verb in verbs)
            {
                if (verb.Text != verbText)
                {
                    continue;
                }

                foreach (object entry in verb.Properties.Values)
                {
                    SubMenuVerb subMenu = entry as SubMenuVerb;
                    if (subMenu != null)
                    {
                        subMenu.CheckedItem = false;
                    }
                }

                SubMenuVerb chosen = verb.Properties[value] as SubMenuVerb;
                if (chosen != null)
                {
                    chosen.CheckedItem = true;
                }
            }

            if (activity == null)
            {
                return;
            }

            PropertyDescriptor property = TypeDescriptor.GetProperties(activity)[type];
            if (property != null)
            {
                object typed = propType.IsEnum ? Enum.Parse(propType, value) : Convert.ChangeType(value, propType);
                property.SetValue(activity, typed);
            }
        }

        public static void HidePropertiesInDesigner(IEnumerable<string> names, IDictionary properties, Type designerType)
        {
            foreach (string name in names)
            {
                PropertyDescriptor property = properties[name] as PropertyDescriptor;
                if (property != null)
                {
                    properties[name] = TypeDescriptor.CreateProperty(property.ComponentType, property, BrowsableAttribute.No);
                }
            }
        }

        public static void HideEventsInDesigner(IEnumerable<string> names, IDictionary events, Type designerType)
        {
            foreach (string name in names)
            {
                EventDescriptor descriptor = events[name] as EventDescriptor;
                if (descriptor != null)
                {
                    events[name] = TypeDescriptor.CreateEvent(descriptor.ComponentType, descriptor, BrowsableAttribute.No);
                }
            }
        }

        /// <summary>
        /// Renames each category Key to its Value and shows them in the list's order: the property
        /// grid sorts categories by name, so each is led by one tab fewer than the one before.
        /// </summary>
        public static void TranslateAndSortCategories(IDictionary properties, List<KeyValuePair<string, string>> categories)
        {
            List<string> keys = new List<string>();
            foreach (object key in properties.Keys)
            {
                keys.Add((string)key);
            }

            foreach (string key in keys)
            {
                PropertyDescriptor property = properties[key] as PropertyDescriptor;
                if (property == null)
                {
                    continue;
                }

                int index = categories.FindIndex(c => c.Key == property.Category);
                if (index >= 0)
                {
                    string category = new string('\t', categories.Count - index) + categories[index].Value;
                    properties[key] = TypeDescriptor.CreateProperty(property.ComponentType, property, new CategoryAttribute(category));
                }
            }
        }
    }
}
