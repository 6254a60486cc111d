/*
 * Holds one area or city code record with its name, an optional FKCountry link, a time zone id, an
 * optional site, and audit fields for who created and last changed it.
 */
using System;

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// Area city object
    /// </summary>
    public class tblConfig_AreaCityCode
    {
        public Guid Pkey { get; set; }
        public Guid? FKCountry { get; set; }
        public string Name { get; set; }
        public string AreaCityCode { get; set; }
        public bool UserDefined { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Guid? CreatedByClientId { get; set; }
        public Guid? ModifiedByClientId { get; set; }
        /// <summary>
        /// Not nullable, so a record with no assigned zone reads as 0.
        /// </summary>
        public int TimeZoneId { get; set; }
        public Guid? FKSite { get; set; }
    }
}
