/*
 * Internal enums for where an edit applies, how a value changes, and weekdays; this DayOfWeek
 * starts at Monday, unlike System.DayOfWeek.
 */
namespace jaltaRen.Configuration.BusinessObjects.Reporting {
	internal enum ApplyData {
		Historic,
		Current,
		Both
	}

	internal enum ModifyType {
		ByValue,
		ByPercent,
		ToValue
	}

	internal enum DayOfWeek {
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
		Sunday
	}
}
