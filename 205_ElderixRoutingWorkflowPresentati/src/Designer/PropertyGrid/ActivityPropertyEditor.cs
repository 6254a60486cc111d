/*
 * Lets a property grid node be claimed by this editor when its name and exact type match the
 * property the editor is registered for, and ranks how closely that property's type fits another
 * descriptor's type.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid {
    using System;
    using System.Windows;
    using System.ComponentModel;
    using Mindscape.WpfPropertyGrid;
    using global::Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;

    public class ActivityPropertyEditor : PropertyEditor {
        private ActivityPropertyGrid mHost;

        public PropertyDescriptor PropertyDescriptor {
            // Looked up by name on DeclaringType at every access rather than cached.
            get { return TypeDescriptor.GetProperties(DeclaringType)[PropertyName]; }
        }

        public ActivityPropertyEditor(ActivityPropertyGrid host) {
            mHost = host;
        }

        public override bool CanEdit(Node node) {
            // The type must match exactly, so a node whose type only derives from the editor's
            // property type is not accepted.
            if (node.Name == this.PropertyName && node.PropertyType == PropertyDescriptor.PropertyType) {
                return true;
            }
            return false;
        }

        public override DataTemplate BuildTemplate(Node node) {
            return base.BuildTemplate(node);
        }

        public int Delta(PropertyDescriptor target) {
            // Int32.MaxValue marks a target whose type is not assignable to this property's type;
            // otherwise the inheritance distance computed by WorkflowDesignerDefinition is
            // returned.
            if (PropertyDescriptor.PropertyType.IsAssignableFrom(target.PropertyType)) {
                return WorkflowDesignerDefinition.InheritanceDistance(PropertyDescriptor.PropertyType, target.PropertyType);
            }
            return Int32.MaxValue;
        }
    }
}
