using System.ComponentModel;
using System.Workflow.ComponentModel;

namespace jaltaRen.Ivr.Workflow
{
    /// <summary>
    /// Offers a goto's (or a subroutine's goto) targets in the property grid: the steps that
    /// ActivityHelper finds for the activity being edited.
    /// </summary>
    public class ActivityNameConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            ActivityHelper.SetAvailableGotoActivities(context == null ? null : context.Instance as Activity);
            return new StandardValuesCollection(ActivityHelper.GetAvailableGotoActivities());
        }
    }
}
