/*
 * Runs report schedules that are due. Each call fetches the pending schedules, computes each
 * schedule's date range, executes it and adds the number of reports run to the performance
 * counters. Whether execution succeeds or fails, the schedule's next run date is recalculated and
 * saved. A restore flag set from the restore events ends the loop between schedules, and a lock
 * shared with RestoreStarted keeps it from clearing the collection while the loop is iterating it.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Reporting.Counters;
using jaltaRen.Reporting.Rendering;

namespace jaltaRen.Reporting
{
	public class Schedules
	{
		private ReportScheduleCollection mPendingSchedules;

		private readonly object mPendingLock = new object();
		/// <summary>
		/// Volatile so the timer thread sees a flag set from the restore event thread.
		/// </summary>
		private volatile bool mRestoreStarted;

		public void RestoreStarted(object sender, Configuration.EnterpriseServices.Configuration.Types.RestoreStartedEventArgs e)
		{
			// The flag is set before taking the lock so that a loop holding the lock breaks at its
			// next check and releases it, letting the clear proceed.
			mRestoreStarted = true;
			lock(mPendingLock)
			{
				if(mPendingSchedules != null)
				{
					mPendingSchedules.Clear();
				}
			}
		}
		/// <summary>
		/// Lets schedules run again once the restore has finished.
		/// </summary>
		public void RestoreComplete(object sender, Configuration.EnterpriseServices.Configuration.Types.RestoreCompleteEventArgs e)
		{
			mRestoreStarted = false;
		}
		/// <summary>
		/// Process all outstanding reports in the pending queue
		/// </summary>
		public void ProcessPendingSchedules()
		{
			ReportSchedule schedule;
			DateTime startDate = default(DateTime);
			DateTime endDate = default(DateTime);

			try
			{
				// A fresh collection is fetched on every call, replacing the one a restore may
				// have cleared.
				mPendingSchedules = new ReportScheduleCollection().GetPendingSchedules();
				lock(mPendingLock)
				foreach (ReportSchedule tempSchedule in mPendingSchedules)
				{
					// Checked before each schedule; a schedule already running finishes first.
					if(mRestoreStarted)
						break;
					schedule = tempSchedule;

					try
					{
						#region Execute Schedule
						// startDate and endDate are reused across iterations and overwritten here
						// for each schedule.
						ReportHelper.CalculateDateRange(schedule.FromDate, schedule.ScheduleTimeSpan, out startDate, out endDate);
						// The returned count feeds the two average-reports-per-schedule counters
						// below.
						int intReportsExecuted = schedule.ExecuteScheduleNow(startDate, endDate);

							#region Increment Performance Counters
							try
							{
								CounterHelper<ReportCounters> counter = PerformanceHelper.CreateCounterHelper<ReportCounters>();
								counter.Increment(ReportCounters.SchedulesSubmittedToday);
								counter.Increment(ReportCounters.SchedulesSubmittedSinceStart);
								counter.IncrementBy(ReportCounters.AverageReportsPerScheduleToday, intReportsExecuted);
								counter.IncrementBy(ReportCounters.AverageReportsPerScheduleSinceStart, intReportsExecuted);
							
							}
							catch(Exception bex)
							{
								Logger.Log(Level.Warning, "Schedules.ProcessPendingSchedules An exception was encountered updating performance counters. " + bex.ToString());
							}
							#endregion
						#endregion
					}
					catch(Exception exc)
					{
						Logger.Log(Level.Error, "Schedules.ExecuteScheduleNow exception: " + exc.ToString());
					}
					finally
					{
						// Runs even when execution throws, so a failing schedule still gets a new
						// RunNextDate; if Save throws, the outer catch ends the whole loop.
						schedule.RunNextDate = ReportHelper.CalculateNextRunDate(schedule.RunTime, schedule.StartInterval);

						schedule.Save();
					}
				}
			}
			catch(Exception ex)
			{
				// Logged only; the service timer calls this method again on its next tick.
				Logger.Log(Level.Error, String.Format("Schedules.ProcessPendingSchedules: There was an error retrieving or processing report schedules. Please make sure the SQL Server service is running.  The error was: {0}", ex.ToString()));
			}
		}
	}
}
