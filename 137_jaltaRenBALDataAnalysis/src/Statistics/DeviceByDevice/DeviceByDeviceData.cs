/*
 * Keeps statistics for one device as seen under a parent device. DeviceByDeviceDataMgr owns many
 * such entries for a single parent. CreditConversation runs a conversation through a fixed series
 * of virtual hooks that subclasses override, and sets Dirty when any hook credits. Credit(IRecord)
 * only records the midnight date. The manager keeps entries in a dictionary keyed by the child
 * device's PKey, or by two PKeys for pair entries. It builds each entry on first use, picking the
 * concrete class from the parent and child device types. Flush writes only dirty entries, and
 * ResetStats flushes and then drops them all.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Threading;


namespace jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice
{
    /// <summary>
    /// stores device by device stats.
    /// </summary>
    public class DeviceByDeviceData
    {
        /// <summary>
        /// The child device these stats describe.
        /// </summary>
        private Device m_Device;
        /// <summary>
        /// gets the device of the data.
        /// </summary>
        public Device Device { get { return m_Device; } }

        /// <summary>
        /// The device the stats are grouped under, which is the manager's own device when the
        /// manager creates the entry.
        /// </summary>
        private Device m_ParentDevice;
        /// <summary>
        /// gets the parent of the device data.
        /// </summary>
        public Device ParentDevice { get { return m_ParentDevice; } }

        private bool m_IsDirty = false;
        /// <summary>
        /// indicates if the data has changed.
        /// When used together with the statistic manager, this dirty flag
        /// enables flushing all records at once after all the conversations
        /// for a cycle has been processed.
        /// </summary>
        public bool Dirty { get { return m_IsDirty; } set
        {
            // Setting false only clears the flag. The running count never goes down.
            m_IsDirty = value;
                if (value)
                {
                    // rollover just to be safe.
                    if (long.MaxValue == rtDirtyCount)
                    {
                        // At long.MaxValue the count is set to -1, so the increment below brings
                        // it to 0.
                        m_rtDirtyCount = -1;
                    }
                    Interlocked.Increment(ref m_rtDirtyCount);
                }
            } }

        /// <summary>
        /// Starts at -1, so the first dirtying makes it 0.
        /// </summary>
        private long m_rtDirtyCount = -1;

        /// <summary>
        /// rt count of dirtyness calls.
        /// This ensures we don't miss one no matter the intervals or anything
        /// because it always goes up, never down.
        /// </summary>
        public long rtDirtyCount
        {
            get { return m_rtDirtyCount; }
        }

        /// <summary>
        /// indicates if all the data represents valid stats.
        /// </summary>
        public bool Valid { get { return true; } set { } }

        /// <summary>
        /// data type of the device by device data
        /// </summary>
        public virtual DataTypes Type { get { return DataTypes.DeviceByDevice; } }

        /// <summary>
        /// Neither argument is checked for null here.
        /// </summary>
        public DeviceByDeviceData(Device device, Device parent)
        {
            m_Device = device;
            m_ParentDevice = parent;
        }

        /// <summary>
        /// credits the device to device stats based on the record.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public virtual bool Credit(IRecord record)
        {
            // Records the day of the record. Returns false so that subclasses decide whether
            // anything was counted.
            m_MidnightStartDate = GetMidnight(record);
            return false;
        }

        /// <summary>
        /// credits the device to device 
        /// conversation level variables.
        /// </summary>
        /// <param name="call"></param>
        /// <returns></returns>
        public virtual bool CreditConversation(ConvMetadata call)
        {
            // The midnight date is stamped even when no hook credits anything.
            m_MidnightStartDate = GetMidnight(call);
            bool ret = false;

            // Every hook is called on its own, with no early exit, so one conversation can credit
            // several categories in this fixed order.
            if( CreditACD( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "ACD credited." );
                }
                ret = true;
            }
            if( CreditNonACD( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "NON ACD credited." );
                }
                ret = true;
            }
            if( CreditAnswerOutbound( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "Outbound credited." );
                }
                ret = true;
            }
            if( CreditAbandoned( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "Abandoned credited." );
                }
                ret = true;
            }
            if( CreditInterflowed( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "Interflow credited." );
                }
                ret = true;
            }
            if( CreditRequeued( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "Requeue credited." );
                }
                ret = true;
            }
            if( CreditUnavailable( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "Unavailable credited." );
                }
                ret = true;
            }
            if( CreditTransferredIn( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "transferred in credited" );
                }
                ret = true;
            }
            if( CreditTransferredOut( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "transferred out credited" );
                }
                ret = true;
            }
            if( CreditConferenced( call ) )
            {
                if( Logger.ShouldLog( Level.Debug ) )
                {
                    Logger.Log( Level.Debug, "conferenced credited." );
                }
                ret = true;
            }

            // Dirty is set once per conversation that credits at least one category, in addition
            // to any dirtying done by subclass setters.
            if( ret )
            {
                Dirty = true;
            }

            return ret;
        }

        /// <summary>
        /// Each default hook credits nothing. Subclasses override only the categories they track.
        /// </summary>
        protected virtual bool CreditACD( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditNonACD( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditAnswerOutbound( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditAbandoned( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditRequeued( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditInterflowed( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditUnavailable( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditTransferredIn( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditTransferredOut( ConvMetadata call )
        {
            return false;
        }

        protected virtual bool CreditConferenced( ConvMetadata call )
        {
            return false;
        }

        /// <summary>
        /// flushes the data to the database.
        /// </summary>
        /// <returns>true if succeeds</returns>
        public bool Flush()
        {
            // Uses the current SMDR time for the device's media as the flush time. Returns false
            // when there is no statistic manager.
            if( null != Device.StatisticManager )
            {
                return Flush( Device.StatisticManager.GetSMDRTimeByMedia( Device.GetMediaID() ) );
            }

            return false;
        }

        /// <summary>
        /// flushes the data to the database.
        /// </summary>
        /// <param name="time">time to flush for.</param>
        /// <returns>true if succeeds.</returns>
        public virtual bool Flush( DateTime time )
        {
            // Performs no write. Overrides combine this check with && before writing, so a device
            // with an empty PKey or no voice stat stream is never written.
            return ( Guid.Empty != Device.PKey ) && Device.StatisticManager.VoiceDeviceStatStream != null;
        }

        /// <summary>
        /// Stays DateTime.MinValue until the first Credit or CreditConversation call.
        /// </summary>
        protected DateTime m_MidnightStartDate = DateTime.MinValue;

        /// <summary>
        /// gets the date portion of midnight
        /// </summary>
        public DateTime MidnightStartDate { get { return m_MidnightStartDate; } }

        /// <summary>
        /// gets the midnight of the specified conversation
        /// </summary>
        /// <param name="convMetadata"></param>
        /// <returns></returns>
        private DateTime GetMidnight( ConvMetadata convMetadata )
        {
            // Uses the date the call was offered to this device. If that is unset, it falls back
            // to the date of the system offer time.
            if( DateTime.MinValue < convMetadata.GetTimeOfferedTodevice( Device ).Date )
            {
                // A device offer time of DateTime.MinValue has a date equal to MinValue, which
                // fails the test above. In that case the system offer date is used instead.
                return convMetadata.GetTimeOfferedTodevice( Device ).Date;
            }

            return convMetadata.TimeOfferedToSystem.Date;
        }

        /// <summary>
        /// gets the midnight of the specified record.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private DateTime GetMidnight( IRecord record )
        {
            // Stays MinValue for any record type not matched below.
            DateTime midnightRet = DateTime.MinValue;

            // The checks run in order, ACD, then SMDR, then MCC, then classification code, so the
            // first match decides which date fields are read.
            if( RecordHelper.IsACD( record ) )
            {
                IACDRecord rec = (IACDRecord)record;
                // Built from the parser's year, month and day. Out-of-range parts make the
                // DateTime constructor throw.
                midnightRet = new DateTime( rec.Parser.Year, rec.Parser.Month, rec.Parser.Day, 0, 0, 0 );
            }
            else if (RecordHelper.IsSMDR(record))
            {
                ISMDRRecord rec = RecordHelper.SMDRCast(record);
                midnightRet = new DateTime(rec.Parser.Year, rec.Parser.Month, rec.Parser.Day, 0, 0, 0);
            }
            else if( RecordHelper.IsMCC( record ) )
            {
                ALVOTORecord rec = (ALVOTORecord)record;
                // MCC records take the date from the parser's RecordTime.
                midnightRet = new DateTime( rec.Parser.RecordTime.Year, rec.Parser.RecordTime.Month, rec.Parser.RecordTime.Day );
            }
            else if( record is ClassificationCodeRecord )
            {
                // Classification code records use the date part of their start time.
                midnightRet = ( record as ClassificationCodeRecord ).StartTime.Date;
            }

            return midnightRet;
        }
    }

    /// <summary>
    /// stats data for device by device
    /// </summary>
    public class DeviceByDeviceDataMgr
    {
        /// <summary>
        /// The parent of every entry this manager creates.
        /// </summary>
        private readonly Device m_Device = null;

        // data indexed by Device key and p key of paretn device.
        private Dictionary<string, DeviceByDeviceData> Data { get; set; }

        /// <summary>
        /// the device the data is kept for.
        /// </summary>
        public Device ParentDevice { get { return m_Device; } }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="device">the device the data is kept for</param>
        public DeviceByDeviceDataMgr( Device device )
        {
            // A null device is rejected, since CreateData reads its type and media server.
            if( null == device )
            {
                throw new Exception( "Device Can not be null" );
            }

            m_Device = device;

            Data = new Dictionary<string, DeviceByDeviceData>();
        }

        /// <summary>
        /// credits vwm stats on the supplied device
        /// </summary>
        /// <param name="request"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool CreditVWM( VWMAgent request, Device device )
        {
            // Only an AgentByDeviceDataMgr entry takes VWM credit. CreateData builds one only for
            // a Queue child under an Agent. For any other pairing, GetCreateData still stores a
            // plain entry and the call returns false.
            bool fRet = false;

            AgentByDeviceDataMgr dMgr = GetCreateData( device ) as AgentByDeviceDataMgr;
            if( null != dMgr )
            {
                fRet = dMgr.CreditVWM( request );
            }

            return fRet;
        }

        /// <summary>
        /// credits device to device stats on the supplied device.
        /// based on record.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Credit( Device device, IRecord record )
        {
            bool fRet = false;

            // GetCreateData returns null when CreateData declines a pairing. Nothing is stored in
            // that case, so the next call tries to create it again.
            DeviceByDeviceData data = GetCreateData( device );
            if( null != data )
            {
                fRet = data.Credit( record );
            }

            return fRet;
        }

        public bool CreditConversation( Device device, ConvMetadata record )
        {
                bool fRet = false;

                DeviceByDeviceData data = GetCreateData( device );
                if( null != data )
                {
                    fRet = data.CreditConversation( record );
                }

                return fRet;
        }

        public void CreditConversation( ConvMetadata convMetadata )
        {
                // Credits every affected device except the owner itself. Individual results are
                // ignored.
                foreach( Device device in convMetadata.DevicesAffected )
                {
                    if( false == device.Equals( m_Device ))
                    {
                        CreditConversation( device, convMetadata );
                    }
                }
        }

        /// <summary>
        /// credits device to device stats on the supplied device.
        /// based on record.
        /// only used if there are two devices involved.
        /// e.g. two devices for service with skill/removed last destination or not
        /// or queue by an extension so you can report on an extension by ingroup
        /// </summary>
        /// <param name="device"></param>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool Credit( Device device, Device device2, IRecord record )
        {
            bool fRet = false;

            // Pair entries live in the same dictionary as single entries, under a combined key.
            DeviceByDeviceData data = GetCreateData( device, device2 );
            if( null != data )
            {
                fRet = data.Credit( record );
            }

            return fRet;
        }

        /// <summary>
        /// credits an agent shift based on the supplied device and interval
        /// </summary>
        /// <param name="device"></param>
        /// <param name="intervalArgs"></param>
        /// <returns></returns>
        public virtual bool CreditAgentShift( Device device, AgentShiftIntervalChangedEventArgs intervalArgs )
        {
            bool fRet = false;

            // Like CreditVWM, this acts only when the entry for the device is an
            // AgentByDeviceDataMgr.
            AgentByDeviceDataMgr dMgr = GetCreateData( device ) as AgentByDeviceDataMgr;
            if( null != dMgr )
            {
                fRet = dMgr.CreditAgentShift( intervalArgs );
            }

            return fRet;
        }

        /// <summary>
        /// flushes the device by device data
        /// </summary>
        /// <param name="time">time to flush for.</param>
        public void Flush( DateTime time )
        {
            // Keys are collected and removed after the loop, because removing from a Dictionary
            // while enumerating it throws InvalidOperationException.
            List<string> removed = new List<string>();
            foreach( KeyValuePair<string, DeviceByDeviceData> pair in Data )
            {
                // collection changed so need to check for null data.
                DeviceByDeviceData data = pair.Value;
                if( null != data )
                {
                    // Only dirty entries are written. Flushed entries stay in the dictionary, and
                    // the result of each flush is ignored.
                    if( data.Dirty )
                    {
                        data.Flush( time );
                    }
                }
                else
                {
                    // should never happen.
                    removed.Add( pair.Key );
                }
            }

            foreach( string key in removed )
            {
                Data.Remove( key );
            }

        }

        /// <summary>
        /// resets the device by device stats for the time supplied
        /// </summary>
        /// <param name="time"></param>
        public void ResetStats( DateTime time )
        {
            // Flushing first writes any pending dirty values before the entries are discarded.
            // Later credits rebuild entries lazily.
            Flush( time );

            Data.Clear();
        }

        /// <summary>
        /// get the device by device data for a device, creating it if needed.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public DeviceByDeviceData GetCreateData( Device device )
        {
            DeviceByDeviceData data = GetData( device );
            if( null == data )
            {
                // don't have a ani record yet.
                data = AddData( device );
            }
            return data;
        }

        private DeviceByDeviceData GetCreateData( Device device, Device device2 )
        {
            DeviceByDeviceData data = GetData( device, device2 );
            if( null == data )
            {
                data = AddData( device, device2 );
            }

            return data;
        }

        /// <summary>
        /// get the device by device that is currently in memory.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public DeviceByDeviceData GetData( Device device )
        {
            // Single entries are keyed by the device PKey's string form.
            if( false == Data.ContainsKey( device.PKey.ToString() ) )
            {
                return null;
            }
            else
            {
                return Data[device.PKey.ToString()];
            }
        }

        private DeviceByDeviceData GetData( Device device, Device device2 )
        {
            DeviceByDeviceData data;
            // The key is the first PKey followed directly by the second PKey, or by the text
            // "null". PKey is a Guid whose default string is 36 characters, so pair keys are 72 or
            // 40 characters long and cannot collide with 36-character single keys.
            Data.TryGetValue( string.Format( "{0}{1}", device.PKey,
                                    ( ( null != device2 ) ? device2.PKey.ToString() : "null" ) ), out data );
            return data;
        }

        private DeviceByDeviceData AddData( Device device )
        {
            // Checks again before creating, so an existing entry is returned instead of being
            // added twice.
            DeviceByDeviceData data = GetData( device );

            if( null == data )
            {
                // create the data.
                data = CreateData( device );

                // A null result from CreateData is not stored.
                if( null != data )
                {
                    Data.Add( device.PKey.ToString(), data );
                }
            }

            return data;
        }

        private DeviceByDeviceData AddData( Device device, Device device2 )
        {
            DeviceByDeviceData data = GetData( device, device2 );

            if( null == data )
            {
                data = CreateData( device, device2 );
                // Unlike the single-device path, this always stores a result, because CreateData
                // for pairs always builds an object.
                Data.Add( string.Format( "{0}{1}", device.PKey,
                                        ( ( null != device2 ) ? device2.PKey.ToString() : "null" ) ), data );
            }

            return data;
        }

        private DeviceByDeviceData CreateData( Device device )
        {
            DeviceByDeviceData data = null;

            // The media node type of the owner, not of the child, chooses between voice/offboard
            // and exchange classes below.
            NodeTypes nodeType = ( (IMedia)m_Device.MediaServer ).NodeType;

            // The class is picked by the owner's type first and then the child's type. Unlisted
            // combinations get the generic DeviceByDeviceData.
            switch( m_Device.Type )
            {
                case DeviceTypes.DNIS:
                    switch( device.Type )
                    {
                        case DeviceTypes.Agent:
                            data = new AgentByDNISData( device, m_Device );
                            break;
                        case DeviceTypes.ANI:
                            data = new ANIByDNISData( device, m_Device );
                            break;
                        case DeviceTypes.VoiceExtension:
                            data = new ExtnByDNISData( device, m_Device );
                            break;
                        case DeviceTypes.Queue:
                            data = new QueueByDNISData( device as Queue, m_Device );
                            break;
                        default:
                            data = new DeviceByDeviceData( device, m_Device );
                            break;
                    }

                    break;
                case DeviceTypes.AgentGroup:
                    switch( device.Type )
                    {
                        case DeviceTypes.Agent:
                            data = new AgentByAgentGroup( device, m_Device );
                            break;
                        default:
                            data = new DeviceByDeviceData( device, m_Device );
                            break;
                    }

                    break;
                case DeviceTypes.Queue:
                    switch( device.Type )
                    {
                        case DeviceTypes.Agent:
                            // An agent under a queue gets a voice entry or an MCC manager
                            // depending on the owner's media. Any other media leaves data null, so
                            // nothing is stored.
                            if( MediaTypeHelper.IsVoiceMedia( nodeType ) || MediaTypeHelper.IsOffboardMedia( nodeType ) )
                            {
                                data = new AgentByQueueData( device, m_Device );
                            }
                            else if( MediaTypeHelper.IsExchangeMedia( nodeType ) )
                            {
                                data = new Mcc.AgentData.MCCAgentByQueueDataMgr( device, m_Device );
                            }

                            break;
                        case DeviceTypes.DNIS:
                            data = new DNISByQueueData( device, m_Device );
                            break;
                        case DeviceTypes.ANI:
                            data = new ANIByQueueData( device, m_Device );
                            break;
                        case DeviceTypes.AccountCode:
                            if( MediaTypeHelper.IsVoiceMedia( nodeType ) || MediaTypeHelper.IsOffboardMedia( nodeType ) )
                            {
                                data = new AccountCodeByQueueData( device, m_Device );
                            }
                            else if( MediaTypeHelper.IsExchangeMedia( nodeType ) )
                            {
                                data = new Mcc.QueueData.MCCAccountCodeByQueueDataMgr( device, m_Device );
                            }
                            break;
                        case DeviceTypes.VoiceExtension:
                            Extn e = device as Extn;
                            // An extension under a queue gets an entry only when it is an Extn and
                            // is costed. A ring group owner tracks it with AgentByQueueData, and
                            // any other queue uses the generic class. Otherwise data stays null
                            // and only a debug line is logged.
                            if( null != e && e.IsCosted )
                            {
                                if( m_Device is RingGroup )
                                {
                                    data = new AgentByQueueData( device, m_Device );
                                }
                                else
                                {
                                    data = new DeviceByDeviceData( device, m_Device );
                                }
                            }
                            else
                            {
                                // only want because if it is an extn.
                                if( Logger.ShouldLog( Level.Debug ) )
                                {
                                    Logger.Log( Level.Debug, "Not creating a device by device idata for queue {0} and device {1} since null or not costed.", m_Device, device );
                                }
                            }
                            break;
                        default:
                            data = new DeviceByDeviceData( device, m_Device );
                            break;
                    }

                    break;
                case DeviceTypes.Agent:
                    switch( device.Type )
                    {
                        case DeviceTypes.AccountCode:
                            if( MediaTypeHelper.IsVoiceMedia( nodeType ) || MediaTypeHelper.IsOffboardMedia( nodeType ) )
                            {
                                data = new AccountCodeByAgentData( device, m_Device );
                            }
                            else if( MediaTypeHelper.IsExchangeMedia( nodeType ) )
                            {
                                data = new Mcc.AgentData.AccountCodeByMCCAgentDataMgr( device, m_Device );
                            }
                            break;
                        case DeviceTypes.AgentGroup:
                            // Only offboard media gets an entry here, and the roles are swapped:
                            // the owning agent is passed as the device and the agent group as the
                            // parent.
                            if( MediaTypeHelper.IsOffboardMedia( nodeType ) )
                            {
                                data = new AgentByAgentGroup( m_Device, device );
                            }
                            break;
                        case DeviceTypes.Queue:
                            // This is the only place an AgentByDeviceDataMgr is built, which
                            // CreditVWM and CreditAgentShift depend on.
                            data = new AgentByDeviceDataMgr( device, m_Device );
                            break;
                        default:
                            data = new DeviceByDeviceData( device, m_Device );
                            break;
                    }

                    break;
                case DeviceTypes.VoiceExtension:
                    if (device.Type == DeviceTypes.AccountCode)
                    {
                        data = new AccountCodeByExtnData(device, m_Device);
                    }
                    else
                    {
                        data = new DeviceByDeviceData(device, m_Device);
                    }
                    break;
                default:
                    data = new DeviceByDeviceData( device, m_Device );
                    break;
            }

            return data;
        }

        private DeviceByDeviceData CreateData( Device device, Device device2 )
        {
            DeviceByDeviceData data;

            // A queue under a DNIS gets the three-way entry when the second device is an ANI or
            // null. Any other pairing falls back to a generic entry that drops the second device.
            if( DeviceTypes.DNIS == m_Device.Type && DeviceTypes.Queue == device.Type )
            {
                if( null == device2 || DeviceTypes.ANI == device2.Type )
                {
                    data = new QueueByANIByDNISData( device, device2, m_Device );
                }
                else
                {
                    data = new DeviceByDeviceData( device, m_Device );
                }
            }
            else
            {
                data = new DeviceByDeviceData( device, m_Device );
            }

            return data;
        }
    }
}
