/*
 * Carries the member ids for a membership update as a Guid array.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class MemberUpdateModel
    {
        public Guid[] Members { get; set; }

    }
}
