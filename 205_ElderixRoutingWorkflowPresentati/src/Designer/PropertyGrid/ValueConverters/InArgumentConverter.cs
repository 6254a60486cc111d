/*
 * Converts between an InArgument<T> holding a literal and the plain T value an editor shows, and
 * wraps an edited T back into a new InArgument<T>.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Globalization;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    public class InArgumentConverter<T> : IValueConverter
    {
        #region IValueConverter Members

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is InArgument<T>)
            {
                Activity<T> expression = (value as InArgument<T>).Expression;
                // Only literal expressions have a value to show; any other expression or a missing
                // one gives null, as does a value that is not an InArgument<T>.
                if (expression != null && expression is Literal<T>)
                    return (expression as Literal<T>).Value;

                return null;
            }

            return null;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value never matches T, so clearing the editor gives null rather than an
            // argument holding null.
            if (value is T)
                return new InArgument<T>((T)value);

            return null;
        }

        #endregion
    }
}
