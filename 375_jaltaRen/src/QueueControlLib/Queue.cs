/*
 * Represents one configured queue and keeps a snapshot of its live statistics. Construction finds
 * the queue's configuration row, either by key or by media and dialable number. It then loads its
 * names and media, binds the statistics queue for that node and reporting name, and confirms the
 * statistics manager knows it. Finally it creates a time source from the bound statistics' media
 * server. UpdateStats copies the current counts and classifies how complete they are as NONE, TIME
 * or ALL. Reload repeats the configuration load and marks the queue invalid until that load
 * succeeds.
 */
using System;
using System.Data;
using System.Reflection;

using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.QueueControlLib
{

	public class Queue
	{
		/// <summary>
		/// The values are ordered, NONE &lt; TIME &lt; ALL, and UpdateStats compares them to detect
		/// upward transitions.
		/// </summary>
		public enum STAT_STATE {NONE = -2, TIME = -1, ALL = 0}

		protected Guid						m_queuePkey				= Guid.Empty;

		protected Guid						m_mediaPkey				= Guid.Empty;
        /// <summary>
        /// Stays -1 until the configuration load sets it from the node row.
        /// </summary>
        protected int						m_mediaID				= -1;

		protected string					m_strReporting			= null;

		protected string					m_strName				= null;

		protected string					m_strDN					= null;
		
		protected ObjectLinkerMgr			m_ObjectLinker			= null;

		protected bool						m_bIsValid				= false;

		/// <summary>
		/// DateTime.MinValue here means no media time has been received.
		/// </summary>
		protected DateTime					m_CurrentMediaTime		= DateTime.MinValue;

		protected int						m_nCallsWaiting			= 0;
		protected int						m_nLongestWaiting		= 0;
		protected int						m_nCallLoad				= 0;
		protected int						m_nAgentsAvailable		= 0;
		protected int						m_nAgentsUnavailable	= 0;
		protected int						m_nAgentsIdle			= 0;

		/// <summary>
		/// Set by LoadFromYourSite. InitialiseTimeSource and UpdateStats both depend on it being
		/// set.
		/// </summary>
		protected jaltaRen.BAL.DataAnalysis.Devices.Queue	m_VoiceQueueStats	= null;
        protected STAT_STATE                                    m_CurrentStatState  = STAT_STATE.NONE;

		public Guid QueueID
		{
			get 
			{
				return m_queuePkey;
			}
		}

		public Guid Media
		{
			get 
			{
				return m_mediaPkey;
			}
		}

		public string Name
		{
			get 
			{
				return m_strName;
			}
		}
	
		public string Reporting
		{
			get 
			{
				return m_strReporting;
			}
		}

		public string DN
		{
			get 
			{
				return m_strDN;
			}
		}

		public int CallsWaiting
		{
			get 
			{
				return m_nCallsWaiting;
			}
		}

		public int LongestWaiting
		{
			get 
			{
				return m_nLongestWaiting;
			}
		}

		public int CallLoad
		{
			get 
			{
				return m_nCallLoad;
			}
		}

		public int AgentsAvailable
		{
			get 
			{
				return m_nAgentsAvailable;
			}
		}

		public int AgentsUnavailable
		{
			get 
			{
				return m_nAgentsUnavailable;
			}
		}

		public int AgentsIdle
		{
			get 
			{
				return m_nAgentsIdle;
			}
		}
		
		public bool IsValid
		{
			get 
			{
				return m_bIsValid;
			}
		}

		public TimeSource TimeSource { get; set; }

        public bool WasReloaded { get; set; }

		protected Queue()
		{
        }

        public Queue(ObjectLinkerMgr objectLinker, Guid queueID)
		{
			Init( objectLinker, queueID );
        }

		public Queue(ObjectLinkerMgr objectLinker, Guid media, string dialable)
		{
			m_ObjectLinker = objectLinker;

			// Exactly one row must match. Zero or several matches throw, and the message reports
			// the count; for example, two rows give results:[2].
			DSYourSite.tblConfig_QueueRow[] queues = m_ObjectLinker.Yoursite.tblConfig_Queue.Select( String.Format("FKNode='{0}' AND Dialable='{1}'", media, dialable) ) as
				DSYourSite.tblConfig_QueueRow[];
			if( queues.Length == 1 )
			{
                Init(objectLinker, queues[0].Pkey);
			}
			else
			{
				throw new Exception( String.Format("Unexpected result count found with criteria: Media:[{0}] Dialable:[{1}] - results:[{2}]", media, dialable, queues.Length ) );
			}
		}

		/// <summary>
		/// The order matters: the load sets the statistics queue, which the time source reads for
		/// its media server ID. Validate runs last, so a failed step leaves the queue invalid.
		/// </summary>
		private void Init( ObjectLinkerMgr objectLinker, Guid queueID )
		{
			m_ObjectLinker = objectLinker;
			m_queuePkey = queueID;
            LoadFromYourSite();
			InitialiseTimeSource();
			Validate();
		}

		private void InitialiseTimeSource()
		{
		    TimeSource = new LiveMediaServerTimeSource(m_ObjectLinker.StatisticManager, m_VoiceQueueStats.MediaServer.ID);
		}

		public void Invalidate()
		{
			m_bIsValid = false;
		}

		public void Validate()
		{
			m_bIsValid = true;
		}

		public override string ToString ()
		{
			return 
				String.Format( "DN:[{1}] Name:[{2}] Reporting:[{3}] - MediaTime:[{4}] CW:[{5}] LW:[{6}] CL:[{7}] Media:[{0}]", 
								m_mediaPkey, m_strDN, m_strName, m_strReporting, m_CurrentMediaTime, m_nCallsWaiting, m_nLongestWaiting, m_nCallLoad );
		}

		/// <summary>
		/// Each call starts from NONE and reads all counts first. A valid media time raises the
		/// state to TIME. If the calls-waiting and longest-waiting counts are both not -1, the
		/// state rises to ALL. Each rise is logged only when the previous state was lower. For
		/// example, from NONE with time present, CW=3 and LW=40, both messages are logged and ALL
		/// is returned. The next identical call logs nothing.
		/// </summary>
		public STAT_STATE UpdateStats()
		{
            STAT_STATE prevState = m_CurrentStatState;
			m_CurrentStatState = STAT_STATE.NONE;

			try
			{
                m_CurrentMediaTime = TimeSource.CurrentTime;
				m_nCallsWaiting = m_VoiceQueueStats.QueueNow.CW;
				m_nLongestWaiting = m_VoiceQueueStats.QueueNow.LW;
				m_nCallLoad = m_VoiceQueueStats.CallLoad;
				m_nAgentsAvailable = m_VoiceQueueStats.QueueNow.DevicesAvailable.Count;
				m_nAgentsUnavailable = m_VoiceQueueStats.AgentsUnavailable;
				m_nAgentsIdle = m_VoiceQueueStats.QueueNow.Idle.Count;

				// With no media time, the counts are ignored for state purposes and a sanity-check
				// line is logged on every such call.
				if( m_CurrentMediaTime != DateTime.MinValue )
				{
                    if (prevState < STAT_STATE.TIME)
					{
						LoggingGateway.LogComment(MethodBase.GetCurrentMethod(),string.Format("PBX TIME RECEIVED: Queue: {0}\r\n[MediaTime:{1}]",this, m_CurrentMediaTime));
					}

					m_CurrentStatState = STAT_STATE.TIME;
					if( m_nCallsWaiting != -1 && m_nLongestWaiting != -1 )
					{
                        if (prevState < STAT_STATE.ALL)
						{
							LoggingGateway.LogComment(MethodBase.GetCurrentMethod(),string.Format("ACD STATS RECEIVED: Queue: {0}\r\n[CallsInQueue:{1}][LongestWaitTime:{2}][CallLoad{3}]",this, m_nCallsWaiting, m_nLongestWaiting, m_nCallLoad));
						}
    					m_CurrentStatState = STAT_STATE.ALL;
					}
				}
				else
				{
					LoggingGateway.LogComment(MethodBase.GetCurrentMethod(),string.Format("SANITY CHECK FAILED: Queue: {0}\r\n[MediaTime:{1}][CallsInQueue:{2}][LongestWaitTime:{3}][CallLoad{4}]",this, m_CurrentMediaTime, m_nCallsWaiting, m_nLongestWaiting, m_nCallLoad));
                    m_CurrentStatState = STAT_STATE.NONE;
				}
			}
			catch( Exception e )
			{
                LoggingGateway.LogError(MethodBase.GetCurrentMethod(),String.Format("FAILED TO UPDATE QUEUE STATS: {0}", e.Message), e );
				m_CurrentStatState = STAT_STATE.NONE;
			}
            return m_CurrentStatState;
        }

		/// <summary>
		/// WasReloaded is set before loading. If the load throws, Validate is skipped and the queue
		/// stays invalid. The time source created at construction is kept.
		/// </summary>
		public virtual void Reload()
		{
			Invalidate();
            WasReloaded = true;
			LoadFromYourSite();
			Validate();
		}

		protected virtual void LoadFromYourSite()
		{

			// A missing queue row throws before any field changes.
			DSYourSite.tblConfig_QueueRow queue 
				= m_ObjectLinker.Yoursite.tblConfig_Queue.FindByPkey( m_queuePkey );
			
			if( queue == null )
				throw new Exception( String.Format("Unable to find Queue: {0}",  m_queuePkey ) );
			
			m_strReporting			= queue.Reporting;
			m_strName				= queue.Name;
			m_strDN					= queue.Dialable;
			m_mediaPkey				= queue.FKNode;
			m_mediaID				= queue.tblEnterpriseConfig_NodeRow.NodeID;


			StatisticMgr StatisticManager = m_ObjectLinker.StatisticManager;

			// The statistics queue is keyed by the node's numeric ID as a string together with the
			// reporting name.
			m_VoiceQueueStats =  StatisticManager.GetQueue( queue.tblEnterpriseConfig_NodeRow.NodeID.ToString(), queue.Reporting );

			SyncWithStatsMan();
		}

		/// <summary>
		/// Throws when the statistics manager has no queue for this media and reporting name. This
		/// stops a queue without live statistics from loading.
		/// </summary>
		protected void SyncWithStatsMan() 
		{
	
			StatisticMgr StatisticManager = m_ObjectLinker.StatisticManager;

			if( StatisticManager.GetQueue( GetMediaID().ToString(), m_strReporting) == null )
				throw new Exception( String.Format("Queue does not exist in StatsMan:\r\nQueue: {0}", this ) );
		}
		   
	    /// <summary>
	    /// Prefers the statistics manager's device for the media key and parses its ID with
	    /// int.Parse, which throws on non-numeric text. When there is no such device, it falls back
	    /// to the NodeID of the configured node row.
	    /// </summary>
	    protected int GetMediaID()
	    {
		   
		    StatisticMgr StatisticManager = m_ObjectLinker.StatisticManager;
		    Device target = StatisticManager.GetDeviceByPkey( m_mediaPkey );
		    if( target == null )
			    return(((DSYourSite.tblEnterpriseConfig_NodeRow)m_ObjectLinker.Yoursite.tblEnterpriseConfig_Node.FindByPkey( m_mediaPkey )).NodeID );
		    else
			    return(int.Parse(target.ID));
	    }
	}
}
