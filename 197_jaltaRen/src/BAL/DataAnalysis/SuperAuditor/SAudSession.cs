using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Runtime.Remoting.Messaging;

using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Stream;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;

using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

using jaltaRen.SuperAuditorRTServer;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using ParserTypesHelper = jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypesHelper;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
namespace jaltaRen.BAL.DataAnalysis.SuperAuditor
{
	/// <summary>
	/// Replays one day of recorded records through the call sequencer into StatisticMgr. One
	/// SAudFileStream is reused across days, and playback runs on a single background thread.
	/// mSyncLocker is static, so every session shares one lock.
	/// </summary>
	public class SAudSession : IRecordAnalyzedEventPublisher, IDisposable
	{
		#region MEMBERS
        private static readonly object mSyncLocker = new object();
        private DateTime mLastActionPerformed = DateTime.MinValue;
		private ArrayList m_RecordAnalyzedDelegates;
		private StatisticMgr m_Stats;
        private ICallSequencer m_CallSequencer;
		private SAudFileStream m_Stream;
		private Hashtable m_LastProcessedRecord;
		private TimeSpan m_StartTime;
		private TimeSpan m_EndTime;
		private bool m_catchUp;
		private int m_Multiplier;
		private Thread m_PlayThread;
		private bool m_IsDayLoaded;
        private SuperAuditorClientProxy m_SAudClientProxy;
        protected Hashtable m_ACDTime;
        protected Hashtable m_SMDRTime;
		private bool mIsDisposedValue;
        protected ObjectLinkerMgr m_ObjectLinker;
		#endregion MEMBERS

		#region EVENTS
        protected event EventHandler m_AuditStartedEvent;
        protected event EventHandler m_AuditPausedEvent;
        protected event EventHandler m_AuditStoppedEvent;
		protected event EventHandler m_AuditCompleteEvent;
		public event SAudCurrentTime AuditCurrentTime;
		public event RecordReceived OnRecordReceived;

		private delegate void LoadDayDelegate(DateTime day);
        protected event EventHandler m_AuditZoomCompleteEvent;
		#endregion EVENTS

		#region PROPERTIES

		/// <summary>
		/// Class constructor. Initializes members.
		/// </summary>
		public SAudSession()
		{
            // Only non-historical nodes are loaded, and the statistics manager is taken from the
            // linker, so both share the same node set.
            m_ObjectLinker = new ObjectLinkerMgr();

            //load only the NON-HISTORY Nodes into the Object Linker.
            System.Collections.Generic.List<Guid> NonHistoryNodes = new System.Collections.Generic.List<Guid>();
            foreach (tblEnterpriseConfig_NodeRow node in YoursiteDS.tblEnterpriseConfig_Node)
            {
                if( !node.IsHistorical )
                    NonHistoryNodes.Add( node.Pkey );
            }
            m_ObjectLinker.Load( NonHistoryNodes.ToArray() );
            
            m_Stats = m_ObjectLinker.StatisticManager;
			m_CallSequencer = new CallSequencer();
			m_RecordAnalyzedDelegates = new ArrayList();
			m_LastProcessedRecord = new Hashtable();
            
            m_ACDTime = new Hashtable();
            m_SMDRTime = new Hashtable();
			// Set through the property so the stream gets it as well once one exists.
			Multiplier = 1;
            mLastActionPerformed = DateTime.Now;
            this.CanResetTemporaryStats = true;
		}

		/// <summary>
		/// Property indicating the playback multiplier in the SAudFileStream object.
		/// </summary>>
		public int Multiplier
		{
			get { return m_Multiplier; }
			// Also pushed into the running stream so a speed change applies without restarting.
			set 
			{ 
				m_Multiplier = value; 
				if( m_Stream != null )
				{
					m_Stream.Multiplier = m_Multiplier;
				}
			}
		}
		public bool IsDayLoaded
		{
			get { return m_IsDayLoaded; }
		}

		public StatisticMgr StatisticMgr
		{
			get { return m_Stats; }
		}

