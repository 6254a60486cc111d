/*
 * Holds one region record: a Guid key, a name, and who created and last changed it, when, and from
 * which client id.
 */
using System;

namespace jaltaRen.Framework.ContactCenterManagement.DataTransferObjects
{
    /// <summary>
    /// Region object
    /// </summary>
    public class tblConfig_Region
    {
        public Guid Pkey { get; set; }
        public string Name { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public Guid? CreatedByClientId { get; set; }
        public Guid? ModifiedByClientId { get; set; }
    }
}
