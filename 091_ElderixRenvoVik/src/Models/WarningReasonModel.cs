/*
 * Pairs a Guid Id with a Name string and the members inherited from Resource.
 */
using System;

namespace Elderix.RenvoVik.Models
{
    public class WarningReasonModel : Resource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
