/*
 * Holds per-employee overrides for a time-off type's carry-over and accrual amounts.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elderix.DralelioConfig.Models
{
    public class EmployeeTimeOffModel : ModelBase
    {
        #region model properties

        public TimeSpan? CarryOverAmountOverride { get; set; }

        public Double? PercentAccrualAmountOverride { get; set; }

        public TimeSpan? FixedAnnualAccrualAmountOverride { get; set; }

        /// <summary>
        /// Because the id is a nullable Guid, Required makes validation fail when it is null.
        /// </summary>
        [Required]
        public Guid? TimeOffTypeID { get; set; }

        #endregion
    }
}
