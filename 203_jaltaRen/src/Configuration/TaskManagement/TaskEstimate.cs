/*
 * Estimates how long a counted job will take, timing it with a Stopwatch. The caller seeds a total
 * and an items-per-second guess, calls Start, then reports progress through TaskItemsProcessed or
 * SetItemProcessed; reaching the total calls Complete. Each estimate takes a rate sample of
 * processed items over elapsed seconds and keeps the mean of all samples. It then divides the
 * remaining items by that mean, corrected by a compensation factor that is re-checked at each
 * further tenth of progress.
 */
using System;

namespace jaltaRen.Configuration.TaskManagement
{
	public class TaskEstimate
	{
		private int m_totalTaskItems;
		private double m_avgTaskItemsPerSecond;
		private System.Diagnostics.Stopwatch m_sw = new System.Diagnostics.Stopwatch();
		private int m_taskItemsProcessed;
		private bool m_started;
		private bool m_completed;
		private DateTime m_completedTime;
		private string m_name;
		private double m_avgTotal;
		private int m_avgCount;
		/// <summary>
		/// Fraction by which the last check found the estimate off from the linear projection;
		/// remaining seconds are divided by one minus it.
		/// </summary>
		private double m_compensationFactor;
		/// <summary>
		/// Number of tenths of progress already checked; Start resets it to 0 and Complete sets it
		/// to 10, the highest tenth, so no further checks happen.
		/// </summary>
		private int m_percentProgressCount;

        public TaskEstimate() : this(0, 0, string.Empty)
        {
			
        }

        public TaskEstimate(string name) : this(0, 0, name)
        {
            
        }

        public TaskEstimate(int totalTaskItems, double avgTaskItemsPerSecond) : this(totalTaskItems, avgTaskItemsPerSecond, string.Empty)
        {
        }

		public TaskEstimate(int totalTaskItems, double avgTaskItemsPerSecond, string name)
		{
			m_totalTaskItems = totalTaskItems;
			m_avgTaskItemsPerSecond = avgTaskItemsPerSecond;
            m_name = name;
		}

		public System.TimeSpan Elapsed
		{
			get
			{
				return m_sw.Elapsed;
			}
		}

		public System.TimeSpan TimeRemaining
		{
			get
			{
				System.TimeSpan ts;
				
				if (m_completed)
				{
					ts = new TimeSpan();
				}
				else
				{
				
					ts = calculateEstimatedTimeRemaining();
				}
				return ts;
			}
		}

		public System.DateTime CompletionTime
		{
			get
			{
				 System.DateTime dtn;
				if (!m_completed)
				{
					dtn = System.DateTime.Now.AddSeconds(TimeRemaining.TotalSeconds);
				}
				else
				{
					dtn = m_completedTime;
				}
				return dtn;
			}
		}

		public int TotalTaskItems
		{
			get
			{
				return m_totalTaskItems;
			}
			set
			{
				m_totalTaskItems = value;
			}
		}

		public int TaskItemsProcessed
		{
			get
			{
				return m_taskItemsProcessed;
			}
			set
			{
				m_taskItemsProcessed = value;
				// Any count at or past the total completes the estimate; otherwise the estimate is
				// recomputed, which also adds a rate sample to the mean.
				if (m_taskItemsProcessed >= m_totalTaskItems)
				{
					this.Complete();
				}
				else
				{
					calculateEstimatedTimeRemaining();
				}
			}
		}

		public double AverageTaskItemsPerSecond
		{
			get
			{
				if (m_started && m_taskItemsProcessed > 0)
				{
					calculateAvgItemsPerSecond();
				}
				return m_avgTaskItemsPerSecond;
			}
			set
			{
				m_avgTaskItemsPerSecond = value;
			}
		}

		public bool Completed
		{
			get
			{
				return m_completed;
			}
		}

		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		public bool IsRunning
		{
			get
			{
				return m_sw.IsRunning;
			}
		}
        
		/// <summary>
		/// Sums remaining times; a null array gives zero, and reading each incomplete estimate adds
		/// a rate sample to it.
		/// </summary>
		public static System.TimeSpan CalculateTotal(TaskEstimate[] estimates)
		{
			System.TimeSpan ts = new TimeSpan(0);
			if (estimates != null)
			{

				for (int i = 0 ; i < estimates.Length ; i ++)
				{
					TaskEstimate estimate = estimates[i];
					ts = ts.Add(estimate.TimeRemaining);
				}
			}
			return ts;
		}

