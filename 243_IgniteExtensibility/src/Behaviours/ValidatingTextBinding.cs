/*
 * Builds a data binding in code each time BindingSource changes. It turns PropertyName into the
 * name of the element's dependency property field and finds that field by reflection. It then
 * binds that property to BindingPath on the new source and, unless empty text is allowed, adds
 * NoEmptyTextRule to the binding.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Binds the dependency property named by PropertyName to BindingPath on BindingSource, and
    /// rejects null or empty text unless AllowsEmptyField is set.
    /// </summary>
    public class ValidatingTextBinding : SelfReferencingBehaviour<FrameworkElement>
    {
        static public readonly
            DependencyProperty BindingSourceProperty =
            DependencyProperty.Register("BindingSource",
                                        typeof(object),
                                        typeof(ValidatingTextBinding),
                                        new PropertyMetadata(null, OnBindingSourceChanged));

        public object BindingSource
        {
            get { return (object)GetValue(BindingSourceProperty); }
            set { SetValue(BindingSourceProperty, value); }
        }

        /// <summary>
        /// Runs on each change of BindingSource. The behaviour must already be attached and
        /// PropertyName must be set, because ResetBinding uses both.
        /// </summary>
        static void OnBindingSourceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var behavior = obj as ValidatingTextBinding;
            if (behavior == null) { return; }

            behavior.ResetBinding(e.OldValue, e.NewValue);
        }

        public string BindingPath { get; set; }

        public bool AllowTwoWayBinding { get; set; }

        public string PropertyName { get; set; }

        public bool AllowsEmptyField { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
        }

        void ResetBinding(object oldTarget, object newTarget)
        {
            // A null source leaves the existing binding in place.
            if (newTarget == null) { return; }

            string propertyName = PropertyName;

            // Example: "Text" becomes "TextProperty", which is then found as a public static field
            // on the element's type or on a base class.
            if (!propertyName.EndsWith("Property"))
            {
                propertyName = propertyName + "Property";
            }

            DependencyProperty dependencyProperty = (DependencyProperty)AssociatedObject.GetType().GetField(propertyName, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(AssociatedObject);

            Binding newBinding = new Binding(BindingPath);
            newBinding.Source = newTarget;

            if (!AllowsEmptyField)
            {
                newBinding.ValidationRules.Add(new NoEmptyTextRule());
            }

            // This replaces any binding already on that property.
            AssociatedObject.SetBinding(dependencyProperty, newBinding);
        }
    }

    /// <summary>
    /// Fails a value that is null, empty or not a string. Each of these cases reaches the catch,
    /// which logs and returns an invalid result with no error content. Any other string passes.
    /// </summary>
    class NoEmptyTextRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                if (string.IsNullOrEmpty((string)value))
                    throw new System.Exception();
            }
            catch (System.Exception e)
            {
                Logger.Log(this, Level.ERROR, "Error validating text binding: {0}", new object[] { e });
                return new ValidationResult(false, null);
            }

            return ValidationResult.ValidResult;
        }
    }
}
