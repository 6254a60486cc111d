/*
 * Describes one workflow property to the component model using the reflected property's name and
 * attributes, while every read and write goes through the ModelItemAdapter indexer by that name
 * rather than through reflection. The PropertyInfo only supplies the property type and
 * writability, and both fall back to defaults once Dispose releases it.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid {
    using System;
    using System.Linq;
    using System.Activities.Presentation.Model;
    using System.ComponentModel;
    using System.Reflection;

    public class DynamicPropertyDescriptor : PropertyDescriptor, IDisposable {
        private PropertyInfo mSource;

        public DynamicPropertyDescriptor (PropertyInfo source)
            : base(source.Name, source.GetCustomAttributes<Attribute>().ToArray())
        {
            mSource = source;
        }

        #region PropertyDescriptor

        /// <summary>
        /// The component must be a ModelItemAdapter, as the adapter's GetPropertyOwner supplies;
        /// any other object makes the cast yield null.
        /// </summary>
        public override void SetValue(object component, object value) {
            (component as ModelItemAdapter)[this.Name] = value;
        }
        public override object GetValue(object component) {
            return (component as ModelItemAdapter)[this.Name];
        }
        public override bool CanResetValue(object component) {
            return true;
        }
        public override bool SupportsChangeEvents {
            get {
                return true;
            }
        }
        public override Type ComponentType {
            get {
                return typeof(ModelItemAdapter);
            }
        }
        public override bool IsReadOnly {
            get {
                // Once Dispose has released the source, the property reports as writable and
                // PropertyType reports null.
                return mSource == null ? false : !mSource.CanWrite;
            }
        }
        public override Type PropertyType {
            get {
                return mSource == null ? null : mSource.PropertyType;
            }
        }
        public override void ResetValue(object component) {
            (component as ModelItemAdapter)[this.Name] = null;
        }
        public override bool ShouldSerializeValue(object component) {
            return false;
        }
        #endregion

        #region IDisposable
        public void Dispose() {
            mSource = null;
        }
        #endregion
    }
}
