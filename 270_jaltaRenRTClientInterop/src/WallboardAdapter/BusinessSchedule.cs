/*
 * Takes a snapshot of one configuration schedule row when constructed. The snapshot holds a
 * description, an enabled flag for each of the seven days, and a start and end interval key for
 * each day. Values are copied once in the constructor and exposed read-only through explicit
 * IBusinessSchedule properties, so later changes to the row are not seen.
 */
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSWallboard;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
	/// <summary>
	/// Every member is an explicit interface implementation, so callers must hold an
	/// IBusinessSchedule reference; the class exposes nothing public of its own beyond its
	/// constructor.
	/// </summary>
	internal class BusinessSchedule : IBusinessSchedule
		{
			#region Private Members

			/// <summary>
			/// Copied from the row's Description as is; it may be null or empty if the row holds
			/// such a value.
			/// </summary>
			private string m_description;
			/// <summary>
			/// Each start/end pair stores the integer from the row's matching FK column; no lookup
			/// or start-before-end check is done here.
			/// </summary>
			private int m_fridayEndTimeIntervalPkey;
			private int m_fridayStartTimeIntervalPkey;
			/// <summary>
			/// The day flags are independent of the interval keys, so a day whose flag is false
			/// still keeps its two keys.
			/// </summary>
			private bool m_isFriEnabled;
			private bool m_isMonEnabled;
			private bool m_isSatEnabled;
			private bool m_isSunEnabled;
			private bool m_isThuEnabled;
			private bool m_isTueEnabled;
			private bool m_isWedEnabled;
			private int m_mondayEndTimeIntervalPkey;
			private int m_mondayStartTimeIntervalPkey;
			private int m_saturdayEndTimeIntervalPkey;
			private int m_saturdayStartTimeIntervalPkey;
			private int m_sundayEndTimeIntervalPkey;
			private int m_sundayStartTimeIntervalPkey;
			private int m_thursdayEndTimeIntervalPkey;
			private int m_thursdayStartTimeIntervalPkey;
			private int m_tuesdayEndTimeIntervalPkey;
			private int m_tuesdayStartTimeIntervalPkey;
			private int m_wednesdayEndTimeIntervalPkey;
			private int m_wednesdayStartTimeIntervalPkey;

			#endregion

			#region Constructor

			/// <summary>
			/// Reads every value at once; a null row throws NullReferenceException at the first
			/// property access.
			/// </summary>
			public BusinessSchedule(tblConfig_ScheduleRow scheduleRow)
			{
				m_description = scheduleRow.Description;
				m_fridayEndTimeIntervalPkey = scheduleRow.FKFriEndTime;
				m_fridayStartTimeIntervalPkey = scheduleRow.FKFriStartTime;
				m_isFriEnabled = scheduleRow.IsFriEnabled;
				m_isMonEnabled = scheduleRow.IsMonEnabled;
				m_isSatEnabled = scheduleRow.IsSatEnabled;
				m_isSunEnabled = scheduleRow.IsSunEnabled;
				m_isThuEnabled = scheduleRow.IsThuEnabled;
				m_isTueEnabled = scheduleRow.IsTueEnabled;
				m_isWedEnabled = scheduleRow.IsWedEnabled;
				m_mondayEndTimeIntervalPkey = scheduleRow.FKMonEndTime;
				m_mondayStartTimeIntervalPkey = scheduleRow.FKMonStartTime;
				m_saturdayEndTimeIntervalPkey = scheduleRow.FKSatEndTime;
				m_saturdayStartTimeIntervalPkey = scheduleRow.FKSatStartTime;
				m_sundayEndTimeIntervalPkey = scheduleRow.FKSunEndTime;
				m_sundayStartTimeIntervalPkey = scheduleRow.FKSunStartTime;
				// The Thursday and Tuesday columns use the FKThurs and FKTues prefixes, unlike the
				// three-letter prefixes of the other days, so keep these names when the mapping is
				// edited.
				m_thursdayEndTimeIntervalPkey = scheduleRow.FKThursEndTime;
				m_thursdayStartTimeIntervalPkey = scheduleRow.FKThursStartTime;
				m_tuesdayEndTimeIntervalPkey = scheduleRow.FKTuesEndTime;
				m_tuesdayStartTimeIntervalPkey = scheduleRow.FKTuesStartTime;
				m_wednesdayEndTimeIntervalPkey = scheduleRow.FKWedEndTime;
				m_wednesdayStartTimeIntervalPkey = scheduleRow.FKWedStartTime;
			}


			#endregion

			#region IBusinessSchedule Members

			/// <summary>
			/// Each getter returns the field captured at construction, so repeated reads give the
			/// same value.
			/// </summary>
			string IBusinessSchedule.Description
			{
				get
				{
					return this.m_description;
				}
			}

			int IBusinessSchedule.FridayEndTimeIntervalPkey
			{
				get
				{
					return this.m_fridayEndTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.FridayStartTimeIntervalPkey
			{
				get
				{
					return this.m_fridayStartTimeIntervalPkey;
				}
			}

			bool IBusinessSchedule.IsFriEnabled
			{
				get
				{
					return this.m_isFriEnabled;
				}
			}

			bool IBusinessSchedule.IsMonEnabled
			{
				get
				{
					return this.m_isMonEnabled;
				}
			}

			bool IBusinessSchedule.IsSatEnabled
			{
				get
				{
					return this.m_isSatEnabled;
				}
			}

			bool IBusinessSchedule.IsSunEnabled
			{
				get
				{
					return this.m_isSunEnabled;
				}
			}

			bool IBusinessSchedule.IsThuEnabled
			{
				get
				{
					return this.m_isThuEnabled;
				}
			}

			bool IBusinessSchedule.IsTueEnabled
			{
				get
				{
					return this.m_isTueEnabled;
				}
			}

			bool IBusinessSchedule.IsWedEnabled
			{
				get
				{
					return this.m_isWedEnabled;
				}
			}

			int IBusinessSchedule.MondayEndTimeIntervalPkey
			{
				get
				{
					return this.m_mondayEndTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.MondayStartTimeIntervalPkey
			{
				get
				{
					return this.m_mondayStartTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.SaturdayEndTimeIntervalPkey
			{
				get
				{
					return this.m_saturdayEndTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.SaturdayStartTimeIntervalPkey
			{
				get
				{
					return this.m_saturdayStartTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.SundayEndTimeIntervalPkey
			{
				get
				{
					return this.m_sundayEndTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.SundayStartTimeIntervalPkey
			{
				get
				{
					return this.m_sundayStartTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.ThursdayEndTimeIntervalPkey
			{
				get
				{
					return this.m_thursdayEndTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.ThursdayStartTimeIntervalPkey
			{
				get
				{
					return this.m_thursdayStartTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.TuesdayEndTimeIntervalPkey
			{
				get
				{
					return this.m_tuesdayEndTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.TuesdayStartTimeIntervalPkey
			{
				get
				{
					return this.m_tuesdayStartTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.WednesdayEndTimeIntervalPkey
			{
				get
				{
					return this.m_wednesdayEndTimeIntervalPkey;
				}
			}

			int IBusinessSchedule.WednesdayStartTimeIntervalPkey
			{
				get
				{
					return this.m_wednesdayStartTimeIntervalPkey;
				}
			}


			#endregion
		}
    }
