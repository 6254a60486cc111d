/*
 * Owns the media linkers built from the site configuration, together with one statistics manager,
 * one call sequencer and one call accounting manager, and wires them into a single event chain.
 * Load first unloads, then resolves the licence and builds a MediaObjectLinker for each configured
 * node, counting MCC licences per site. It then loads statistics and connects streams to state
 * machines, the sequencer to the costing manager, and the costing manager to the statistics
 * manager. Every linker shares the sequencer and statistics manager that the constructor sets up.
 * Unload clears sequencer and costing delegates and closes the statistics voice stream, and
 * Dispose also disposes the statistics manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.ObjectLinker
{
    public class ObjectLinkerMgr : IDisposable
    {
        #region Attributes

        /// <summary>
        /// Filled by LoadMedias and AddMediaServer, always with MediaObjectLinker values keyed by
        /// node Pkey.
        /// </summary>
        protected Dictionary<Guid, IReplayMedia> m_Medias;

        protected StatisticMgr m_StatisticMgr;
        /// <summary>
        /// Created only inside SetCostingMgrStreams, so it stays null until a Load gets past
        /// statistics loading.
        /// </summary>
        protected CallAccountingMgr m_CostingMgr;
        protected Boolean m_UseCosting;
        /// <summary>
        /// When true, per-node MCC licence counting is skipped; Load sets it for a demo licence
        /// that has not expired.
        /// </summary>
        protected Boolean m_IgnoreLicence = false;

        protected ICallSequencer m_callSequencer;

        protected LicenseInformation m_LicenseInfo = null;

        #endregion

        #region Accessor

        public bool AnalyseRecords { get; set; }

        public Dictionary<Guid, IReplayMedia> Medias
        {
            get
            {
                return this.m_Medias;
            }
        }

        public StatisticMgr StatisticManager 
        { 
            get
            {
                return this.m_StatisticMgr;
            }
        }

        public DSYourSite Yoursite
        {
            get
            {
                return Global.YoursiteDS;
            }
        }

        public Boolean UseCosting
        {
            get
            {
                return this.m_UseCosting;
            }
            // The flag is forwarded to the costing manager only if that manager already exists;
            // SetCostingMgrStreams sets it again after creating one.
            set
            {
							m_UseCosting = value;

							if( null != m_CostingMgr )
							{
							    m_CostingMgr.UseCosting = value;
							}
            }
        }

				public Boolean RealtimeEnabled{
					// Reads from the sequencer that InitSequencer creates, which the constructor
					// always calls.
					get { return m_callSequencer.RealtimeEnabled;}
				}

        public Boolean IgnoreLicence
        {
            get
            {
                return this.m_IgnoreLicence;
            }
            set
            {
                this.m_IgnoreLicence = value;
            }
        }

        public ICallSequencer CallSequencer
        {
            get
            {
                return m_callSequencer;
            }
        }

        #endregion

        #region Constructor

        public ObjectLinkerMgr(StatisticMgr statisticMgr, Boolean useRealtimeMode)
        {
						// With AnalyseRecords true by default, SetStatisticsMgrStreams hooks the
						// statistics manager to costing events during Load.
						AnalyseRecords = true;
            m_StatisticMgr = statisticMgr;
            InitSequencer(useRealtimeMode);
            this.m_Medias = new Dictionary<Guid, IReplayMedia>();
            this.m_IgnoreLicence = false;
        }

        public ObjectLinkerMgr()
            : this(new StatisticMgr(), true)
        {

        }

				public ObjectLinkerMgr(bool analyseRecords, bool useRealtimeMode)
            : this(new StatisticMgr(), useRealtimeMode)
				{
						// Passing false leaves the statistics manager unhooked from costing events
						// when Load runs.
						AnalyseRecords = analyseRecords;
				}
        #endregion

        public Boolean Load(Guid[] mediaIDs)
        {
						// Uses the globally held licence and does not force a reload.
						return Load( mediaIDs, Global.License, false );
        }

				/// <summary>
				/// Licence can be loaded once and handed over to the service, so that not every thread does its own licence loading
				/// </summary>
				/// <param name="mediaIDs"></param>
				/// <param name="licenseInfo"></param>
				/// <returns></returns>
				public Boolean Load( Guid[] mediaIDs, LicenseInformation licenseInfo, bool forceReload = false  )
				{
					Boolean bResult = false;
					try
					{
            // Clears delegates and closes the voice stream left by any earlier Load before
            // rebuilding.
            this.Unload();

						m_LicenseInfo = licenseInfo;
						// The global licence is loaded, honouring forceReload, only when the
						// caller passes no licence.
						if( null == m_LicenseInfo )
						{
						    Global.LoadLicenseInformation( forceReload );
						    m_LicenseInfo = Global.License;
						}

						// An expired demo aborts Load with an exception, which the catch below
						// logs and rethrows. A valid demo turns off per-node licence counting.
						if( m_LicenseInfo.IsDemo )
						{
						
						    if( m_LicenseInfo.IsDemoExpired )
						    {
						        throw new Exception( "Demo license has expired" );
						    }

						    m_IgnoreLicence = true;
						}

            // LoadMedias returns true or throws, so the result depends on whether the statistics
            // manager loads.
            if( this.LoadMedias( mediaIDs )
                &&
                this.LoadStatisticsMgr() )
            {
								// Order matters here. SetCostingMgrStreams creates the costing
								// manager, and SetStatisticsMgrStreams then subscribes to it, so
								// the costing step must come first.
								this.CloseStream();
                this.SetStateMachineStreams();
                this.SetCostingMgrStreams();
                this.SetStatisticsMgrStreams();

                // A null-object stream stands in, so later CloseStream calls find a non-null
                // stream.
                if( null == m_StatisticMgr.VoiceDeviceStatStream )
                {
                    m_StatisticMgr.VoiceDeviceStatStream = new VoiceDeviceStatNullStream();
                }

                bResult = true;
            }
        }
        catch (Exception e)
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", e.Message, e.StackTrace);
            throw;
        }

        // Returns false only when the statistics manager failed to load.
        return bResult;
    }
			// reset all, close the stream
    public void Unload()
    {
        if (m_callSequencer != null)
        {
            m_callSequencer.ClearAllEventDelegates();
        }

        this.CloseStream();

        // The costing manager is null before the first complete Load, so it is guarded.
        if (m_CostingMgr != null)
        {
            m_CostingMgr.ClearAllEventDelegates();
        }
    }

    /// <summary>
    /// Scans linearly, comparing each MediaID with the id's decimal string form; returns null when
    /// no linker matches.
    /// </summary>
    public MediaObjectLinker GetMediaByID(Int32 mediaID)
    {
        try
        {
            foreach (MediaObjectLinker mediaObjectLinker in this.m_Medias.Values.OfType<MediaObjectLinker>())
            {
                if (String.Compare(mediaObjectLinker.MediaID, mediaID.ToString()) == 0)
                {
                    return mediaObjectLinker;
                }
            }

            return null;
        }
        catch (Exception e)
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", e.Message, e.StackTrace);
            throw;
        }
    }

    public MediaObjectLinker GetMediaByPkey(Guid pkey)
    {
        MediaObjectLinker linker = null;
        // Returns null for an unknown key.
        if (this.m_Medias.ContainsKey(pkey))
        {
            linker = this.m_Medias[pkey] as MediaObjectLinker;
        }

        return linker;
    }

    /// <summary>
    /// Gives the same stream to every licensed linker that has a state machine, and skips
    /// unlicensed ones.
    /// </summary>
    public void SyncAllMediasOnStream(IStream stream)
    {
        foreach (MediaObjectLinker mediaObjectLinker in this.m_Medias.Values.OfType<MediaObjectLinker>())
        {
            if (mediaObjectLinker.Licensed
                 && mediaObjectLinker.StateMachine != null)
            {
                mediaObjectLinker.StateMachine.SetStream(stream);
            }
        }
    }

    public void SyncMediaOnStream(Guid mediaID, IStream stream)
    {
        // An unknown key throws KeyNotFoundException from the indexer; the null check only covers
        // a stored null value.
        var media = (MediaObjectLinker)this.m_Medias[mediaID];
        if (media != null
            && media.Licensed
             && media.StateMachine != null)
        {
            media.StateMachine.SetStream(stream);
        }
    }

    public Boolean ListenOnAnalyzedEvents(RecordAnalyzed onRecordAnalyzed)
    {
        try
        {
            // The costing manager exists only after Load, so calling this earlier throws; the
            // exception is logged and rethrown.
            this.m_CostingMgr.ListenOnRecordAnalyzedEvents(onRecordAnalyzed);
        }
        catch (Exception e)
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", e.Message, e.StackTrace);
            throw;
        }

        return true;
    }

    public Boolean ListenOnAnalyzingEvents(RecordAnalyzed onRecordAnalyzed)
    {
        try
        {
            // Subscribes straight to the costing manager's OnRecordAnalyzing event, so this also
            // needs a prior Load.
            this.m_CostingMgr.OnRecordAnalyzing += onRecordAnalyzed;
        }
        catch (Exception e)
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", e.Message, e.StackTrace);
            throw;
        }

        return true;
    }

    public Boolean SetTimeOnAllStateMachines(DateTime time)
    {
        // Unlike the stream methods, this sets the time on unlicensed linkers too.
        foreach (MediaObjectLinker mediaObjectLinker in this.m_Medias.Values.OfType<MediaObjectLinker>())
        {
            if (mediaObjectLinker.StateMachine != null)
            {
                mediaObjectLinker.StateMachine.SetTime(time);
            }
        }

        return true;
    }

    public void SetReplayDates(DateTime[] dates)
    {
        if (null != m_StatisticMgr)
        {
            m_StatisticMgr.SetReplayDates(dates);
        }
    }

    /// <summary>
    /// A duplicate Pkey or numeric ID throws ArgumentException. The new linker gets no site
    /// configuration, skips licence counting and is marked licensed.
    /// </summary>
    public void AddMediaServer(Guid pKey, int id, string name, NodeTypes type)
    {
        if (GetMediaByPkey(pKey) != null)
        {
            throw new ArgumentException(string.Format("Media with Pkey {0} already exists", pKey), "pKey");
        }

        if (GetMediaByID(id) != null)
        {
            throw new ArgumentException(string.Format("Media with ID {0} already exists", id), "id");
        }

        var mediaServer = new MediaObjectLinker(pKey, id.ToString(), type, m_StatisticMgr, m_callSequencer);
        mediaServer.Licensed = true;

        this.Medias.Add(mediaServer.PKey, mediaServer);
        // Re-runs stream wiring for every linker, so existing linkers also get SetStream called
        // again.
        this.SetStateMachineStreams();

        this.m_StatisticMgr.AddMedia(pKey, id.ToString(), name);
    }

    public void InitSequencer(bool realTime)
    {
			// Linkers built after this call receive the new sequencer.
			m_callSequencer = new CallSequencer(realTime);
    }

    #region IDisposable

    public void Dispose()
    {
        Unload();
        if (null != m_StatisticMgr)
        {
            m_StatisticMgr.Dispose();
        }
    }

    #endregion IDisposable

    #region Protected

    protected void CloseMedias()
    {
        m_Medias.Clear();
    }

    /// <summary>
    /// Orders all configured node keys by NodeID, for example NodeIDs 5, 2, 9 give the Pkeys of 2,
    /// 5, 9. When NodeIDs repeat, the later row's Pkey wins.
    /// </summary>
    protected Guid[] MediaGuidsSortedByIDs
    {
        get
        {
					System.Collections.Generic.SortedDictionary<int, Guid> sortedDictionary = new SortedDictionary<int, Guid>();

					foreach( DSYourSite.tblEnterpriseConfig_NodeRow row in Global.YoursiteDS.tblEnterpriseConfig_Node )
					{
							sortedDictionary[row.NodeID] = row.Pkey;
					}

					Guid[] mediaGuidsSortedByIDs = new Guid[sortedDictionary.Count];
					sortedDictionary.Values.CopyTo( mediaGuidsSortedByIDs, 0 );

					return mediaGuidsSortedByIDs;
        }
        
    }

    /// <summary>
    /// mediaGuids sorted by id!
    /// </summary>
    /// <param name="mediaGuids"></param>
    /// <returns></returns>
    protected Boolean LoadMedias(Guid[] mediaGuids)
    {

        try
        {
            if( null == mediaGuids )
            {
                // A null list means all configured nodes, sorted by NodeID, so this recursion
                // happens at most once.
                return LoadMedias(MediaGuidsSortedByIDs);
            }

            this.m_StatisticMgr.SetPossibleTimeKeepingMedias(mediaGuids);

            // ACD times are saved before CloseMedias, so a rebuilt linker with the same key
            // resumes from its old time. New nodes start at today's midnight.
            Dictionary<Guid, DateTime> acdTimes = new Dictionary<Guid, DateTime>(this.m_Medias.Count);
            foreach (MediaObjectLinker mediaObjectLinker in this.m_Medias.Values.OfType<MediaObjectLinker>())
            {
                if (mediaObjectLinker.StateMachine != null)
                {
                    acdTimes.Add(mediaObjectLinker.PKey, mediaObjectLinker.StateMachine.ACDTime);
                }
            }

            // Counters start at zero for every site; only the four MCC types are incremented
            // below.
            Dictionary<Guid, Dictionary<NodeTypes, Int32>> mediaCount = 
							new Dictionary<Guid, Dictionary<NodeTypes, int>>();
						
							foreach( DSYourSite.tblEnterpriseConfig_SiteRow row in jaltaRen.BAL.DataAnalysis.Devices.Global.YoursiteDS.tblEnterpriseConfig_Site )
            {
                mediaCount.Add(row.Pkey, new Dictionary<NodeTypes, Int32>());
                mediaCount[row.Pkey].Add(NodeTypes.SX200MediaServer, 0);
                mediaCount[row.Pkey].Add(NodeTypes.SX200ReversedMediaServer, 0);
                mediaCount[row.Pkey].Add(NodeTypes.MCCWebChat, 0);
                mediaCount[row.Pkey].Add(NodeTypes.MCCEmail, 0);
                mediaCount[row.Pkey].Add(NodeTypes.MCCSms, 0);
                mediaCount[row.Pkey].Add(NodeTypes.MCCOpenMedia, 0);
            }

            Int32 maxVoiceMediasLicenses = this.MaxVoiceMediasLicenses;

            // Clearing must follow the ACD time capture above.
            this.CloseMedias();

            foreach( Guid mediaGuid in mediaGuids )
            {
							DSYourSite.tblEnterpriseConfig_NodeRow nodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey( mediaGuid );

							// A key with no matching node row is skipped without logging.
							if( null != nodeRow )
							{
							NodeTypes type         = (NodeTypes)nodeRow.FKNodeType;
							Guid      pkey         = nodeRow.Pkey;
								MediaObjectLinker mediaObjListener = new MediaObjectLinker(
										pkey,
										nodeRow.NodeID.ToString(),
										type,
										this.m_StatisticMgr,
										this.m_callSequencer, Yoursite);

								if (mediaObjListener.StateMachine != null)
								{
										if (acdTimes.ContainsKey(mediaObjListener.PKey))
										{
												mediaObjListener.StateMachine.SetTime(acdTimes[mediaObjListener.PKey]);
										}
										else
										{
												mediaObjListener.StateMachine.SetTime(DateTime.Now.Date);
										}
								}

								// A key repeated in mediaGuids throws ArgumentException here,
								// which is logged and rethrown.
								this.m_Medias.Add(nodeRow.Pkey, mediaObjListener);

								// Licensed by default; historical nodes and ignore-licence mode
								// keep it.
								mediaObjListener.Licensed = true;
								if (!this.m_IgnoreLicence && !nodeRow.IsHistorical)
								{
										Boolean licenseExceeded = false;

										if (type == NodeTypes.MCCEmail)
										{
												// The counter is per site but is compared with the
												// licence total. With 2 email licences, the third
												// email node in one site reaches 3 > 2 and is
												// unlicensed. A site key missing from the counters
												// throws KeyNotFoundException.
												licenseExceeded = ++(mediaCount[nodeRow.FKSite])[NodeTypes.MCCEmail] > m_LicenseInfo.TotalMCCEmailMediaServerLicenses;
										}
										else if (type == NodeTypes.MCCOpenMedia)
										{
												licenseExceeded = ++(mediaCount[nodeRow.FKSite])[NodeTypes.MCCOpenMedia] > m_LicenseInfo.TotalMCCOpenMediaMediaServerLicenses;
										}
										else if (type == NodeTypes.MCCWebChat)
										{
												licenseExceeded = ++(mediaCount[nodeRow.FKSite])[NodeTypes.MCCWebChat] > m_LicenseInfo.TotalMCCChatMediaServerLicenses;
										}
										else if (type == NodeTypes.MCCSms)
										{
												licenseExceeded = ++(mediaCount[nodeRow.FKSite])[NodeTypes.MCCSms] > m_LicenseInfo.TotalMCCSMSMediaServerLicenses;
										}

										if (licenseExceeded)
										{
												// The unlicensed linker stays in m_Medias but
												// receives no streams from the wiring or sync
												// methods.
												mediaObjListener.Licensed = false;
												Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "License violation - No license for media {0},{1}", nodeRow.NodeID, nodeRow.Name);
										}
								}
							}
						}
        }
        catch (Exception e)
        {
            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", e.Message, e.StackTrace);
            throw;
        }
        return true;
    }

    /// <summary>
    /// Gives 0 when licence checks are ignored, or when reading the licence throws; that exception
    /// is logged, not rethrown.
    /// </summary>
    protected Int32 MaxVoiceMediasLicenses
    {
        get
        {
            Int32 maxVoiceMediasLicenses = 0;

            try
            {
                if (!this.m_IgnoreLicence)
                {
                        maxVoiceMediasLicenses = m_LicenseInfo.TotalVoiceMediaServerLicenses;
                }
            }
            catch (Exception e)
            {
                Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} {1}", e.Message, e.StackTrace);
            }

            return maxVoiceMediasLicenses;
        }
    }

    protected Boolean LoadStatisticsMgr()
    {
        return m_StatisticMgr.Load(m_LicenseInfo);
    }

    protected void CloseStream()
    {
        // Closes the statistics voice stream only if one is set.
        if( null != StatisticManager.VoiceDeviceStatStream )
        {
            this.StatisticManager.VoiceDeviceStatStream.Close();
        }
    }

    protected void SetStateMachineStreams()
    {
        foreach (MediaObjectLinker mediaObjectLinker in this.m_Medias.Values.OfType<MediaObjectLinker>())
        {
            if (mediaObjectLinker.Licensed
                && mediaObjectLinker.StateMachine != null)
            {
                // The SMDR stream is attached before the ACD stream; null streams are skipped.
                if (mediaObjectLinker.PrimaryStream != null)
                {
                    mediaObjectLinker.StateMachine.SetStream(mediaObjectLinker.PrimaryStream);
                }

                if (mediaObjectLinker.SecondaryStream != null)
                {
                    mediaObjectLinker.StateMachine.SetStream(mediaObjectLinker.SecondaryStream);
                }
            }
        }
    }

    protected void SetCostingMgrStreams()
    {
        if (m_CostingMgr == null)
        {
            m_CostingMgr = new CallAccountingMgr();
        }
        // Costing is on when the licence covers either business reporting or call accounting; the
        // setter pushes the flag into the costing manager.
        this.UseCosting = this.m_LicenseInfo.IsLicensedForBusinessReporter || this.m_LicenseInfo.IsLicensedForCallAccounting;
        this.m_CostingMgr.UseSubscriber = this.m_LicenseInfo.IsLicensedForCallAccountingSubscriber;
				// Hooks the costing manager to the shared sequencer's analyzed, analyzing and
				// call-analyzed events.
				this.m_CostingMgr.SetOnRecordAnalyzed( m_callSequencer );
				this.m_CostingMgr.SetOnRecordAnalyzing( m_callSequencer );
      	this.m_CostingMgr.SetOnCallAnalyzed( m_callSequencer ); 
    }

    protected void SetStatisticsMgrStreams()
    {
        // When AnalyseRecords is false, the statistics manager gets no costing events.
        if (!this.AnalyseRecords)
        {
            return;
        }


				// Needs m_CostingMgr, which SetCostingMgrStreams creates just before this in Load.
				this.m_StatisticMgr.SetOnRecordAnalyzed( m_CostingMgr );
				this.m_StatisticMgr.SetOnCallAnalyzed( m_CostingMgr );
				this.m_StatisticMgr.SetOnAdherenceChanged();
    }

/// <summary>
/// Realtime only, because historical CC Stats are loaded from CCStatisticsdata.xml
/// </summary>
    public void RegisterOnRecordAnalysedListener( RecordAnalyzed listener )
    {
        // Unlike ListenOnAnalyzedEvents, this quietly does nothing before Load has created the
        // costing manager.
        if (this.m_CostingMgr != null)
        {
            this.m_CostingMgr.ListenOnRecordAnalyzedEvents( listener );
        }
    }

    #endregion Protected
}
}
