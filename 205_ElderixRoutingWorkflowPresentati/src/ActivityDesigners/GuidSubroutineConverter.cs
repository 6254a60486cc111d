/*
 * Turns a subroutine id held in a bound model item into that subroutine's name, for one-way
 * display only. Convert finds the reference service through the first model item's editing
 * context. It then reads the id from the first Guid-typed model item and looks it up among the
 * loaded subroutines.
 */
using System;
using System.Linq;
using System.Activities.Presentation.Model;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Activities.Interfaces;
using System.Windows.Data;
using System.Globalization;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    public class GuidSubroutineConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            SubroutineReferenceService subroutineReferenceService = values.OfType<System.Activities.Presentation.Model.ModelItem>().First().GetEditingContext().Services.GetService<IEntityReferenceService<Subroutine>>() as SubroutineReferenceService;
            // First throws if no value is a model item of type Guid.
            Guid subroutineId = (Guid)values.OfType<System.Activities.Presentation.Model.ModelItem>().First(mi => mi.ItemType == typeof(Guid)).GetCurrentValue();
            if (subroutineId == Guid.Empty)
            {
                return String.Empty;
            }
            else if (subroutineReferenceService.Loaded.GetEntityIds().Contains(subroutineId))
            {
                return subroutineReferenceService.Loaded.First<Subroutine>(cv => cv.ID == subroutineId).Name;
            }
            // Reached when the id is set but no loaded subroutine has it.
            return "NULL Ref";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
