using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using System.Workflow.ComponentModel;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Controls;
using jaltaRen.Ivr.Workflow.Activities.Properties;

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

        /// <summary>The text of the verb that sorts a decision's branches (hidden where the branches are fixed; no designer here adds one).</summary>
        public const string Sort_Verb = "&Sort Branches";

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

        /// <summary>
        /// Shows a verb's submenu entries (its SubMenuVerbs) as a context menu at the mouse; the
        /// entry chosen sets its value as its own click does.
        /// </summary>
        public static void ShowSubMenu(DesignerVerb verb)
        {
            if (verb == null)
            {
                return;
            }

            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (object entry in verb.Properties.Values)
            {
                SubMenuVerb subMenu = entry as SubMenuVerb;
                if (subMenu != null)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(subMenu.Text) { Checked = subMenu.CheckedItem };
                    item.Click += delegate { subMenu.Invoke(); };
                    menu.Items.Add(item);
                }
            }

            if (menu.Items.Count > 0)
            {
                menu.Show(Cursor.Position);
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

        /// <summary>
        /// The prompt choice of a designer's prompt submenu, value its key: "ExistingPrompt" picks a
        /// stored prompt, "AddVariableToPrompt" a call variable whose value names the prompt at run
        /// time (promptType Preset), "QuickAdd" and "AddNew" save a new prompt under the name the
        /// user gives, "ClearPrompt" gives the empty prompt (ID Guid.Empty). A chosen prompt sets
        /// promptType None. Null, with promptType unchanged, when nothing is chosen or the new
        /// prompt can't be saved.
        /// </summary>
        public static IEntity LaunchPromptOption(string value, ref PromptTypes promptType)
        {
            IEntity entity = null;
            switch (value)
            {
                case "ExistingPrompt":
                    entity = PromptPickerForm.Pick(Resource.Text_ExistingPrompts, LookUpManager.PromptAll.Cast<IEntity>());
                    break;
                case "AddVariableToPrompt":
                    entity = PromptPickerForm.Pick(Resource.Text_AddVariableToPrompt, LookUpManager.CallVariableAll.Cast<IEntity>());
                    if (entity != null)
                    {
                        promptType = PromptTypes.Preset;
                    }
                    return entity;
                case "QuickAdd":
                case "AddNew":
                    string name = PromptPickerForm.AskName(value == "QuickAdd" ? Resource.Text_QuickAddPrompts : Resource.Text_AddNewPrompts);
                    if (string.IsNullOrEmpty(name))
                    {
                        return null;
                    }
                    try
                    {
                        Prompt prompt = Prompt.New();
                        prompt.Name = name;
                        entity = (IEntity)prompt.Save();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                        MessageBox.Show(ex.Message, name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                    break;
                case "ClearPrompt":
                    entity = Prompt.Empty;
                    break;
            }
            if (entity != null)
            {
                promptType = PromptTypes.None;
            }
            return entity;
        }
    }
}
