/*
 * Describes how one activity property is edited in the property grid and builds the editor for it.
 * A settings object holds the property, either a fixed editor template or a function that picks
 * one from the editing context, a visibility rule and the before and after value hooks. GetEditor
 * wraps these in an ActivityPropertyEditor whose data template creates an ObjectEditor carrying
 * them, bound to the grid's context and data source. Unless the five-argument constructor replaces
 * it, the after hook renames language activities when their language changes.
 */
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Lookup;
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid
{
	public class ObjectEditorSettings
	{
		/// <summary>
		/// The ObjectEditorSettings constructor.
		/// </summary>
		/// <param name="property"></param>
		/// <param name="editorTemplate"></param>
		public ObjectEditorSettings(PropertyInfo property, DataTemplate editorTemplate)
		{
			// A null property throws InvalidOperationException, so every settings object has a
			// property; the default visibility rule always returns true.
			if (property != null)
			{
				Property = property;
				EditorTemplate = editorTemplate;
				VisibilityRule = (context) => { return true; };
                // Default after hook: when the model item's current value is exactly a
                // LanguageActivity, the display name is reset to the resource text for the
                // activity's Language, but only if the current display name equals the resource
                // text of some Languages value, so a name that matches no language text is left
                // alone. Example: DisplayName equals the text for language A, and Language changes
                // to B, so the name becomes B's text.
                AfterValueSet = mi =>
                {
                    if (mi.GetCurrentValue().GetType() == typeof(LanguageActivity))
                    {
                        bool isLanguage = false;
                        foreach (Languages language in Enum.GetValues(typeof(Languages)))
                        {   
                            if (Resources.ResourceManager.GetString(language.ToString()) == mi.Properties["DisplayName"].ComputedValue.ToString())
                            {
                                isLanguage = true;
                                break;
                            }
                        }
                        if(isLanguage)
                        mi.Properties["DisplayName"].
                            SetValue(
                                Resources.ResourceManager.GetString(
                                    (mi.GetCurrentValue() as LanguageActivity).Language.ToString()));
                    }
                };
            }
			else
				throw new InvalidOperationException("property is NULL");
		}
		/// <param name="property"></param>
		/// <param name="editorTemplateFunc"></param>
		/// <param name="visibilityRule"></param>
		public ObjectEditorSettings(PropertyInfo property, Func<EditingContext, DataTemplate> editorTemplateFunc, Func<EditingContext, bool> visibilityRule)
			: this(property, (DataTemplate)null)
		{
			// Passes a null template to the base constructor, so GetEditor calls
			// EditorTemplateFunc instead.
			EditorTemplateFunc = editorTemplateFunc;
			VisibilityRule = visibilityRule;
		}
		/// <summary>
		/// The ObjectEditorSettings constructor.
		/// </summary>
		/// <param name="property"></param>
		/// <param name="editorTemplate"></param>
		/// <param name="visibilityRule"></param>
		public ObjectEditorSettings(PropertyInfo property, DataTemplate editorTemplate, Func<EditingContext, bool> visibilityRule)
			: this(property, editorTemplate)
		{
			VisibilityRule = visibilityRule;
		}
		/// <summary>
		/// The ObjectEditorSettings constructor.
		/// </summary>
		/// <param name="property"></param>
		/// <param name="editorTemplate"></param>
		/// <param name="visibilityRule"></param>
		/// <param name="beforeValueSet"></param>
		/// <param name="afterValueSet"></param>
		public ObjectEditorSettings(PropertyInfo property, DataTemplate editorTemplate, Func<EditingContext, bool> visibilityRule, Action<ModelItem, object> beforeValueSet, Action<ModelItem> afterValueSet)
			: this(property, editorTemplate, visibilityRule)
		{
			// Replaces the default language-renaming after hook, even when the argument is null.
			BeforeValueSet = beforeValueSet;
			AfterValueSet = afterValueSet;
		}

		/// <summary>
		/// This property get.
		/// </summary>
		public PropertyInfo Property { get; private set; }
		/// <summary>
		/// This property get.
		/// </summary>
		public DataTemplate EditorTemplate { get; private set; }
		/// <summary>
		/// This property get.
		/// </summary>
		public Func<EditingContext, DataTemplate> EditorTemplateFunc { get; private set; }
		/// <summary>
		/// This property get.
		/// </summary>
		public Func<EditingContext, bool> VisibilityRule { get; private set; }
		/// <summary>
		/// This property get.
		/// </summary>
		public Action<ModelItem, object> BeforeValueSet { get; private set; }
		/// <summary>
		/// This property get.
		/// </summary>
		public Action<ModelItem> AfterValueSet { get; private set; }

		/// <summary>
		/// The GetEditor.
		/// </summary>
		/// <param name="host"></param>
		/// <returns></returns>
		public ActivityPropertyEditor GetEditor(ActivityPropertyGrid host)
		{
			// Uses the fixed EditorTemplate when one is given, otherwise the template
			// EditorTemplateFunc picks for the host's context at the moment GetEditor runs.
			var retVal = new ActivityPropertyEditor(host) { DeclaringType = Property.DeclaringType, PropertyName = Property.Name };
			
			retVal.EditorTemplate = EditorTemplate != null ? GenerateDataTemplate(host) : GenerateDataTemplate(host, EditorTemplateFunc(host.Context));
			retVal.AllowExpand = false;

			return retVal;
		}

		/// <summary>
		/// The GenerateDataTemplate.
		/// </summary>
		/// <param name="host"></param>
		/// <returns></returns>
		private DataTemplate GenerateDataTemplate(ActivityPropertyGrid host)
		{
			return GenerateDataTemplate(host, EditorTemplate);
		}
		/// <summary>
		/// The GenerateDataTemplate.
		/// </summary>
		/// <param name="host"></param>
		/// <param name="editorTemplate"></param>
		/// <returns></returns>
		private DataTemplate GenerateDataTemplate(ActivityPropertyGrid host, DataTemplate editorTemplate)
		{
			// Each use of the template creates a fresh ObjectEditor. Property, the value template
			// and both hooks are fixed values, while Context and ModelItem bind one-way to the
			// host's Context and DataSource, so a new data source reconfigures the editor through
			// its change callbacks.
			FrameworkElementFactory element = new FrameworkElementFactory(typeof(ObjectEditor));
			element.SetValue(ObjectEditor.PropertyProperty, Property);
			element.SetValue(ObjectEditor.ValueTemplateProperty, editorTemplate);
			element.SetValue(ObjectEditor.BeforeValueSetProperty, BeforeValueSet);
			element.SetValue(ObjectEditor.AfterValueSetProperty, AfterValueSet);
			element.SetBinding(ObjectEditor.ContextProperty, new Binding() { Source = host, Path = new PropertyPath(ActivityPropertyGrid.ContextProperty), Mode = BindingMode.OneWay });
			element.SetBinding(ObjectEditor.ModelItemProperty, new Binding() { Source = host, Path = new PropertyPath(ActivityPropertyGrid.DataSourceProperty), Mode = BindingMode.OneWay });
			// The template is typed to the property's type.
			return new DataTemplate() { DataType = Property.PropertyType, VisualTree = element };
		}
	}
}