		/// <summary>
		/// Property that returns the current date being read.
		/// Returns minimum date if no stream is initialized.
		/// </summary>
		public DateTime Day
		{
			get
			{
				if( m_Stream == null )
				{
					return DateTime.MinValue;
				}
				return m_Stream.Day;
			}
		}

        public DateTime LastActionPerformed
        {
            get { return mLastActionPerformed; }
        }
		
        /// <summary>
		/// Property that returns the load progress as a percentage.
		/// Returns zero if no stream is initialized.
		/// </summary>
		public int LoadProgress
		{
			get
			{
                int res = 0;
				if( m_Stream != null )
				{
					// Assumes the stream reports progress as a fraction from 0 to 1; 0.456 becomes
					// 46.
					res = (int)System.Math.Round( m_Stream.LoadProgress * 100, 0 );
				}
				return res;
			}
		}

		/// <summary>
		/// Property that returns the zoom progress as a percentage.
		/// Returns zero if no stream is initialized.
		/// </summary>
		public int ZoomProgress
		{
			get
			{
                int res = 0;
				if( m_Stream != null )
				{
					res = (int)System.Math.Round( m_Stream.ZoomProgress * 100, 0 );
				}
				return res;
			}
		}

		public bool IsZooming
		{
			get
			{
                return (EXECUTION_STATE.CATCHING_UP == State);
			}
		}

		public EXECUTION_STATE State
		{
			get
			{
				if( m_Stream == null )
				{
					return EXECUTION_STATE.INVALID;
				}
				return m_Stream.State;
			}
		}

        public bool CanResetTemporaryStats { get; set; }

        /// <summary>
        /// Gets/Sets the SAudClientProxy.
        /// </summary>
        public SuperAuditorClientProxy SAudClientProxy
        {
            get { return m_SAudClientProxy; }
            set { m_SAudClientProxy = value; }
        }

        /// <summary>
        /// Gets the ObjectLinker instance
        /// </summary>
        public ObjectLinkerMgr ObjectLinker {
            get { return m_ObjectLinker; } 
        }

		#endregion PROPERTIES

		#region METHODS


		/// <summary>
		/// Loads the specified day's worth of files into the Stream object.
		/// </summary>
		/// <param name="day">Day to load.</param>
		public void LoadDay( DateTime day )
		{
            if (this.IsDisposed)
            {
                return;
            }

            // Cleared first so IsDayLoaded stays false while loading, including through
            // AsyncLoadDay.
            this.m_IsDayLoaded = false;

			// Stop the stream if it's currently running
			if (this.m_Stream != null && this.m_Stream.State != EXECUTION_STATE.STOPPED)
			{
				this.m_Stream.Stop();
			}

            //if not already loaded, then load datasource from databse
			if( !m_Stats.IsLoaded )
			{
				// The first load reads the data source; later loads only reset, so stats from the
				// previous day never carry over.
				m_Stats.Load();
			}
			else
			{
				//reset stats for new day when loading new day
				m_Stats.ResetStats();
				m_Stats.FinalizeDeviceStats();
			}

            // Reset node adherence stats
            m_Stats.ResetAdherenceStats();

			// Set all media server times to the requested day
			this.m_Stats.SetAllMediaServersTime( day );

            //Set default agent prescense
            this.m_Stats.SetDefaultAgentPresence();

			// Handlers are attached only when the stream is created. Creating a second stream
			// would leave these handlers on the old one.
			if( this.m_Stream == null )
			{
				//make a new stream but use the same thread so we don't restart on new day
				m_Stream = new SAudFileStream( this );

				// Load requested day's files.
                m_Stream.LoadRecords( day );
			
				// Register new stream's events.
				m_Stream.OnRecordReceived += new RecordReceived( m_Stream_OnRecordReceived );
				m_Stream.AuditCurrentTime += new SAudCurrentTime( m_Stream_AuditCurrentTime );
				m_Stream.AuditCompleteEvent += new EventHandler( m_Stream_AuditCompleteEvent );
				m_Stream.AuditPausedEvent += new EventHandler( m_Stream_AuditPausedEvent );
				m_Stream.AuditStartedEvent += new EventHandler( m_Stream_AuditStartedEvent );
				m_Stream.AuditStoppedEvent += new EventHandler( m_Stream_AuditStoppedEvent );
				m_Stream.AuditZoomCompleteEvent += new EventHandler( m_Stream_AuditZoomCompleteEvent );
			    //Setup callback from statmgr
				m_Stats.SetOnRecordAnalyzed( this );
			}
			else
			{
				// Load requested day's files.
                // previously downloaded data is removed
                // when LoadRecords() is called.
				m_Stream.LoadRecords( day );
			}

            //Clear ACD and SMDR times.
            m_ACDTime.Clear();
            // Per-media-server times are cleared so the next day's first record sets its own
            // baseline in ProcessACDRecord.
            m_SMDRTime.Clear();

			//Signal to UI that the day has completed loading.
			m_IsDayLoaded = true;
            mLastActionPerformed = DateTime.Now;
		}

