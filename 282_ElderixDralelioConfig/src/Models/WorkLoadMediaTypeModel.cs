/*
 * Holds workload settings for one media type: on-hold and exclusion flags for each channel, a
 * maximum contact count, and site and workload ids.
 */
using jaltaRen.BAL;
using System;

namespace Elderix.DralelioConfig.Models
{
    public class WorkLoadMediaTypeModel
    {
        public Guid? SiteRefId { get; set; }
        public Guid? ID { get; set; }
        /// <summary>
        /// There is one on-hold flag and one excluded flag per channel, five of each, and all of
        /// them can be null.
        /// </summary>
        public Boolean? IsOnHoldForSMS { get; set; }
        public Boolean? IsOnHoldForOpenMedia { get; set; }
        public Boolean? IsOnHoldForEmail { get; set; }
        public Boolean? IsOnHoldForChat { get; set; }
        public Boolean? IsOnHoldForVoice { get; set; }
        public Boolean? IsExcludedForSMS { get; set; }
        public Boolean? IsExcludedForOpenMedia { get; set; }
        public Boolean? IsExcludedForEmail { get; set; }
        public Boolean? IsExcludedForChat { get; set; }
        public Boolean? IsExcludedForVoice { get; set; }
        /// <summary>
        /// MaxContacts is an optional Int32.
        /// </summary>
        public Int32? MaxContacts { get; set; }
        public WorkLoadMediaOptions? MediaType { get; set; }
        public Guid? WorkLoadID { get; set; }
    }
}
