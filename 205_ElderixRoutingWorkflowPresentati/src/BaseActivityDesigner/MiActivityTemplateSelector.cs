/*
 * Selects the designer template for a ModelItem from the WorkflowDesignerDefinition stored in its
 * editing context. For the item's type, it takes the registered definition object and reads the
 * DefinitionAttribute on that object's class. If the attribute names a designer derived from
 * MiActivityDesignerTemplate, it builds a DataTemplate that instantiates that designer and binds
 * its ModelItem to the nearest enclosing MiActivityDesigner. In every other case it returns null.
 */
using Elderix.Routing.Workflow.Presentation.Attributes;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using System;
using System.Activities.Presentation.Model;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner
{
    public class MiActivityTemplateSelector : DataTemplateSelector
    {
        public MiActivityTemplateSelector()
        {
        }

        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            if (item is ModelItem)
            {
                var metadata = ((item as ModelItem).GetEditingContext().Items.GetValue<WorkflowDesignerDefinition>());
                // Types without an entry in ActivityDefinitions get no template.
                if (metadata != null && metadata.ActivityDefinitions.ContainsKey((item as ModelItem).ItemType))
                {
                    // The attribute is read from the definition object's runtime class, not from
                    // the item type. SingleOrDefault throws if that class carries more than one
                    // DefinitionAttribute.
                    var attribute = metadata.ActivityDefinitions[(item as ModelItem).ItemType].GetType().GetCustomAttributes(false).OfType<DefinitionAttribute>().SingleOrDefault();
                    if (attribute != null && typeof(MiActivityDesignerTemplate).IsAssignableFrom(attribute.Designer))
                    {
                        return GenerateTemplate(attribute, GetParentDesigner(container as FrameworkElement));
                    }
                    else
                    {
                        return null;
                    }
                }
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Each call builds a new template. The binding's Source is the host designer and its mode
        /// is OneWay, so the designer content follows the host's ModelItem but never writes back to
        /// it.
        /// </summary>
        private static DataTemplate GenerateTemplate(DefinitionAttribute source, MiActivityDesigner host)
        {
            FrameworkElementFactory designer = new FrameworkElementFactory(source.Designer);
            designer.SetBinding(MiActivityDesignerTemplate.ModelItemProperty, new Binding("ModelItem")
            {
                Source = host,
                Mode = BindingMode.OneWay
            });

            return new DataTemplate()
            {
                DataType = typeof(ModelItem),
                VisualTree = designer
            };
        }

        /// <summary>
        /// Recurses through the logical Parent first and then the TemplatedParent. It throws
        /// NullReferenceException when neither chain reaches an MiActivityDesigner.
        /// </summary>
        private static MiActivityDesigner GetParentDesigner(FrameworkElement element)
        {
            if (element is MiActivityDesigner)
            {
                return element as MiActivityDesigner;
            }
            else if (element.Parent is FrameworkElement)
            {
                return GetParentDesigner(element.Parent as FrameworkElement);
            }
            else if (element.TemplatedParent is FrameworkElement)
            {
                return GetParentDesigner(element.TemplatedParent as FrameworkElement);
            }
            else
            {
                throw new NullReferenceException();
            }
        }
    }
}
