/*
 * Overrides both directions of InArgumentConverter<Guid>. Convert follows the base but returns the
 * literal's ToString, and ConvertBack parses the text before the base wraps the result in an
 * InArgument<Guid>.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Globalization;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    /// <summary>
    /// Shows a literal Guid argument as text and reads the text back as a Guid.
    /// </summary>
    public class InArgumentGuidConverter : InArgumentConverter<Guid>
    {
        #region IValueConverter Members

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is InArgument<Guid>)
            {
                Activity<Guid> expression = (value as InArgument<Guid>).Expression;
                if (expression != null && expression is Literal<Guid>)
                    return (expression as Literal<Guid>).Value.ToString();

                return null;
            }

            return null;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Guid guid;
            if (value is string && Guid.TryParse((string)value, out guid))
                return base.ConvertBack(guid, targetType, parameter, culture);

            // Unparsable text reaches the base as a string, fails its Guid test and yields null; a
            // value already of type Guid is wrapped as it is.
            return base.ConvertBack(value, targetType, parameter, culture);
        }

        #endregion
    }
}
