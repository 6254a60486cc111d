using MediaType = Elderix.DralelioConfig.Models.MediaType;
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// Extension device. The JSON order of -998 puts the id ahead of other properties when
    /// serialized.
    /// </summary>
    public class ExtensionModel : Resource
    {        
        /// <summary>
        /// The unique identifier for an extension.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("id", Order = -998)]
        public Guid Id { get; set; }
        public string Reporting { get; set; }
        /// <summary>
        /// Media type comes from the routing workflow namespace, not a local enum.
        /// </summary>
        public MediaType MediaType { get; set; }
        public string MediaServer { get; set; }
        public Guid MediaServerRefId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Elderix Application Interaction Blender page push enabled flag.
        /// </summary>
        public bool IsMitaiEnabled { get; set; }
        /// <summary>
        /// Defaults to false when the client omits it.
        /// </summary>
        public bool AcdEnabled { get; set; }
    }
}
