/*
 * Holds an extension group with its Reporting value, name and member ids, kept as strings.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class ExtensionGroupModel
    {
        public Guid Id { get; set; }
        public string Reporting { get; set; }
        public string Name { get; set; }
        public string[] memberIds { get; set; }
    }
}