		/// <summary>
		/// Calls LoadDay asyncronously.
		/// </summary>
		/// <param name="day"></param>
		public void AsyncLoadDay( DateTime day )
		{
			// Set here, before the worker runs, so a caller polling IsDayLoaded right after this
			// call never sees the previous day's true.
			m_IsDayLoaded = false;
			LoadDayDelegate fileDay = new LoadDayDelegate(LoadDay);
			// OnLoaded calls EndInvoke, so the async call is always completed; an exception from
			// LoadDay surfaces on that callback thread.
			fileDay.BeginInvoke(day, new AsyncCallback(OnLoaded), null);
		}

		/// <summary>
		/// Begins the LoadDay method asyncronously.
		/// </summary>
		/// <param name="day"></param>
		/// <returns>AsyncResult</returns>
		public IAsyncResult BeginLoadDay( DateTime day )
		{
			LoadDayDelegate fileDay = new LoadDayDelegate( LoadDay );
			return fileDay.BeginInvoke( day, null, null );
		}

		/// <summary>
		/// Ends the asyncronous LoadDay method.
		/// </summary>
		/// <param name="asyncResult"></param>
		public void EndLoadDay( IAsyncResult asyncResult )
		{
			// Only works with a result from BeginLoadDay, because the cast needs a delegate-backed
			// AsyncResult.
			AsyncResult result = (AsyncResult)asyncResult;
			LoadDayDelegate fileDay = (LoadDayDelegate)result.AsyncDelegate;
			fileDay.EndInvoke( result );
		}

		/// <summary>
		/// Lets client say that they want to listen for the specified callback
		/// method when an AudioAnalyst file is written.
		/// </summary>
		/// <param name="onRecordAnalyzed">Callback method client wants to register</param>
		/// <returns>true if listen registered, false if not.</returns>
		public bool ListenOnRecordAnalyzedEvents( RecordAnalyzed onRecordAnalyzed )
		{
			try
			{
				m_CallSequencer.ListenOnRecordAnalyzedEvents( onRecordAnalyzed );
				return true;
			}
			catch( Exception )
			{
			}
			return false;
		}

		/// <summary>
		/// Begins playing Audio Analyst file duplication on the currently loaded day.
		/// </summary>
		public void Play()
		{
			if( IsDisposed )
			{
				return;
			}

			// Covers the whole day, from 00:00 to 24:00.
			Play(TimeSpan.FromDays(0), TimeSpan.FromDays(1));
		}

