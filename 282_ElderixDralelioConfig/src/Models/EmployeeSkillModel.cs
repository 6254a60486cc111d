/*
 * A skill entry with an optional skill type, an optional 16-bit skill level and an optional site
 * reference.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class EmployeeSkillModel : ModelBase
    {
        public Guid? SkillTypeID { get; set; }

        public Int16? SkillLevel { get; set; }

        public Guid? SiteRefId { get; set; }
    }
}
