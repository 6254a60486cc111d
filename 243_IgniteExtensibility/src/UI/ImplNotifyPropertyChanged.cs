/*
 * Supplies INotifyPropertyChanged plumbing for view models. SetPropertyValue stores a new value
 * and raises PropertyChanged for one or more names, given either as strings or as lambdas reduced
 * to member names. OnPropertyChanged calls each subscribed handler separately and logs any handler
 * exception, so one failing subscriber neither stops the others nor reaches the setter's caller.
 * VerifyPropertyName checks names against the object's real properties in DEBUG builds only.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using jaltaRen.Framework.Common.Logging;
using Ignite.Extensibility.UI;

namespace Ignite.Extensibility.UI
{
    public interface INotifyPropertyChangedSource : INotifyPropertyChanged
    {
        bool SupressInvalidPropertyExceptions { get; }
        void OnPropertyChanged(string propertyName);
    }
}

namespace Ignite.Extensibility.Models
{
    public class ImplNotifyPropertyChanged : INotifyPropertyChangedSource
    {
        public event PropertyChangedEventHandler PropertyChanged;
        
        public bool SupressInvalidPropertyExceptions { get; set; }

        protected void SetPropertyValue<T>(T value, ref T field, params string[] propertyNames)
        {
            // Equal values raise nothing. A null field is always overwritten and notified, even
            // when the new value is also null, because Equals is called only on a non-null field.
            if (field != null && field.Equals(value)) return;

            field = value;

            // Names are raised in the given order, so one setter can also announce dependent
            // properties.
            foreach (var propertyName in propertyNames)
            {
                this.OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Sets the value as above, naming the properties by expressions such as () => Name.
        /// </summary>
        protected void SetPropertyValue<T>(T value, ref T field, Expression<Func<object>> property, params Expression<Func<object>>[] moreProperties)
        {
            // For example, () => Title with () => Enabled becomes the names Title and Enabled.
            SetPropertyValue(value, ref field, new[] { property }.Concat(moreProperties).Select(PropertyName).ToArray());
        }

        private static string PropertyName(Expression<Func<object>> property)
        {
            // A value-type property is boxed to object, which wraps the member access in a Convert.
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            // Anything other than a plain member access, such as a method call, fails this cast
            // with an InvalidCastException.
            return ((MemberExpression)body).Member.Name;
        }

        /// <summary>
        /// Raises PropertyChanged for the property named by an expression such as () => Name.
        /// </summary>
        protected void OnPropertyChanged(Expression<Func<object>> property)
        {
            OnPropertyChanged(PropertyName(property));
        }

        public virtual void OnPropertyChanged(string propertyName)
        {
            try
            {
                var handler = PropertyChanged;
                if (handler != null)
                {
                    // The invocation list is copied first, so handlers added or removed while
                    // raising do not change this pass, and each handler runs inside its own try.
                    var handlers = handler.GetInvocationList().ToList();

                    handlers.ForEach(del =>
                    {
                        try
                        {
                            if (del == null) return;
                            if (!del.GetInvocationList().Any()) return;
                            if (del.GetInvocationList()[0] == null) return;
                            (del as PropertyChangedEventHandler).Invoke(this, new PropertyChangedEventArgs(propertyName));
                        }
                        catch (Exception e)
                        {
                            Logger.Log(this, Level.Error, "Error invoking propertychanged: {0}", e);
                        }
                        
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error OnPropertyChanged: {0}", ex);
            }

        }

        /// <summary>
        /// ConditionalAttribute removes calls to this method from callers compiled without the
        /// DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            if (SupressInvalidPropertyExceptions) return;

            // Verify that the property name matches a real, public instance property.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;

                if (this.ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
            }
        }

        /// <summary>
        /// The private setter is not called in this class, so the value is false and invalid names
        /// do not throw unless a subclass overrides the getter.
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }
    }
}