		/// <summary>
		/// Begins playing Audio Analyst file duplication on the currently loaded day 
		/// between the specified time range.
		/// </summary>
		/// <param name="startTime">TimeSpan indicating the starting time.</param>
		/// <param name="endTime">TimeSpan indicating the ending time.</param>
		public void Play( TimeSpan startTime, TimeSpan endTime )
		{
			if( IsDisposed )
			{
				return;
			}

			m_catchUp		= true;
			m_StartTime	= startTime;
			m_EndTime		= endTime;

			// With no live thread a new one plays from scratch. Otherwise the running stream is
			// steered.
			if( m_PlayThread == null || !m_PlayThread.IsAlive )
			{
				// Create the playback thread
				m_PlayThread = new Thread( new ThreadStart( SimulationExecutionProc ) );
				m_PlayThread.Name = "Super Auditor Execution Thread";
				m_PlayThread.IsBackground = true;
				m_PlayThread.Start();
			}
			else if( m_Stream != null )
			{
                lock (mSyncLocker)
                {
                    if (m_Stream != null)
                    {
                        m_Stream.Multiplier = this.Multiplier;

                        // Check if backwards.
                        if (startTime < m_Stream.ElapsedPlaybackTime)
                        {
                            m_Stream.Stop();
                            // Joined before LoadDay so the old thread has finished with the stream
                            // before it is reloaded.
                            m_PlayThread.Join();

                            LoadDay(m_Stream.Day);

                            //Restart from new spot.
                            Play(startTime, endTime);
                        }
                        else
                        {
                            m_Stream.Play(m_StartTime, m_EndTime, 1, true);
                        }
                    }
                }
			}
    
            mLastActionPerformed = DateTime.Now;
		}

		/// <summary>
		/// Is an internal function. Executes playback on a separate thread.
		/// </summary>
		private void SimulationExecutionProc()
		{
			try
			{
				if( m_Stream == null )
				{
					// Falls back to today when playback starts before any day is loaded.
					LoadDay( DateTime.Today );
				}

				// Stats are reset on every thread start so a replay from 00:00 does not
				// double-count records already applied.
				m_Stats.ResetStats();
				m_Stats.FinalizeDeviceStats();

                m_Stream.Multiplier = this.Multiplier;
                // With catch-up set, the stream runs fast to m_StartTime before normal-speed
                // playback.
                m_Stream.Play( m_StartTime, m_EndTime, 1, m_catchUp );
			}
			catch( ThreadAbortException ) // Expected for a PC that takes more than COMPLETION_TIMEOUT to shut down.
			{
				Thread.ResetAbort();
			}
			catch( Exception )
			{
			}
		}

		public void SkipAhead( TimeSpan timeSpan )
		{
			try
			{
				if( IsDisposed )
				{
					return;
				}

				if( m_Stream != null )
				{
                    lock (mSyncLocker)
                    {
                        if (m_Stream != null)
                        {
                            // If not paused and not playing, play to the right time
                            if (m_PlayThread == null || !m_PlayThread.IsAlive)
                            {
                                m_catchUp = true;
                                // The target is relative to the current position, for example
                                // 10:00 plus 00:15 gives 10:15.
                                m_StartTime = m_Stream.ElapsedPlaybackTime.Add(timeSpan);
                                m_EndTime = TimeSpan.FromDays(1);
                                m_PlayThread = new Thread(new ThreadStart(SimulationExecutionProc));
                                m_PlayThread.Name = "Super Auditor Execution Thread";
                                m_PlayThread.IsBackground = true;
                                m_PlayThread.Start();
                            }
                            else
                            {
                                m_Stream.PlayTo(m_Stream.ElapsedPlaybackTime.Add(timeSpan));
                            }

                            // Busy-waits while holding the shared lock until the stream leaves
                            // READY and finishes catching up, then pauses, so a skip always ends
                            // paused.
                            while (State == EXECUTION_STATE.READY || IsZooming)
                            {
                                Thread.Sleep(10);
                            }
                            m_Stream.Pause();
                        }
                    }
				}
			}
			catch( ThreadAbortException ) // Expected for a PC that takes more than COMPLETION_TIMEOUT to shut down.
			{
				Thread.ResetAbort();
			}
			catch( Exception )
			{
			}

            mLastActionPerformed = DateTime.Now;
		}

