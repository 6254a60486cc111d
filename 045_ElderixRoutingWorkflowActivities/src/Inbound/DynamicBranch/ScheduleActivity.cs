/*
 * Writes the designer-set time zone into the media record's "<<BusinessTimeZone>>" variable, then
 * runs the inherited dynamic-branch execution.
 */
using System.Activities;
using System.ComponentModel;
using jaltaRen.Framework.Common;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using jaltaRen.Lookup;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch
{
    public sealed class ScheduleActivity : DynamicBranchActivity
    {
        public ScheduleActivity()
        {
            // Defaults to Unknown, so a newly added activity has a defined value until one is
            // chosen.
            this.TimezoneReason = TimeZoneRegionWF.Unknown;
        }
        [Category("Options")]
        [GlobalizedProperty("TimezoneCode", Name = "Text_TimezoneCode", Description = "Desc_TimezoneCode", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TimeZoneRegionWF TimezoneReason
        {
            get;
            set;
        }
        protected override void Execute(NativeActivityContext context)
        {

            // Written before base.Execute, so the variable already holds this value when the
            // inherited execution runs.
            MediaRecord.Get(context).UpdateVariableData("<<BusinessTimeZone>>", this.TimezoneReason, false);
            base.Execute(context);
        }
    }
}
