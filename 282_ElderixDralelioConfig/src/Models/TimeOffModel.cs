/*
 * Defines a time-off type for a site: request and paid flags, colors, carry-over and annual
 * accrual rules, a seniority range and scheduling limits. Every member can be null.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class TimeOffModel : ModelBase
    {
        public Guid? SiteRefId { get; set; }
        public bool? CanRequest { get; set; }
        public int? DefaultColor { get; set; }
        public int? Color { get; set; }
        /// <summary>
        /// Carry-over is given both as a percentage and as a fixed duration, with IsFixedCarryOver
        /// kept alongside.
        /// </summary>
        public float? PercentCarryOverAmount { get; set; }
        public TimeSpan? FixedCarryOverAmount { get; set; }
        public bool? IsFixedCarryOver { get; set; }
        public float? WorkedHoursPercentAmount { get; set; }
        /// <summary>
        /// The accrual method and the interval types are raw bytes, not enums.
        /// </summary>
        public byte? FixedAnnualAmountAccrualMethod { get; set; }
        public bool? IsFixedAnnualAmountAccrued { get; set; }
        public TimeSpan? FixedAnnualAmount { get; set; }
        public bool? IsFixedAnnualAmount { get; set; }
        public bool? IsScheduleableAmountLimited { get; set; }
        /// <summary>
        /// The seniority bounds are shorts.
        /// </summary>
        public short? MaximumSeniorityToQualify { get; set; }
        public short? MinimumSeniorityToQualify { get; set; }
        /// <summary>
        /// Each scheduling limit pairs a byte interval type with a duration.
        /// </summary>
        public byte? MaximumSchedulingLimitIntervalType { get; set; }
        public TimeSpan? MaximumSchedulingLimit { get; set; }
        public byte? MinimumSchedulingLimitIntervalType { get; set; }
        public TimeSpan? MinimumSchedulingLimit { get; set; }
        public bool? IsPaid { get; set; }
    }
}
