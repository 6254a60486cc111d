/*
 * Wraps one parsed SMDR call record, reached through Parser, and turns its raw flags and digit
 * strings into call classifications such as inbound, outbound, internal, ACD, transferred,
 * conferenced, interflowed, abandoned, requeued and ring-group overflow. It also decides, per
 * device, whether that device is credited and with what peg count, duration and time to answer.
 * Device references are filled by the abstract GetDevices, which PreProcessRecord runs once; Init
 * resets them and turns every peg flag on. Many answers walk the PreviousRecord/NextRecord chain
 * or the AssociatedCall record list, using a visited set so a looped chain cannot spin forever.
 * Digit strings and regional settings are computed lazily and cached, so Parser, Media and the
 * call-type flags must already be valid when they are first read.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using Device = jaltaRen.BAL.DataAnalysis.Devices.Device;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using ExtensionType = jaltaRen.Configuration.BusinessObjects.ExtensionType;
using ParserTypes = jaltaRen.Framework.ContactCenterManagement.Interfaces.ParserTypes;
using VoiceMediaServer = jaltaRen.BAL.DataAnalysis.Statistics.VoiceMediaServer;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using System.Linq;

using Boom = jaltaRen.BAL.DataAnalysis.Devices;
using Boom2 = jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Engine
{
    //================================================
    public abstract partial class SMDRRecord : ISMDRRecord, IRecord, ISMDRReorderBufferRecord
    //------------------------------------------------
    {

        #region Properties
        /// <summary>
        /// Cache for OutboundDigitsDialed. Null means it has not been computed yet. Once it is set,
        /// even to an empty string, the getter returns it unchanged for the rest of the record's
        /// life.
        /// </summary>
        private string m_OutboundDigitsDialed;
        /// <summary>
        /// Cache for OutboundPulsedDigitsDialed, with the same rule: null means not yet computed.
        /// It is protected, so derived records can preset or clear it.
        /// </summary>
        protected string m_OutboundPulsedDigitsDialed;
        /// <summary>
        /// Guards PreProcessRecord so GetDevices runs only once per record. It is set only after
        /// GetDevices returns, so a GetDevices call that throws leaves it false, and the next
        /// PreProcessRecord call tries again.
        /// </summary>
        private bool m_devicesLoaded;
        /// <summary>
        /// Registry subkey under HKEY_LOCAL_MACHINE that DigitsDialedSplit reads its
        /// DigitsDialedSplit value from.
        /// </summary>
        private const string S_COMMON = "SOFTWARE\\jaltaRen Software Inc\\ZENVAFEN\\Common";
        /// <summary>
        /// Exposed through LastError. Init sets it to NotProccessed, and WasSuccessfullyAnalyzed is
        /// true only when it equals Success.
        /// </summary>
        protected SMDRRecordReturnCodes m_LastError;
        protected string clusterID;
        protected string[] NormalizedDigitsDialedParsed;
        protected bool CreditTransCallsAsACD;
        protected bool CreditExtendedTTAForQueue;
        protected bool CreditInternalAnsByNonAgentAsInterflow;
        protected bool NetACDCall;
        protected int m_callDuration;
        /// <summary>
        /// When true, GetUniqueDevicesToCredit leaves CallingTrunk out of the returned set, so a
        /// calling trunk is not credited again by this record.
        /// </summary>
        protected bool m_AlreadyCreditedCallingTrunk;

        /// <summary>
        /// Raw party identifiers that mark an IP trunk. IsIntraSwitchInboundCall,
        /// IsIntraSwitchOutboundCall and IsConferencedCall compare them with the party strings from
        /// Parser, not with resolved devices. Both are static and not readonly, so any change
        /// applies to every record at once.
        /// </summary>
        internal static string IP_TRUNK_ID = "X999";
        internal static string IP_TRUNK_ID2 = "X9999";

        //------------------------------------------------
        public override string ToString()
        //------------------------------------------------
        {
            // Without a parser the result is the literal text "NULL". With a parser it is the base
            // type text followed by the raw record, and a null raw record prints as "NULL".
            if (Parser != null)
            {
                string record = Parser.Record ?? "NULL";
                return string.Format("{0} {1}", base.ToString(), record);
            }
            return "NULL";
        }

        #region MediaServer Regional Settings

        /// <summary>
        /// Lazily loaded prefix list. An empty string doubles as "not loaded", so when the media
        /// has no DialOutPrefix the getter looks at Media again on every read and keeps returning
        /// empty.
        /// </summary>
        private string m_PrefixDigit = string.Empty;
        /// <summary>
        /// The PBX Prefix numbers.  This is stored as a string because some PBXs
        /// only strip the intitial prefix when one is defined.  That is if the '9' is
        /// the prefix, the 99 will become 9 in the SMDR stream and not 99.  Hence
        /// to have the correct internal number, the digits dialed from the PBX
        /// must be handled properly, so we can strip out the '9'.
        /// </summary>
        protected string PrefixDigit
        {
            get
            {
                // The value is copied from the media's regional settings on the first read that
                // finds one. After that the cached copy is returned, so later changes to those
                // settings are not seen by this record.
                if( m_PrefixDigit == string.Empty )
                {
                    VoiceMediaServer voipMedia = this.Media as VoiceMediaServer;

                    if( voipMedia != null
                        && voipMedia.PhoneRegionalSettings != null
                        && !String.IsNullOrEmpty( voipMedia.PhoneRegionalSettings.DialOutPrefix ))
                    {
                        // May hold several prefixes separated by ';'. StripOutboundPrefixDigits
                        // splits them and applies only the first one that matches.
                        m_PrefixDigit = voipMedia.PhoneRegionalSettings.DialOutPrefix;
                    }
                }
                return m_PrefixDigit;
            }
        }

        /// <summary>
        /// Same lazy pattern as m_PrefixDigit: empty means not loaded, and a media without
        /// DialOutPostfix is looked up again on every read.
        /// </summary>
        private string m_PostfixDigit = string.Empty;
        /// <summary>
        /// The PBX Postfix numbers, separated by ';', that are stripped from the end
        /// of the digits dialed to find the internal number.
        /// </summary>
        protected string PostfixDigit
        {
            get
            {
                if( m_PostfixDigit == string.Empty )
                {
                    VoiceMediaServer voipMedia = this.Media as VoiceMediaServer;

                    if( voipMedia != null
                        && voipMedia.PhoneRegionalSettings != null
                        && !String.IsNullOrEmpty( voipMedia.PhoneRegionalSettings.DialOutPostfix ))
                    {
                        // May hold several ';'-separated postfixes. StripOutboundPostfixDigits
                        // removes only the first one that matches the end of the digits.
                        m_PostfixDigit = voipMedia.PhoneRegionalSettings.DialOutPostfix;
                    }
                }
                return m_PostfixDigit;
            }
        }

        /// <summary>
        /// Int16.MaxValue means "not loaded". If no VoiceMediaServer settings provide a value, the
        /// getter keeps returning 32767. Every "Length &gt; MinimumLocalNumberLength" test then
        /// fails, which turns prefix and postfix stripping off, and TooManyDigitsToBeInternalCall
        /// can never be true.
        /// </summary>
        private short m_MinimumLocalNumberLength = Int16.MaxValue;
        /// <summary>
        /// The minimum length of a local number.  This is used to strip out the outbound prefix
        /// digits contained in the SMDR records.
        /// </summary>
        protected short MinimumLocalNumberLength
        {
            get
            {
                // A settings value of Int16.MaxValue is treated as "not configured" and is not
                // cached, so the sentinel never gets confused with a real setting.
                if( m_MinimumLocalNumberLength == Int16.MaxValue )
                {
                    VoiceMediaServer voipMedia = this.Media as VoiceMediaServer;

                    if( voipMedia != null
                        && voipMedia.PhoneRegionalSettings != null
                        && voipMedia.PhoneRegionalSettings.LocalNumberMinLength != Int16.MaxValue )
                    {
                        m_MinimumLocalNumberLength = voipMedia.PhoneRegionalSettings.LocalNumberMinLength;
                    }
                }

                return m_MinimumLocalNumberLength;
            }
        }

        /// <summary>
        /// Int16.MinValue means "not loaded". While it stays at that value, the revert test in
        /// StripOutboundPrefixDigits has a first condition that always holds and a second that
        /// never holds, since no length is below -32768. Prefix stripping is therefore never
        /// undone.
        /// </summary>
        private short m_MaximumLocalNumberLength = Int16.MinValue;
        /// <summary>
        /// The Maximum length of a local number.
        /// </summary>
        protected short MaximumLocalNumberLength
        {
            get
            {
                if( m_MaximumLocalNumberLength == Int16.MinValue )
                {
                    VoiceMediaServer voipMedia = this.Media as VoiceMediaServer;

                    if( voipMedia != null
                        && voipMedia.PhoneRegionalSettings != null
                        && voipMedia.PhoneRegionalSettings.LocalNumberMaxLength != Int16.MinValue )
                    {
                        m_MaximumLocalNumberLength = voipMedia.PhoneRegionalSettings.LocalNumberMaxLength;
                    }
                }

                return m_MaximumLocalNumberLength;
            }
        }

        #endregion

        #region New Digits Dialed handling.

        /// <summary>
        /// Process-wide cache shared by all records. Char.MaxValue means the registry has not been
        /// read yet, and (char)0 means splitting is disabled. After the first read, even a failed
        /// one, the registry is never read again.
        /// </summary>
        private static char s_Dialed_Split = Char.MaxValue;
        protected static char DigitsDialedSplit
        {
            get
            {
                if( Char.MaxValue == s_Dialed_Split )
                {
                    try
                    {
                        Microsoft.Win32.RegistryKey commonKey;
                        // The first attempt goes through CreateSubKey32Bit. If that throws,
                        // OpenSubKey32Bit is tried with write access off, so a key that exists but
                        // is read-only can still be read.
                        try
                        {
                            commonKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey32Bit( S_COMMON );
                        }
                        catch
                        {
                            commonKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey32Bit( S_COMMON, false );
                        }

                        using( commonKey )
                        {
                            // The default '\0' makes a missing value parse to (char)0, which
                            // disables splitting. A stored value longer than one character makes
                            // Char.Parse throw. A null key throws at GetValue. Both failures end
                            // in the catch below.
                            s_Dialed_Split = Char.Parse( commonKey.GetValue( "DigitsDialedSplit", '\0' ).ToString() );
                        }
                    }
                    catch
                    {
                        // Any failure disables splitting for the rest of the process, because
                        // (char)0 differs from the Char.MaxValue sentinel and stops any further
                        // registry reads.
                        s_Dialed_Split = (char)0;
                    }
                }
                return s_Dialed_Split;
            }
        }

        /// <summary>
        /// Discards the digits dialed leading and trailing the number that occur after a
        /// predefined split character.  Thus 9555,,40034 would become 40034.
        /// </summary>
        /// <param name="outboundDigits">The full digits dialed that need to be reduced
        /// as per the relevant convention.</param>
        /// <returns>Returns the final digits dialed after removing unnecesary digits.</returns>
        private string DiscardUnnecessaryDigits( string outboundDigits )
        {
            // Example with split character ',': "9555,,40034" splits into "9555", "" and "40034",
            // and the loop walking back from the end keeps "40034". If every part is empty (an
            // empty string, or only split characters), the input comes back unchanged.
            if( DigitsDialedSplit != (char)0 )
            {
                string[] digitParts = outboundDigits.Split( DigitsDialedSplit );

                for( int i = digitParts.Length - 1; i >= 0; i-- )
                {
                    if( 0 < digitParts[i].Length )
                    {
                        outboundDigits = digitParts[i];
                        break;
                    }
                }
            }
            return outboundDigits;
        }

        /// <summary>
        /// Finds any outbound prefix digits and strips them out of the digits dialled;
        /// so that the internal number can be found from the outbound digits dialed.
        /// </summary>
        /// <param name="outboundDigits">The pbx digits dialed that need to have the digits
        /// dialed stripped out.</param>
        /// <returns>Returns the internal digits dialed from the outbound digits dialed.</returns>
        private string StripOutboundPrefixDigits( string outboundDigits )
        {
            // The untouched input is kept so the revert step further down can restore it when
            // stripping shortens the number too much.
            string originalOutboundDigits = outboundDigits;

            //+++ Now we have the final digits dialed, but still with outgoing routing digits
            //+++ at the front of the digits dialed.  These digits can be defined in the media
            //+++ phone locale, and as such will vary according to the media.  Therefore if we
            //+++ find a matching prefix digits we will strip them out.

            if( this.PrefixDigit.Length > 0 )
            {
                // Example: prefixes "9;8", digits "95551234", minimum local length 7. The length 8
                // is greater than 1, the digits start with "9", and 8 > 7, so the result is
                // "5551234". Later prefixes are not tried once one has matched.
                String[] prefixDigits = this.PrefixDigit.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );

                foreach( String prefixDigit in prefixDigits )
                {
                    if( outboundDigits.Length > prefixDigit.Length &&
                        outboundDigits.StartsWith( prefixDigit ) &&
                        outboundDigits.Length > MinimumLocalNumberLength )
                    {

                        // Added for Bug - #16975 (Internal Inbound Transfered calls show digits
                        // dialled as inbound to the system)
                        // Strip leading digits is set, check if the number is a valid internal number,
                        // then return as is, if it is internal, else strip the digits.
                        if( Boom2.GlobalStats.StatisticGlobal.Settings.PBXStripsLeadingDigitsInSMDRRecords &&
                            TooManyDigitsToBeInternalCall( outboundDigits, prefixDigit ) &&
                            !TrunkIsIntraSwitch( CalledTrunk as Boom2.Trunks.VoiceTrunk ) ) break;

                        // Only the first qualifying prefix is removed. The break stops "99..."
                        // from losing both nines when '9' is listed once.
                        outboundDigits = outboundDigits.Substring( prefixDigit.Length );
                        break;
                    }
                }
            }

            // Phone locales gets messed up sometimes. If due to this, a number is stripped 
            // of its orginal length, and is shorter than a valid call, revert it.  
            if( (originalOutboundDigits.Length >= MaximumLocalNumberLength) &&
                (outboundDigits.Length < MaximumLocalNumberLength) )
            {
                // Boom2.VoiceMediaServer names the same Statistics type as the VoiceMediaServer
                // alias used by the regional-setting getters.
                Boom2.VoiceMediaServer voipMedia = this.Media as Boom2.VoiceMediaServer;
                if( voipMedia != null && voipMedia.PhoneRegionalSettings != null )
                {
                    foreach( string prefixEx in voipMedia.PhoneRegionalSettings.PrefixExceptionList )
                    {
                        if( outboundDigits.StartsWith( prefixEx ) )
                            return outboundDigits;
                    }
                }

                return originalOutboundDigits;
            }

            return outboundDigits;
        }

        /// <summary>
        /// A null trunk, or a CalledTrunk that is not a VoiceTrunk, counts as not intra-switch, so
        /// the leading-digit rule above can still keep the digits.
        /// </summary>
        private bool TrunkIsIntraSwitch( Trunk trunk )
        {
            return trunk == null ? false : trunk.IsIntraSwitch;
        }

        /// <summary>
        /// Finds any outbound postfix digits and strips them out of the digits dialled;
        /// so that the internal number can be found from the outbound digits dialed.
        /// </summary>
        /// <param name="outboundDigits">The pbx digits dialed that need to have the digits
        /// dialed stripped out.</param>
        /// <returns>Returns the internal digits dialed from the outbound digits dialed.</returns>
        private string StripOutboundPostfixDigits( string outboundDigits )
        {
            // Postfix digits
            if( this.PostfixDigit.Length > 0 )
            {
                // Example: postfix "#", digits "5551234#", minimum local length 7. The length 8 is
                // greater than 1, the digits end with "#", and 8 > 7, so the result is "5551234".
                // The length test uses the length before removal, so the result can be shorter
                // than the minimum.
                String[] postfixDigits = this.PostfixDigit.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );

                foreach( String postfixDigit in postfixDigits )
                {
                    if( outboundDigits.Length > postfixDigit.Length &&
                        outboundDigits.EndsWith( postfixDigit ) &&
                        outboundDigits.Length > MinimumLocalNumberLength )
                    {
                        outboundDigits = outboundDigits.Substring( 0, outboundDigits.Length - postfixDigit.Length );
                        break;
                    }
                }
            }

            return outboundDigits;
        }

        #endregion

        /// <summary>
        /// A new GUID is assigned when the record is constructed and exposed by InstanceID, so two
        /// records with identical parser data can still be told apart.
        /// </summary>
        private System.Guid guid = System.Guid.NewGuid();
        //------------------------------------------------
        public System.Guid InstanceID
        //------------------------------------------------
        {
            get { return guid; }
        }
        //------------------------------------------------
        public bool ConferencePeg { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public RecordTypes RecordType
        //------------------------------------------------
        {
            // Every instance reports SX2KSMDRRecord, whatever its concrete subclass is.
            get { return RecordTypes.SX2KSMDRRecord; }
        }
        //------------------------------------------------
        public Trunk CallingTrunk { get; protected set; }
        //------------------------------------------------
        public Trunk CalledTrunk { get; protected set; }
        //------------------------------------------------
        public Trunk ThirdTrunk { get; protected set; }
        //------------------------------------------------
        public Extn CallingExtn { get; protected set; }
        //------------------------------------------------
        public Extn CalledExtn { get; protected set; }
        //------------------------------------------------
        public Extn ThirdExtn { get; protected set; }
        //------------------------------------------------
        public virtual Agent CallingAgent { get; protected set; }
        //------------------------------------------------
        public Agent CalledAgent { get; protected set; }
        //------------------------------------------------
        public Agent ThirdAgent { get; protected set; }
        //------------------------------------------------
        public Employee CallingEmployee { get; protected set; }
        //------------------------------------------------
        public Employee CalledEmployee { get; protected set; }
        //------------------------------------------------
        public Employee ThirdEmployee { get; protected set; }
        //------------------------------------------------
        public Subscriber CallingSubscriber { get; protected set; }
        //------------------------------------------------
        public Subscriber CalledSubscriber { get; protected set; }
        //------------------------------------------------
        public Subscriber ThirdSubscriber { get; protected set; }
        //------------------------------------------------
        public Queue DigitsDialedQueue { get; set; }
        //------------------------------------------------
        public Queue TrunkQueue { get; set; }
        //------------------------------------------------
        public Boom2.Queues.RingGroup OverflowRingGroup { get; set; }
        //------------------------------------------------
        public Queue ThirdQueue { get; protected set; }
        //------------------------------------------------
        public AgentGrp AnsweringAgentGrp { get; set; }
        //------------------------------------------------
        public AccCode AccountCode { get; protected set; }
        //------------------------------------------------
        public ANIDigits ANIDigits { get; protected set; }
        //------------------------------------------------
        public Device PhoneNumber { get; protected set; }
        //------------------------------------------------
        public DNISDigits DNISDigits { get; set; }
        //------------------------------------------------
        public virtual Device CallingParty { get; protected set; }
        //------------------------------------------------
        public virtual Device CalledParty { get; protected set; }
        //------------------------------------------------
        public virtual Device ThirdParty { get; protected set; }
        //------------------------------------------------
        public bool IsForwardedCall
        //------------------------------------------------
        {
            // Reads the single speed/forward flag character from the parser: 'F' marks a forwarded
            // call and 'S' a speed call, so a record can never be both.
            get { return 'F' == Parser.SpeedForwardCallFlag; }
        }
        //------------------------------------------------
        public bool IsSpeedCall
        //------------------------------------------------
        {
            get { return 'S' == Parser.SpeedForwardCallFlag; }
        }
        //------------------------------------------------
        public bool CallingPegCount { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool CallingPegDuration { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool QueuePegCount { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool QueuePegDuration { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool UseAdvancedSubscriberPlan { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        /// <summary>
        /// How many agents were assigned to this queue when this call arrived,
        /// including the agent that took the call (if the call was answered).
        /// Showed as 'AnsBy' in the UI.
        /// </summary>
        public int AnsBy
        {
            // The result is 0 unless this is an answered ACD call and the digits-dialed queue is
            // absent or not a ring group. In that case the default is 1. Any exception, for
            // example from a missing AnsByAgentGrpReporting entry path, is swallowed and whatever
            // value was reached so far is returned.
            get
            {
                var answeredBy = 0;

                try
                {
                    var digitsDialedQueue = this.DigitsDialedQueue;

                    if (this.IsAnsweredACDCall)
                    {
                        if (digitsDialedQueue == null || !digitsDialedQueue.IsRingGroup)
                        {
                            answeredBy = 1;

                            if (digitsDialedQueue != null)
                            {
                                // When the digits dialed carry queue reporting, the count comes
                                // straight from the queue's AnsByAgentGrpReporting table, keyed by
                                // the parser's answering agent group. An unknown key keeps the
                                // default 1.
                                if (Parser.DoesDigitsDialedContainQueueReporting)
                                {
                                    if (digitsDialedQueue.AnsByAgentGrpReporting.ContainsKey(Parser.AnsweringAgentGrp))
                                    {
                                        answeredBy = digitsDialedQueue.AnsByAgentGrpReporting[Parser.AnsweringAgentGrp];
                                    }
                                }
                                else if (this.CalledAgent != null && !this.CalledAgent.IsCreatedFromStream)
                                {
                                    // For the purposes of the AnsBy - we need to check to see if the called agent is an agent of 
                                    // a particular queue. If so - we go ahead and count the number of Agents in the series until 4
                                    // , whichever comes first (series not found, or 4 is reached since we cant count past 4 )

                                    for (int iAnsBy = 1; iAnsBy <= 4; iAnsBy++) // Explicitly 4 agent groups
                                    {
                                        // Agent groups are looked up by the keys "1" to "4" in
                                        // order. Example: if groups "1" and "2" exist and the
                                        // called agent belongs to "2" on the same media server,
                                        // the result is 2. If "3" is missing the search stops
                                        // there, and an agent found in no group leaves the value
                                        // at 1.
                                        if (!digitsDialedQueue.AgentGrps.ContainsKey(iAnsBy.ToString()))
                                        {
                                            break; // break at the first missing entry - we don't know any higher
                                        }
                                        else
                                        {
                                            var agentGrp = digitsDialedQueue.AgentGrps[iAnsBy.ToString()];

                                            if (agentGrp != null &&
                                               agentGrp.MediaServer == DigitsDialedQueue.MediaServer &&
                                               agentGrp.Agents.ContainsKey(this.CalledAgent.ID))
                                            {
                                                answeredBy = iAnsBy;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                return answeredBy;
            }
        }
        //------------------------------------------------
        //------------------------------------------------
        public bool AgentGrpPegCount { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool AgentGrpPegDuration { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool CalledPegCount { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool CalledPegDuration { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool ThirdPegCount { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool ThirdPegDuration { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool AccCodePegCount { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool AccCodePegDuration { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool ANIPegCount { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool ANIPegDuration { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool DNISPegCount { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool DNISSuppressNonACDCount { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool DNISSuppressDuration { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool DNISPegDuration { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool TransferPegCount { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public MediaServer Media { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public Boom2.StatisticMgr DeviceMgr { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public ISMDRParser Parser { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool IgnoreForTrace { get; set; }
        //------------------------------------------------
        public bool IsVWMCallback
        //------------------------------------------------
        {
            get { return IsVWMRecord( ExtensionType.ConsultationCalls ); }
        }

        //------------------------------------------------
        public bool IsVWMCall
        //------------------------------------------------
        {
            get { return IsVWMRecord( ExtensionType.VWM ); }
        }

        /// <summary>
        /// For a record that belongs to an AssociatedCall, the answer is true if any record in that
        /// call has a calling or called extension of one of the given types. A record without an
        /// associated call only checks its own calling extension.
        /// </summary>
        private bool IsVWMRecord( params ExtensionType[] filterExtensionTypes )
        {
            if( AssociatedCall != null )
            {
                return AssociatedCall.RecordList.Where( rec =>
                    ( rec.CallingExtn != null && filterExtensionTypes.Contains( rec.CallingExtn.ExtensionType ) ) ||
                    ( rec.CalledExtn != null && filterExtensionTypes.Contains( rec.CalledExtn.ExtensionType ) ) ).Count() > 0;
            }
            else
            {
                return CallingExtn != null && filterExtensionTypes.Contains( CallingExtn.ExtensionType );
            }
        }

        //------------------------------------------------
        public bool IsCalledPartyExternalTrunk
        //------------------------------------------------
        {
            get
            {
                //If called party is hotdesk user, it will never be an external trunk call - for hotdesk user we count both inbound and outbound call as internal call 
                bool ret = false;
                VoiceMediaServer media = Media as VoiceMediaServer;
                // All five conditions must hold: the called party is not a valid hot-desk user, it
                // is a trunk, that trunk is not an IP trunk, the media is a VoiceMediaServer, and
                // the raw digits dialed are at least LocalNumberMinLength long. Example: with a
                // minimum of 7, the digits "4003" on a trunk give false.
                if (!Parser.IsCalledHotDeskUserValid && Parser.IsCalledPartyTrunk && !Parser.IsCalledPartyIPTrunk && media != null && Parser.DigitsDialed.Length >= media.PhoneRegionalSettings.LocalNumberMinLength)
                    ret = true;
                return ret;
            }
        }

        //------------------------------------------------
        public bool IsIntraSwitchInboundCall
        //------------------------------------------------
        {
            get
            {
                bool ret = false;

                // Only inbound trunk-originated records that are not internal are considered. The
                // calling party counts when its resolved Trunk is intra-switch. Failing that, it
                // counts when its raw identifier equals one of the IP trunk markers.
                if (Parser.IsCallingPartyTrunk && Parser.IsInboundCall && !IsInternalCall)
                {
                    // Check If the calling trunk is a trunk and is intraswitch
                    var callingTrunk = CallingParty as Trunk;
                    if (callingTrunk != null) ret = callingTrunk.IsIntraSwitch;

                    // If the calling trunk is not intra-switch, check for IPTrunk dummy card.
                    if (!ret)
                        if (IP_TRUNK_ID == Parser.CallingParty || IP_TRUNK_ID2 == Parser.CallingParty) ret = true;
                }

                return ret;
            }
        }

        /// <summary>
        /// Only applies on an ICG node where a queue is known, either resolved or carried in the
        /// digits. It is true when the called party is not an IP trunk and no agent has that
        /// reporting DN on this media. It is also true when the called IP trunk leads to a next
        /// record whose calling party is an IP trunk and whose called party is not such an agent.
        /// IsInterflowedCall uses it as an alternative condition.
        /// </summary>
        private bool IsCallatorDynamicExpressCall()
        {
            if (this.Media != null && this.Media.NodeType == BAL.NodeTypes.ICG)
            {
                if (DigitsDialedQueue != null || (Parser != null && Parser.DoesDigitsDialedContainQueueReporting))
                {
                    if (!Parser.IsCalledPartyIPTrunk && DeviceMgr.GetAgentByReportingDN(this.Media.ID, Parser.CalledParty) == null)
                    {
                        return true;
                    }
                    if (Parser.IsCalledPartyIPTrunk && NextRecord != null && NextRecord.Parser != null && NextRecord.Parser.IsCallingPartyIPTrunk &&
                        DeviceMgr.GetAgentByReportingDN(this.Media.ID, NextRecord.Parser.CalledParty) == null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //------------------------------------------------
        public bool IsACDCall
        //------------------------------------------------
        {
            get
            {
                // Because && binds tighter than ||, IsCalledPartyMemberOfCalledRingGroup alone is
                // enough. The other route needs an inbound or conferenced record plus a
                // non-ring-group digits-dialed queue or queue-reporting digits.
                if ((Parser.IsInboundCall || IsConferencedCall) && ((DigitsDialedQueue != null && !DigitsDialedQueue.IsRingGroup) || Parser.DoesDigitsDialedContainQueueReporting)
                    || IsCalledPartyMemberOfCalledRingGroup)
                {
                    return true;
                }
                else if (!Parser.IsInboundCall
                    && Boom2.GlobalStats.StatisticGlobal.Settings.HandleIVRCallBackAsIncomingACD
                    && this is SX2KSMDRRecord
                    && ((SX2KSMDRRecord)this).IsIVRCallSegment)
                {
                    return true;
                }
                else if (!Parser.IsInboundCall && IsCallingPartyMemberOfCallingRingGroup &&
                        jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.CreditTransferredACDCallsAsACDForAllTransferredSegments)
                {
                    return true;
                }

                return false;
            }
        }

        //------------------------------------------------
        public bool IsCallingPartyMemberOfCallingRingGroup
        //------------------------------------------------
        {
            get
            {
                // Only called agents that are hot-desking external voice agents are checked. The
                // walk starts at this record itself and follows PreviousRecord until it finds a
                // ring-group digits-dialed queue that contains the calling extension. The visited
                // set stops the walk if the chain loops.
                if (CallingExtn != null &&
                    CalledAgent != null && CalledAgent is Boom2.Agents.VoiceAgent && (CalledAgent as Boom2.Agents.VoiceAgent).AgentNow.IsExternal
                    && (CalledAgent as Boom2.Agents.VoiceAgent).IsHotdesking)
                {
                    HashSet<ISMDRRecord> alreadyProcessed = new HashSet<ISMDRRecord>();

                    Queue rgQueue = null;
                    var previousRecord = this as Engine.SMDRRecord;
                    while (previousRecord != null && !alreadyProcessed.Contains(previousRecord))
                    {
                        if (previousRecord.DigitsDialedQueue != null && previousRecord.DigitsDialedQueue.IsRingGroup &&
                            (previousRecord.DigitsDialedQueue as Boom2.Queues.RingGroup).IsMember(CallingExtn.MakeKey()))
                        {
                            rgQueue = previousRecord.DigitsDialedQueue;
                            break;
                        }

                        alreadyProcessed.Add(previousRecord);
                        previousRecord = previousRecord.PreviousRecord as Engine.SMDRRecord;
                    }

                    if (rgQueue != null)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        //------------------------------------------------
        public bool IsCalledPartyMemberOfCalledRingGroup
        //------------------------------------------------
        {
            get
            {
                // Evaluates to true only if the digits dialed queue is a ring group and the extn is a member of ring group.
                if (IsCalledPartyMemberOfOverflowRingGroup)
                    return false;

                if (DigitsDialedQueue != null && DigitsDialedQueue.IsRingGroup && CalledExtn != null && (DigitsDialedQueue as Boom2.Queues.RingGroup).IsMember(CalledExtn.MakeKey()))
                {
                    return true;
                }

                return false;
            }
        }

        //------------------------------------------------
        private bool IsCalledPartyMemberOfOverflowRingGroup
        //------------------------------------------------
        {
            get
            {
                if (null == this.OverflowRingGroup || null == this.CalledParty)
                {
                    return false;
                }

                return this.OverflowRingGroup.IsMember(CalledParty.MakeKey());
            }
        }

        //------------------------------------------------
        public bool IsAnsweredACDCall
        //------------------------------------------------
        {
            get
            {
                // An ACD call answered by the parser flag is the common case. The other routes
                // cover IVR callbacks with a nonzero duration, later segments of a transferred ACD
                // call that were answered and not busy, and a first internal conference in a
                // reorder-buffer call that already has an ACD call, each gated by its setting.
                if (IsACDCall && Parser.IsAnsweredCall)
                {
                    return true;
                }
                else if (!Parser.IsInboundCall
                    && Boom2.GlobalStats.StatisticGlobal.Settings.HandleIVRCallBackAsIncomingACD
                     && this is SX2KSMDRRecord
                    && ((SX2KSMDRRecord)this).IsIVRCallSegment
                    && Parser.CallDurationSecs > 0)
                {
                    // In case of IVR - since we set isACDCall based on HandleIVRCallBackAsIncomingACD setting,
                    // considering every call-back to agent from an external IVR port as answered call.
                    return true;
                }
                else if (Boom2.GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments
                    && HasPreviousTransferRecord() && Parser.IsAnsweredCall && !Parser.IsBusy)
                {
                    return true;
                }
                else if (Boom2.GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments
                    && IsConferencedInternal && PreviousRecord == null && ReorderBufferCall != null && this.ReorderBufferCall.HasAcdCall
                    && Parser != null && Parser.IsAnsweredCall)
                {
                    return true;
                }
                return false;
            }
        }

        //------------------------------------------------
        public bool HasPreviousTransferRecord()
        //------------------------------------------------
        {
            // The associated call is sequenced first because the answer depends on record order.
            // The query collecting ACD transferred records is deferred, so it is run again at each
            // Count, FirstOrDefault and First call. Any exception makes the method return false.
            try
            {
                if (AssociatedCall != null)
                {
                    if (!AssociatedCall.Sequenced) AssociatedCall.Sequence();

                    var firstACDTransferRec = AssociatedCall.RecordList.Where(rec => rec.IsACDCall && rec.IsTransferedCall);

                    if (firstACDTransferRec.Count() > 0)
                    {
                        // When the transfer being looked at is the immediately previous record and
                        // the called party is the same, the transfer went back to the same agent.
                        // This is only logged, and the method falls through to return false.
                        if (PreviousRecord != null && PreviousRecord.Parser.CalledParty == Parser.CalledParty &&
                            PreviousRecord == firstACDTransferRec.FirstOrDefault())
                        {
                            if (Logger.ShouldLog(Level.Audit))
                            {
                                Logger.Log(Level.Audit, string.Format("This call has a previous ACD transfer record, but the transfer failed and is " +
                                        "returned to the same agent as a NON ACD <Agent Answer Personal> call: '{0}' ",
                                        Parser.ToString()));
                            }
                        }
                        else if (firstACDTransferRec.First().DigitsDialedQueue != null &&
                            firstACDTransferRec.First().DigitsDialedQueue.IsRingGroup)
                        {
                            // Ring Group case
                            if (CalledParty == null || CalledParty.Type == DeviceTypes.Agent)
                            {
                                return false;
                            }
                            else if (CalledParty.Type == DeviceTypes.VoiceExtension)
                            {
                                if (CalledParty == firstACDTransferRec.First().CalledParty &&
                                    CallingParty == firstACDTransferRec.First().CallingParty)
                                {
                                    return false;
                                }
                                else
                                {
                                    return AssociatedCall.IsEarlier(firstACDTransferRec.First(), this);
                                }
                            }
                        }
                        else
                        {
                            // Not ring group
                            if (CalledParty == firstACDTransferRec.First().CalledParty &&
                                CallingParty == firstACDTransferRec.First().CallingParty)
                            {
                                return false;
                            }

                            return AssociatedCall.IsEarlier(firstACDTransferRec.First(), this);
                        }
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        //------------------------------------------------
        public bool IsNonACDCall
        //------------------------------------------------
        {
            get
            {
                // Only records that are not ACD are considered. Inbound ones always qualify. A
                // first outbound hot-desk record with some duration qualifies when its called
                // party is missing or a trunk. A transfer out of a ring group qualifies when
                // transferred ACD segments are not credited as ACD.
                if (!IsACDCall)
                {
                    if (Parser.IsInboundCall)
                    {
                        return true;
                    }
                    if (IsOutboundCall && Parser.IsCalledHotDeskUserValid &&
                        PreviousRecord == null && Parser.CallDurationTotalSecs != 0)
                    {
                        if (CalledParty == null || CalledParty.Type == BAL.DeviceTypes.Trunk)
                        {
                            return true;
                        }
                    }

                    // Transferred to RINGGROUP-EXTN
                    if (IsCallingPartyMemberOfCallingRingGroup &&
                        !jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.CreditTransferredACDCallsAsACDForAllTransferredSegments)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        //------------------------------------------------
        public bool IsAnsweredNonACDCall
        //------------------------------------------------
        {
            get { return IsNonACDCall && Parser.IsAnsweredCall; }
        }
        //------------------------------------------------
        public bool IsOutboundCall
        //------------------------------------------------
        {
            // Anything that is not inbound counts as outbound, so internal records that are not
            // inbound also pass this test. Callers pair it with IsInternalCall when they need real
            // external calls.
            get { return !Parser.IsInboundCall; }
        }

        //------------------------------------------------
        public bool IsIntraSwitchOutboundCall
        //------------------------------------------------
        {
            get
            {
                bool ret = false;

                // The mirror of IsIntraSwitchInboundCall for the called side: a non-internal
                // outbound record to a trunk is intra-switch if the resolved CalledParty trunk
                // says so, or if the raw called identifier is an IP trunk marker.
                if (IsOutboundCall && !IsInternalCall && Parser.IsCalledPartyTrunk)
                {
                    // Check If the called trunk is a trunk and is intraswitch
                    var trunk = CalledParty as Trunk;
                    if (trunk != null) ret = trunk.IsIntraSwitch;

                    // if the called trunk was not intraswitch, check for IP Trunk dummy card
                    if (!ret)
                        if (IP_TRUNK_ID == Parser.CalledParty || IP_TRUNK_ID2 == Parser.CalledParty)
                            ret = true;
                }
                return ret;
            }
        }

        //------------------------------------------------
        public virtual bool IsAnsweredOutboundCall
        //------------------------------------------------
        {
            get { return IsOutboundCall && Parser.IsAnsweredCall; }
        }
        //------------------------------------------------
        public bool IsAnsweredExternalOutboundCall
        //------------------------------------------------
        {
            get { return IsAnsweredOutboundCall && IsExternalOutboundCall; }
        }
        //------------------------------------------------
        public bool IsExternalOutboundCall
        //------------------------------------------------
        {
            get
            {
                // Falls back to 7 when MinimumLocalNumberLength is still the Int16.MaxValue
                // sentinel or is not positive. Example: with no regional settings, pulsed digits
                // "5551234" (7) count as external, while "4003" does not.
                int LocalNumberMinLength = 7;
                if (this.MinimumLocalNumberLength > 0 && this.MinimumLocalNumberLength < short.MaxValue)
                {
                    LocalNumberMinLength = this.MinimumLocalNumberLength;
                }

                return IsOutboundCall && !IsInternalCall && Parser.IsCalledPartyTrunk && LocalNumberMinLength <= OutboundPulsedDigitsDialed.Length;
            }
        }
        //------------------------------------------------
        public string OutboundDigitsDialed
        //------------------------------------------------
        {
            get
            {
                // Computed once for outbound or internal records with valid digits. Every other
                // record caches an empty string, and that empty value stays even if the call flags
                // later change.
                if (null == m_OutboundDigitsDialed)
                {
                    string digitsDialed = String.Empty;

                    if (IsOutboundCall || IsInternalCall)
                    {
                        if (Parser.IsDigitsDialedValid)
                        {
                            // #16901 - catch dummy digits that are sometimes dialed by the switch. They fall between
                            // #'s and *'s

                            if ('#' == Parser.DigitsDialed[0] && '#' == Parser.DigitsDialed[Parser.DigitsDialed.Length - 1])
                            {
                                string[] parts = Parser.DigitsDialed.Split('#');
                                for (int i = parts.Length - 1; i >= 0; i--)
                                {
                                    if (0 < parts[i].Length)
                                    {
                                        digitsDialed = parts[i];
                                        break;
                                    }
                                }
                            }
                            else if ('*' == Parser.DigitsDialed[0] && '*' == Parser.DigitsDialed[Parser.DigitsDialed.Length - 1])
                            {
                                string[] parts = Parser.DigitsDialed.Split('*');
                                for (int i = parts.Length - 1; i >= 0; i--)
                                {
                                    if (0 < parts[i].Length)
                                    {
                                        digitsDialed = parts[i];
                                        break;
                                    }
                                }

                            }
                            else
                            {
                                // Otherwise the last parsed segment is taken and, if a media is
                                // known, a leading cluster ID may be removed by
                                // StripClusterIDFromDigitsDialled.
                                digitsDialed = Parser.DigitsDialedParsed[Parser.DigitsDialedParsed.Length - 1];

                                var m = Media;
                                if (m != null) this.StripClusterIDFromDigitsDialled(m, ref digitsDialed);
                            }
                        }
                    }
                    m_OutboundDigitsDialed = digitsDialed;
                }
                return m_OutboundDigitsDialed;
            }
        }

        /// <summary>
        /// Acts only on intra-switch outbound records whose media has cluster ID digits. When
        /// DigitsDialed calls it for inbound records it returns at once, because
        /// IsIntraSwitchOutboundCall requires an outbound call.
        /// </summary>
        private void StripClusterIDFromDigitsDialled( IMedia m, ref string outboundDigits )
        {
            // If this record is NOT intra-switch, then we shouldn't make a guess.
            if( !this.IsIntraSwitchOutboundCall || string.IsNullOrEmpty( m.ClusterIDDigits ) ) return;

            // It could be any media server in the cluster (including the local one).
            foreach( var tempMedia in DeviceMgr.Media.Values )
            {
                // Every media server known to DeviceMgr is tried, including the local one. The
                // first one, in dictionary order, whose cluster ID prefixes the digits decides.
                // Example: cluster "77", digits "771234", minimum 7: 6 - 2 = 4 < 7, so the result
                // is "1234". "775551234" leaves 7 digits and is kept whole.
                if( !string.IsNullOrEmpty( tempMedia.ClusterIDDigits ) && outboundDigits.StartsWith( tempMedia.ClusterIDDigits ) )
                {
                    if( this.TooManyDigitsToBeInternalCall( outboundDigits, tempMedia.ClusterIDDigits ) ) return;
                    outboundDigits = outboundDigits.Remove( 0, tempMedia.ClusterIDDigits.Length );
                    return;
                }
            }
        }

        /// <summary>
        /// Example: digits "95551234", prefix "9", minimum local length 7: 8 - 1 = 7 ≥ 7 gives
        /// true. While the minimum is the 32767 sentinel this is always false.
        /// </summary>
        private bool TooManyDigitsToBeInternalCall( string digitsDialled, string prefixDigits )
        {
            return ( digitsDialled.Length - prefixDigits.Length ) >= MinimumLocalNumberLength;
        }

        //------------------------------------------------
        public string OutboundPulsedDigitsDialed
        //------------------------------------------------
        {
            get
            {
                // Derived from OutboundDigitsDialed and cached. For inbound records that property
                // is empty, so the cached value is empty as well.
                if( m_OutboundPulsedDigitsDialed == null )
                    m_OutboundPulsedDigitsDialed = GetPulsedDigitsDialedFromDigitsDialed( OutboundDigitsDialed );
                return m_OutboundPulsedDigitsDialed;
            }
        }

        /// <summary>
        /// Gets the pulsed digit dialed from a digits dialled string
        /// </summary>
        /// <param name="digitsDialed">Full digits dialled</param>
        /// <returns>Digits dialed that represent the internal number</returns>
        private string GetPulsedDigitsDialedFromDigitsDialed(string digitsDialed)
        {
            // First discard any unnecessary digits
            //
            string pulsedDigitsDialed = digitsDialed;
            // The order matters: split segments are discarded first, then one prefix, then one
            // postfix. Example: split ',', prefix "9", minimum 7, with leading-digit stripping
            // off: "1,,95551234" becomes "95551234" and then "5551234". With that setting on and a
            // non-intra-switch called trunk, "95551234" is kept.
            pulsedDigitsDialed = DiscardUnnecessaryDigits(pulsedDigitsDialed);
            pulsedDigitsDialed = StripOutboundPrefixDigits(pulsedDigitsDialed);
            pulsedDigitsDialed = StripOutboundPostfixDigits(pulsedDigitsDialed);
            return pulsedDigitsDialed;
        }

        private string m_DigitsDialed;
        //------------------------------------------------
        public string DigitsDialed
        //------------------------------------------------
        {
            get
            {
                // Need to find the digits dialed.
                if (null == m_DigitsDialed)
                {
                    string digitsDialed = string.Empty;

                    // Outbound and internal records reuse OutboundDigitsDialed, including its
                    // '#'/'*' handling. Inbound records take the last parsed segment and pass it
                    // through the cluster-ID strip, which leaves inbound digits unchanged.
                    if (Parser.IsDigitsDialedValid)
                    {
                        if (IsOutboundCall || IsInternalCall)
                        {
                            // This also includes internal numbers after parsing, thus it is more a pulsed out digits dialed.
                            digitsDialed = OutboundDigitsDialed;
                        }
                        else
                        {
                            digitsDialed = Parser.DigitsDialedParsed[Parser.DigitsDialedParsed.Length - 1];

                            var m = Media;
                            if (m != null) this.StripClusterIDFromDigitsDialled(m, ref digitsDialed);
                        }
                    }

                    m_DigitsDialed = digitsDialed;
                }
                return m_DigitsDialed;
            }
        }

        private string m_PulsedDigitsDialed;
        //------------------------------------------------
        public string PulsedDigitsDialed
        //------------------------------------------------
        {
            get
            {
                // Need to find the pulsed digits dialed.
                if (m_PulsedDigitsDialed == null)
                {
                    String pulseDigitsDialed;
                    // Outbound and internal records share the OutboundPulsedDigitsDialed cache.
                    // Inbound records run the same split, prefix and postfix pipeline on
                    // DigitsDialed and cache the result here.
                    if (IsOutboundCall || IsInternalCall)
                    {
                        pulseDigitsDialed = OutboundPulsedDigitsDialed;
                    }
                    else
                    {
                        pulseDigitsDialed = GetPulsedDigitsDialedFromDigitsDialed(DigitsDialed);
                    }
                    m_PulsedDigitsDialed = pulseDigitsDialed;
                }
                return m_PulsedDigitsDialed;
            }
        }

        //------------------------------------------------
        public bool IsNetACDCall
        //------------------------------------------------
        {
            get { return NetACDCall; }
        }

        //------------------------------------------------
        public bool IsInternalCall
        //------------------------------------------------
        {
            get
            {
                // Seven completion flags mark a call as internal. 'C' and 'R' also mark account
                // codes entered by caller or called party (see the next two properties), so
                // account-code records always count as internal.
                return 'I' == Parser.CallCompletionFlag || 'O' == Parser.CallCompletionFlag || 'D' == Parser.CallCompletionFlag ||
                       'S' == Parser.CallCompletionFlag || 'U' == Parser.CallCompletionFlag || 'C' == Parser.CallCompletionFlag ||
                       'R' == Parser.CallCompletionFlag;
            }
        }
        //------------------------------------------------
        public bool IsAccountCodeEnteredByCaller
        //------------------------------------------------
        {
            get { return 'C' == Parser.CallCompletionFlag; }
        }
        //------------------------------------------------
        public bool IsAccountCodeEnteredByCalled
        //------------------------------------------------
        {
            get { return 'R' == Parser.CallCompletionFlag; }
        }
        //------------------------------------------------
        public bool IsNotAnsweredCall
        //------------------------------------------------
        {
            // True when any of interflowed, unavailable or requeued holds. Each of those already
            // requires an inbound, unanswered record.
            get { return IsInterflowedCall || IsUnavailableCall || IsRequeuedCall; }
        }

        //------------------------------------------------
        public virtual bool IsTransferedCall
        //------------------------------------------------
        {
            get { return IsSupervisedTransferedCall || IsUnsupervisedTransferedCall; }
        }
        //------------------------------------------------
        public bool IsSupervisedTransferedCall
        //------------------------------------------------
        {
            get { return 'T' == Parser.TransConfFlag && IsTransferedCallEnvolvedPartiesRuleValid; }
        }
        //------------------------------------------------
        private bool IsTransferedCallEnvolvedPartiesRuleValid
        //------------------------------------------------
        {
            get
            {
                // Requires a valid third party. A third party distinct from both calling and
                // called parties passes. If it equals one of them, it passes when special IP-trunk
                // transfer handling is on and it is an IP trunk. Otherwise it passes only when it
                // is the calling party and a non-IP trunk. Example: third party equal to the
                // called party with no special handling gives false.
                if (Parser.IsThirdPartyValid)
                {
                    if ((Parser.ThirdParty == Parser.CallingParty) ||
                        (Parser.ThirdParty == Parser.CalledParty))
                    {
                        if (!Boom2.GlobalStats.StatisticGlobal.Settings.EnableSepcialIPTrunkHandlingForTransferedCalls || !Parser.IsThirdPartyIPTrunk)
                        {
                            return Parser.ThirdParty == Parser.CallingParty &&
                                   Parser.IsThirdPartyTrunk &&
                                   !Parser.IsThirdPartyIPTrunk;
                        }
                    }

                    return true;
                }

                return false;
            }
        }

        //---------------------------------------------------------
        public bool IsDnisCrossIPTrunk()
        //---------------------------------------------------------
        {
            // Looks only at records already removed from the reorder-buffer call. It is true when
            // another call ID carried the same DNIS ID and its called party was an IP trunk.
            // Without a reorder-buffer call the answer is false.
            if (this.ReorderBufferCall == null) return false;
            return this.ReorderBufferCall.RemovedRecords.Any(r =>
                r.CallID != this.CallID &&
                r.DNISDigits != null && r.DNISDigits.ID == this.DNISDigits.ID && r.Parser.IsCalledPartyIPTrunk);
        }

        //------------------------------------------------
        public bool IsUnsupervisedTransferedCall
        //------------------------------------------------
        {
            get { return 'X' == Parser.TransConfFlag && IsTransferedCallEnvolvedPartiesRuleValid; }
        }
        //------------------------------------------------
        public bool IsConferencedCall
        //------------------------------------------------
        {
            get
            {
                // The conference flag alone is not enough: the third party must be an IP trunk
                // marker or a party other than the calling and called parties. A conference flag
                // naming one of the two existing parties is ignored.
                return ('C' == Parser.TransConfFlag) && (Parser.ThirdParty == IP_TRUNK_ID || Parser.ThirdParty == IP_TRUNK_ID2 || (Parser.ThirdParty != Parser.CallingParty && Parser.ThirdParty != Parser.CalledParty));
            }
        }

        //------------------------------------------------
        public bool IsTransferedConferencedCall
        //------------------------------------------------
        {
            get { return IsTransferedCall || IsConferencedCall; }
        }

        //------------------------------------------------
        public bool IsInterflowedCall
        //------------------------------------------------
        {
            get
            {
                // The interflow flag on an inbound record counts when the call went unanswered to
                // a valid third party. The dynamic express check also makes it count when
                // answered. An unanswered interflow with no third party is instead
                // IsInterflowedAbandonedCall below, so the two never overlap.
                return 'I' == Parser.TransConfFlag && Parser.IsInboundCall && ((!Parser.IsAnsweredCall && Parser.IsThirdPartyValid) || this.IsCallatorDynamicExpressCall());
            }
        }

        //---------------------------------------------------------
        public bool IsInterflowedAbandonedCall
        //---------------------------------------------------------
        {
            get { return 'I' == Parser.TransConfFlag && Parser.IsInboundCall && !Parser.IsAnsweredCall && !Parser.IsThirdPartyValid; }
        }

        public bool IsRingGroupOverflowCall
        {
            // Combines four overflow shapes: the called party is in the overflow ring group, an
            // external overflow point, an internal abandoned leg followed by a forward, or a
            // forward into a new ring group.
            get { return IsCalledPartyMemberOfOverflowRingGroup || IsExternalRingGroupOverflowCall || IsInternalRingGroupOverflowCall || IsInternalRingGroupDNDOverflowCall; }
        }

        /* identify subsequent legs of a ring group overflow call */
        public bool IsExternalRingGroupOverflowCall
        {
            get
            {
                // A ring-group record whose called party or called hot-desk user is the group's
                // overflow point. Forwarded records are excluded because
                // IsInternalRingGroupDNDOverflowCall handles those.
                if ((this.DigitsDialedQueue != null && this.DigitsDialedQueue.IsRingGroup) &&
                    (this.IsCalledPartyRingGroupOverflowPoint || this.IsCalledExternalHotDeskOverflowPoint) &&
                    !this.IsForwardedCall) return true;
                return false;
            }
        }

        /* identify subsequent legs of a ring group overflow call */
        public bool IsInternalRingGroupOverflowCall
        {
            // An abandoned ring-group leg counts as overflow only when the next record in the
            // chain is forwarded, so the forward carries the call on.
            get { return (this.DigitsDialedQueue != null && this.DigitsDialedQueue.IsRingGroup && this.IsAbandonedCall && this.NextRecord != null && this.NextRecord.IsForwardedCall); }
        }

        public bool IsInternalRingGroupDNDOverflowCall
        {
            // A forwarded ring-group record that starts the chain or whose previous record used a
            // different queue, so it is the first leg of this group.
            get { return (this.DigitsDialedQueue != null && this.DigitsDialedQueue.IsRingGroup && this.IsForwardedCall && (this.PreviousRecord == null || (this.PreviousRecord.DigitsDialedQueue != this.DigitsDialedQueue))); }
        }

        public bool IsRingGroupOverflowDueToDND
        {
            // DigitsDialedQueue must be non-null before this is read, since it is dereferenced
            // first. The ring group counts as the overflow cause when its current state is closed
            // or has no available devices.
            get { return (this.DigitsDialedQueue.IsRingGroup && this.IsRingGroupOverflowCall && (((jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup)this.DigitsDialedQueue).QueueNow.IsClosed || ((jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup)this.DigitsDialedQueue).QueueNow.DevicesAvailable.Count == 0)); }
        }

        /* determine if this is an overflow call on a system ring group overflow number */
        public bool IsCalledPartyRingGroupOverflowPoint
        {
            get
            {
                var result = false;

                if (this.DigitsDialedQueue != null && this.DigitsDialedQueue.IsRingGroup && this.CalledParty != null)
                {
                    // The called party may be the overflow point itself. Otherwise the overflow
                    // point ID is looked up as a queue on the ring group's media server, and when
                    // that is a ring group, membership of the called party in it counts.
                    string ovPnt = ((jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup)this.DigitsDialedQueue).OverflowPointID;

                    if (this.CalledParty.ID.Equals(ovPnt))
                    {
                        result = true;
                    }
                    else if (this.DeviceMgr != null)
                    {
                        var qforOVCheck = this.DeviceMgr.GetQueueAnyMediaServer(this.DigitsDialedQueue.MediaServer.ID, ovPnt);
                        var rgforOVCheck = qforOVCheck as jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup;

                        if (rgforOVCheck != null)
                        {
                            // current ring group is the overflow point for a ring group that overflowed
                            result = rgforOVCheck.IsMember(CalledParty.MakeKey());
                        }
                    }
                }

                return result;
            }
        }

        /* determine if this is an overflow call on a hot desk overflow number */
        public bool IsCalledExternalHotDeskOverflowPoint
        {
            get
            {
                var result = false;

                if (this.DigitsDialedQueue != null && this.DigitsDialedQueue.IsRingGroup)
                {
                    // Both the called hot-desk user and the ring group's overflow point ID must be
                    // non-empty, and they must be equal strings.
                    if (!string.IsNullOrEmpty(Parser.CalledHotDeskUser) && !String.IsNullOrEmpty(((jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup)this.DigitsDialedQueue).OverflowPointID))
                    {
                        if (this.Parser.CalledHotDeskUser.Equals(((jaltaRen.BAL.DataAnalysis.Statistics.Queues.RingGroup)this.DigitsDialedQueue).OverflowPointID))
                        {
                            result = true;
                        }
                    }
                }

                return result;
            }
        }

        //---------------------------------------------------------
        public bool IsUnavailableCall
        //---------------------------------------------------------
        {
            // Unavailable flag on an inbound unanswered record. A valid third party makes it
            // unavailable, and its absence makes it the unavailable-abandoned case below.
            get { return 'U' == Parser.TransConfFlag && Parser.IsInboundCall && !Parser.IsAnsweredCall && Parser.IsThirdPartyValid; }
        }

        //------------------------------------------------
        public bool IsUnavailableAbandonedCall
        //------------------------------------------------
        {
            get { return 'U' == Parser.TransConfFlag && Parser.IsInboundCall && !Parser.IsAnsweredCall && !Parser.IsThirdPartyValid; }
        }
        //------------------------------------------------
        public bool IsRequeuedCall
        //------------------------------------------------
        {
            get
            {
                // Requeue flag on an inbound unanswered record. Unlike the interflow and
                // unavailable cases, the third party is not checked.
                return 'R' == Parser.TransConfFlag && Parser.IsInboundCall && !Parser.IsAnsweredCall;
            }
        }

        /// <summary>
        /// Indicates if this call was a "Remote Pick Up" meaning a call acceptance from another extension
        /// when there´s a RPU code followed by dialling the pulsed dialled digits
        /// </summary>
        public bool IsRemotePickUp { get; protected set; }

        /// <summary>
        /// Indicates if this call was dialled using an Account code
        /// </summary>
        public bool IsAccountCodeEntered { get; protected set; }

        /// <summary>
        /// Indicates if this is an Callator 5000 PBX
        /// </summary>
        public bool IsCallator5000 { get; protected set; }

        /// <summary>
        /// Account code credit time in secs
        /// </summary>
        public int AccCodeCreditTime { get; protected set; }

        /// <summary>
        /// Indicates if this is any kind of continuous call
        /// </summary>
        public bool IsContinuingCall
        {
            get
            {
                // A record continues a call when any of five cases holds: interflowed,
                // unavailable, requeued, transferred or conferenced. Abandon-only variants are not
                // included.
                if (IsInterflowedCall) return true;
                if (IsUnavailableCall) return true;
                if (IsRequeuedCall) return true;
                if (IsTransferedCall) return true;
                if (IsConferencedCall) return true;
                return false;
            }
        }

        /// <summary>
        /// Is the record a route optimized call (final optimized record)?
        /// </summary>
        public bool IsRouteOptimizedCall
        {
            get { return Parser.IsInboundCall && Parser.IsRouteOptimizedIncomplete; }
        }

        /// <summary>
        /// Is the record a pre route optimization record - representing the call arriving
        /// at the ACD node? 
        /// </summary>
        public bool IsPreRouteOptimizedRecord
        {
            // Route optimization flag: lower-case 'r' marks the record before optimization and
            // upper-case 'R' the record after it. IsQueueCountPegged skips pre-optimization
            // records when searching for an earlier peg.
            get { return (Parser.RouteOptFlag == 'r'); }
        }

        /// <summary>
        /// Is the record a post route optimization record - representing the call arriving
        /// at the NDD node? 
        /// </summary>
        public bool IsPostRouteOptimizedRecord
        {
            get { return (Parser.RouteOptFlag == 'R'); }
        }

        /// <summary>
        /// Property added to help statistics know if the record is a Net ACD call
        /// </summary>
        public bool IsRequeuedNetACDCall
        {
            // A requeue that came in on a trunk and names a third agent.
            get { return CallingTrunk != null && ThirdAgent != null && IsRequeuedCall; }
        }

        /// <summary>
        /// Property added to help statistics know if the record is a Net ACD call
        /// </summary>
        public bool IsPotentialAnswerNetACDCall
        {
            get
            {
                // The potential Net ACD answer needs a calling trunk, a called agent, an inbound
                // answered record, and valid system and call IDs from the parser.
                return CallingTrunk != null &&
                        CalledAgent != null &&
                        Parser.IsInboundCall &&
                        Parser.IsAnsweredCall &&
                        Parser.IsSysIDValid &&
                        Parser.IsCallIDValid;
            }
        }

        /// <summary>
        /// Property added to help statistics know if the record is a Net ACD call
        /// </summary>
        public bool IsPotentialAbandonedNetACDCall
        {
            get
            {
                return CallingTrunk != null &&
                        Parser.IsSysIDValid &&
                        Parser.IsCallIDValid &&
                        IsAbandonedCall;
            }
        }

        //---------------------------------------------------------
        public bool IsAbandonedCall
        //---------------------------------------------------------
        {
            get
            {
                // A busy record counts as abandoned only when it has no next record or is the last
                // record of its associated call. Example: a busy record followed by another record
                // in the same call gives false. The trans/conf flag must also be blank, 'T' or
                // 'X'.
                if (Parser.IsInboundCall &&
                    !Parser.IsAnsweredCall &&
                    (!Parser.IsBusy || (Parser.IsBusy && (NextRecord == null || (AssociatedCall != null && AssociatedCall.RecordList[AssociatedCall.RecordList.Count - 1] == this)))))
                {
                    return (' ' == Parser.TransConfFlag || 'T' == Parser.TransConfFlag || 'X' == Parser.TransConfFlag);
                }

                return false;
            }
        }

        //------------------------------------------------
        public bool IsACDAbandonedCall
        //------------------------------------------------
        {
            get
            {
                // An abandon counts as ACD only if a digits-dialed queue was resolved for the
                // record.
                return IsAbandonedCall && DigitsDialedQueue != null;
            }
        }
        //------------------------------------------------
        public bool IsInformationalRecord
        //------------------------------------------------
        {
            get;
            protected set;
        }
        //------------------------------------------------
        public SMDRRecordReturnCodes LastError
        //------------------------------------------------
        {
            get { return m_LastError; }
        }
        //------------------------------------------------
        public bool WasSuccessfullyAnalyzed
        //------------------------------------------------
        {
            get { return SMDRRecordReturnCodes.Success == LastError; }
        }
        //------------------------------------------------
        public string UniqueID
        //------------------------------------------------
        {
            get;
            set;
        }
        //------------------------------------------------
        public int SequenceNum
        //------------------------------------------------
        {
            get;
            set;
        }

        private ISMDRRecord m_previousRecord = null;
        //------------------------------------------------
        public virtual ISMDRRecord PreviousRecord
        //------------------------------------------------
        {
            get { return m_previousRecord; }
            // Setting a non-null previous record on an SX2KSMDRRecord while the reorder buffer is
            // in Prelink mode also records the link in the buffer's prelinking logger. Setting
            // null never does.
            set
            {
                m_previousRecord = value;

                if (Sequencer.SMDRReorderBuffer.BufferMode == Sequencer.ReorderBufferMode.Prelink)
                {
                    if (this is SX2KSMDRRecord)
                    {
                        if (value != null)
                        {
                            Sequencer.SMDRReorderBuffer.PreLikingLoggerData.Link(this, value);
                        }
                    }
                }
            }
        }

        //------------------------------------------------
        public virtual ISMDRRecord NextRecord { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public Sequencer.Call AssociatedCall { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public IRecordMatcher RecordMatcher { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public ICallSequencer CallSequencer { get; protected set; }
        //------------------------------------------------
        //------------------------------------------------
        public Device AttendantConsole { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public Device AutoAttendant { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public bool IsCredited { get; set; }
        //------------------------------------------------
        public bool IsInternalCallToOrganisation
        //------------------------------------------------
        {
            get
            {
                // Returns false whenever the media is not a VoiceMediaServer, even for internal
                // calls. An intra-switch inbound call counts only when its ANI is present and
                // shorter than the local minimum. Example: minimum 7, ANI "4003" gives true, and
                // ANI "5551234" gives false.
                VoiceMediaServer voipMedia = this.Media as VoiceMediaServer;

                if (voipMedia == null) return false;
                int LocalNumberMinLength = voipMedia.PhoneRegionalSettings.LocalNumberMinLength;

                return IsInternalCall ||
                IsIntraSwitchOutboundCall ||
                (IsIntraSwitchInboundCall && !String.IsNullOrEmpty(Parser.ANIDigits) && Parser.ANIDigits.Length < LocalNumberMinLength);
            }
        }

        //------------------------------------------------
        protected SMDRRecord()
        //------------------------------------------------
        {
            // Goes through the PreviousRecord setter, but with a null value, so no prelink entry
            // is made.
            PreviousRecord = null;
            NextRecord = null;
            UseAdvancedSubscriberPlan = false;
            DNISSuppressDuration = false;
        }

        //------------------------------------------------
        private IEnumerable<SMDRRecord> PreviousInternalConferenceRecords(string calledAgentId, string thirdAgentId)
        //------------------------------------------------
        {
            // Note the role swap: it matches internal conference records whose calling party is
            // this record's called agent and whose called party is this record's third agent, with
            // an IP trunk third party and no queue. It returns null, not an empty sequence, when
            // there is no associated call.
            if (AssociatedCall != null)
            {
                return AssociatedCall.RecordList.Cast<SMDRRecord>().Where(rec =>
                    rec.IsConferencedInternal &&
                    rec.Parser.CalledParty == thirdAgentId &&
                    rec.Parser.CallingParty == calledAgentId &&
                    rec.Parser.IsThirdPartyIPTrunk &&
                    rec.DigitsDialedQueue == null);
            }

            return null;
        }

        //------------------------------------------------
        public void SetCallatorTransferMissingTTA()
        //------------------------------------------------
        {
            // On ICG media, it targets an unanswered record with no third party and some duration
            // that directly follows a transferred record. The record must have the same non-trunk
            // calling party as that transfer and a non-trunk called party equal to the transfer's
            // third party. It writes zero time to answer into the parser itself, so every later
            // reader sees it.
            MediaServer mediaServer = this.Media;
            if (mediaServer != null && mediaServer.NodeType == BAL.NodeTypes.ICG &&
                (!this.Parser.IsAnsweredCall &&
                 String.Empty == this.Parser.ThirdParty &&
                 this.Parser.CallDurationTotalSecs > 0 &&
                 this.PreviousRecord != null &&
                 this.PreviousRecord.IsTransferedCall &&
                 this.Parser.CallingParty != String.Empty &&
                 !this.Parser.IsCallingPartyTrunk &&
                 this.Parser.CallingParty == this.PreviousRecord.Parser.CallingParty &&
                 this.Parser.CalledParty != string.Empty &&
                 !this.Parser.IsCalledPartyTrunk &&
                 this.Parser.CalledParty == this.PreviousRecord.Parser.ThirdParty))
            {
                this.Parser.TimeToAnswer = "000";
                this.Parser.TimeToAnswerSecs = 0;
            }
        }

        //------------------------------------------------
        public bool IsInternalCallForSupervisedTransferringToCalledPartyFromTrunk
        //------------------------------------------------
        {
            get;
            protected set;
        }

        //------------------------------------------------
        public bool IsEHDAOutboundSummaryRecordWithAccountCode
        //------------------------------------------------
        {
            get
            {
                // Matches a hot-desk outbound record with no calling agent whose previous inbound
                // hot-desk record has the same called agent and account code and a later
                // RecordStarted. CreditAnswerOutbound uses it to keep the account code from being
                // credited on this record.
                if (PreviousRecord != null && PreviousRecord.Parser.IsCalledHotDeskUserValid &&
                    Parser.IsCalledHotDeskUserValid &&
                    PreviousRecord.CalledAgent == CalledAgent && PreviousRecord.Parser.IsInboundCall &&
                    IsOutboundCall && PreviousRecord.AccountCode == AccountCode &&
                    PreviousRecord.RecordStarted > RecordStarted && CallingAgent == null)
                {
                    return true;
                }

                return false;
            }
        }

        //------------------------------------------------
        // Starting here are the auxiliar methods to calculate calls,
        // durations and pegs for each party.
        //------------------------------------------------

        #region CreditAnswerACD methods
        #region CreditAnswerACD

        //------------------------------------------------
        public bool CreditAnswerACD(Device device, ref bool pegCount, ref int duration)
        //------------------------------------------------
        {
            // Passes no secondary device. The secondary device is used only by the DNIS
            // once-per-call check.
            return CreditAnswerACD(device, null, ref pegCount, ref duration);
        }
        //------------------------------------------------

        //------------------------------------------------
        public bool CreditAnswerACD(Device device, Device secondaryDevice, ref bool pegCount, ref int duration)
        //------------------------------------------------
        {
            // pegCount always starts false. If the method leaves by the early returns just below,
            // duration is not touched, so callers must not trust it when the result is false.
            bool ret = false;
            pegCount = false;

            // Lets a voice trunk with a trunk queue through the gate below on any answered call,
            // even one that is not ACD.
            var creditTTAForQueue = device is Boom2.Trunks.VoiceTrunk && TrunkQueue != null && Parser.IsAnsweredCall;

            var isCallbackOutboundRecord = IsCallbackOutboundRecord();
            // Besides answered ACD calls, the overflow ring group, trunk-queue trunks and IVR
            // callback outbound records are let through. Everything else returns false before any
            // switch case.
            if (!IsAnsweredACDCall && !device.Equals(OverflowRingGroup) && !creditTTAForQueue && !isCallbackOutboundRecord)
                return ret;

            // IQS_00008181 - intra-switch regular CbH inbound call to ext and outbound to cell/dir will be credited by skipping the outbound recrods which we now know to be calls to start with
            if (device.Type == DeviceTypes.Agent && CallingParty != null && CallingParty.Type == DeviceTypes.Trunk && !CallingTrunk.IsIntraSwitch &&
                DigitsDialedQueue == null && CalledParty != null &&
                ((CalledParty.Type == DeviceTypes.Trunk && CalledTrunk != null && !CalledTrunk.IsIntraSwitch) ||
                (CalledParty.Type == DeviceTypes.VoiceExtension && CalledExtn != null && CalledExtn.ExtensionType == ExtensionType.VoiceMailIVR)))
            {
                return false;
            }

            // The whole call duration is the starting value. It is zeroed at the end when the
            // device is not credited.
            duration = Parser.CallDurationTotalSecs;
            switch (device.Type)
            {
                case BAL.DeviceTypes.Agent:
                    // The order of checks decides the peg. The called agent takes the normal path.
                    // A calling agent on a callback record, or a third agent in a matching
                    // conference, is credited with no peg, and the break skips the
                    // consultation-transfer and duration steps.
                    if (device == CalledAgent)
                    {
                        ret = true;
                    }
                    else if (device == CallingAgent && IsCallbackOutboundRecord())
                    {
                        ret = true;
                        pegCount = false;
                        break;
                    }
                    else if (ShouldCreditThirdPartyForSX200Stream(device))
                    {
                        ret = true;
                    }
                    else if (ShouldCreditIVRCallBackAsIncomingACDForSX2KStream())
                    {
                        ret = true;
                    }
                    else if ((device == ThirdAgent) && ShouldCreditThirdPartyForConferenceCall(device))
                    {
                        ret = true;
                        pegCount = false;
                        break;
                    }

                    // This runs even when no branch above matched. It writes back into the
                    // record's own CalledPegCount, so once it turns false, every later crediting
                    // of this record that reads CalledPegCount also sees false.
                    CalledPegCount &= ShouldCreditConsultationTransferCall(device);
                    pegCount = CalledPegCount;

                    // When the call duration is zero, the next record's duration is borrowed in
                    // the narrow transfer case handled by TryGetDurationFromNextRecord. Otherwise
                    // it stays 0.
                    if(duration == 0)
                    {
                        duration = TryGetDurationFromNextRecord();
                    }
                    break;
                case BAL.DeviceTypes.VoiceExtension:
                    // Records from ParserTypes.Aria also credit the third extension. Other parser
                    // types credit only the called extension.
                    ret = (device == CalledExtn ||
                           ((ParserTypes.Aria == Parser.ParserType) && (device == ThirdExtn)));
                    pegCount = CalledPegCount;
                    break;
                case BAL.DeviceTypes.Trunk:
                    ret = (device == CallingTrunk);
                    pegCount = CallingPegCount;
                    break;
                case BAL.DeviceTypes.HotDeskUser:
                    ret = (device == CalledEmployee) ||
                          ((ParserTypes.Aria == Parser.ParserType) && (device == ThirdEmployee));
                    pegCount = CalledPegCount;
                    break;
                case BAL.DeviceTypes.Queue:
                    // Fix for Bug #19098 - Exclude VoiceQueue peg from the net acd call recs.
                    ret = (device == DigitsDialedQueue || (device.Equals(OverflowRingGroup) && !device.Equals(CalledParty))) && !IsAbandonedCall; 

                    if (Boom2.GlobalStats.StatisticGlobal.Settings.LineUpQueueByPeriodWithQueueByAgentForTransConfCalls)
                    {
                        // Under this setting, an intra-switch record on the digits-dialed queue
                        // with no called hot-desk user, whose agent did not fail over to this
                        // media, credits zero duration so the same time is not counted on both
                        // switches. CallFailedOverToQueueingGateway is given the queue's media
                        // server as its device.
                        if (String.IsNullOrEmpty(Parser.CalledHotDeskUser) && IsQueueBaseSmdrRecordForIntraSwitchCall(device) && !CallFailedOverToQueueingGateway(device.MediaServer))
                        {
                            // IQS_00008029 - inter-switch and intra-switch intra-cluster transferred conferenced
                            // calls getting double credited
                            duration = 0;
                        }

                        // Only when one of these holds does pegCount take QueuePegCount. Otherwise
                        // it stays false from the top, and the queue is credited duration without
                        // a call count.
                        if (((device.MediaServer == this.Media) && !IsInternalTransfer(device) && 
                            !(IsVWMCallback && CallingParty is Boom2.Agents.VoiceAgent)) ||
                            (device is Boom2.Queues.RingGroup) || !IsQueueCountPegged(device) || HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered())
                        {
                            pegCount = QueuePegCount;
                        }

                        if (duration == 0)
                        {
                            // IQS_00007822 - Cbh to extn setting missing tt/a value
                            duration = TryGetDurationFromNextRecord();
                        }
                    }
                    else
                    {
                        // A queue on a different media than the called agent is treated as network
                        // ACD. It is not credited here unless the agent failed over to this media,
                        // and then only when IsQueueCountPegged reports true.
                        if ((CallIsFromNetworkACD(device) && !CallFailedOverToQueueingGateway(device)) && IsQueueCountPegged(device))
                        {
                            // This call is for the other site Queue being handled by this media server, so we dont want to
                            // credit it locally, unless it has failed over to here.
                            ret = false;
                        }

                        pegCount = QueuePegCount;
                    }
                    break;
                case BAL.DeviceTypes.ANI:
                    ret = device == ANIDigits;

                    // ANI is not credited when the queue and the called agent sit on different
                    // media, for the same reason network ACD queues are skipped.
                    if (CalledAgent != null && DigitsDialedQueue != null && DigitsDialedQueue.GetMediaID() != CalledAgent.GetMediaID())
                    {
                        ret = false;
                    }
                    pegCount = ANIPegCount;
                    break;
                case BAL.DeviceTypes.DNIS:
                    // The DNIS device is marked as crediting ACD before the once-per-call check,
                    // which reads that mark. The device must be a VoiceDNIS, because it is cast
                    // directly.
                    ret = device == DNISDigits;

                    pegCount = DNISPegCount;
                    ((Boom2.DNIS.VoiceDNIS)device).IsCreditingAsACD = true;

                    CreditDnisOnlyOncePerDevicePerCall(device, secondaryDevice, ref pegCount);
                    break;

                case BAL.DeviceTypes.AccountCode:
                    ret = device == AccountCode;
                    pegCount = AccCodePegCount;
                    // With account-code duration pegging off, the code is credited with a count
                    // only.
                    if (!AccCodePegDuration)
                    {
                        duration = 0;
                    }
                    break;
                default:
                    break;
            }

            // A device not credited by this record ends with zero duration, while pegCount keeps
            // whatever its case assigned.
            if (!ret)
            {
                duration = 0;
            }

            return ret;
        }

        //------------------------------------------------
        private bool HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered()
        //------------------------------------------------
        {
            // check if short abandon should be responded to peg a call with 
            // full digits dialed as an answered call
            if (Boom2.GlobalStats.StatisticGlobal.Settings.HandleInternalAbandonAcdWithFullDigitsDialedAsAnswered)
            {
                // Walks back through previous records. It is true when an earlier record was an
                // unanswered, inbound, internal queue-reporting call with an answering agent
                // group, a valid caller and at least three parsed segments, and one of this
                // record's parsed segments contains that group string. Example: group "12" and
                // this record's segments "9" and "412" match.
                var alreadyProcessed = new HashSet<ISMDRRecord>();
                var previousRecord = this.PreviousRecord;

                while (previousRecord != null && !alreadyProcessed.Contains(previousRecord))
                {
                    // Check if previous record was RingGroup-Extn and digits dialed were full AGT number.
                    // Sometime the full credit is lost and we misattribute call answered by remote agent as a call returned to queue by receiving agent
                    // So in this case, we'll credit the call as answered.
                    var previousSMDRRecord = previousRecord as SMDRRecord;
                    // The match is refused when the earlier record would itself be skipped as an
                    // IVR-port abandon, so an IVR leg cannot turn this queue leg into an answered
                    // one.
                    var skipAbandonForIVRPort = previousSMDRRecord != null && previousSMDRRecord.SkipAbandonForIVRPort();

                    if (!previousRecord.Parser.IsAnsweredCall &&
                        previousRecord.Parser.IsInboundCall &&
                        previousRecord.IsInternalCall &&
                        previousRecord.Parser.DoesDigitsDialedContainQueueReporting &&
                        !string.IsNullOrEmpty(previousRecord.Parser.AnsweringAgentGrp) &&
                        previousRecord.Parser.IsCallingPartyValid &&
                        previousRecord.Parser.DigitsDialedParsed.Length >= 3 &&
                        Array.FindAll(Parser.DigitsDialedParsed, (agtGrp => agtGrp.Contains(previousRecord.Parser.AnsweringAgentGrp))).Length != 0 &&
                        !skipAbandonForIVRPort)
                    {
                        return true;
                    }

                    alreadyProcessed.Add(previousRecord);
                    previousRecord = previousRecord.PreviousRecord;
                }
            }

            return false;
        }

        //------------------------------------------------
        public bool SkipAbandonForIVRPort()
        //------------------------------------------------
        {
            // Bugzilla #16773: when doing internal calls in the case of in-bound calls to IVR,
            // if the queue appears in both legs of the call, skip the in-bound abandon IVR record
            if (false == (IsAbandonedCall && IsInternalCall && DigitsDialedQueue != null))
            {
                return false;
            }

            #region Exit Condition #1 - Caller is not (E\I)VR or an external call
            // "external (IVR)" - IVR is set as External Extension in Admin
            if (!(CallingExtn != null && (CallingExtn.ExtensionType == ExtensionType.ExternalExtension || CallingExtn.ExtensionType == ExtensionType.VoiceMailIVR)))
            {
                // Callers other than external or voice-mail/IVR extensions never skip their
                // abandon.
                return false;
            }
            #endregion

            #region Exit Condition #2 - Look through all records in call for this queue being answered properly.
            // Look for this queue being answered correctly.
            return this.AssociatedCall.RecordList.Any(x => x.DigitsDialedQueue == this.DigitsDialedQueue && x.IsAnsweredACDCall);
            #endregion
        }

        //------------------------------------------------
        private void CreditDnisOnlyOncePerDevicePerCall( Device dnis, Device secondaryDevice, ref bool pegCount )
        //------------------------------------------------
        {
            // Acts only when the peg is still on, the device is a VoiceDNIS, and the
            // reorder-buffer call reports this DNIS, with the same secondary device and crediting
            // mode, as already counted. Only the count is turned off, and the duration is left
            // alone.
            var voiceDnis = dnis as Boom2.DNIS.VoiceDNIS;

            // #18154 - Since this exists to ensure a DNIS isn't double-pegged, only check the DNIS if the record says to peg it
            if( pegCount && voiceDnis != null && this.ReorderBufferCall != null && this.ReorderBufferCall.IsDnisPegAlreadyCounted( voiceDnis, secondaryDevice, voiceDnis.IsCreditingAsIQDNIS, voiceDnis.IsCreditingAsACD ) )
            {
                // turn off the peg - just credit duration.
                pegCount = false;
            }
        }

        #region Private methods used by MediaServer.cs

        //------------------------------------------------
        protected bool ShouldCreditConsultationTransferCall(Device device)
        //------------------------------------------------
        {
            // Checked only for the called agent. The credit is refused when the call holds an
            // earlier-generated internal ACD transfer record that is credited and pegged, with the
            // same called party and digits dialed, and this record is not internal.
            bool ret = true;

            // When called Agent is crediting ACD, can be 'ACD consultation transfer call', so need to check previous internal transfer records.
            if (device == CalledAgent && AssociatedCall != null)
            {
                // If there's ACD transfer by internal agent, don't credit ACD because this previous internal transfer is what should be credited in this case.
                foreach (SMDRRecord r in AssociatedCall.RecordList)
                {
                    if (r.IsInternalCall && r.IsACDCall && r.CalledPegCount && r.IsCredited && r.IsTransferedCall && 
                        !this.IsInternalCall && r.CalledParty == this.CalledParty && r.DigitsDialed == this.DigitsDialed && r.RecordGenerated < this.RecordGenerated)
                    {
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        private int TryGetDurationFromNextRecord()
        {
            int duration = 0;
            // Borrows the next record's total duration only for an answered ACD record with zero
            // duration whose previous record was an answered outbound transfer. In every other
            // case the result is 0.
            if (IsAnsweredACDCall && Parser.CallDurationTotalSecs == 0 && PreviousRecord != null && PreviousRecord.IsAnsweredOutboundCall && PreviousRecord.IsTransferedCall && NextRecord != null)
                duration = NextRecord.Parser.CallDurationTotalSecs;
            return duration;
        }

        //------------------------------------------------
        private bool ShouldCreditThirdPartyForConferenceCall(Device device)
        //------------------------------------------------
        {
            // If this is a Internal Conferenced Call
            if (IsConferencedInternal)
            {
                if (CalledAgent == device && Parser.IsThirdPartyTrunk)
                {
                    if (AssociatedCall != null && AssociatedCall.RecordList != null &&
                        AssociatedCall.RecordList.Any(
                            r => r.IsConferencedCall && !r.IsConferencedInternal &&
                                    (r.ThirdAgent == CalledAgent && r.CalledAgent == CallingAgent)))
                    {
                        return true;
                    }

                    else if (ReorderBufferCall != null && ReorderBufferCall.Records != null &&
                            ReorderBufferCall.Records.Any(
                                r => ((SMDRRecord) r).IsConferencedCall && !r.IsConferencedInternal &&
                                        (((SMDRRecord) r).ThirdAgent == CalledAgent &&
                                        ((SMDRRecord) r).CalledAgent == CallingAgent)))
                    {
                        return true;
                    }
                }
            }
            else if (IsConferencedCall)
            {
                // External conference from a trunk: the third agent is credited only if
                // PreviousInternalConferenceRecords finds the matching internal conference, whose
                // calling party is this called agent and whose called party is this third agent.
                if (CalledAgent != null && ThirdAgent != null && device == ThirdAgent && Parser.IsCallingPartyTrunk)
                {
                    // Credited only when a matching internal conference record exists in the
                    // associated call.
                    var previousConfRecords = PreviousInternalConferenceRecords(CalledAgent.ID, ThirdAgent.ID);
                    return (previousConfRecords != null && previousConfRecords.Any());
                }
            }

            return false;
        }

        //------------------------------------------------
        /// Checks if this record should be credited as an ACD record in SX2000 stream
        private bool ShouldCreditIVRCallBackAsIncomingACDForSX2KStream()
        //------------------------------------------------
        {
            // The same setting and IVR-segment test that IsACDCall uses for outbound callbacks, so
            // records that pass there also credit agents here.
            return Boom2.GlobalStats.StatisticGlobal.Settings.HandleIVRCallBackAsIncomingACD && this is SX2KSMDRRecord && ((SX2KSMDRRecord)this).IsIVRCallSegment;
        }

        //------------------------------------------------
        /// <summary>
        /// Checks if this record should be credited as an ACD record in SX200 stream
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private bool ShouldCreditThirdPartyForSX200Stream(Device device)
        //------------------------------------------------
        {
            // For ParserTypes.Aria records the third agent is credited in addition to the called
            // agent.
            return ParserTypes.Aria == Parser.ParserType && device == ThirdAgent;
        }

        //------------------------------------------------
        private bool IsCallbackOutboundRecord() //Bugzilla #19283
        //------------------------------------------------
        {
            // Only outbound records with a queue, and only while IVR callbacks are handled as
            // incoming ACD. It walks back to a record on the same queue that is a VWM callback and
            // whose calling party ID equals this record's first parsed digit segment.
            bool isCallbackRecord = false;
            if (
               Boom2.GlobalStats.StatisticGlobal.Settings.HandleIVRCallBackAsIncomingACD &&
                    IsOutboundCall
                    && DigitsDialedQueue != null)
            {
                var record = this.PreviousRecord;
                var alreadyProcessed = new HashSet<ISMDRRecord>();
                while (record != null && alreadyProcessed.Contains(record) == false)
                {
                    //Break at first encounter of IVR record
                    if (record.DigitsDialedQueue == this.DigitsDialedQueue && record.IsVWMCallback &&
                        Parser.DigitsDialedParsed != null && record.CallingParty != null &&
                        Parser.DigitsDialedParsed[0].ToString() == record.CallingParty.ID)
                    {
                        isCallbackRecord = true;
                        break;
                    }
                    alreadyProcessed.Add(record);
                    record = record.PreviousRecord;
                }
            }

            return isCallbackRecord;
        }

        //------------------------------------------------
        private bool IsQueueBaseSmdrRecordForIntraSwitchCall(Device device)
        //------------------------------------------------
        {
            // True only for the digits-dialed queue itself when the called trunk is intra-switch.
            return (device == DigitsDialedQueue && CalledTrunk != null && CalledTrunk.IsIntraSwitch);
        }

        //------------------------------------------------
        private bool CallIsFromNetworkACD(Device device)
        //------------------------------------------------
        {
            // Compares media IDs. A call with no called agent never counts as network ACD.
            return CalledAgent != null && device.GetMediaID() != CalledAgent.GetMediaID();
        }

        //------------------------------------------------
        private bool CallFailedOverToQueueingGateway(Device mediaServer)
        //------------------------------------------------
        {
            // True only when the called party is a voice agent currently on its secondary media
            // and the given device's media ID equals that secondary media server's ID.
            var calledVoiceAgent = CalledAgent as Boom2.Agents.VoiceAgent;
            if (calledVoiceAgent == null)
            {
                return false;
            }

            if (!calledVoiceAgent.IsOnSecondaryMedia)
            {
                return false;
            }

            var currentMSServerID = mediaServer.GetMediaID();
            var secondaryMSServerID = calledVoiceAgent.SecondaryMediaServer.ID;

            // Check if the media server of the record is the failover MS Server (meaning that the call
            // was correctly delivered when the ACD mediaServer failed.
            return currentMSServerID.Equals(secondaryMSServerID);
        }

        //------------------------------------------------
        private bool IsQueueCountPegged(Device device)
        //------------------------------------------------
        {
            // Returns true outright when there is no previous record, when there is no called
            // agent and this is not a post-route-optimized record, or when this is not a VWM call
            // and the queue is unknown on this media. Otherwise it searches for another record
            // that already hit this queue.
            var previousSMDRRecord = this.PreviousRecord;

            if (previousSMDRRecord == null ||
                (this.CalledAgent == null && !IsPostRouteOptimizedRecord) ||
                (!this.IsVWMCall && this.DeviceMgr.GetQueue(Media.ID, device.ID) == null))
            {
                return true;
            }

            // Else check if there was previously a record that pegged this queue
            bool found = false;
            var alreadyProcessed1 = new System.Collections.Generic.HashSet<ISMDRRecord>();
            // The backward search needs the same queue object on the queue's own media, a segment
            // that IsCallSegmentValid accepts, and a record that is not pre-route-optimized.
            while (previousSMDRRecord != null && !alreadyProcessed1.Contains(previousSMDRRecord))
            {
                // Defect 14475 - abn/ans calls split across interrupted record.
                // We dont want to be comparing calls that might be part of a 
                // interrupted call, but just moved to a newer call id after the interrupt
                if (previousSMDRRecord.DigitsDialedQueue != null &&
                    previousSMDRRecord.DigitsDialedQueue == device && previousSMDRRecord.Media == device.MediaServer &&
                    this.IsCallSegmentValid(previousSMDRRecord) && !previousSMDRRecord.IsPreRouteOptimizedRecord)
                {
                    found = true;
                    break;
                }

                alreadyProcessed1.Add(previousSMDRRecord);
                previousSMDRRecord = previousSMDRRecord.PreviousRecord;
            }

            // BUGZILLA 14666
            // check the forward records for a forwarded nacd call record that has pegged the queue already
            // We do a lot of work here in an attempt to avoid the record intersection issue, where the previous record
            // and the nextRecord may not always be the associated records as per the callID.
            if (!found)
            {
                // The forward search stays inside the call. Each next record must share this call
                // ID, name it as its associated call ID, or follow a transferred record associated
                // with it. The comparison ID never changes while walking.
                var nextSMDRRecord = this.NextRecord;

                var nextRecCallID = this.CallID;

                var alreadyProcessed2 = new System.Collections.Generic.HashSet<ISMDRRecord>();
                while (nextSMDRRecord != null && (!alreadyProcessed2.Contains(nextSMDRRecord)) && (nextSMDRRecord.CallID == nextRecCallID ||
                    nextSMDRRecord.AssocCallID == nextRecCallID ||
                    (nextSMDRRecord.PreviousRecord != null && nextSMDRRecord.PreviousRecord.IsTransferedCall &&
                    nextSMDRRecord.PreviousRecord.AssocCallID == nextRecCallID)))
                {
                    if (nextSMDRRecord.DigitsDialedQueue != null && nextSMDRRecord.DigitsDialedQueue == device &&
                        nextSMDRRecord.Media == device.MediaServer &&
                        this.IsCallSegmentValid(nextSMDRRecord) && !nextSMDRRecord.IsPreRouteOptimizedRecord)
                    {
                        found = true;
                        break;
                    }

                    alreadyProcessed2.Add(nextSMDRRecord);
                    nextSMDRRecord = nextSMDRRecord.NextRecord;
                }
            }

            return found;
        }

        //------------------------------------------------
        private bool IsInternalTransfer(Device device)
        //------------------------------------------------
        {
            bool ret = false;

            // An internal ACD record without valid digits dialed arrived by transfer rather than
            // by dialing. It counts as an internal transfer only when IsQueueCountPegged also
            // holds.
            if (this.IsInternalCall &&   /* 1) If internal call */
                this.IsACDCall &&        /* 2) is an ACDCall (not internal dialing) */
                !Parser.IsDigitsDialedValid
                /* 3) IsFrom transfer flag (digitsDialed will not exits) */
                && this.IsQueueCountPegged(device)
                /* 4) That the count is pegged */
                )
            {
                ret = true;
            }

            return ret;
        }

        //------------------------------------------------
        private bool IsCallSegmentValid(ISMDRRecord record)
        //------------------------------------------------
        {
            // Defect 14173 - Spike in Inbound ACD staffed calls. In this instance, the 
            // inbound outbound xfers had an internal split call that pegged the queue.
            if (record.IsInternalCall &&
                record.IsSpeedCall &&
                record.IsAbandonedCall &&
                record.DigitsDialedQueue != null &&
                record.PreviousRecord != null &&
                record.PreviousRecord.IsSpeedCall &&
                record.PreviousRecord.IsTransferedCall)
                return false;
            return true;
        }
        #endregion
        #endregion
        #region CreditAnswerACD (with timeToAns)
        //------------------------------------------------
        public bool CreditAnswerACD(Device device, ref bool pegCount, ref int duration, ref int timeToAns)
        //------------------------------------------------
        {
            return CreditAnswerACD(device, null, ref pegCount, ref duration, ref timeToAns);
        }
        //------------------------------------------------

        //------------------------------------------------
        public bool CreditAnswerACD(Device device, Device secondaryDevice, ref bool pegCount, ref int duration, ref int timeToAns)
        //------------------------------------------------
        {
            // timeToAns is written only for credited devices. Under the queue line-up setting,
            // queues on another media that are not ring groups keep the caller's value, so only
            // the local switch reports time to answer.
            bool ret = CreditAnswerACD(device, secondaryDevice, ref pegCount, ref duration);

            if (ret)
            {
                // IQS_00007724 - Intra-switch new format CbH calls not emitting correct TT/A value
                if (!Boom2.GlobalStats.StatisticGlobal.Settings.LineUpQueueByPeriodWithQueueByAgentForTransConfCalls ||
                    !(device is Boom.Queue) || (device.MediaServer == this.Media) || (device is Boom2.Queues.RingGroup))
                {
                    timeToAns = Parser.TimeToAnswerSecs;
                }
            }

            return ret;
        }
        #endregion

        #region CreditAnswerNonACD

        //------------------------------------------------
        public bool CreditAnswerNonACD(Device device, ref bool pegCount, ref int duration)
        //------------------------------------------------
        {
            return CreditAnswerNonACD( device, null, ref pegCount, ref duration );
        }
        //------------------------------------------------

        //------------------------------------------------
        public bool CreditAnswerNonACD(Device device, Device secondaryDevice, ref bool pegCount, ref int duration)
        //------------------------------------------------
        {
            // Count and duration are cleared first, so any device not credited here returns false
            // with both zeroed.
            bool ret = false;
            pegCount = false;

            duration = 0;
            if (!IsAnsweredNonACDCall)
            {
                return false;
            }

            switch (device.Type)
            {
                case BAL.DeviceTypes.Trunk:
                    ret = (device == CallingTrunk);
                    pegCount = CallingPegCount;
                    break;
                case BAL.DeviceTypes.Agent:
                    ret = ((device == CalledAgent) ||
                            ((ParserTypes.Aria == Parser.ParserType) && (device == ThirdAgent)));
                    if (ret)
                    {
                        pegCount = CalledPegCount;
                    }
                    else if (device == CallingAgent && IsInternalCall && !IsOutboundCall && !ShouldPegCallingDeviceOnTransferredOutboundCall())
                    {
                        ret = true;
                        pegCount = false;   // To avoid double ATF
                    }
                    break;
                case BAL.DeviceTypes.HotDeskUser:
                    ret = (device == CalledEmployee) ||
                          ((ParserTypes.Aria == Parser.ParserType) && (device == ThirdEmployee));
                    pegCount = CalledPegCount;
                    break;
                case BAL.DeviceTypes.VoiceExtension:
                    ret = (device == CalledExtn) || ((ParserTypes.Aria == Parser.ParserType) && (device == ThirdExtn));

                    // The AutoAttendant should be pegged on all Auto Attendant Calls
                    if (ParserTypes.Aria == Parser.ParserType && device == this.AutoAttendant && this.Parser.IsCalledPartyValid)
                    {
                        pegCount = this.CalledPegCount;
                        duration = 0;
                        return true;
                    }

                    pegCount = CalledPegCount;
                    break;
                case BAL.DeviceTypes.ANI:
                    ret = (device == ANIDigits);
                    pegCount = ANIPegCount;
                    break;
                case BAL.DeviceTypes.DNIS:
                    ret = device == DNISDigits;
                    pegCount = DNISPegCount;
                    ((Boom2.DNIS.VoiceDNIS)device).IsCreditingAsACD = false;

                    CreditDnisOnlyOncePerDevicePerCall(device, secondaryDevice, ref pegCount);
                    break;
                case BAL.DeviceTypes.AccountCode:
                    // Account codes typed by the caller (completion flag 'C') are not credited on
                    // non-ACD answers.
                    ret = (device == AccountCode && !IsAccountCodeEnteredByCaller);
                    pegCount = AccCodePegCount;
                    if (!AccCodePegDuration)
                    {
                        duration = 0;
                    }
                    break;
                default:
                    break;
            }

            if (ret)
            {
                // Only credited devices receive the call duration. Every other path ends at 0 from
                // the top.
                duration = Parser.CallDurationTotalSecs;
            }

            return ret;
        }
        #endregion

        #region CreditAnswerNonACD (with timeToAns)
        //------------------------------------------------
        public bool CreditAnswerNonACD(Device device, ref bool pegCount, ref int duration, ref int timeToAns)
        //------------------------------------------------
        {
            return CreditAnswerNonACD( device, null, ref pegCount, ref duration, ref timeToAns );
        }
        //------------------------------------------------

        //------------------------------------------------
        public bool CreditAnswerNonACD(Device device, Device secondaryDevice, ref bool pegCount, ref int duration, ref int timeToAns)
        //------------------------------------------------
        {
            bool ret = CreditAnswerNonACD(device, secondaryDevice, ref pegCount, ref duration);

            if (ret)
            {
                // The time to answer is copied only when the device was credited. Otherwise the
                // caller's value is kept.
                timeToAns = Parser.TimeToAnswerSecs;
            }

            return ret;
        }
        #endregion

        #region CreditAnswerOutbound

        //------------------------------------------------
        public bool CreditAnswerOutbound(Device device, IMedia media, ref bool pegCount, ref int duration)
        //------------------------------------------------
        {
            bool ret = false;
            pegCount = false;
            duration = 0;
            bool pegDuration = true;
            bool creditNonAnswer = false;

            // If this is an interflowed, ringgroup interflowed or requeued outbound call, do not peg agent - it will be pegged on the external party side.
            if (this.IsInterflowedCall || this.IsRingGroupOverflowCall || this.IsRequeuedCall)
            {
                // These records return false with count and duration already zeroed, so the far
                // side of the call does the crediting.
                return false;
            }

            //16969 Add an exemption for newer MX upgrades
            if (media != null && this.IsOutboundCall && !this.IsAnsweredOutboundCall)
            {
                // A media may ask for outbound calls to be credited even when unanswered. Internal
                // records need no such setting, since they are let in below regardless.
                creditNonAnswer = media.CreditNonAnsweredOutboundCalls && this.IsOutboundCall;
            }

            if (IsAnsweredOutboundCall || IsInternalCall || creditNonAnswer)
            {
                // Outbound crediting goes to the called trunk and the calling agent, employee or
                // extension, each with its own count and duration flags. ANI and DNIS keep
                // pegDuration true, so they always get the duration when credited.
                switch (device.Type)
                {
                    case BAL.DeviceTypes.Trunk:
                        ret = (device == CalledTrunk);
                        pegCount = CalledPegCount;
                        pegDuration = CalledPegDuration;
                        break;
                    case BAL.DeviceTypes.Agent:
                        ret = (device == CallingAgent);
                        pegCount = CallingPegCount;
                        pegDuration = CallingPegDuration;
                        break;
                    case BAL.DeviceTypes.HotDeskUser:
                        ret = (device == CallingEmployee);
                        pegCount = CallingPegCount;
                        pegDuration = CallingPegDuration;
                        break;
                    case BAL.DeviceTypes.VoiceExtension:
                        ret = (device == CallingExtn);
                        pegCount = CallingPegCount;
                        pegDuration = CallingPegDuration;
                        break;
                    case BAL.DeviceTypes.ANI:
                        ret = (device == ANIDigits);
                        pegCount = ANIPegCount;
                        break;
                    case BAL.DeviceTypes.DNIS:
                        ret = (device == DNISDigits);
                        pegCount = DNISPegCount;
                        break;
                    case BAL.DeviceTypes.AccountCode:
                        // Account codes typed by the called party ('R') are excluded. The hot-desk
                        // summary record with the same code also gets nothing, so the earlier
                        // inbound record is the only one credited.
                        ret = (device == AccountCode && !IsAccountCodeEnteredByCalled);
                        pegCount = AccCodePegCount;
                        pegDuration = AccCodePegDuration;
                        if (IsEHDAOutboundSummaryRecordWithAccountCode)
                        {
                            ret = false;
                            pegCount = false;
                            duration = 0;
                        }
                        break;
                    default:
                        break;
                }
            }

            // The duration is written only when the device is credited and its duration peg is on.
            // Otherwise it stays 0.
            if (ret && pegDuration)
            {
                duration = Parser.CallDurationTotalSecs;
            }

            return ret;
        }

        //---------------------------------------------------------
        public bool ShouldPegCallingDeviceOnTransferredOutboundCall()
        //---------------------------------------------------------
        {
            //  Anomaly 16378: peg agent for the calling party for all transfers except if they are transferred to a trunk

            var alreadyProcessed = new HashSet<ISMDRRecord>();
           
            // Walks back, stopping at any previous record that is not an SMDRRecord. A record
            // whose called party is our calling party blocks the peg when its third party is a
            // trunk or is our called party. For internal calls it also blocks when its third party
            // equals ours.
            for(ISMDRRecord record = this.PreviousRecord; record != null && !alreadyProcessed.Contains(record); record = record.PreviousRecord as SMDRRecord)
            {
                
                if (record.CalledParty == CallingParty)
                {
                    if (record.Parser.IsThirdPartyTrunk || (record.ThirdParty != null && record.ThirdParty == CalledParty))
                        return false;

                    if (IsInternalCall && record.ThirdParty != null && record.ThirdParty == ThirdParty)
                        return false;
                }

                alreadyProcessed.Add(record);
            }

            return true;
        }
        #endregion
        #region CreditAbandonned

        //------------------------------------------------
        public bool CreditAbandonned(Device device, ref bool pegCount, ref int duration)
        //------------------------------------------------
        {
            bool ret = false;

            // Fix for Voicemail/TT/A'ed Internal Calls pegged as short abandon
            if (Boom2.GlobalStats.StatisticGlobal.Settings.IgnoreInternalShortAbandonRecords &&
                IsInternalCall && 
                Parser.DoesDigitsDialedContainQueueReporting &&
                !string.IsNullOrEmpty(Parser.AnsweringAgentGrp) &&
                Parser.DigitsDialed.Contains(Parser.AnsweringAgentGrp) && 
                Parser.CallDurationTotalSecs < DigitsDialedQueue.ShortAbdn)
            {
                pegCount = false;
                return ret;
            }

            bool handledAsAbandon = false;
            // Devices other than ring groups are handled as abandons whenever the call is
            // abandoned. A ring group is handled only when the call is neither overflow nor
            // forwarded, or when the device is the overflow ring group itself.
            if (IsAbandonedCall && ((!(device is Boom2.Queues.RingGroup)) || ((!IsRingGroupOverflowCall &&
                !IsForwardedCall) || device.Equals(OverflowRingGroup))))
            {
                handledAsAbandon = true;
                switch (device.Type)
                {
                    case DeviceTypes.Trunk:
                        ret = ((device == CallingTrunk) && CallingPegCount);
                        break;
                    case BAL.DeviceTypes.Agent:
                        ret = (device == CalledAgent);
                        break;
                    case BAL.DeviceTypes.Queue:
                        // #3545 Only the first queue needs to be pegged on unavailable Abandon or interflowed abandon records.
                        bool previousIsUnavailableCall = (this.PreviousRecord != null &&
                                                         this.PreviousRecord.IsUnavailableCall &&
                                                         this.PreviousRecord.DigitsDialedQueue == this.DigitsDialedQueue);
                        bool previousIsInterflowedCall = (this.PreviousRecord != null &&
                                                         this.PreviousRecord.DigitsDialedQueue == this.DigitsDialedQueue &&
                                                         this.PreviousRecord.IsAnsweredACDCall &&
                                                         (this.PreviousRecord.Parser.ThirdParty == this.Parser.CalledParty ||
                                                         !this.IsInternalCall));
                        // Check if the abandon belongs to the ringgroup or overflow group but has already been pegged earlier in 
                        // the ACD call.
                        if ((device.Equals(DigitsDialedQueue) || device.Equals(OverflowRingGroup))
                            && !previousIsUnavailableCall
                            && !previousIsInterflowedCall
                            && ((this.DigitsDialedQueue.MediaServer == this.Media)
                               || (this.Parser.IsCalledPartyValid && this.DigitsDialedQueue.ID != this.Parser.CalledParty)
                               || (device is Boom2.Queues.RingGroup)))
                        {
                            ret = true;
                        }
                        else
                        {
                            ret = false;
                        }
                        break;
                    case BAL.DeviceTypes.VoiceExtension:
                        ret = (device == CalledExtn);
                        break;
                    case BAL.DeviceTypes.ANI:
                        // ANI is credited only when there is no queue or the queue is on this
                        // media. This case also always copies ANIPegCount into pegCount, credited
                        // or not.
                        ret = ((device == ANIDigits) && (this.DigitsDialedQueue == null ||
                            this.DigitsDialedQueue.MediaServer == this.Media));
                        pegCount = ANIPegCount;
                        break;
                    case BAL.DeviceTypes.DNIS:
                        {
                            // A DNIS already covered by a previous unavailable record with the
                            // same DNIS is not credited again.
                            var result = this.PreviousRecord != null &&
                                         this.PreviousRecord.IsUnavailableCall &&
                                         this.PreviousRecord.DNISDigits == this.DNISDigits;
                            ret = (device == DNISDigits && !result);
                        }
                        break;
                    case BAL.DeviceTypes.HotDeskUser:
                        ret = (device == CalledEmployee);
                        break;
                    default:
                        break;
                }
            }

            if (!handledAsAbandon)
            {
                // Records that are not plain abandons still credit the calling trunk when they are
                // interflow- or unavailable-abandoned.
                if (device.Type == BAL.DeviceTypes.Trunk && (IsInterflowedAbandonedCall || IsUnavailableAbandonedCall))
                {
                    ret = (device == CallingTrunk);
                }
                #region IVR abandon handling
                else if (ParserTypes.Aria == Parser.ParserType && AutoAttendant != null)
                {
                    // For ParserTypes.Aria records with an auto attendant, an unanswered call with
                    // no valid called party is pegged on the auto attendant. Its duration includes
                    // the ringing: 20 s of call plus 8 s to answer gives 28 s. It returns before
                    // the ICG check below.
                    ret = ((device == AutoAttendant) && !Parser.IsCalledPartyValid);
                    if (ret)
                    {
                        pegCount = true;
                        duration = Parser.CallDurationTotalSecs + Parser.TimeToAnswerSecs;
                    }
                    return ret;
                }
                #endregion
            }

            // Stop wrong internal abandon short pegs due to Decoy IVR records
            if (Media.NodeType == BAL.NodeTypes.ICG)
            {
                bool shouldIgnore = false;
                int dummy = 0;
                if (PreviousRecord != null && PreviousRecord.CreditAbandonned(device, ref shouldIgnore, ref dummy))
                {
                    ret = false; // This record was handled, on the previous record
                }
            }

            // Credited abandons always peg a call and take the plain call duration. For uncredited
            // devices, pegCount keeps whatever the case above assigned, or the caller's value.
            if (ret)
            {
                pegCount = true;
                duration = Parser.CallDurationTotalSecs;
            }

            return ret;
        }

        #region CreditACDAbandonned

        //------------------------------------------------
        public bool CreditACDAbandonned(Device device, ref bool pegCount, ref int duration)
        //------------------------------------------------
        {
            bool ret = false;
            // Restricts abandon crediting to records with a resolved queue. Otherwise pegCount and
            // duration are left as the caller passed them.
            if (IsACDAbandonedCall)
            {
                ret = CreditAbandonned(device, ref pegCount, ref duration);
            }

            return ret;
        }
        #endregion

        #endregion

        #region CreditRequeued
        //------------------------------------------------
        public bool CreditRequeued(Device device, ref bool pegCount)
        //------------------------------------------------
        {
            bool ret = false;

            // The calling trunk gets credit without a count. Every other device is counted unless
            // the requeue went to a trunk third party. pegCount is written only for the listed
            // device types, and only on requeued records.
            if (IsRequeuedCall)
            {
                switch (device.Type)
                {
                    case BAL.DeviceTypes.Trunk:
                        pegCount = false;
                        ret = (device == CallingTrunk);
                        break;
                    case BAL.DeviceTypes.Agent:
                        pegCount = !Parser.IsThirdPartyTrunk;
                        ret = (device == ThirdAgent);
                        break;
                    case BAL.DeviceTypes.Queue:
                        pegCount = !Parser.IsThirdPartyTrunk;
                        ret = ((device == DigitsDialedQueue));
                        break;
                    case BAL.DeviceTypes.VoiceExtension:
                        pegCount = !Parser.IsThirdPartyTrunk;
                        ret = (device == ThirdExtn);
                        break;
                    case BAL.DeviceTypes.ANI:
                        pegCount = !Parser.IsThirdPartyTrunk;
                        ret = (device == ANIDigits);
                        break;
                    case BAL.DeviceTypes.DNIS:
                        pegCount = !Parser.IsThirdPartyTrunk;
                        ret = (device == DNISDigits);
                        break;
                    default:
                        break;
                }
            }

            return ret;
        }

        //-----------------------------------------------------------------
        private int GetUnAccumulatedRequeueCallDuration()
        //-----------------------------------------------------------------
        {
            // #14311 - Don't accumulate durations for the first (peg record) of a requeued call
            int dur = Parser.CallDurationTotalSecs;

            if (this.IsRequeuedCall)
            {
                var alreadyProcessed = new HashSet<ISMDRRecord>();
                for (ISMDRRecord record = PreviousRecord; record != null && !alreadyProcessed.Contains(record); record = record.PreviousRecord)
                {
                    if (record.IsRequeuedCall)
                    {
                        dur = 0;
                        break;
                    }

                    alreadyProcessed.Add(record);
                }
            }

            return dur;
        }


        //------------------------------------------------
        public bool CreditRequeued(Device device, ref bool pegCount, ref int timeToRequeue)
        //------------------------------------------------
        {
            // timeToRequeue is written only for credited devices. The record's own duration is
            // never added to earlier requeues.
            bool ret = CreditRequeued(device, ref pegCount);


            if (ret)
            {
                // Duration per call must be created here for requeue;
                // with requeuing and interflowed calls we dont want to accumulate duration.
                timeToRequeue = GetUnAccumulatedRequeueCallDuration();
            }
            return ret;
        }
        #endregion

        #region CreditInterflowed
        //------------------------------------------------
        public bool CreditInterflowed(Device device, ref bool pegCount, ref int duration)
        //------------------------------------------------
        {
            bool ret = false;

            // Covers interflows, interflow abandons and ring-group overflows. Devices other than
            // trunks and queues are pegged when they match, and a trunk match credits duration
            // without a count.
            if (IsInterflowedCall || IsInterflowedAbandonedCall || IsRingGroupOverflowCall)
            {
                switch (device.Type)
                {
                    case BAL.DeviceTypes.Trunk:
                        pegCount = false;
                        ret = (device == CallingTrunk);
                        break;
                    case BAL.DeviceTypes.Agent:
                        pegCount = true;
                        ret = (device == ThirdAgent);
                        break;
                    case BAL.DeviceTypes.Queue:
                        {
                            Queue q = device as Queue;
                            if (q == null) 
                                return ret;

                            // Overflows caused by a closed or empty ring group get no interflow
                            // credit. CreditUnavailable credits those instead.
                            if (IsRingGroupOverflowDueToDND)
                            {
                                // [IQS_00007755] SAVER credits RingGroup interflows incorrectly.
                                return ret;
                            }

                            // A directly preceding requeue adds its duration before the
                            // short-abandon comparison. Example: 6 s here plus 5 s requeued is 11
                            // s, which meets a 10 s ShortAbdn. The returned duration is still this
                            // record's own 6 s.
                            int callsDuration = Parser.CallDurationTotalSecs;
                            if (this.PreviousRecord != null && this.PreviousRecord.IsRequeuedCall == true)
                            {
                                callsDuration += this.PreviousRecord.Parser.CallDurationTotalSecs;
                            }

                            // The interflow is credited to the queue only when the relevant time
                            // reaches the queue's short-abandon threshold, or when the disabling
                            // setting is on. Shorter ones are taken by the branch in
                            // CreditUnavailable that applies the same thresholds the other way
                            // round.
                            if ((IsExternalRingGroupOverflowCall && Parser.TimeToAnswerSecs >= q.ShortAbdn) ||
                                (IsInternalRingGroupDNDOverflowCall && Parser.TimeToAnswerSecs >= q.ShortAbdn) ||
                                (IsInternalRingGroupOverflowCall && callsDuration >= q.ShortAbdn) ||                                 
                                ((q is Boom2.Queues.VoiceQueue) && callsDuration >= q.ShortAbdn) ||
                                Boom2.GlobalStats.StatisticGlobal.Settings.DisableShortAbandonedCreditingWhenGreaterThanInterflow || 
                                (OverflowRingGroup != null && (device is Boom2.Queues.RingGroup) && !device.Equals(OverflowRingGroup) &&
                                        Parser.TimeToAnswerSecs >= q.ShortAbdn))
                            {
                                pegCount = true;
                                ret = (device == DigitsDialedQueue);
                            }
                        }
                        break;
                    case BAL.DeviceTypes.VoiceExtension:
                        pegCount = true;
                        ret = (device == ThirdExtn);
                        break;
                    case BAL.DeviceTypes.ANI:
                        pegCount = true;
                        ret = (device == ANIDigits);
                        break;
                    case BAL.DeviceTypes.DNIS:
                        pegCount = true;
                        ret = (device == DNISDigits);
                        break;
                    default:
                        break;
                }
            }

            if (ret)
            {
                duration = Parser.CallDurationTotalSecs;
            }
            return ret;
        }
        #endregion

        //---------------------------------------------------------
        public bool CreditUnavailable(Device device, ref bool pegCount, ref int duration)
        //---------------------------------------------------------
        {
            bool ret = false;

            // Unavailable records, abandoned or not, credit the calling trunk without a count and
            // count the third agent, third extension, queue, ANI and DNIS when they match.
            if (IsUnavailableCall || IsUnavailableAbandonedCall)
            {
                switch (device.Type)
                {
                    case BAL.DeviceTypes.Trunk:
                        pegCount = false;
                        ret = (device == CallingTrunk);
                        break;
                    case BAL.DeviceTypes.Agent:
                        pegCount = true;
                        ret = (device == ThirdAgent);
                        break;
                    case BAL.DeviceTypes.Queue:
                        pegCount = true;
                        ret = (device == DigitsDialedQueue);
                        break;
                    case BAL.DeviceTypes.VoiceExtension:
                        pegCount = true;
                        ret = (device == ThirdExtn);
                        break;
                    case BAL.DeviceTypes.ANI:
                        pegCount = true;
                        ret = (device == ANIDigits);
                        break;
                    case BAL.DeviceTypes.DNIS:
                        pegCount = true;
                        ret = (device == DNISDigits);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Bugzilla #16013 
                if (IsInterflowedCall || IsInterflowedAbandonedCall || IsRingGroupOverflowCall)
                {
                    if (device.Type == BAL.DeviceTypes.Queue)
                    {
                        Queue q = device as Queue;

                        // put the same attempt rule in both places from now on.
                        if ((q != null && q.IsRingGroup && Parser.TimeToAnswerSecs < q.ShortAbdn) ||
                            (IsRingGroupOverflowDueToDND) ||
                           ((q is Boom2.Queues.VoiceQueue) && Parser.CallDurationTotalSecs < q.ShortAbdn) ||
                            Boom2.GlobalStats.StatisticGlobal.Settings.DisableShortAbandonedCreditingWhenGreaterThanInterflow)
                        {
                            pegCount = true;
                            ret = (device == DigitsDialedQueue);
                        }
                    }
                }
            }

            if (ret)
            {
                duration = Parser.CallDurationTotalSecs;
            }
            return ret;
        }
        #region CreditTransferredOut

        //---------------------------------------------------------
        public bool CreditTransferredOut(Device device)
        //---------------------------------------------------------
        {
            bool ret = false;

            // The called agent or extension is credited for the transfer out. If it does not
            // match, the calling party may be, through ShouldCreditTransferredOutForCallingParty.
            // For agents that fallback is skipped when IsCallator5000 is set.
            if (IsTransferedCall)
            {
                switch (device.Type)
                {
                    case BAL.DeviceTypes.Agent:
                        ret = (device == CalledAgent);
                        if (!ret)
                        {
                            ret = ((!IsCallator5000) && ShouldCreditTransferredOutForCallingParty(device, CallingAgent));
                        }
                        break;
                    case BAL.DeviceTypes.VoiceExtension:
                        ret = (device == CalledExtn);
                        if (!ret)
                        {
                            ret = ShouldCreditTransferredOutForCallingParty(device, CallingExtn);
                        }
                        break;
                    default:
                        break;
                }

                if ((!IsCallator5000) && ret)
                {
                    // A called party whose ID equals the pulsed digits dialed, on a record with a
                    // predecessor, is not credited with a transfer out.
                    if (CalledParty != null && CalledParty.ID == this.OutboundPulsedDigitsDialed && PreviousRecord != null)
                        ret = false;
                }
            }


            if (ParserTypes.Aria == Parser.ParserType && AttendantConsole != null)
            {
                // On ParserTypes.Aria records with an attendant console, the result is replaced:
                // only the console can be credited.
                ret = (AttendantConsole != null && device == AttendantConsole);
            }

            // Fix for BZ 15683: if the call should be credited transfer out,
            // then it should be pegged to only one record instead of different child records within the call.
            ret = ret && this.TransferPegCount;

            // When the next record is an abandon whose called party is this record's third party,
            // the transfer is reported as a transferred abandon, so no transfer out is credited.
            if (this.IsTransferedCall)
            {
                //If the next record's called party and third party are the same then this is a transferred abandon and
                //is being handled in the UI as such
                if (this.NextRecord != null && this.NextRecord.CalledParty == this.ThirdParty && NextRecord.IsAbandonedCall)
                {
                    ret = false;
                }
            }
            return ret;
        }

        //---------------------------------------------------------
        private bool ShouldCreditTransferredOutForCallingParty(Device device, Device callingParty)
        //---------------------------------------------------------
        {
            // The calling device is credited for the transfer out only if this is the first
            // transfer in the chain or its calling peg is on. The third party must be valid,
            // differ from the called party and not be a queue. A trunk third party is accepted
            // only on internal calls whose next record's third party is not a trunk.
            if (callingParty == device)
            {
                if (PreviousRecord == null || !PreviousRecord.IsTransferedCall || CallingPegCount == true)
                {
                    if (Parser.IsThirdPartyValid && Parser.CalledParty != Parser.ThirdParty && !Parser.IsThirdPartyQueue)

                    {
                        return (!Parser.IsThirdPartyTrunk ||
                            (this.IsInternalCall && this.NextRecord != null && !NextRecord.Parser.IsThirdPartyTrunk));
                    }
                }
            }

            return false;
        }
        #endregion
        #region CreditTransferredIn

        //------------------------------------------------
        public bool CreditTransferredIn(Device device)
        //------------------------------------------------
        {
            bool ret = false;

            if (IsTransferedCall)
            {
                switch (device.Type)
                {
                    case BAL.DeviceTypes.Agent:
                        // The receiving side of a transfer is the third agent or third extension.
                        ret = ((device == ThirdAgent));
                        break;
                    case BAL.DeviceTypes.VoiceExtension:
                        ret = (device == ThirdExtn);
                        break;
                    default:
                        break;
                }
            }

            if (ParserTypes.Aria == Parser.ParserType && AttendantConsole != null)
            {
                // On ParserTypes.Aria records with an attendant console, the called party, not the
                // third party, receives the transfer in.
                ret = (AttendantConsole != null && device == CalledParty);
            }

            // Outbound transfer records need to be credited with transferred in.
            ret |= this.IsTransferInToBePegged;

            // Defect #16171, 15996 - Transfer in needs to be pegged for agent 
            // in HD's when they receive the call as a transfer.
            if (Parser.IsCalledHotDeskUserValid && device.ID == Parser.CalledHotDeskUser && this.EHDACallHasPreviousSupervisedTransferToTrunk())
            {
                ret = true;
            }

            // Fix for BZ 15683: if the call should be credited transfer in,
            // then it should be pegged to only one record instead of different child records within the call.
            ret = ret && this.TransferPegCount;

            
            if (this.IsTransferedCall)
            {
                //If the next record's called party and device are the same then this is a abandoned call and
                //is being handled in the UI as such
                if (this.NextRecord != null && this.NextRecord.CalledParty == device && NextRecord.IsAbandonedCall)
                {
                    ret = false;
                }
            }
            return ret;
        }

        //---------------------------------------------------------
        private bool EHDACallHasPreviousSupervisedTransferToTrunk()
        //---------------------------------------------------------
        {
            // Walks back for a transfer record whose called party is our non-trunk calling party,
            // whose third party is a trunk, and which leads to this record with a trunk as the
            // called party.
            var alreadyProcessed = new HashSet<ISMDRRecord>();
            for (ISMDRRecord record = PreviousRecord; record != null && Parser.IsCalledHotDeskUserValid && !alreadyProcessed.Contains(record); record = record.PreviousRecord)
            {
                if (record.CalledParty == CallingParty &&
                    !(CallingParty is Trunk) &&
                    record.IsTransferedCall && (record.ThirdParty is Trunk) && (CalledParty is Trunk))
                {
                    return true;
                }

                alreadyProcessed.Add(record);
            }

            return false;
        }
        #endregion

        #region CreditConferenced
        //------------------------------------------------
        public bool CreditConferenced(Device device)
        //------------------------------------------------
        {
            bool ret = false;

            if (IsConferencedCall)
            {
                switch (device.Type)
                {
                    case BAL.DeviceTypes.Agent:
                        // Any of the three parties may be credited, but only if the
                        // conference-pegged record found by
                        // DeviceHasBeenConferencePeggedInPreviousRecord does not already include
                        // it.
                        ret = ((CallingAgent == device || device == CalledAgent || device == ThirdAgent) && !DeviceHasBeenConferencePeggedInPreviousRecord(device));
                        break;
                    case BAL.DeviceTypes.VoiceExtension:
                        ret = (CallingExtn == device || device == CalledExtn || device == ThirdExtn) && !DeviceHasBeenConferencePeggedInPreviousRecord(device);
                        break;
                    default:
                        break;
                }

                // ConferencePeg latches on the first successful credit and is never cleared here.
                // Later CreditConferenced calls on other records therefore treat this record as
                // the one that holds the peg.
                if (!ConferencePeg)
                {
                    ConferencePeg = ret;
                }
            }

            return ret;
        }

        // Bugzilla 16154: This function is used to prevent the same device from 
        // being credited multiple times as the conference peg device. This function
        // checks to see if the current record's device has already been pegged as the
        // conference peg device in previous records, and if so returns true - do not
        // credit this device as the conference peg caller.
        private bool DeviceHasBeenConferencePeggedInPreviousRecord(Device device)
        {
            // With an associated call, the first other record in the list with ConferencePeg set
            // is used. Without one, only the previous record is used, and only if its own
            // ConferencePeg is set. Only that single record is compared with the device.
            ISMDRRecord conferencedPeggedRecord = null;
            if (this.AssociatedCall != null)
            {
                conferencedPeggedRecord = this.AssociatedCall.RecordList
                    .Cast<ISMDRRecord>().Where(rec => rec.ConferencePeg && rec != this).FirstOrDefault();
            }
            else
            {
                conferencedPeggedRecord = this.PreviousRecord;
            }
            if (conferencedPeggedRecord == null) return false;

            if (!conferencedPeggedRecord.ConferencePeg) return false;

            switch (device.Type)
            {
                case DeviceTypes.Agent:
                    {
                        return conferencedPeggedRecord.CallingAgent == device ||
                            device == conferencedPeggedRecord.CalledAgent ||
                            device == conferencedPeggedRecord.ThirdAgent;
                    }
                case DeviceTypes.VoiceExtension:
                    {
                        return conferencedPeggedRecord.CallingExtn == device ||
                            device == conferencedPeggedRecord.CalledExtn ||
                            device == conferencedPeggedRecord.ThirdExtn;
                    }
                default:
                    return false;
            }
        }
        #endregion
        #region CreditAccountCode

        //------------------------------------------------
        public bool CreditAccountCode(Device device)
        //------------------------------------------------
        {
            bool ret = false;

            // Only account codes that were not created from the stream are credited. The second
            // condition credits a presupervised transfer leg from a trunk whose digits dialed
            // equal its called party, the previous transfer's third party, and differ from the
            // previous digits.
            if (AccountCode != null && !AccountCode.IsCreatedFromStream)
            {
                // Presupervised records dont get any AccCodePegCount assigned, but we need it in reporting
                if (AccCodePegCount || (Boom2.GlobalStats.StatisticGlobal.Settings.CreditTransferredACDCallsAsACDForAllTransferredSegments
                    && PreviousRecord != null
                    && Parser.CalledParty == PreviousRecord.Parser.ThirdParty
                    && Parser.CallingParty == PreviousRecord.Parser.CallingParty
                    && Parser.IsCallingPartyTrunk
                    && Parser.DigitsDialed == Parser.CalledParty
                    && Parser.DigitsDialed != PreviousRecord.Parser.DigitsDialed
                    && PreviousRecord.IsTransferedCall))
                {
                    switch (device.Type)
                    {
                        case DeviceTypes.Agent:
                            ret = (CallingAgent == device || CalledAgent == device);
                            break;
                        case DeviceTypes.VoiceExtension:
                            ret = (CallingExtn == device || CalledExtn == device);
                            break;
                        default:
                            break;
                    }
                }
            }

            return ret;
        }
        #endregion

        //------------------------------------------------
        public HashSet<Device> GetUniqueDevicesToCredit()
        //------------------------------------------------
        {
            // The set holds every device reference of the record once. Duplicates collapse under
            // Device equality, and the null entries from unset properties are removed at the end.
            HashSet<Device> result = new HashSet<Device>()
            {
                CallingAgent, CalledAgent, ThirdAgent, 
                CallingExtn, CalledExtn, ThirdExtn, 
                CallingEmployee, CalledEmployee, ThirdEmployee, 
                AttendantConsole, AutoAttendant, CalledTrunk, ThirdTrunk,
                DigitsDialedQueue, 
                AccountCode, DNISDigits, ANIDigits, AnsweringAgentGrp,
                OverflowRingGroup
            };

            // Add trunk only if not already credited yet.
            if (!m_AlreadyCreditedCallingTrunk)
            {
                result.Add(CallingTrunk);
            }

            if (DigitsDialedQueue != null)
            {
                Queue q = DigitsDialedQueue as Boom.Queue;
                if (q != null)
                {
                    // Each queue group of the digits-dialed queue is looked up through DeviceMgr.
                    // A lookup that returns null is removed by the final Remove(null).
                    foreach (string groupId in q.QueueGroups)
                    {
                        result.Add(DeviceMgr.GetQueueGrp(groupId));
                    }
                }
            }

            result.Remove(null);

            return result;
        }

        /// <summary>
        /// Starts a fresh visited list for the recursive form. The list is shared down the
        /// recursion so no record is evaluated twice.
        /// </summary>
        public bool IsDNISToBePegged()
        {
            var alreadyProcessedRecords = new List<ISMDRRecord>();
            return IsDNISToBePegged(alreadyProcessedRecords);
        }

        public bool IsDNISToBePegged(List<ISMDRRecord> alreadyProcessed)
        {
            // This record is added before any check, so a chain that loops back to it stops the
            // search.
            alreadyProcessed.Add(this);

            var toBePegged = true;

            //if there is no dnis, regardless what record it is, this doesn't qualify for pegging
            if (this.DNISDigits == null)
            {
                toBePegged = false;
            }

            //if the dnis isn't credited here and a previous costed record was already written
            if (toBePegged && (false == DNISPegCount && this.HasWrittenAnyOfPreviousCostedRecords()))
            {
                toBePegged = false;
            }

            //If this record is continuing a call, look for an earlier record that pegs the same dnis
            if (toBePegged && IsContinuingCallRecord)
            {
                ISMDRRecord record = this.PreviousRecord;

                while( record != null && !alreadyProcessed.Contains( record ) )
                {
                    //for a multiple child records involved in a call, if the dnis number changes, we have a new dnis call
                    if (record.DNISDigits != this.DNISDigits)
                    {
                        alreadyProcessed.Add(record);
                        record = record.PreviousRecord;
                        continue;
                    }


                    //call this method recursively on the previous record
                    if (record.IsDNISToBePegged(alreadyProcessed))
                    {
                        // An earlier record with the same DNIS that pegs decides the result. If
                        // its costed record exists and is still unwritten, this record also pegs.
                        // Once it has been written, or when there is none, this record does not.
                        if (record.CostedRecord != null && false == record.CostedRecord.IsWritten)
                        {
                            // the previous costed record has yet to be written, so this record still pegs

                        }
                        else
                        { 
                            //we know this is not the originating record by the fact that the dnis was credited atleast once in a previous record. 
                            toBePegged = false;
                            
                        }

                        break;
                    }

                    //if not, continue searching for the earliest record (the one with the pegcount pegged)
                    else
                    {
                        record = record.PreviousRecord;
                    }
                }
            }

            return toBePegged;
        }

        // -------------------------------------------------------
        // #18918
        // Returns true when any previous record of this continuing call has a costed record
        // that was already written.
        //--------------------------------------------------------

        public bool HasWrittenAnyOfPreviousCostedRecords()
        {
            //correct any bogus calls that we can't find any previous records for
            if (!IsContinuingCallRecord)
                return false;

            // Returns false for records that do not continue a call. Otherwise it walks back until
            // it finds any previous record whose costed record has been written.
            var alreadyProcessed = new HashSet<ISMDRRecord>();
            for (ISMDRRecord record = this.PreviousRecord; record != null && !alreadyProcessed.Contains(record); record = record.PreviousRecord)
            {
                if (record.CostedRecord != null && record.CostedRecord.IsWritten == true)
                    return true;

                alreadyProcessed.Add(record);
            }

            return false;
        }

        //------------------------------------------------
        public bool PreProcessRecord()
        //------------------------------------------------
        {
            // Any exception from GetDevices is logged at Critical level and reported as false,
            // leaving the devices unloaded for a retry.
            try
            {
                if (!m_devicesLoaded)
                {
                    GetDevices();
                    m_devicesLoaded = true;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Critical, "{0} {1}", ex.Message, ex.StackTrace);
                return false;
            }
        }

        //------------------------------------------------
        public virtual void AdjustTime(TimeSpan ts) { /* don't have much to do here */ }

        /// <summary>
        /// Implemented by each concrete record to resolve the parser's parties into devices.
        /// PreProcessRecord calls it at most once per successful load.
        /// </summary>
        protected abstract void GetDevices();

        //------------------------------------------------
        public void ClearThirdParty()
        //------------------------------------------------
        {
            // Only the agent, employee, extension and generic third-party references and the third
            // peg count are cleared. ThirdTrunk, ThirdQueue and ThirdPegDuration keep their
            // values.
            ThirdAgent = null;
            ThirdEmployee = null;
            ThirdExtn = null;
            ThirdParty = null;
            ThirdPegCount = false;
        }

        //------------------------------------------------
        public bool IsContinuingCallRecord { get; set; }
        //------------------------------------------------
        /// <summary>
        /// Find out if the record is the start of a new call or not.
        /// A record on a non intra-switch calling trunk with a call id and an assoc call id is a new call
        /// when there is no previous record, or the previous record on the same trunk belongs to another call.
        /// Otherwise the record continues a call when it has an assoc call id or is not the beginning of
        /// the call id sequence.
        /// </summary>
        /// <returns></returns>
        protected bool SetContinuingCallRecord()
        {
            // A record on a non-intra-switch calling trunk with both a call ID and an associated
            // call ID is a new caller when it has no predecessor, or when its predecessor on the
            // same trunk has an unrelated call ID. Otherwise an associated ID, or a CallIDSeq
            // other than blank or 'A', marks it as continuing. Example: 'B' with no associated ID
            // is continuing.
            bool result = false;
            Trunk trunk = this.CallingTrunk;
            if (trunk != null && trunk.IsIntraSwitch == false &&
                string.IsNullOrEmpty(this.Parser.CallID) == false &&
                string.IsNullOrEmpty(this.Parser.AssocCallID) == false &&
                (this.PreviousRecord == null ||
                 (this.PreviousRecord.CallingTrunk == trunk &&
                  this.PreviousRecord.Parser.CallID != this.Parser.CallID &&
                  this.PreviousRecord.Parser.CallID != this.Parser.AssocCallID)))
            {
                // different call, but matching trunk. must be a new caller.
                result = false;
            }
            else if (string.IsNullOrEmpty(this.Parser.AssocCallID) == false ||
                (this.Parser.CallIDSeq != ' ' && this.Parser.CallIDSeq != 'A'))
            {
                result = true;
            }

            // The result is stored in IsContinuingCallRecord, which the DNIS pegging and
            // costed-record checks read.
            this.IsContinuingCallRecord = result;
            return result;
        }


        //------------------------------------------------------
        public bool IsContinuingCallRecordForSameCall()
        //------------------------------------------------------
        {
            // True for a later segment of the same call ID (a call ID, no associated ID, and a
            // sequence letter other than 'A' or blank), or for a record with intra-switch trunks
            // on both the calling and called sides.
            return
                // if the call has a call id and no assoc, this means its not a new segment just started
                (false == string.IsNullOrEmpty(this.Parser.CallID) &&
                string.IsNullOrEmpty(this.Parser.AssocCallID) &&
                this.Parser.CallIDSeq != 'A' &&
                this.Parser.CallIDSeq != ' ') ||
                // this is also not a new call, but no callIDseq will be shown.
                (this.CallingTrunk != null &&
                this.CallingTrunk.IsIntraSwitch == true &&
                this.CalledTrunk != null &&
                this.CalledTrunk.IsIntraSwitch == true);
        }

        //------------------------------------------------
        public virtual ISMDRRecord GetLastRecord(string media, string trunkID, IRecordMatcher recordMatcher)
        //------------------------------------------------
        {
            // The base version never finds a previous record, and derived records may override it.
            return null;
        }

        //------------------------------------------------
        protected void Init()
        //------------------------------------------------
        {
            // Resets the error code, flags and every resolved device reference, and turns all peg
            // flags on. Cached digit strings, OverflowRingGroup, TrunkQueue, employees and
            // subscribers are not reset, so values cached before Init stay in place.
            m_LastError = SMDRRecordReturnCodes.NotProccessed;
            NetACDCall = false;
            IsRemotePickUp = false;
            IsAccountCodeEntered = false;
            IsInformationalRecord = false;
            AccCodeCreditTime = 0;

            CallingTrunk = null;
            CalledTrunk = null;
            ThirdTrunk = null;
            CallingExtn = null;
            CalledExtn = null;
            ThirdExtn = null;
            CallingAgent = null;
            CalledAgent = null;
            ThirdAgent = null;
            DigitsDialedQueue = null;
            ThirdQueue = null;
            AnsweringAgentGrp = null;
            AccountCode = null;
            ANIDigits = null;
            DNISDigits = null;
            CallingParty = null;
            CalledParty = null;
            ThirdParty = null;

            CallingPegCount = true;
            CallingPegDuration = true;
            QueuePegCount = true;
            QueuePegDuration = true;
            AgentGrpPegCount = true;
            AgentGrpPegDuration = true;
            CalledPegCount = true;
            CalledPegDuration = true;
            ThirdPegCount = true;
            ThirdPegDuration = true;
            AccCodePegCount = true;
            AccCodePegDuration = true;
            ANIPegCount = true;
            ANIPegDuration = true;
            DNISPegCount = true;
            DNISPegDuration = true;
            TransferPegCount = true;

            IsTransferInToBePegged = false;
            IgnoreForTrace = false;
        }
        //------------------------------------------------
        //------------------------------------------------
        public System.DateTime RecordGenerated
        //------------------------------------------------
        {
            // These identifiers and timestamps are read from the parser on every access and are
            // not cached, so they follow any change in Parser.
            get { return Parser.RecordGenerated; }
        }
        //------------------------------------------------
        //------------------------------------------------
        public string CallID
        //------------------------------------------------
        {
            get { return Parser.CallID; }
        }
        //------------------------------------------------
        //------------------------------------------------
        public string AssocCallID
        //------------------------------------------------
        {
            get { return Parser.AssocCallID; }
        }
        //------------------------------------------------
        //------------------------------------------------
        public char CallIDSeq
        //------------------------------------------------
        {
            get { return Parser.CallIDSeq; }
        }
        //------------------------------------------------
        //------------------------------------------------
        public DateTime RecordStarted
        //------------------------------------------------
        {
            get { return Parser.RecordStarted; }
        }
        //------------------------------------------------
        //------------------------------------------------
        public bool IsAssocCallIDValid
        //------------------------------------------------
        {
            get { return Parser.IsAssocCallIDValid; }
        }

        //------------------------------------------------
        //------------------------------------------------
        public bool IsCallIDValid
        //------------------------------------------------
        {
            get { return Parser.IsCallIDValid; }
        }
        //------------------------------------------------
        //------------------------------------------------
        public int ReplaySequenceNumber { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public Sequencer.RBCall ReorderBufferCall { get; set; }
        //------------------------------------------------
        public bool IsConferencedInternal
        //------------------------------------------------
        {
            // A conference flag combined with an internal completion flag. Conference crediting
            // uses this to tell internal legs from external ones.
            get { return IsConferencedCall && IsInternalCall; }
        }
        //------------------------------------------------
        public bool IsTransferInToBePegged { get; protected set; }

        /// <summary>
        /// Indicates when we should use the metadata information of a call segment identified by the media
        /// to credit the appropriate device, regardless of any other checking
        /// </summary>
        /// <returns></returns>
        //------------------------------------------------
        public virtual bool ShouldUseConversationMetadata()
        //------------------------------------------------
        {
            // The base record never asks for conversation metadata. Derived records override it
            // when their media supplies it.
            return false;
        }

        /// <summary>
        /// Flag that indicates that SystemID as Prefix has been stripped in this Record.
        /// </summary>
        public bool IsSystemIDStripedInANI { get; set; }

        #endregion

        #endregion

        #region Abstract Methods
        //------------------------------------------------
        public abstract bool ProcessRecord();
        //------------------------------------------------
        //------------------------------------------------
        public abstract void ResetRecord();
        //------------------------------------------------
        //------------------------------------------------
        public abstract jaltaRen.BAL.DataAnalysis.CallAccounting.CostedRecord CostedRecord { get; set; }
        //------------------------------------------------
        //------------------------------------------------
        public abstract bool PostProcessRecord();
        #endregion

    }
    //================================================
}
//================================================
