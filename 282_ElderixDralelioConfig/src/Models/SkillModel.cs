/*
 * Adds an optional site reference to ModelBase for a skill.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class SkillModel : ModelBase
    {
        public Guid? SiteRefId { get; set; }
    }
}
