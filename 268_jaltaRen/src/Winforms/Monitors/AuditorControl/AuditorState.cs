/*
 * Holds the replay state for the auditor monitor: the day, the time of day, the speed and jump
 * intervals, and whether playback and the real-time client connection are active. Property setters
 * check ranges and raise named state-change events for views. Playback commands go to the
 * real-time client obtained from RealTimeFactory. Once AddEventHandlers has run, the client's
 * callbacks feed back into the state, updating the time, playing flag and connection flag and
 * raising further events, including SynchronizingTimeEventArgs with a progress percentage. Only
 * speed and the two jump intervals survive serialization.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTClient;

namespace jaltaRen.WinForms.Monitors.AuditorControl
{
    // Used to notify views of audit progress.
    public class SynchronizingTimeEventArgs : StateChangedEventArgs
    {
        /// <summary>
        /// Raised under the EVENT_SYNCHRONIZING name so views can tell it apart from other state
        /// changes and read the progress percentage.
        /// </summary>
        public SynchronizingTimeEventArgs(int percentage)
            : base(AuditorState.EVENT_SYNCHRONIZING)
        {
            Percentage = percentage;
        }

        public int Percentage { get; private set; }
    }


    [Serializable]
    public class AuditorState : DockingState
    {
        // Events raised by state.
        public const string EVENT_SPEED_CHANGE = "EventSpeedChange";
        public const string EVENT_SMALL_INTERVAL_CHANGE = "EventSmallIntervalChange";
        public const string EVENT_BIG_INTERVAL_CHANGE = "EventBigIntervalChange";
        public const string EVENT_CURRENTTIME_CHANGE = "CurrentTimeChange";
        public const string EVENT_ISPLAYING_CHANGE = "IsPlayingChange";
        public const string EVENT_SYNCHRONIZING = "SynchronizingTime";
        public const string EVENT_ENDSYNCHRONIZING = "EndSychronizing";
        public const string EVENT_LOADDAY_COMPLETE = "LoadDayComplete";
        public const string EVENT_NODATA = "EventNoData";
        public const string EVENT_RTCONNECTION_STATE_CHANGED = "RTConnectionStateChanged";

        /// <summary>
        /// Replay day at midnight; combined with m_currentTime it gives the absolute replay
        /// instant.
        /// </summary>
        private DateTime m_dtDay;
        /// <summary>
        /// Time of day within the replay, kept in [0, 24h) by the CurrentTime setter.
        /// </summary>
        private TimeSpan m_currentTime;
        private int m_iSpeed;
        private int m_iSmallJump;
        private int m_iBigJump;
        /// <summary>
        /// Client that every playback command is sent to and whose events update this state.
        /// </summary>
        private IRealTimeClient m_rtClient;

        // Serialization support.
        private const string PROPERTY_SPEED = "m_iSpeed";
        private const string PROPERTY_SMALLJUMP = "m_iSmallJump";
        private const string PROPERTY_BIGJUMP = "m_iBigJump";
 
        /// <summary>
        /// Restores only the speed and jump intervals written by GetObjectData, under the same
        /// keys. The day is reset to today and passed to the client, the time keeps its zero
        /// default, and the playing and connection flags start false. This constructor does not
        /// call initialize.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand,
            SerializationFormatter = true)
        ]
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)
        ]
        protected AuditorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            IsPlaying = false;
            IsRTClientConnected = false;
            m_iSpeed = si.GetInt32(PROPERTY_SPEED);
            m_iSmallJump = si.GetInt32(PROPERTY_SMALLJUMP);
            m_iBigJump = si.GetInt32(PROPERTY_BIGJUMP);
            m_rtClient = RealTimeFactory.GetRealtimeClient();
            m_dtDay = DateTime.Now.Date;
            m_rtClient.AuditorDate = m_dtDay;

        }

        public AuditorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
            initialize();
        }

        // Default constructor.
        public AuditorState()
        {
            initialize();
        }

        public AuditorState(Guid taskId)
            : base(taskId)
        {
            initialize();
        }

        public AuditorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
            initialize();
        }

        public AuditorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
            initialize();
        }

        public AuditorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
            initialize();
        }

        /// <summary>
        /// Shared by every constructor except the deserializing one: today's date, midnight, speed
        /// 1, jumps of 5 and 60 seconds, not playing, not connected. Unlike the deserializing
        /// constructor, it does not set the client's AuditorDate.
        /// </summary>
        private void initialize()
        {
            IsRTClientConnected = false;
            IsPlaying = false;
            m_dtDay = DateTime.Now.Date;
            m_currentTime = TimeSpan.FromSeconds(0);
            m_iSpeed = 1;
            m_iSmallJump = 5;
            m_iBigJump = 60;
            m_rtClient = RealTimeFactory.GetRealtimeClient();
        }

        public bool IsRTClientConnected { get; private set; }

        public bool IsPlaying { get; private set; }

        public DateTime ReplayDay
        {
            get { return m_dtDay; }
            set
            {
                // Changing the day also sets the client's AuditorDate and raises the current-time
                // event, since the instant from GetCurrentPlayingTime depends on both.
                m_dtDay = value;
                m_rtClient.AuditorDate = m_dtDay;
                FireStateChanged(AuditorState.EVENT_CURRENTTIME_CHANGE);
            }
        }

        public TimeSpan CurrentTime
        {
            get { return m_currentTime; }
            set
            {
                // Accepts 00:00:00 up to but not including 24:00:00; anything else throws and
                // leaves the time unchanged, which is why Jump clamps before assigning.
                if ((value >= TimeSpan.FromSeconds(0)) && (value < TimeSpan.FromDays(1)))
                {
                    m_currentTime = value;
                    FireStateChanged(AuditorState.EVENT_CURRENTTIME_CHANGE);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("value", value.ToString(), Strings.ValueLessThan24HoursMessage);
                }
            }
        }

        public int ReplaySpeed
        {
            get { return m_iSpeed; }
            set
            {
                // Speed is accepted from 1 to 120; the setter only stores it and raises the event,
                // and Play passes it to the client.
                if ((value >= 1) && (value <= 120))
                {
                    m_iSpeed = value;
                    FireStateChanged(AuditorState.EVENT_SPEED_CHANGE);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("value", value, string.Format(Strings.ValueBetweenErrorMessage, 1, 120));
                }
            }
        }

        public int SmallJumpInterval
        {
            get { return m_iSmallJump; }
            set
            {
                // Small jumps run from 1 to 60 seconds; out-of-range values throw without changing
                // the field.
                if ((value >= 1) && (value <= 60))
                {
                    m_iSmallJump = value;
                    FireStateChanged(AuditorState.EVENT_SMALL_INTERVAL_CHANGE);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("value", value, string.Format(Strings.ValueBetweenErrorMessage, 1, 60));
                }
            }
        }

        public int BigJumpInterval
        {
            get { return m_iBigJump; }
            set
            {
                // Big jumps run from 1 to 3600 seconds, that is up to one hour, with the same
                // throw-on-invalid rule.
                if ((value >= 1) && (value <= 3600))
                {
                    m_iBigJump = value;
                    FireStateChanged(AuditorState.EVENT_BIG_INTERVAL_CHANGE);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("value", value, string.Format(Strings.ValueBetweenErrorMessage, 1, 3600));
                }
            }
        }

        #region RTClient Interrogatories
        /// <summary>
        /// IsPlaying is set before the client is told to start from the current time at the current
        /// speed; the playing event is raised afterwards.
        /// </summary>
        public void Play()
        {
            IsPlaying = true;
            m_rtClient.Play(m_currentTime, m_iSpeed);
            FireStateChanged(EVENT_ISPLAYING_CHANGE);
        }

        public void MoveToCurrentTime()
        {
            m_rtClient.MoveTo(m_currentTime);
        }

        /// <summary>
        /// The client is paused only when playing, but showStopped runs either way, so views are
        /// told of the stopped state even on a repeated pause.
        /// </summary>
        public void Pause()
        {
            if (IsPlaying)
            {
                m_rtClient.Pause();
            }
            showStopped();
        }

        /// <summary>
        /// Same pattern as Pause: the client stop is skipped when idle, yet IsPlaying is cleared
        /// and the event is raised.
        /// </summary>
        public void Stop()
        {
            if (IsPlaying)
            {
                m_rtClient.Stop();
            }
            showStopped();
        }

        /// <summary>
        /// Subscribes to all eight client events; pair it with RemoveEventHandlers, which
        /// AuditorController.CompleteTask calls.
        /// </summary>
        public void AddEventHandlers()
        {
            m_rtClient.AuditorNoData += new EventHandler(m_rtClient_AuditorNoData);
            m_rtClient.AuditorPlaying += new EventHandler<AuditorEventArgs>(m_rtClient_AuditorPlaying);
            m_rtClient.AuditorStopped += new EventHandler(m_rtClient_AuditorStopped);
            m_rtClient.AuditorTimeSync += new EventHandler<AuditorEventArgs>(m_rtClient_AuditorTimeSync);
            m_rtClient.MediaTimeChanged += new EventHandler<MediaTimeChangedEventArgs>(m_rtClient_MediaTimeChanged);
            m_rtClient.LoadDayComplete += new EventHandler(m_rtClient_LoadDayComplete);
            m_rtClient.Connected += new EventHandler(m_rtClient_Connected);
            m_rtClient.Disconnected += new EventHandler(m_rtClient_Disconnected);
        }

        public void RemoveEventHandlers()
        {
            // New delegate instances still remove the earlier subscriptions, because delegates
            // compare equal by target and method.
            m_rtClient.AuditorNoData -= new EventHandler(m_rtClient_AuditorNoData);
            m_rtClient.AuditorPlaying -= new EventHandler<AuditorEventArgs>(m_rtClient_AuditorPlaying);
            m_rtClient.AuditorStopped -= new EventHandler(m_rtClient_AuditorStopped);
            m_rtClient.AuditorTimeSync -= new EventHandler<AuditorEventArgs>(m_rtClient_AuditorTimeSync);
            m_rtClient.MediaTimeChanged -= new EventHandler<MediaTimeChangedEventArgs>(m_rtClient_MediaTimeChanged);
            m_rtClient.LoadDayComplete -= new EventHandler(m_rtClient_LoadDayComplete);
            m_rtClient.Connected -= new EventHandler(m_rtClient_Connected);
            m_rtClient.Disconnected -= new EventHandler(m_rtClient_Disconnected);
        }
        #endregion

        /// <summary>
        /// Example: a ReplayDay at midnight plus a CurrentTime of 01:30:00 yields 01:30 on that
        /// day.
        /// </summary>
        public DateTime GetCurrentPlayingTime()
        {
            return m_dtDay + m_currentTime;
        }

        #region RTClient Callback Event Handlers
        /// <summary>
        /// Clears IsPlaying and notifies views; shared by Pause, Stop and the client's no-data and
        /// stopped callbacks.
        /// </summary>
        void showStopped()
        {
            IsPlaying = false;
            FireStateChanged(AuditorState.EVENT_ISPLAYING_CHANGE);
        }

        /// <summary>
        /// Views receive the no-data event first, then the change of playing state.
        /// </summary>
        void m_rtClient_AuditorNoData(object sender, System.EventArgs e)
        {
            FireStateChanged(EVENT_NODATA);
            showStopped();
        }

        void m_rtClient_AuditorPlaying(object sender, AuditorEventArgs e)
        {
            // Goes through the CurrentTime setter; TimeOfDay is always under 24 hours, so the
            // range check passes.
            CurrentTime = e.AuditorTime.TimeOfDay;
        }

        void m_rtClient_AuditorStopped(object sender, System.EventArgs e)
        {
            FireStateChanged(EVENT_ENDSYNCHRONIZING);
            showStopped();
        }

        /// <summary>
        /// Each sync tick reports its percentage; at exactly 100 the end-of-sync event follows.
        /// </summary>
        void m_rtClient_AuditorTimeSync(object sender, AuditorEventArgs e)
        {
            FireStateChanged(new SynchronizingTimeEventArgs(e.Percentage));
            if (e.Percentage == 100)
            {
                FireStateChanged(EVENT_ENDSYNCHRONIZING);
            }
        }

        void m_rtClient_MediaTimeChanged(object sender, MediaTimeChangedEventArgs e)
        {
            // Writes the field directly rather than through CurrentTime, yet raises the same
            // time-change event.
            m_currentTime = e.ACDTime.TimeOfDay;
            FireStateChanged(AuditorState.EVENT_CURRENTTIME_CHANGE);
        }

        void m_rtClient_LoadDayComplete(object sender, EventArgs e)
        {
            FireStateChanged(EVENT_LOADDAY_COMPLETE);
        }

        /// <summary>
        /// Disconnected and Connected raise the same event, so views read IsRTClientConnected to
        /// tell which happened.
        /// </summary>
        void m_rtClient_Disconnected(object sender, System.EventArgs e)
        {
            IsRTClientConnected = false;
            FireStateChanged(EVENT_RTCONNECTION_STATE_CHANGED);
        }

        void m_rtClient_Connected(object sender, System.EventArgs e)
        {
            IsRTClientConnected = true;
            FireStateChanged(EVENT_RTCONNECTION_STATE_CHANGED);
        }
        #endregion


        /// <summary>
        /// Writes the three values that the deserializing constructor reads back under matching
        /// keys.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue(PROPERTY_SPEED, m_iSpeed);
            info.AddValue(PROPERTY_SMALLJUMP, m_iSmallJump);
            info.AddValue(PROPERTY_BIGJUMP, m_iBigJump);
        }
    }
}