		public double PercentComplete
		{
			get
			{
				double re = 0;
				if (m_totalTaskItems > 0 && m_taskItemsProcessed > 0)
				{
					// A fraction between 0 and 1, not a percentage; it is not clamped, so a count
					// above the total gives more than 1.
					re = ((double)m_taskItemsProcessed / (double)m_totalTaskItems);
				}
				return re;
			}
		}

		public double PercentRemaining
		{
			get
			{
				return 1- this.PercentComplete;;
			}
		}

		public void Start()
		{
			// The seed rate is required even though samples later replace it; with a total of 0,
			// Start leaves the stopwatch stopped and m_started false.
			if (m_avgTaskItemsPerSecond == 0) 
			{
				throw new ArgumentException("You must set an avg per second before starting");
			}
			
			if (this.m_totalTaskItems != 0)
			{

                m_percentProgressCount = 0;
				m_sw.Start();
				this.m_started = true;
			}
		}

		public void Stop()
		{
			m_sw.Stop();
			this.m_started = false;
		}

		public void Complete()
		{
			this.Stop();
			this.calculateAvgItemsPerSecond();
			this.m_completed = true;
			this.m_completedTime = System.DateTime.Now;
            m_percentProgressCount = 10;

		}

		public int SetItemProcessed()
		{
			this.TaskItemsProcessed ++;
			return this.TaskItemsProcessed;
		}

		private double calculateAvgItemsPerSecond()
		{
			if (m_taskItemsProcessed > 0)
			{
				double avgItems;
                TimeSpan elapsed = m_sw.Elapsed;
                // Before the stopwatch has run, elapsed is zero and the seed or last rate is kept.
                if (elapsed.TotalSeconds > 0)
                {
                    // Example: 20 items after 10 seconds gives a sample of 2; with earlier samples
                    // 4 and 2 the mean becomes (4+2+2)/3, about 2.67.
                    avgItems = m_taskItemsProcessed / m_sw.Elapsed.TotalSeconds;
                    m_avgTotal += avgItems;
                    m_avgCount++;
                    m_avgTaskItemsPerSecond = m_avgTotal / m_avgCount;
                }
			
			}
			return m_avgTaskItemsPerSecond;
		}

		private TimeSpan calculateEstimatedTimeRemaining()
		{
			TimeSpan ts = new TimeSpan(0);

			if (m_totalTaskItems > 0)
			{
				
				// Reaching the total here also completes the estimate, and zero is returned.
				if (m_taskItemsProcessed >= m_totalTaskItems)
				{
					this.Complete();
				}
				else
				{
                    calculateAvgItemsPerSecond();
                    if (m_avgTaskItemsPerSecond > 0)
                    {
                        double seconds;
                        seconds = (m_totalTaskItems - m_taskItemsProcessed) /
                                  m_avgTaskItemsPerSecond;
                        
                        if ((this.m_compensationFactor > 0 || m_compensationFactor < 0))
                        {
                            // Example: 20 seconds with a factor of 0.5 becomes 40; a negative
                            // factor shortens the estimate.
                            seconds = seconds / (1 - m_compensationFactor);
                        }

                            // keep the running average as close as possible
                        // for the first 10% do nothin' 
                        
                        if (this.PercentComplete >=  .10 )
                        {
                            // Tenths reached so far, e.g. 0.35 gives 3; the check count catches up
                            // by one per call.
                            int interval = ((int)(PercentComplete*10));
                            if (
                                m_percentProgressCount <
                                interval)
                            {
                                // start comparing the estimated time remaining to 
                                // the possible time remaining

                                double remaining = this.PercentRemaining/(this.PercentComplete);
                                
                                // Linear projection: elapsed time scaled by remaining over
                                // completed work. At 20% done after 10 seconds, 0.8/0.2 = 4, so 40
                                // seconds.
                                double maxSeconds = Elapsed.TotalSeconds*remaining;

                                m_percentProgressCount ++ ;

                                // Compared after compensation is applied; an estimate of 20
                                // against 40 gives 0.5, kept because it differs by more than 0.1,
                                // while smaller differences reset the factor to 0.
                                double percent = 1 - (seconds / maxSeconds);

                                if (System.Math.Abs(percent) > .1)
                                {
                                    m_compensationFactor =percent;
                                }
                                else
                                {
                                    m_compensationFactor = 0;
                                }
                            }
                        }
                        
                        ts = TimeSpan.FromSeconds(seconds);
                    }
				}
			}
			return ts;
		}

	}
}