		public void SkipAhead( TimeSpan startTime, TimeSpan timeSpan )
		{
			try
			{
				if( IsDisposed )
				{
					return;
				}

				if( m_Stream != null )
				{
                    lock (mSyncLocker)
                    {
                        if (m_Stream != null)
                        {
                            // Check if we need to go backwards a little bit
                            if (m_Stream.ElapsedPlaybackTime > startTime)
                            {
                                Stop();

                                //when you kill the thread it releases the file handles
                                //must be syncronous, block until all file handles are released
                                while (m_Stream.State != EXECUTION_STATE.STOPPED)
                                {
                                    // Wait for the stream to finish.
                                    Thread.Sleep(10);
                                }

                                if (m_PlayThread != null)
                                {
                                    m_PlayThread.Join();
                                }

                                LoadDay(m_Stream.Day);

                                // if not paused and not playing play to the right time
                                if (m_PlayThread == null || !m_PlayThread.IsAlive)
                                {
                                    m_catchUp = true;

                                    // The absolute target is startTime plus timeSpan, caught up
                                    // from 00:00.
                                    m_StartTime = startTime.Add(timeSpan);
                                    m_EndTime = TimeSpan.FromDays(1);
                                    // Create the playback thread
                                    m_PlayThread = new Thread(new ThreadStart(SimulationExecutionProc));
                                    m_PlayThread.Name = "Super Auditor Execution Thread";
                                    m_PlayThread.IsBackground = true;
                                    m_PlayThread.Start();

                                    // Wait to start playing
                                    while (m_Stream.State == EXECUTION_STATE.CATCHING_UP ||
                                        (m_Stream.State == EXECUTION_STATE.READY || m_Stream.State == EXECUTION_STATE.STOPPED))
                                    {
                                        Thread.Sleep(10);
                                    }
                                    m_Stream.Pause();
                                }
                            }
                            else
                            {

                                // A forward skip becomes a relative one: start 10:00, elapsed
                                // 09:50, span 00:05 gives a gap of 00:15. A negative total is
                                // ignored.
                                TimeSpan gap = startTime - m_Stream.ElapsedPlaybackTime;
                                gap = gap.Add(timeSpan);

                                if (gap.TotalSeconds >= 0)
                                {
                                    // Re-enters the shared lock on the same thread; Monitor locks
                                    // are reentrant, so this does not deadlock.
                                    SkipAhead(gap);
                                }
                            }
                        }
                    }
				}
			}
			catch( ThreadAbortException ) // Expected for a PC that takes more than COMPLETION_TIMEOUT to shut down.
			{
				Thread.ResetAbort();
			}
			catch( Exception )
			{
			}

            mLastActionPerformed = DateTime.Now;
		}

		public void Stop()
		{
			if( IsDisposed )
			{
				return;
			}
			StopPlayingFile();
            mLastActionPerformed = DateTime.Now;			
		}

		public void Pause()
		{
			if( IsDisposed )
			{
				return;
			}
			if( m_Stream != null )
			{
                lock (mSyncLocker)
                {
                    if (m_Stream != null)
                    {
                        m_Stream.Pause();
                    }
                }
			}
            mLastActionPerformed = DateTime.Now;			
		}

		public void ClearRecordAnalyzedDelegates()
		{
			try
			{
				m_CallSequencer.ClearRecordAnalyzedDelegates();
			}
			catch( Exception )
			{
			}
			m_RecordAnalyzedDelegates.Clear();
		}

		/// <summary>
		/// Internal function. Called when day is finished loading.
		/// </summary>
		/// <param name="r"></param>
		private void OnLoaded( IAsyncResult r )
		{
			AsyncResult result = (AsyncResult)r;
			LoadDayDelegate caller = (LoadDayDelegate)result.AsyncDelegate;
			caller.EndInvoke( result );
		}

		/// <summary>
		/// To-String function.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format( "{0}", Day );
		}

		#endregion METHODS

		#region EVENT LISTENERS

		/// <summary>
		/// Used by the client to watch for start events. Started indicates that 
		/// the file stream is currently playing.
		/// </summary>
        public event EventHandler AuditStartedEvent
        {
            add
            {
                this.m_AuditStartedEvent += value;
            }
            remove
            {
                this.m_AuditStartedEvent -= value;
            }
        }

		/// <summary>
		/// Used by the client to watch for pause events. Pause indicates that 
		/// the stream has been interupted and can be resumed using Play() 
		/// without reloading.
		/// </summary>
        public event EventHandler AuditPausedEvent
        {
            add
            {
                this.m_AuditPausedEvent += value;
            }
            remove
            {
                this.m_AuditPausedEvent -= value;
            }
        }

