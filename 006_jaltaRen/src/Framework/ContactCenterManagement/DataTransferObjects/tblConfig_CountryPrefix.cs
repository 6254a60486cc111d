/*
 * Holds one prefix string of a country, flagged by IsNational, keyed by an int rather than the
 * Guid keys the other records use.
 */
using System;

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// Country prefix object
    /// </summary>
    public class tblConfig_CountryPrefix
    {
        public int Pkey { get; set; }
        public Guid? FKCountry { get; set; }
        public string Prefix { get; set; }
        public bool IsNational { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Guid? CreatedByClientId { get; set; }
        public Guid? ModifiedByClientId { get; set; }

        /// <summary>
        /// Back link to the owning country alongside FKCountry; nothing here keeps the two, or the
        /// country's prefix collection, in step.
        /// </summary>
        public virtual tblConfig_Country tblConfig_Country { get; set; }
    }
}
