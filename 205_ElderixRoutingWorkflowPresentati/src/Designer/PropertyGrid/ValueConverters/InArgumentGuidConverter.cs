using System;
using System.Activities;
using System.Activities.Expressions;
using System.Globalization;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid.ValueConverters
{
    /// <summary>
    /// Shows a literal Guid argument as text, with the base ConvertBack.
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

        #endregion
    }
}