		/// <summary>
		/// Used by the client to watch for stop events. Stop indicates that 
		/// the stream has been halted and will need to be reloaded if played again.
		/// </summary>
        public event EventHandler AuditStoppedEvent
        {
            add
            {
                this.m_AuditStoppedEvent += value;
            }
            remove
            {
                this.m_AuditStoppedEvent -= value;
            }
        }
		/// <summary>
		/// Used by the client to watch for completion events. Completion indicates that 
		/// the file stream has finished reading all lines in all data files of the
		/// loaded day.
		/// </summary>
		
        public event EventHandler AuditCompleteEvent
        {
            add
            {
                this.m_AuditCompleteEvent += value;
            }
            remove
            {
                this.m_AuditCompleteEvent -= value;
            }
        }

        public event EventHandler AuditZoomCompleteEvent
        {
            add
            {
                this.m_AuditZoomCompleteEvent += value;
            }
            remove
            {
                this.m_AuditZoomCompleteEvent -= value;
            }
        }

		/// <summary>
		/// Raises the specified event.
		/// </summary>
		protected void FireEvent( EventHandler target )
		{
            try
            {
                if( target != null )
                {
                    // The lock is taken on the delegate instance passed in, not on this session's
                    // event field.
                    lock( target )
                    {
                        if( target != null )
                        {
                            target( this, new EventArgs() );
                        }
                    }
                }
            }
            catch( Exception e )
            {
                Trace.WriteLine( string.Format( "Event listener threw an exception: {0}", e.ToString() ) );
            }			
		}

		/// <summary>
		/// Stop audio analyst player
		/// </summary>
		private void StopPlayingFile()
		{
			if( m_Stream != null )
			{
                lock (mSyncLocker)
                {
                    if (m_Stream != null)
                    {
                        m_Stream.Stop();
                    }
                }
			}
		}

		/// <summary>
		/// Occurs when the file stream reads a line.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="currentTime"></param>
		private void m_Stream_AuditCurrentTime( object sender, TimeSpan currentTime )
		{	
			try
			{
                // make sure m_Stats has been intialize
                DateTime aDate = m_Stats.GetACDTimeByMedia( "0" );
                
                // Only moves forward: when replay time is ahead of that clock, every server is
                // pulsed by the difference. For example, 09:00:00 against 09:00:30 pulses 30
                // seconds.
                if (aDate.TimeOfDay < currentTime)
				{
                    TimeSpan pulsetime = currentTime - aDate.TimeOfDay;
                    m_Stats.PulseAllMediaServersTime(pulsetime.TotalSeconds);
				}
			}
			catch( Exception )
			{
			}
		}

		private void m_Stream_OnRecordReceived( object sender, ParserEventArgs e )
		{
            if( e == null )
            {
                return;
            }

			if( ParserTypesHelper.IsACDType( e.Parser.ParserType ) )
			{
                IACDParser aParser = e.Parser as IACDParser;
                
                ProcessACDRecord(e.MediaServer, aParser);
			}
			else if( ParserTypesHelper.IsSMDRType( e.Parser.ParserType ) )
			{
                ProcessSMDRRecord(e.MediaServer, e.Parser);
			}
		}
		
        /// <summary>
        /// Processes the ACD file after it's parsed by the ACDParser class.
        /// </summary>
        /// <param name="mediaServer">Title of media server</param>
        /// <param name="parser">The parser that has been initialized with file data lines</param>
        protected bool ProcessACDRecord(string mediaServer, IACDParser parser)
        {

            if (parser == null)
            {
                return false;
            }

            SX2KACDRecord record = new SX2KACDRecord(this.m_Stats.GetMedia(mediaServer), this.m_Stats, this.m_CallSequencer, parser);
            if( record != null )
            {
                // Records flagged by the parser as IsVWMEvent bypass the per-server ACD time
                // tracking.
                if( record.Parser.IsVWMEvent )
                {
                    m_CallSequencer.ProcessNewRecord( record );
                    return true;
                }

                // The first record from a server seeds its time. Later records inherit the last
                // stored time before sequencing, and the result is saved back afterwards.
                if (m_ACDTime.ContainsKey(mediaServer))
                {
                    record.ACDTime = (DateTime)m_ACDTime[mediaServer];
                }
                else
                {
                    m_ACDTime.Add(mediaServer, record.ACDTime);
                }

				//Fix date issue
				SetACDTimeToDataFileDateIfNeeded(record);
				
				m_CallSequencer.ProcessNewRecord(record);
				
				//Set ACDTime
				m_ACDTime[mediaServer] = record.ACDTime;
			}
            return true;
		}

