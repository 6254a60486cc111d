/*
 * Serves as the base UserControl for activity designer content, with a ModelItem and a
 * ThemeContext dependency property. When ThemeContext changes, it reads the WorkflowTheme from
 * ModelItem's editing context and passes it to the virtual ApplyTheme, which does nothing here and
 * is meant to be overridden by subclasses. MiActivityTemplateSelector creates these controls with
 * ModelItem bound one-way to the enclosing designer's ModelItem.
 */
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using System.Activities.Presentation.Model;
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner
{
    public class MiActivityDesignerTemplate : UserControl, IRehostedActivityDesigner, IThemedObject
    {
        public MiActivityDesignerTemplate()
        {
        }

        /// <summary>
        /// Defaults to ThemeContext.None. A change reaches ApplyTheme through
        /// OnThemeContextPropertyChanged.
        /// </summary>
        public static DependencyProperty ThemeContextProperty = DependencyProperty.Register(
            "ThemeContext", typeof(ThemeContext), typeof(MiActivityDesignerTemplate), new PropertyMetadata(ThemeContext.None, OnThemeContextPropertyChanged));
        /// <summary>
        /// Reads the theme through ModelItem's editing context, so ModelItem has to be set before
        /// ThemeContext changes.
        /// </summary>
        private static void OnThemeContextPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is ThemeContext)
            {
                (source as MiActivityDesignerTemplate).ApplyTheme((source as MiActivityDesignerTemplate).ModelItem.GetEditingContext().Items.GetValue<WorkflowTheme>(), (ThemeContext)e.NewValue);
            }
        }
        public ThemeContext ThemeContext
        {
            get { return (ThemeContext)GetValue(ThemeContextProperty); }
            set { SetValue(ThemeContextProperty, value); }
        }

        /// <summary>
        /// Set by the binding that MiActivityTemplateSelector.GenerateTemplate creates.
        /// </summary>
        public static DependencyProperty ModelItemProperty = DependencyProperty.Register(
            "ModelItem", typeof(ModelItem), typeof(MiActivityDesignerTemplate), new PropertyMetadata(OnModelItemPropertyChanged));
        private static void OnModelItemPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var oldModelItem = e.OldValue as ModelItem;
            var newModelItem = e.NewValue as ModelItem;
        }
        public ModelItem ModelItem
        {
            get { return (ModelItem)GetValue(ModelItemProperty); }
            set { SetValue(ModelItemProperty, value); }
        }

        /// <summary>
        /// Ignores both arguments in this class. Subclasses override it to restyle themselves for
        /// the given theme and context.
        /// </summary>
        public virtual void ApplyTheme(WorkflowTheme theme, ThemeContext context)
        {
            return;
        }
    }
}
