/*
 * Describes a weekly business schedule. For each day from Sunday to Saturday it holds a disabled
 * flag, start and end times as strings, and start and end intervals as ints, plus a list of
 * excluded days.
 */
using System.Collections.Generic;

namespace Elderix.RenvoVik.Models 
{
	public class BusinessScheduleModel
	{
		/// <summary>
		/// Each day's flag is independent, and nothing here clears that day's times when it is
		/// disabled.
		/// </summary>
		public bool IsSunDisabled { get; set; }
		public bool IsMonDisabled { get; set; }
		public bool IsTuesDisabled { get; set; }
		public bool IsWedDisabled { get; set; }
		public bool IsThursDisabled { get; set; }
		public bool IsFriDisabled { get; set; }
		public bool IsSatDisabled { get; set; }

		/// <summary>
		/// The times are plain strings, and this class enforces no format on them.
		/// </summary>
		public string SunStartTime { get; set; }
		public string MonStartTime { get; set; }
		public string TuesStartTime { get; set; }
		public string WedStartTime { get; set; }
		public string ThursStartTime { get; set; }
		public string FriStartTime { get; set; }
		public string SatStartTime { get; set; }

		public string SunEndTime { get; set; }
		public string MonEndTime { get; set; }
		public string TuesEndTime { get; set; }
		public string WedEndTime { get; set; }
		public string ThursEndTime { get; set; }
		public string FriEndTime { get; set; }
		public string SatEndTime { get; set; }

		/// <summary>
		/// The *Interval ints sit alongside the string times, and this class does not keep the two
		/// in step.
		/// </summary>
		public int SunStartTimeInterval { get; set; }
		public int MonStartTimeInterval { get; set; }
		public int TuesStartTimeInterval { get; set; }
		public int WedStartTimeInterval { get; set; }
		public int ThursStartTimeInterval { get; set; }
		public int FriStartTimeInterval { get; set; }
		public int SatStartTimeInterval { get; set; }

		public int SunEndTimeInterval { get; set; }
		public int MonEndTimeInterval { get; set; }
		public int TuesEndTimeInterval { get; set; }
		public int WedEndTimeInterval { get; set; }
		public int ThursEndTimeInterval { get; set; }
		public int FriEndTimeInterval { get; set; }
		public int SatEndTimeInterval { get; set; }

		/// <summary>
		/// Has no initializer, so ExcludedDays is null until set.
		/// </summary>
		public IEnumerable<string> ExcludedDays { get; set; }
	}
}