        public bool ProcessSMDRRecord(string mediaServer, IParser parser)
        {
            // These parser types are classed as SMDR but go to the MCC path; the cast gives null,
            // and so false, if the parser is not a ALVOTOParser.
            if( ( parser.ParserType == ParserTypes.ACDFileParser ) ||
                ( parser.ParserType == ParserTypes.InflowFileParser ) ||
                ( parser.ParserType == ParserTypes.MMCCFileParser ) ||
                ( parser.ParserType == ParserTypes.MMCCFileHistoryParser ) )
            {
                ALVOTOParser mccParser = parser as ALVOTOParser;
                return ProcessMCCRecord( mediaServer, mccParser );
            }
            else
            {
                ISMDRParser sx2kParser = parser as ISMDRParser;
                return ProcessVoiceSMDRRecord( mediaServer, sx2kParser );
            }
        }

        private bool ProcessMCCRecord(string mediaServer, ALVOTOParser parser)
        {
            if (parser == null)
            {
                return false;
            }
            ALVOTORecord record = new ALVOTORecord( this.m_Stats.GetMedia(mediaServer), m_Stats, parser);
            if ( record != null )
            {
                m_CallSequencer.ProcessNewRecord( record );
            }
            return true;
        }

        public bool ProcessVoiceSMDRRecord(string mediaServer, ISMDRParser parser)
        {
            if (parser == null)
            {
                return false;
            }
    
            string lastProcessed = string.Empty;
            // The previous raw record for the same media server is passed so the new record can be
            // built against it. It is stored after processing, including the first record, which
            // gets an empty string.
            if (m_LastProcessedRecord.ContainsKey(mediaServer))
            {
                lastProcessed = m_LastProcessedRecord[mediaServer] as string;
            }
            SX2KSMDRRecord record = new SX2KSMDRRecord( this.m_Stats.GetMedia(mediaServer), m_Stats, m_CallSequencer, parser, lastProcessed);
            if (record != null)
            {
                // Stores the last SMDR generation time for each server.
                m_SMDRTime[mediaServer] = parser.RecordGenerated;
                m_CallSequencer.ProcessNewRecord(record);
            }
            m_LastProcessedRecord[mediaServer] = parser.Record;
            return true;
        
        }

		#region SAUD FILE STREAM EVENTS
		private void m_Stream_AuditCompleteEvent( object sender, EventArgs e )
		{
			FireEvent( m_AuditCompleteEvent );
		}

        private void m_Stream_AuditPausedEvent(object sender, EventArgs e)
        {
            FireEvent(m_AuditPausedEvent);
        }

        private void m_Stream_AuditStartedEvent(object sender, EventArgs e)
        {
            FireEvent(m_AuditStartedEvent);
        }

        private void m_Stream_AuditStoppedEvent(object sender, EventArgs e)
        {
            FireEvent(m_AuditStoppedEvent);
        }

        private void m_Stream_AuditZoomCompleteEvent( object sender, EventArgs e )
        {
            FireEvent( m_AuditZoomCompleteEvent );
        }

		#endregion SAUD FILE EVENTS

