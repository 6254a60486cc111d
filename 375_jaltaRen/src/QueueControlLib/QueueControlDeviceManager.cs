/*
 * Keeps an in-memory registry of media servers, queue-control queues, standalone call-control
 * devices and queue control plans, built from the configuration tables reached through the object
 * linker. Load rebuilds it in mark-and-sweep fashion: it invalidates everything, reloads media,
 * queues and plans from configuration (which re-validates entries that still exist), then flushes
 * whatever is still invalid. Periodic entry points (CheckPendingOperations, ExecuteSchedules,
 * ExecutePlans, ProcessDndRequestCache) drive the queues, devices and plans, and skip entries that
 * are invalid or whose media is offline. Return messages are routed to a device by media and
 * dialable, and media online/offline transitions re-validate the devices on that media or stop
 * routing to it. DND requests for queues are buffered per queue in DndRequestCache and replayed
 * later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Lookup;
using jaltaRen.MiTAI;
using jaltaRen.Services.EnterpriseServer.Properties;
using jaltaRen.Interfaces;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Statistics;


namespace jaltaRen.QueueControlLib {
    /// <summary>
    /// Manages MitaiCallControlDevice objects.
    /// </summary>
    public class QueueControlDeviceManager {
        #region Fields

        /// <summary>
        /// Gives access to the configuration data set (Yoursite) and the statistic manager, and is
        /// passed into every device, queue and plan this manager creates.
        /// </summary>
        protected ObjectLinkerMgr m_ObjectLinker;
        /// <summary>
        /// Handed to each call-control device built here; the manager itself makes no calls on it.
        /// </summary>
        protected IQueueControlHandler m_RTS;
        /// <summary>
        /// Media servers keyed by node Pkey. Lookups such as m_htMedia[queue.Media] use the
        /// indexer, which throws KeyNotFoundException when the media is not registered.
        /// </summary>
        protected Dictionary<Guid, MediaServer> m_htMedia;
        /// <summary>
        /// Holds every kind of queue (interactive, off-board and multimedia) keyed by the queue
        /// Pkey, so one key space is shared across the three loaders.
        /// </summary>
        protected Dictionary<Guid, QueueControlQueue> m_queueControlQueues;
        /// <summary>
        /// Standalone devices only, keyed by GetDeviceKey. Queues are never stored here, which is
        /// why the lookups by media and dialable fall back to scanning m_queueControlQueues.
        /// </summary>
        protected Dictionary<string, MitaiCallControlDevice> m_htMiTAIDevices;
        /// <summary>
        /// One plan per plan id, shared by every queue whose AssociatedPlanID matches.
        /// </summary>
        private Dictionary<Guid, QueueControlPlan> m_htQueueControlPlans;
        private bool confirmationRequired;
        #endregion

        #region Properties

        public Dictionary<Guid, MediaServer> MediaServers { get { return m_htMedia; } }
        public Dictionary<Guid, QueueControlQueue> InteractiveQueues { get { return m_queueControlQueues; } }
        /// <summary>
        /// The setter pushes the value to each queue loaded right now; queues created later pick it
        /// up because the loaders copy ConfirmationRequired onto each new device.
        /// </summary>
        public bool ConfirmationRequired {
            get {
                return confirmationRequired;
            }
            set {
                confirmationRequired = value;
                foreach ( QueueControlQueue queue in m_queueControlQueues.Values ) {
                    queue.ConfirmationRequired = value;
                }
            }
        }
        /// <summary>
        /// Keyed by queue id, so each queue holds only the most recent cached request; a later
        /// CacheSetDnd or CacheRemDnd for the same queue overwrites the earlier one.
        /// </summary>
        public Dictionary<Guid, DndRequest> DndRequestCache = new Dictionary<Guid, DndRequest>( );
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectLinker"></param>
        /// <param name="rts"></param>
        public QueueControlDeviceManager(ObjectLinkerMgr objectLinker, IQueueControlHandler rts) {
            // All four dictionaries exist from construction, so the Load steps and the iteration
            // methods work on empty collections rather than null before the first Load.
            m_htMedia = new Dictionary<Guid, MediaServer>( );
            m_queueControlQueues = new Dictionary<Guid, QueueControlQueue>( );
            m_htMiTAIDevices = new Dictionary<string, MitaiCallControlDevice>( );
            m_htQueueControlPlans = new Dictionary<Guid, QueueControlPlan>( );

            m_ObjectLinker = objectLinker;
            m_RTS = rts;
            // Defaults to requiring confirmation until a caller sets the property.
            confirmationRequired = true;
        }

        /// <summary>
        /// Forwards a queue state record to the matching queue. Unknown keys are ignored and any
        /// exception is logged as a warning and swallowed, so the caller never sees a failure. No
        /// lock is taken here.
        /// </summary>
        public void QueueStateRecordReceived(Guid queueKey, QueueControlAction action, DateTime recordTime) {
            try {
                if ( InteractiveQueues.ContainsKey( queueKey ) ) {
                    InteractiveQueues [ queueKey ].NotifyQueueStateReceived( action, recordTime );
                }
            } catch ( Exception ex ) {
                Logger.Log( jaltaRen.Framework.Common.Logging.Level.Warning, "Unexpected error notifying queue control of queue record: {0} {1}", ex.Message, ex.StackTrace );
            }
        }
        #endregion

        #region Public API

        /// <summary>
        /// Builds the key both RegisterMiTAIDevice and SeekMiTAIDevice use; for dialable "2001" the
        /// key is the media Guid in its default text form followed by "-2001". Any other way of
        /// forming keys would miss existing entries.
        /// </summary>
        public static string GetDeviceKey(Guid media, string dialable) {
            return String.Format( "{0}-{1}", media, dialable );
        }

        /// <summary>
        /// Load the queue control structs into memory
        /// </summary>
        public void Load() {
            // Per-step timings accumulate here and are logged in the finally block, so timings of
            // the steps that completed are still written if a later step throws.
            StringBuilder statistics = new StringBuilder( 150 );
            try {
                // Shares the lock on this with CheckPendingOperations, NotifyMessage,
                // ExecuteSchedules and ExecutePlans, so those never run against dictionaries that
                // are half rebuilt.
                lock ( this ) {
                    Stopwatch timer = new Stopwatch( );
                    timer.Start( );
                    // Mark phase: every entry becomes invalid, the load steps re-validate entries
                    // still present in configuration, and Flush removes the rest. Flushing before
                    // the loads would discard everything.
                    InvalidateAll( );
                    timer.Stop( );
                    // Label left-aligned in a 25-character column, then the elapsed milliseconds.
                    statistics.AppendFormat( "{0, -25}{1} ms\r\n", "DEVICES INVALIDATED:", timer.ElapsedMilliseconds );

                    timer.Reset( );
                    timer.Start( );
                    // Media must be loaded before queues because new queues attach their
                    // MediaServer through SeekMediaServer.
                    LoadMedia( );
                    timer.Stop( );
                    statistics.AppendFormat( "{0, -25}{1} ms\r\n", "NODES LOADED:", timer.ElapsedMilliseconds );

                    timer.Reset( );
                    timer.Start( );
                    // Queues reuse existing objects when their Pkey is already present, so pending
                    // state on those objects survives a reload.
                    LoadQueues( );
                    timer.Stop( );
                    statistics.AppendFormat( "{0, -25}{1} ms\r\n", "MiTAI QUEUES LOADED:", timer.ElapsedMilliseconds );

                    timer.Reset( );
                    timer.Start( );
                    // Plans are discovered from the AssociatedPlanID of each valid, enabled queue,
                    // so this has to follow LoadQueues.
                    LoadActivePlans( );
                    timer.Stop( );
                    statistics.AppendFormat( "{0, -25}{1} ms\r\n", "PLANS LOADED:", timer.ElapsedMilliseconds );

                    timer.Reset( );
                    timer.Start( );
                    // Sweep phase: removes plans, devices, queues and media that nothing
                    // re-validated.
                    Flush( );
                    timer.Stop( );
                    statistics.AppendFormat( "{0, -25}{1} ms\r\n", "DEVICES FLUSHED:", timer.ElapsedMilliseconds );

                    // Counts are taken after the flush, so they describe what survived the reload.
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "\r\nLOAD COMPLETE:\r\nMiTAI NODES: {0}\r\nMiTAI QUEUES: {1}\r\nEXTENSIONS: {2}\r\n" +
                                                                                                "PLANS: {3}",
                                                                                              m_htMedia.Count, m_queueControlQueues.Count, m_htMiTAIDevices.Count, m_htQueueControlPlans.Count ) );
                }
            } finally {
                LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), statistics.ToString( ) );
            }
        }

        /// <summary>
        /// Clear all the values of the Queue Controller Device Manager
        /// </summary>
        public void ClearAll( ) {

            if ( m_htQueueControlPlans != null ) {
                m_htQueueControlPlans.Clear( );
            }

            if ( m_queueControlQueues != null ) {
                m_queueControlQueues.Clear( );
            }

            if ( m_htMiTAIDevices != null ) {
                m_htMiTAIDevices.Clear( );
            }

            if ( m_htMedia != null ) {
                m_htMedia.Clear( );
            }

        }

        /// <summary>
        /// Iterates through queues and devices and executes any pending queue control operations.
        /// </summary>
        public void CheckPendingOperations() {
            // Holding the lock keeps Load from replacing or removing entries while both loops run.
            lock ( this ) {
                foreach ( QueueControlQueue queue in m_queueControlQueues.Values ) {
                    try {
                        // Invalid queues and queues on offline media are skipped. If queue.Media
                        // is not a registered media server the indexer throws, which lands in the
                        // catch and invalidates the queue.
                        if ( queue.IsValid && m_htMedia [ queue.Media ].IsOnline ) {
                            queue.CheckPendingOperations( );
                        }
                    } catch ( Exception ex ) {
                        // An invalidated queue is skipped on later passes until something calls
                        // Validate on it again, such as Load or SetMediaOnline; if it is still
                        // invalid at the next Flush it is removed.
                        queue.Invalidate( );
                        LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "FAILED TO CHECK PENDING OPERATIONS FOR QUEUE: {0}", queue ), ex );
                    }
                }

                // Same pass over the standalone devices, with the same skip and invalidate rules.
                foreach ( ICallControlDevice device in m_htMiTAIDevices.Values ) {
                    try {
                        if ( device.IsValid && m_htMedia [ device.Media ].IsOnline ) {
                            device.CheckPendingOperations( );

                        }
                    } catch ( Exception ex ) {
                        device.Invalidate( );
                        LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "FAILED TO CHECK PENDING OPERATIONS FOR EXTENSION: {0}", device ), ex );
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a return message from the mitai server to the appropriate device.
        /// </summary>
        /// <param name="message">The return message.</param>
        public void NotifyMessage(OperationReturnMessage message) {
            // The whole routing decision runs under the manager lock, so a concurrent Load cannot
            // remove the target device mid-route.
            lock ( this ) {
                StatisticMgr stats = m_ObjectLinker.StatisticManager;
                // The message's media server id is resolved to a Device through the statistic
                // manager cast to DeviceMgr; its PKey is then used as the media key for the device
                // lookup and for SetMediaOffline.
                Device dev = ( (DeviceMgr)stats ).GetMedia( message.MediaServer.ToString( ) );

                // Messages with FAIL_MEDIA_DOWN are dropped here without reaching any device.
                if ( message.ReturnCode != OperationReturnMessage.OP_RETURN_CODE.FAIL_MEDIA_DOWN ) {
                    // SeekMiTAIDevice checks the standalone devices first and then the queues, so
                    // a queue's own dialable resolves to the queue object.
                    ICallControlDevice targetDevice = SeekMiTAIDevice( dev.PKey, message.Dialable );
                    if ( targetDevice == null ) {
                        // This exception is not caught here and propagates to the caller.
                        throw new Exception( "Unable to find target device for message" );
                    }

                    // Messages for invalidated devices or offline media are logged and discarded
                    // rather than delivered.
                    if ( !targetDevice.IsValid || !m_htMedia [ targetDevice.Media ].IsOnline ) {
                        LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "MESSAGE NOT ROUTED (device invalidated or media offline) - {0}", targetDevice ) );
                        return;
                    }

                    switch ( message.MiTAICode ) {
                        // This code takes the whole media offline instead of delivering the
                        // message; routing to every device on that media stops until
                        // SetMediaOnline is called for it.
                        case MITAI_RETURN_CODE.MiERR_QUEUE_NOT_OBSERVED:
                            LoggingGateway.LogWarning( MethodBase.GetCurrentMethod( ), String.Format( "MiTAI ERROR RETURN: {0} [DISABLING CONTROL FOR MEDIA] [MediaID: {1}]", message.MiTAICode, message.MediaServer ) );
                            SetMediaOffline( dev.PKey );
                            break;

                        default:
                            targetDevice.NotifyMessage( message );
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Iterates through queues and executes any blocking schedules accordingly.
        /// </summary>
        public void ExecuteSchedules() {
            // Only valid queues with queue control enabled run their schedule; the manager passes
            // itself so the schedule can call back into it.
            lock ( this ) {
                foreach ( QueueControlQueue queue in m_queueControlQueues.Values ) {
                    try {
                        if ( queue.IsValid && queue.QueueControlEnabled ) {
                            // A throwing schedule invalidates its queue, which also makes
                            // CheckPendingOperations skip it until it is re-validated.
                            queue.ExecuteSchedule( this );
                        }
                    } catch ( Exception ex ) {
                        queue.Invalidate( );
                        LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "FAILED TO EXECUTE SCHEDULE FOR QUEUE: {0}", queue ), ex );
                    }
                }
            }
        }

        /// <summary>
        /// Iterates through the loaded queue control plans and executes each of them.
        /// </summary>
        public void ExecutePlans() {
            // A failing plan is logged and the loop moves on; unlike queues, plans are not
            // invalidated on failure.
            lock ( this ) {
                foreach ( QueueControlPlan plan in m_htQueueControlPlans.Values ) {
                    try {
                        plan.Execute( );
                    } catch ( Exception ex ) {
                        LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "FAILED TO EXECUTE THRESHOLD PLAN - {0}", plan ), ex );
                    }
                }
            }
        }

        /// <summary>
        /// Tells every loaded plan to reset its device pairs involving the queue; this runs without
        /// taking the manager lock.
        /// </summary>
        public void ResetPlansAffectingQueue(Guid queueId) {
            foreach ( QueueControlPlan plan in m_htQueueControlPlans.Values ) {
                plan.ResetDevicePairsAffectingQueue( queueId );
            }
        }

        /// <summary>
        /// Sets the state of a media to offline, which will prevent queue controller from attempting to route messages to that media
        /// </summary>
        /// <param name="media"></param>
        public void SetMediaOffline(Guid media) {
            // Unknown media ids are ignored silently; an already offline media is only logged.
            Guid mediaID = media;
            if ( m_htMedia.ContainsKey( mediaID ) ) {
                MediaServer medServer = m_htMedia [ mediaID ];
                if ( medServer.IsOnline ) {
                    medServer.TakeOffline( );
                    LoggingGateway.LogEventEx( MethodBase.GetCurrentMethod( ), String.Format( "MEDIA OFFLINE: {0}", medServer.MediaName ) );
                } else {
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "MEDIA ALREADY OFFLINE: {0}", medServer.MediaName ) );
                }
            }
        }

        /// <summary>
        /// Sets the state of a media to online, which will allow messages to begin routing to that media
        /// </summary>
        /// <param name="media"></param>
        public void SetMediaOnline(Guid media) {
            // On the offline-to-online transition only, the queues and standalone devices on this
            // media are re-validated and resend their pending request, then every plan is told the
            // media is back.
            if ( m_htMedia.ContainsKey( media ) ) {
                MediaServer medServer = m_htMedia [ media ];
                if ( !medServer.IsOnline ) {
                    medServer.BringOnline( );
                    // Validate comes before SendPendingRequest so that entries invalidated while
                    // the media was down can act again.
                    foreach ( QueueControlQueue queue in m_queueControlQueues.Values ) {
                        if ( queue.Media == media ) {
                            queue.Validate( );
                            queue.SendPendingRequest( );
                        }
                    }

                    foreach ( MitaiCallControlDevice device in m_htMiTAIDevices.Values ) {
                        if ( device.Media == media ) {
                            device.Validate( );
                            device.SendPendingRequest( );
                        }
                    }

                    foreach ( QueueControlPlan plan in m_htQueueControlPlans.Values ) {
                        plan.SetMediaOnline( media );
                    }

                    LoggingGateway.LogEventEx( MethodBase.GetCurrentMethod( ), String.Format( "MEDIA ONLINE: {0}", medServer.MediaName ) );
                } else {
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "MEDIA ALREADY ONLINE: {0}", medServer.MediaName ) );
                }
            } else {
                // Unlike SetMediaOffline, an unknown media id is an error here.
                throw new Exception( String.Format( "Media does not exist: {0}", media ) );
            }
        }

        /// <summary>
        /// Retrieves and validates an existing queue; returns null if the queue does not exist
        /// </summary>
        /// <param name="queueID"></param>
        public Queue RegisterQueue(Guid queueID) {
            // Never throws: a missing queue raises an exception that the catch logs, and the
            // method returns null. A found queue is validated before it is returned.
            Queue queue = null;

            try {
                if ( m_queueControlQueues.ContainsKey( queueID ) ) {
                    queue = m_queueControlQueues [ queueID ];
                } else {
                    throw new Exception( String.Format( "Queue does not exist - Pkey:[{0}]", queueID ) );
                }

                if ( queue != null ) {
                    queue.Validate( );
                }
            } catch ( Exception e ) {
                LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "REGISTER QUEUE FAILED - {0} [QueueID:{1}]", e.Message, queueID ) );
                queue = null;
            }

            return queue;
        }

        /// <summary>
        /// Retrieves and validates an existing MiTAI queue; returns null if the queue does not exist
        /// </summary>
        /// <param name="queueID"></param>
        /// <param name="planID"></param>
        public QueueControlQueue RegisterMiTAIQueue(Guid queueID, Guid planID) {
            // Same lookup as RegisterQueue but typed as QueueControlQueue; planID does not affect
            // the lookup.
            QueueControlQueue queue = null;

            try {
                if ( m_queueControlQueues.ContainsKey( queueID ) ) {
                    queue = m_queueControlQueues [ queueID ];
                } else {
                    throw new Exception( String.Format( "Queue does not exist - Pkey:[{0}]", queueID ) );
                }

                queue.Validate( );
            } catch ( Exception e ) {
                LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "REGISTER MITAI QUEUE FAILED - {0} - QUEUE: {1}", e.Message, queueID ) );
                queue = null;
            }

            return queue;
        }

        /// <summary>
        /// Retrieves a device, creating a new MiTAI CC device obj if one doesn't exist in the collection.
        /// </summary>
        /// <param name="media"></param>
        /// <param name="dn"></param>
        /// <param name="planID"></param>
        public ICallControlDevice RegisterMiTAIDevice(Guid media, string dn, Guid planID) {
            // Resolution order: an existing standalone device under the key (re-validated), then
            // the first queue with matching media and DN (returned as is), else a new
            // MitaiCallControlDevice. For example, media M with dn "2001" where neither exists
            // adds a new device under GetDeviceKey(M, "2001").
            ICallControlDevice device = null;

            try {
                string key = GetDeviceKey( media, dn );
                if ( m_htMiTAIDevices.ContainsKey( key ) ) {
                    device = m_htMiTAIDevices [ key ];
                    device.Validate( );
                } else {
                    foreach ( QueueControlQueue queue in m_queueControlQueues.Values ) {
                        if ( queue.Media == media && queue.DN == dn ) {
                            device = queue;
                            break;
                        }
                    }
                }

                if ( device == null ) {
                    // device does not exist - create a new MiTAI device
                    MitaiCallControlDevice newMiTAIDevice = new MitaiCallControlDevice( m_ObjectLinker, m_RTS, media, dn, "Default Device", "D000" );
                    device = newMiTAIDevice;
                    // Only generic devices are added to m_htMiTAIDevices, so the next call with
                    // the same media and dn finds it in the first branch.
                    m_htMiTAIDevices.Add( key, newMiTAIDevice );
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "CREATED MITAI GENERIC DEVICE - {0}", device ) );
                    device.Validate( );
                }
            } catch ( Exception e ) {
                // Any failure, including from construction or Validate, is logged with the plan id
                // and yields null.
                LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "REGISTER MITAI DEVICE FAILED - {0} - [MEDIA:{1}][DN:{2}][PLAN:{3}]", e.Message, media, dn, planID ) );
                device = null;
            }

            return device;
        }
        /// <summary>
        /// Caches a set DND request for a queue unless the user has manually removed DND; other devices are set directly
        /// </summary>
        /// <param name="device"></param>
        /// <param name="sender"></param>
        /// <param name="reason"></param>
        public void CacheSetDnd(ICallControlDevice device, object sender, string reason) {
            // For queues the request is buffered rather than sent now; any other device is changed
            // immediately.
            if ( device is QueueControlQueue ) {
                var queue = device as QueueControlQueue;
                // The queue is flagged as expected to be closed by queue control whether or not
                // the request is cached below.
                queue.QueueNowStats.ExpectedToBeClosedByQueueControl = true;
                // When manual status is not preserved, only the manual-set flags are cleared;
                // ManuallyRemDND is kept, so a user's manual removal still blocks the request
                // below.
                if ( !Settings.Default.PreserveManualSetQueueStatus ) {
                    queue.QueueNowStats.IsQueueStatusManuallySet = false;
                    queue.ManuallySetDND = false;
                }

                // Example: with ManuallyRemDND true, no set request is cached and any earlier
                // cached request for this queue is left in place.
                if ( !queue.ManuallyRemDND ) {
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "Caching Set DND request for DN [{0}]: ManuallySetDND [{1}], ManuallyRemDND [{2}]", queue.DN, queue.ManuallySetDND, queue.ManuallyRemDND ) );
                    DndRequestCache [ queue.QueueID ] = new DndRequest( true, device, sender, reason );
                } else {
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "Queue state is overridden by user (he has removed DND), ignoring Set DND request for DN [{0}]: ManuallySetDND [{1}], ManuallyRemDND [{2}]", queue.DN, queue.ManuallySetDND, queue.ManuallyRemDND ) );
                }
            } else {
                device.SetDND( sender, reason );
            }
        }
        /// <summary>
        /// Caches a remove DND request for a queue, or a set DND request if the user has manually set DND; other devices are changed directly
        /// </summary>
        /// <param name="device"></param>
        /// <param name="sender"></param>
        /// <param name="reason"></param>
        public void CacheRemDnd(ICallControlDevice device, object sender, string reason) {
            // Mirror of CacheSetDnd for removing DND: queues are buffered, other devices are
            // changed at once.
            if ( device is QueueControlQueue ) {
                var queue = device as QueueControlQueue;
                LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "Caching Rem DND request for DN [{0}]: ManuallySetDND [{1}], ManuallyRemDND [{2}]", queue.DN, queue.ManuallySetDND, queue.ManuallyRemDND ) );
                queue.QueueNowStats.ExpectedToBeClosedByQueueControl = false;
                // When manual status is not preserved, ManuallyRemDND is cleared, but a manual set
                // (ManuallySetDND) survives and decides the branch below.
                if ( !Settings.Default.PreserveManualSetQueueStatus ) {
                    queue.QueueNowStats.IsQueueStatusManuallySet = false;
                    queue.ManuallyRemDND = false;
                }

                // If the user set DND manually, a set request is cached instead of the remove, so
                // the queue stays in DND; either way the queue's cache entry is overwritten.
                if ( !queue.ManuallySetDND ) {
                    DndRequestCache [ queue.QueueID ] = new DndRequest( false, device, sender, reason );
                } else {
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "Queue state is overridden by user (he has set DND), ignoring Rem DND request and injecting Set DND request for DN [{0}]: ManuallySetDND [{1}], ManuallyRemDND [{2}]", queue.DN, queue.ManuallySetDND, queue.ManuallyRemDND ) );
                    DndRequestCache [ queue.QueueID ] = new DndRequest( true, device, sender, reason );
                }
            } else {
                device.RemDND( sender, reason );
            }
        }

        /// <summary>
        /// Replays each cached request as SetDND or RemDND on its device. No lock is taken; a
        /// throwing request stops the loop, leaves the rest unsent and is only logged.
        /// </summary>
        public void ProcessDndRequestCache() {
            try {
                if ( DndRequestCache.Count > 0 ) {
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "PROCESSING {0} ITEMS IN DND REQUEST CACHE", DndRequestCache.Count ) );
                }
                foreach ( var request in DndRequestCache.Values ) {
                    if ( request.setDnd ) {
                        request.device.SetDND( request.sender, request.reason );
                    } else {
                        request.device.RemDND( request.sender, request.reason );
                    }
                }
            } catch ( Exception ex ) {
                LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "Failed to process DND request cache. Exception was: {0}", ex.Message ) );
            }
        }

        /// <summary>
        /// Retrieves a registered media server from the collection
        /// </summary>
        /// <param name="media"></param>
        public MediaServer SeekMediaServer(Guid media) {
            // Returns null when the media is not registered; callers check for null.
            MediaServer medServ = null;
            Guid mediaID;
            mediaID = media;
            if ( m_htMedia.ContainsKey( mediaID ) ) {
                medServ = m_htMedia [ mediaID ];
            }

            return medServ;
        }

        /// <summary>
        /// Retrieves a registered queue from the collection
        /// </summary>
        /// <param name="queueID"></param>
        public Queue SeekQueue(Guid queueID) {
            // Returns the queue as its base Queue type, or null with a warning when the key is
            // unknown.
            Queue queue = null;
            try {
                if ( m_queueControlQueues.ContainsKey( queueID ) ) {
                    queue = m_queueControlQueues [ queueID ];
                } else {
                    LoggingGateway.LogWarning( MethodBase.GetCurrentMethod( ), String.Format( "Could not find queue with key: {0}", queueID ) );
                }
            } catch ( Exception ex ) {
                LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "FAILED TO SEEK QUEUE: {0}", ex.Message ), ex );
                queue = null;
            }

            return queue;
        }

        /// <summary>
        /// Retrieves a registered queue from the collection
        /// </summary>
        /// <param name="queueID"></param>
        public QueueControlQueue SeekMiTAIQueue(Guid queueID) {
            // Same as SeekQueue but typed as QueueControlQueue.
            QueueControlQueue queue = null;
            try {
                if ( m_queueControlQueues.ContainsKey( queueID ) ) {
                    queue = m_queueControlQueues [ queueID ];
                } else {
                    LoggingGateway.LogWarning( MethodBase.GetCurrentMethod( ), String.Format( "Could not find MiTAI queue with Key: {0}", queueID ) );
                }
            } catch ( Exception ex ) {
                LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "FAILED TO SEEK MiTAI QUEUE: {0}", ex.Message ), ex );
                queue = null;
            }

            return queue;
        }

        /// <summary>
        /// Retrieves a registered queue from the collection
        /// </summary>
        /// <param name="media"></param>
        /// <param name="dn"></param>
        public QueueControlQueue SeekMiTAIQueue(Guid media, string dn) {
            // Linear scan over all queues; the first queue with matching media and DN wins, and
            // null is returned with a warning when none match.
            QueueControlQueue queue = null;
            try {
                foreach ( QueueControlQueue desk in m_queueControlQueues.Values ) {
                    if ( desk.Media == media && desk.DN == dn ) {
                        queue = desk;
                        break;
                    }
                }

                if ( queue == null ) {
                    LoggingGateway.LogWarning( MethodBase.GetCurrentMethod( ), String.Format( "Could not find MiTAI queue with media: {0}  dialable: {1}", media, dn ) );
                }
            } catch ( Exception ex ) {
                LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "FAILED TO SEEK MiTAI QUEUE: {0}", ex.Message ), ex );
                queue = null;
            }

            return queue;
        }

        /// <summary>
        /// Retrieves a registered device from the collection
        /// </summary>
        /// <param name="media"></param>
        /// <param name="dn"></param>
        public ICallControlDevice SeekMiTAIDevice(Guid media, string dn) {
            // Checks the standalone devices by key first, then scans queues by media and DN;
            // returns null on miss or on error.
            ICallControlDevice device = null;
            try {
                string key = GetDeviceKey( media, dn );
                if ( m_htMiTAIDevices.ContainsKey( key ) ) {
                    device = m_htMiTAIDevices [ key ];
                } else {
                    foreach ( QueueControlQueue desk in m_queueControlQueues.Values ) {
                        if ( desk.Media == media && desk.DN == dn ) {
                            device = desk;
                            break;
                        }
                    }

                    if ( device == null ) {
                        LoggingGateway.LogWarning( MethodBase.GetCurrentMethod( ), String.Format( "Could not find IMiTAIDevice with media: {0}  dialable: {1}", media, dn ) );
                    }
                }
            } catch ( Exception ex ) {
                LoggingGateway.LogError( MethodBase.GetCurrentMethod( ), String.Format( "FAILED TO SEEK MiTAI DEVICE: {0}", ex.Message ), ex );
                device = null;
            }

            return device;
        }


        /// <summary>
        /// Sets all managed structures to valid
        /// </summary>
        public void ValidateAll() {
            // Marks every managed object valid without taking the manager lock.
            foreach ( var node in m_htMedia.Values ) {
                node.Validate( );
            }

            foreach ( var plan in m_htQueueControlPlans.Values ) {
                plan.Validate( );
            }

            foreach ( QueueControlQueue queue in m_queueControlQueues.Values ) {
                queue.Validate( );
            }

            foreach ( MitaiCallControlDevice mitaiDevice in m_htMiTAIDevices.Values ) {
                mitaiDevice.Validate( );
            }
        }

        /// <summary>
        /// Invalidates all managed structures
        /// </summary>
        protected void InvalidateAll() {
            // Used only by Load as the mark phase; runs inside Load's lock.
            foreach ( var node in m_htMedia.Values ) {
                node.Invalidate( );
            }

            foreach ( var plan in m_htQueueControlPlans.Values ) {
                plan.Invalidate( );
            }

            foreach ( QueueControlQueue queue in m_queueControlQueues.Values ) {
                queue.Invalidate( );
            }

            foreach ( MitaiCallControlDevice mitaiDevice in m_htMiTAIDevices.Values ) {
                mitaiDevice.Invalidate( );
            }
        }

        /// <summary>
        /// Flushes all invalid structs from list 
        /// </summary>
        protected void Flush() {
            // Plans are flushed first, then devices, queues and finally media servers.
            FlushPlans( );
            FlushDevices( );
            FlushQueues( );
            FlushMediaServers( );
        }

        private void FlushPlans() {
            // The keys are snapshotted into an array because removing from a Dictionary while
            // enumerating its Keys throws InvalidOperationException.
            Guid[] toRemove = new Guid[m_htQueueControlPlans.Keys.Count];
            m_htQueueControlPlans.Keys.CopyTo( toRemove, 0 );
            foreach ( Guid planID in toRemove ) {
                QueueControlPlan plan;
                if ( m_htQueueControlPlans.TryGetValue( planID, out plan ) && plan != null ) {
                    if ( !plan.IsValid ) {
                        m_htQueueControlPlans.Remove( planID );
                        LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "REMOVED UNUSED PLAN - {0}", plan ) );
                    } else {
                        // Plans that survive are asked to flush their own invalid contents.
                        plan.Flush( );
                    }
                }
            }

            LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), "QUEUE CONTROL PLANS FLUSHED" );
        }

        private void FlushDevices() {
            // Same snapshot-then-remove pattern as FlushPlans; only invalid devices are dropped.
            string[] toRemove = new string[m_htMiTAIDevices.Keys.Count];
            m_htMiTAIDevices.Keys.CopyTo( toRemove, 0 );
            foreach ( string devKey in toRemove ) {
                MitaiCallControlDevice dev;
                m_htMiTAIDevices.TryGetValue( devKey, out dev );

                if ( dev != null && !dev.IsValid ) {
                    m_htMiTAIDevices.Remove( devKey );
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "REMOVED UNUSED DEVICE: - {0}", dev ) );
                }
            }

            LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), "MITAI DEVICES FLUSHED" );
        }

        private void FlushQueues() {
            Guid[] toRemove = new Guid[m_queueControlQueues.Count];
            m_queueControlQueues.Keys.CopyTo( toRemove, 0 );
            foreach ( Guid queueKey in toRemove ) {
                QueueControlQueue queue;
                m_queueControlQueues.TryGetValue( queueKey, out queue );

                // A removed queue also has its pending operations purged so none of them are sent
                // later.
                if ( queue != null && !queue.IsValid ) {
                    m_queueControlQueues.Remove( queueKey );
                    queue.PurgePendingOperations( );
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "REMOVED UNUSED MITAI QUEUE - {0}", queue ) );
                }
            }

            LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), "MITAI QUEUES FLUSHED" );
        }

        private void FlushMediaServers() {
            // Media servers not re-validated by LoadMedia, for example those now marked
            // historical, are removed here.
            Guid[] toRemove = new Guid[m_htMedia.Keys.Count];
            m_htMedia.Keys.CopyTo( toRemove, 0 );
            foreach ( Guid mediaKey in toRemove ) {
                MediaServer media;
                m_htMedia.TryGetValue( mediaKey, out media );

                if ( media != null && !media.IsValid ) {
                    m_htMedia.Remove( mediaKey );
                    LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "REMOVED UNUSED MEDIA SERVER - {0}", media.MediaID ) );
                }
            }

            LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), "MEDIA SERVERS FLUSHED" );
        }

        /// <summary>
        /// Loads the media servers from the DB and processes any that do not exist in the current collection.
        /// </summary>
        protected void LoadMedia() {
            // Collects one log line per node and writes them in the finally block even if the loop
            // throws.
            StringBuilder logMsg = new StringBuilder( 100 );
            try {
                foreach ( tblEnterpriseConfig_NodeRow nodeRow in m_ObjectLinker.Yoursite.tblEnterpriseConfig_Node ) {
                    // Historical nodes are skipped, so a previously loaded one stays invalid from
                    // InvalidateAll and is removed by Flush.
                    if ( !nodeRow.IsHistorical ) {
                        Guid nodePkey = nodeRow.Pkey;
                        if ( !m_htMedia.ContainsKey( nodePkey ) ) {
                            // A new media server is only added here; the multimedia and off-board
                            // loaders call BringOnline on it, the interactive loader does not.
                            m_htMedia.Add( nodePkey, new MediaServer( nodeRow.Pkey, nodeRow.Name ) );
                            logMsg.AppendFormat( "LOADED NEW MEDIA SERVER: {0}\r\n", nodePkey );
                        } else {
                            MediaServer node = m_htMedia [ nodePkey ];
                            node.Validate( );
                            // An existing media server keeps its object and online state, and only
                            // has its name refreshed from configuration.
                            node.MediaName = nodeRow.Name;
                            logMsg.AppendFormat( "RELOADED MEDIA SERVER: {0}\r\n", nodePkey );
                        }
                    }
                }
            } finally {
                LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), logMsg.ToString( ) );
            }
        }

        /// <summary>
        /// Loads the MiTAI queues from the DB and creates a struct if one doesn't already exist. If a struct already exists, it is reloaded.
        /// </summary>
        protected void LoadQueues() {
            // Each loader checks ContainsKey first, so a Pkey already loaded by an earlier loader
            // in this order is reloaded by a later one rather than recreated.
            LoadInteractiveQueues( );
            LoadOffBoardQueues( );
            LoadMultiMediaQueues( );
        }

        private void LoadMultiMediaQueues() {
            // Selects queue rows by the QueueType values in the filter expression and casts each
            // back to its typed row.
            DataRow[] multiMediaQueues = m_ObjectLinker.Yoursite.tblConfig_Queue.Select( "QueueType = '2' OR QueueType = '3' OR QueueType = '4'" );
            foreach ( DataRow queueRow in multiMediaQueues ) {
                tblConfig_QueueRow mitaies = (tblConfig_QueueRow)queueRow;
                // Queues that are inactive, not real-time, on a historical node, or whose lookup
                // fails are skipped and stay invalid.
                if ( !IsHistorical( mitaies.Pkey ) ) {
                    Guid queuePkey = mitaies.Pkey;
                    if ( !m_queueControlQueues.ContainsKey( queuePkey ) ) {
                        // queue doesn't exist - create and add
                        Guid nodePkey = mitaies.FKNode;
                        string dialable = mitaies.Dialable;
                        string name = mitaies.Name;
                        string reporting = mitaies.Reporting;
                        var mitaiDevice = new MultiMediaCallControlDevice( m_ObjectLinker, m_RTS, nodePkey, dialable, name, reporting );
                        // New devices inherit the manager's current confirmation setting.
                        mitaiDevice.ConfirmationRequired = ConfirmationRequired;
                        var queue = new MultiMediaQueue( m_ObjectLinker, mitaiDevice, mitaies.Pkey );
                        MediaServer media = SeekMediaServer( queue.Media );
                        if ( media != null ) {
                            // Finding the queue's media brings that media online as a side effect
                            // of loading a multimedia queue.
                            media.BringOnline( );
                            queue.MediaServer = media;
                        }

                        m_queueControlQueues.Add( queuePkey, queue );
                    } else {
                        // An existing queue keeps its object: it reloads its configuration and is
                        // marked valid again so Flush keeps it.
                        QueueControlQueue queue = m_queueControlQueues [ queuePkey ];
                        queue.Reload( );
                        queue.Validate( );
                    }
                }
            }
        }

        private void LoadInteractiveQueues() {
            // Driven by the attribute table; FKQueue links each row to its tblConfig_Queue row,
            // which supplies node, dialable, name and reporting.
            foreach ( tblConfig_Attributes_Mitai_QueueRow queueRow in m_ObjectLinker.Yoursite.tblConfig_Attributes_Mitai_Queue ) {
                if ( !IsHistorical( queueRow.FKQueue ) ) {
                    Guid queuePkey = queueRow.FKQueue;
                    if ( !m_queueControlQueues.ContainsKey( queuePkey ) ) {
                        // queue doesn't exist - create and add
                        Guid nodePkey = queueRow.tblConfig_QueueRow.FKNode;
                        string dialable = queueRow.tblConfig_QueueRow.Dialable;
                        string name = queueRow.tblConfig_QueueRow.Name;
                        string reporting = queueRow.tblConfig_QueueRow.Reporting;
                        var mitaiDevice = new MitaiCallControlDevice( m_ObjectLinker, m_RTS, nodePkey, dialable, name, reporting );
                        mitaiDevice.ConfirmationRequired = ConfirmationRequired;
                        // Queues on a CallatorServer node are skipped after the device is built;
                        // the device is not stored anywhere, so such queues are never added.
                        NodeTypes nodeType = GetNodeType( queueRow.FKQueue );
                        if ( nodeType == NodeTypes.CallatorServer ) {
                            Logger.Log( jaltaRen.Framework.Common.Logging.Level.Warning, new jaltaRen.Framework.Common.Logging.Token( typeof( QueueControlDeviceManager ) ), "Queue belongs to an Callator media. Unable to load interactive queue." );
                            continue;
                        }
                        var queue2 = new MitaiQueue( m_ObjectLinker, mitaiDevice, queueRow.FKQueue );
                        MediaServer media = SeekMediaServer( queue2.Media );
                        if ( media != null ) {
                            // Unlike the other loaders, this only attaches the media and does not
                            // bring it online.
                            queue2.MediaServer = media;
                        }
                        QueueControlQueue queue = queue2;
                        m_queueControlQueues.Add( queuePkey, queue );
                    } else {
                        QueueControlQueue queue = m_queueControlQueues [ queuePkey ];
                        queue.Reload( );
                        queue.Validate( );
                    }
                }
            }
        }

        private void LoadOffBoardQueues() {
            // Same flow as LoadMultiMediaQueues, but for rows with the single QueueType value in
            // this filter and with off-board device and queue types.
            DataRow[] multiMediaQueues = m_ObjectLinker.Yoursite.tblConfig_Queue.Select( "QueueType = '8'" );
            foreach ( DataRow queueRow in multiMediaQueues ) {
                tblConfig_QueueRow mitaies = (tblConfig_QueueRow)queueRow;
                if ( !IsHistorical( mitaies.Pkey ) ) {
                    Guid queuePkey = mitaies.Pkey;
                    if ( !m_queueControlQueues.ContainsKey( queuePkey ) ) {
                        // queue doesn't exist - create and add
                        Guid nodePkey = mitaies.FKNode;
                        string dialable = mitaies.Dialable;
                        string name = mitaies.Name;
                        string reporting = mitaies.Reporting;
                        var mitaiDevice = new OffBoardCallControlDevice( m_ObjectLinker, m_RTS, nodePkey, dialable, name, reporting );
                        mitaiDevice.ConfirmationRequired = ConfirmationRequired;
                        var queue = new OffBoardQueue( m_ObjectLinker, mitaiDevice, mitaies.Pkey );
                        MediaServer media = SeekMediaServer( queue.Media );
                        if ( media != null ) {
                            media.BringOnline( );
                            queue.MediaServer = media;
                        }

                        m_queueControlQueues.Add( queuePkey, queue );
                    } else {
                        QueueControlQueue queue = m_queueControlQueues [ queuePkey ];
                        queue.Reload( );
                        queue.Validate( );
                    }
                }
            }
        }
        /// <summary>
        /// Any exception, such as a missing queue or node row, counts as historical, so a queue
        /// that cannot be resolved is skipped rather than loaded.
        /// </summary>
        private bool IsHistorical(Guid queuePkey) {
            try {
                tblConfig_QueueRow queueRow = m_ObjectLinker.Yoursite.tblConfig_Queue.FindByPkey( queuePkey );
                if ( !queueRow.isActive || !queueRow.IsRealTime ) {
                    return true;
                }
                tblEnterpriseConfig_NodeRow nodeRow = m_ObjectLinker.Yoursite.tblEnterpriseConfig_Node.FindByPkey( queueRow.FKNode );
                if ( nodeRow.IsHistorical ) {
                    return true;
                }
                return false;
            } catch ( Exception ex ) {
                Logger.Log( Level.Warning, "QueueControlDeviceManager::IsHistorical {0}", ex );
                return true;
            }
        }

        /// <summary>
        /// Returns NodeTypes.Undefined when either row is missing or the lookup throws.
        /// </summary>
        private NodeTypes GetNodeType(Guid queuePkey) {
            NodeTypes node = NodeTypes.Undefined;
            try {
                tblConfig_QueueRow queueRow = m_ObjectLinker.Yoursite.tblConfig_Queue.FindByPkey( queuePkey );
                if ( queueRow != null ) {
                    tblEnterpriseConfig_NodeRow nodeRow = m_ObjectLinker.Yoursite.tblEnterpriseConfig_Node.FindByPkey( queueRow.FKNode );
                    if ( nodeRow != null ) {
                        node = nodeRow.NodeType;
                    }
                }
            } catch ( Exception ex ) {
                Logger.Log( Level.Warning, "QueueControlDeviceManager::GetNodeType {0}", ex );
            }
            return node;
        }
        /// <summary>
        /// Loads and validates any plans assigned to queues
        /// </summary>
        protected void LoadActivePlans() {
            // Iterates a snapshot of the queue keys and reads each queue through the indexer.
            Guid[] toLoad = new Guid[m_queueControlQueues.Count];
            m_queueControlQueues.Keys.CopyTo( toLoad, 0 );
            foreach ( Guid qKey in toLoad ) {
                QueueControlQueue queue = m_queueControlQueues [ qKey ];
                // Only valid, enabled queues with a non-empty plan id contribute plans, so a plan
                // used only by disabled queues stays invalid and is removed by FlushPlans.
                if ( queue.IsValid && queue.QueueControlEnabled && queue.AssociatedPlanID != Guid.Empty ) {
                    Guid planKey = queue.AssociatedPlanID;
                    QueueControlPlan plan;

                    // A missing or null entry creates a new plan, an invalid one is reloaded and
                    // re-validated, and a valid one is left alone. When two queues share a plan,
                    // the first creates or reloads it and the second takes whichever branch the
                    // plan's IsValid now selects.
                    if ( !m_htQueueControlPlans.TryGetValue( planKey, out plan ) || plan == null ) {
                        m_htQueueControlPlans [ planKey ] = new QueueControlPlan( m_ObjectLinker, this, queue.AssociatedPlanID );
                        LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "LOADED NEW QUEUE CONTROL PLAN: {0}", m_htQueueControlPlans [ planKey ] ) );
                    } else if ( !plan.IsValid ) {
                        plan.Reload( );
                        plan.Validate( );
                        LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "RELOADED QUEUE CONTROL PLAN {0}", m_htQueueControlPlans [ planKey ] ) );
                    } else {
                        LoggingGateway.LogComment( MethodBase.GetCurrentMethod( ), String.Format( "PLAN IS ALREADY VALID" ) );
                    }
                }
            }
        }

        /// <summary>
        /// Purges all pending queue control commands in all queues
        /// </summary>
        public void PurgeAllPendingCommands() {
            // Purges every queue's pending operations without taking the manager lock; standalone
            // devices are not touched.
            foreach ( QueueControlQueue queue in m_queueControlQueues.Values ) {
                queue.PurgePendingOperations( );
            }
        }
        #endregion
    }
}
