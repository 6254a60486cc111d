using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Ignite.Extensibility.Utilities
{
    /// <summary>
    /// Watches one source's PropertyChanged event and calls the handler registered for the property
    /// that changed, with the source. A change that names no property (null or empty) calls every
    /// handler.
    /// </summary>
    /// <typeparam name="TPropertySource">Type of the object being watched.</typeparam>
    public class PropertyObserver<TPropertySource> where TPropertySource : INotifyPropertyChanged
    {
        private readonly TPropertySource mSource;
        private readonly Dictionary<string, Action<TPropertySource>> mHandlers = new Dictionary<string, Action<TPropertySource>>();

        public PropertyObserver(TPropertySource source)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            mSource = source;
            mSource.PropertyChanged += OnSourcePropertyChanged;
        }

        /// <summary>
        /// Registers the handler called when the property that the expression reads changes.
        /// </summary>
        /// <returns>This observer, so that registrations can be chained.</returns>
        public PropertyObserver<TPropertySource> RegisterHandler(Expression<Func<TPropertySource, object>> expression,
            Action<TPropertySource> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));

            mHandlers[GetPropertyName(expression)] = handler;
            return this;
        }

        private static string GetPropertyName(Expression<Func<TPropertySource, object>> expression)
        {
            var body = expression.Body;
            // A value-type property is boxed to object, which wraps the member access in a Convert.
            if (body is UnaryExpression unary)
                body = unary.Operand;

            if (body is MemberExpression member)
                return member.Member.Name;

            throw new ArgumentException("The expression must read a property of the source.", nameof(expression));
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                foreach (var handler in new List<Action<TPropertySource>>(mHandlers.Values))
                    handler(mSource);
                return;
            }

            Action<TPropertySource> registered;
            if (mHandlers.TryGetValue(e.PropertyName, out registered))
                registered(mSource);
        }
    }
}
