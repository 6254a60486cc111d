/*
 * Fields shared by the activity models: display name, type tag, generated system name, and
 * creation and modification stamps with the user for each.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class ActivityModel
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string SystemName { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
    }
}
