/*
 * Holds one country record with its code, an optional region link and audit fields, plus the
 * collection of its prefixes.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// Country object
    /// </summary>
    public class tblConfig_Country
    {
        public Guid Pkey { get; set; }
        public string Name { get; set; }
        public string CountryCode { get; set; }
        public Guid? FKRegion { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Guid? CreatedByClientId { get; set; }
        public Guid? ModifiedByClientId { get; set; }

        public virtual ICollection<tblConfig_CountryPrefix> tblConfig_CountryPrefix { get; set; }

        /// <summary>
        /// Starts with an empty set, so prefixes can be added to a new country without a null
        /// check; the HashSet ignores a second add of the same instance.
        /// </summary>
        public tblConfig_Country()
        {
            this.tblConfig_CountryPrefix = new HashSet<tblConfig_CountryPrefix>();
        }

    }
}
