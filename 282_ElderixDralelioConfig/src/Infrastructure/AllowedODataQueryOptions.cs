using System;

namespace Elderix.DralelioConfig.Infrastructure
{
    /// <summary>
    /// Specifies the OData URL query options that are allowed by Web API.
    /// </summary>
    [Flags]
    public enum AllowedODataQueryOptions
    {
        /// <summary>
        /// This represents no OData URI query options.
        /// </summary>
        None = 0,

        /// <summary>
        /// This represents a $filter OData URI query option.
        /// </summary>
        Filter = 1,

        /// <summary>
        /// This represents a $expand OData URI query option.
        /// </summary>
        Expand = 2,

        /// <summary>
        /// This represents a $select OData URI query option.
        /// </summary>
        Select = 4,

        /// <summary>
        /// This represents a $orderby OData URI query option.
        /// </summary>
        OrderBy = 8,

        /// <summary>
        /// This represents a $top OData URI query option.
        /// </summary>
        Top = 16,

        /// <summary>
        /// This represents a $skip OData URI query option.
        /// </summary>
        Skip = 32,

        /// <summary>
        /// This represents a $count OData URI query option.
        /// </summary>
        Count = 64,

        /// <summary>
        /// This represents a $format OData URI query option
        /// </summary>
        Format = 128,

        /// <summary>
        /// This represents a $skiptoken OData URI query option.
        /// </summary>
        SkipToken = 256,

        /// <summary>
        /// This represents a $search OData URI query option.
        /// </summary>
        Search = 512,

        /// <summary>
        /// This represents any OData URI query option supported by
        /// ASP.NET Web API.
        /// </summary>
        Supported = Filter | Expand | Top | Skip | Count,

        /// <summary>
        /// This represents all OData URI query options.
        /// </summary>
        All = Supported | Select | OrderBy | Format | SkipToken | Search
    }
}
