/*
 * Holds a security role's system flag, an employee id and configuration permissions.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class SecurityRoleModel : ModelBase
    {
        public bool IsSystem { get; set; }
        public Guid EmployeeId { get; set; }
        public bool CanManageEnterpriseConfiguration { get; set; }
        public bool CanManageYourSiteConfiguration { get; set; }
        /// <summary>
        /// The May... permissions are ints, while the Can... permissions are bools.
        /// </summary>
        public int MayManageEnterpriseConfiguration { get; set; }
        public int MayManageDeviceConfiguration { get; set; }
    }
}
