using jaltaRen.Configuration.BusinessObjects;
using System;

namespace Elderix.DralelioConfig.Models
{
    /// <summary>
    /// Model of an agent reason code. SiteRefId is nullable, so a code need not reference a site.
    /// The property docs call the code a state.
    /// </summary>
    public class ReasonCodeModel : Resource
    {
        /// <summary>
        ///     Gets or sets the Guid of the state.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        ///     Gets or sets the name of the state.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the Report of the state.
        /// </summary>
        public string Reporting { get; set; }

        /// <summary>
        ///     Gets or sets the Type of the state.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        ///     Gets or sets the parent of the state.
        /// </summary>
        public Guid? SiteRefId { get; set; }
    }
}
