/*
 * Holds an extension division with its Reporting value, name and member references, kept as
 * strings.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class ExtensionDivisionModel
	{
        public Guid Id { get; set; }
        public string Reporting { get; set; }
        public string Name { get; set; }
        public  string[] memberRefIds { get; set; }     
    }
}