		/// <summary>
		/// Fix date issue
		/// </summary>
		/// <param name="Record"></param>
		private void SetACDTimeToDataFileDateIfNeeded(SX2KACDRecord Record)
		{
			System.DateTime dt = Record.ACDTime;
			
			// Only records with no date part (the year 0001 date) are moved onto the data file's
			// date, keeping the time of day. For example, 0001-01-01 14:05 becomes file date
			// 2015-03-09 at 14:05.
			if (dt.Date == System.DateTime.MinValue && Record.Parser != null)
			{
				dt = Record.Parser.DataFileDate;
				if (dt.Year > 0)
				{
					dt = Record.Parser.DataFileDate;
					if (dt.Month > 0)
					{
						dt = Record.Parser.DataFileDate;
						if (dt.Day > 0)
						{
							Record.ACDTime = Record.ACDTime.AddYears( Record.Parser.DataFileDate.Year - Record.ACDTime.Year );
							Record.ACDTime = Record.ACDTime.AddMonths( Record.Parser.DataFileDate.Month - Record.ACDTime.Month );
							Record.ACDTime = Record.ACDTime.AddDays( Record.Parser.DataFileDate.Day - Record.ACDTime.Day );
						} 
					} 
				}
			}
		}
		#endregion EVENT LISTENERS

		public bool IsDisposed
		{
			get { return mIsDisposedValue; }
		}

		protected void CheckDisposed()
		{
			if( IsDisposed )
			{
				throw new ObjectDisposedException( GetType().BaseType.Name, "Already disposed" );
			}
		}

		protected virtual void DisposeManagedResources()
		{
			Logger.Log( Level.Debug, "SAudSession - dispose of managed resources" );

			// Stops the stream, then waits up to 2 minutes for playback to end.
			StopPlayingFile();

			if( m_PlayThread != null )
			{
				if( m_PlayThread.IsAlive )
				{
					int msecondsToWaitToTerminate = 120000;
					if( !m_PlayThread.Join( msecondsToWaitToTerminate ) )
					{
						Logger.Log( Level.Warning, "SAudSession - DisposeManagedResources() Thread did not terminate within '{0}' milliseconds.", msecondsToWaitToTerminate );
					}
				}
				m_PlayThread = null;
			}

			// Unhooked before the stream is dropped so late stream events do not reach a disposed
			// session.
			UnregisterFileStreamEvents();

			if( m_Stream != null )
			{
				m_Stream = null;
			}
			if( m_Stats != null )
			{
				m_Stats.ResetStats();
				m_Stats.Dispose();
				m_Stats = null;
			}

            if (m_ObjectLinker != null)
            {
                // The linker is unloaded but kept; m_Stats is already null here, so later calls
                // that touch stats will throw.
                m_ObjectLinker.Unload();
            }

			ReleaseAudSessionEvents();
		}

		protected virtual void DisposeUnmanagedResources()
		{
		}

		public void Dispose()
		{
            // Same static lock as playback, so Dispose waits for any skip or play in progress,
            // across all sessions.
            lock (mSyncLocker)
            {
                if (IsDisposed)
                {
                    return;
                }

                DisposeManagedResources();
                DisposeUnmanagedResources();

                mIsDisposedValue = true;
                GC.SuppressFinalize(this);
            }
		}

		~SAudSession()
		{
			// Only the unmanaged step runs from the finalizer; managed objects may already be
			// finalized.
			if( !IsDisposed )
			{
				DisposeUnmanagedResources();
			}
		}

		private void ReleaseAudSessionEvents()
		{
			m_AuditStartedEvent = null;
			m_AuditPausedEvent = null;
			m_AuditStoppedEvent = null;
			m_AuditCompleteEvent = null;
            m_AuditZoomCompleteEvent = null;
		}

		private void UnregisterFileStreamEvents()
		{
			if( m_Stream != null )
			{
				m_Stream.OnRecordReceived -= new RecordReceived( m_Stream_OnRecordReceived );
				m_Stream.AuditCurrentTime -= new SAudCurrentTime( m_Stream_AuditCurrentTime );
				m_Stream.AuditCompleteEvent -= new EventHandler( m_Stream_AuditCompleteEvent );
				m_Stream.AuditPausedEvent -= new EventHandler( m_Stream_AuditPausedEvent );
				m_Stream.AuditStartedEvent -= new EventHandler( m_Stream_AuditStartedEvent );
				m_Stream.AuditStoppedEvent -= new EventHandler( m_Stream_AuditStoppedEvent );
				m_Stream.AuditZoomCompleteEvent -= new EventHandler( m_Stream_AuditZoomCompleteEvent );
			}
        }
	}
}
