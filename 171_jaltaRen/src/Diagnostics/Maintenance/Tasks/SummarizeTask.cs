/*
 * Starts a server-side summarize of the previous day and blocks the calling thread until the
 * server reports that work item complete. Process sends StartSummarize, keeps the returned ticket,
 * and starts a one-minute timer whose handler polls CheckSummarizeStatus with that ticket. When
 * the status is Complete, the handler stores the response and signals an AutoResetEvent that
 * Process is waiting on. Process then stops the timer and throws if the final response is missing
 * or reports errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Threading;
using System.Timers;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.DataAccess;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Diagnostics.Maintenance.Tasks
{
    /// <summary>
    /// This task will start the summarize
    /// </summary>
    public class SummarizeTask : ITask
    {


        private System.Timers.Timer mTimer = null;
		private Guid mWorkItemTicket;
		private DataService mDataService = null;
		private AutoResetEvent mSummEvent = null;
		private CheckSummarizeStatusResponse mSummarizeResponse;

		/// <summary>
		/// Timer Elapsed event.
		/// Sends a Check Summarize Request.
		/// The Timer will stop once the Request has a Status of Completed.
		/// Otherwise, also when the DataService throws an exception, the Timer continues.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void TimerElapsed(Object sender, ElapsedEventArgs e) 
        {
			// Stopped while the poll runs so a slow service call cannot overlap the next tick. The
			// finally block restarts it unless the item completed, so an exception from
			// CheckSummarizeStatus still leads to another poll a minute later.
			mTimer.Stop();
            Logger.Log(Level.Info, "Timer elapsed");

			bool hasCompleted = false;
			try
			{
				CheckSummarizeStatusRequest request = new CheckSummarizeStatusRequest();

				request.Ticket = this.mWorkItemTicket;

				CheckSummarizeStatusResponse Response = mDataService.CheckSummarizeStatus(request);
				switch (Response.ItemStatus)
				{
					case WorkItemStatus.Complete:
						hasCompleted = true;
						if (Response.HasErrors)
						{
							Logger.Log(Level.Info, "Summarize Completed with Errors");
						}
						else
						{
							Logger.Log(Level.Info, "Summarize Complete");
						}
						// Stored before Set, so Process can read this response as soon as its wait
						// returns.
						this.mSummarizeResponse = Response;
						this.mSummEvent.Set();
						break;
					case WorkItemStatus.InProgress:
						hasCompleted = false;
						Logger.Log(Level.Info, "Summarize InProgress");
						break;
					case WorkItemStatus.Pending:
						hasCompleted = false;
						Logger.Log(Level.Info, "Summarize Pending");
						break;
					default:
						// Any other status counts as not finished, and the item is polled again.
						hasCompleted = false;
						break;
				}
			}
			finally
			{
				if (!hasCompleted)
				{
					Logger.Log(Level.Info,"Summarize has not completed. Starting Timer.");
					this.mTimer.Start();
				}
			}
        }

        public List<TaskParameter> Parameters { get; set; }

        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;

        public void Process()
        {
            this.OnTaskProgressStatus("Summarize Task Starting");

			StartSummarizeRequest request = new StartSummarizeRequest();

			DateTime summDate = DateTime.Now.Subtract(new TimeSpan(1, 0, 0, 0));

			// Roll up the previous day summ_hourly rows to create summ_daily rows.
			request.StartDate = summDate;
			// StartDate and EndDate are the same instant, exactly 24 hours before now.
			request.EndDate = summDate;

			request.Tag = "maintenance";
			if (this.mDataService == null)
			{
				this.mDataService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Reporting.CreateDataService();
			}
			this.OnTaskProgressStatus("Sending Summarize Request for " + request.StartDate.ToString());

			StartSummarizeResponse response = this.mDataService.StartSummarize(request);

			if (response == null)
			{
				// A null response, or one with errors, throws out of Process before the timer
				// starts, so no polling begins.
				throw new ArgumentException("A response was not received from the server");
			}

			if (response.HasErrors)
			{
				throw new Exception("An error occured during StartSummarize" + response.Error);
			}

			// TimerElapsed reads this ticket on the timer thread, so it must be set before the
			// timer starts.
			mWorkItemTicket = response.Ticket;
			this.OnTaskProgressStatus("Summarize Started - Ticket ID" + mWorkItemTicket.ToString());


			// Setup the event so we can wait until done
			if (this.mSummEvent == null)
			{
				// Kept across runs once created; an AutoResetEvent drops back to unsignalled after
				// it releases the single waiter, so each run waits for a fresh Set.
				this.mSummEvent = new AutoResetEvent(false);
			}

			// Setup the timer.
			if (this.mTimer == null)
			{
				this.mTimer = new System.Timers.Timer();

				this.mTimer.Interval = 60000; // once a minute
				this.mTimer.Elapsed += new ElapsedEventHandler(this.TimerElapsed);
			}
			this.OnTaskProgressStatus("Starting Timer to check for Update");
			this.mTimer.Start();

			// Waits with no timeout and returns only after TimerElapsed has seen Complete.
			this.mSummEvent.WaitOne(); // Wait for completion.

			// The timer is discarded here, and the next run builds a new one with its own Elapsed
			// subscription.
			if (mTimer != null)
			{
				this.mTimer.Stop();
				this.mTimer = null;
			}

			if (this.mSummarizeResponse == null)
			{
				throw new ArgumentException("A Check Summarize Response was not received from the server");
			}

			if (this.mSummarizeResponse.HasErrors)
			{
				throw new Exception("An error occured during Summarize" + this.mSummarizeResponse.Error);
			}
            this.OnTaskProgressStatus("Summarize Task Finished");
        }

        protected void OnTaskProgressStatus(string status)
        {
            // Logs and raises the event only when there is a subscriber.
            if (this.TaskProgressStatus != null)
            {
                Logger.Log(Level.Info, this.GetType().Name + " - " + status);
                this.TaskProgressStatus(this, new TaskStatusEventArgs(status));
            }
        }
    }
}
