/*
 * Static helpers for the statistics export path that turn parsed call detail records (ISMDRRecord)
 * into numeric codes, phone numbers, trunk IDs and locations, and decide what may be flushed or
 * reported. The location path runs from DetermineLocation through CalcCallDirection,
 * ExtractPhoneNumber and ExtractTrunkId to the phone number matcher registered for the record's
 * media server. IsHideInReportNumber and FlushUnansweredOutboundCall feed the per-record
 * FlushCostingTrace check, and the per-media Flush* checks combine stream flags with media server
 * licensing. BuildRecordToFlush writes delimited text lines, and DeleteStats removes stored
 * statistics for a time range inside retried SQL transactions. The code shares state through the
 * global configuration dataset, the Global summarize flags, StatisticGlobal settings and the
 * static CommandWrapper timeout.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using jaltaRen.DataAccess;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Framework.Common.ExtensionMethods;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumberMatching;
using jaltaRen.BAL.DataAnalysis.Devices;
using System.Globalization;

namespace jaltaRen.BAL.DataAnalysis.DataExport
{
	/// <summary>
	/// Every member is static. The constants are protected or public, so derived classes can read
	/// the transfer codes and callers can use the delimiters and masks.
	/// </summary>
	public class StatStreamHelper
	{
		/// <summary>
		/// Single-character codes that CalcTransConf compares against the parser's TransConfFlag.
		/// Any other character, including an unset one, maps to TransConfFlag.Unknown.
		/// </summary>
		protected const char SUPERVISED_TRANSFER = 'T';
		protected const char UNSUPERVISED_TRANSFER = 'X';
		protected const char CONFERENCE_CALL = 'C';
		protected const char PATH_INTERFLOWING = 'I';
		protected const char PATH_UNAVAILABLE = 'U';
		
		/// <summary>
		/// Comma is the delimiter used by the BuildRecordToFlush overloads that take none. The pipe
		/// constant is the box-drawing vertical line character, not the ASCII '|', so a plain '|'
		/// inside pipe-delimited data is not replaced by BuildRecordToFlush.
		/// </summary>
		public const char DELIMITER_CHAR_COMMA = ',';
		public const char DELIMITER_CHAR_PIPE = '│';
		
		/// <summary>
		/// Fixed ten-character masks that MaskPhoneNumber returns for the Xes and Zeros types
		/// whatever the length of the input. Zeros is also the fallback for an unrecognised type.
		/// </summary>
		public const string MASK_ZEROS = "0000000000";
		public const string MASK_XES = "XXXXXXXXXX";

        #region PhoneNumbers
        /// <summary>
        /// Maps a record to a CallTypes value returned as an int. The categories are tested in
        /// order (ACD, non-ACD, outbound, interflowed, requeued, unavailable), so a record flagged
        /// as more than one takes the first. A record matching none keeps the initial value 0.
        /// </summary>
        public static int CalcCallType(ISMDRRecord Record)
        {
            var returnValue = 0;

            // Computed once before the branches, although only the ACD and non-ACD branches read
            // it. It inspects the first leg of the associated call, not just this record.
            var isInboundInternalCall = IsInboundCallInternal(Record);
            if (Record.IsACDCall)
            {
                if (isInboundInternalCall)
                {
                    if (Record.Parser.IsAnsweredCall)
                    {
                        returnValue = (int)CallTypes.AnsweredACDCallOnInternalDevice;
                    }
                    else
                    {
                        returnValue = (int)CallTypes.UnansweredACDCallOnInternalDevice;
                    }
                }
                else
                {
                    if (Record.Parser.IsAnsweredCall)
                    {
                        returnValue = (int)CallTypes.AnsweredACDCallOnExternalDevice;
                    }
                    else
                    {
                        returnValue = (int)CallTypes.UnansweredACDCallOnExternalDevice;
                    }
                }
            }
            else if (Record.IsNonACDCall)
            {
                // Only answered non-ACD calls are split into internal and external. An unanswered
                // non-ACD call gets UnansweredNonAcdCall in both branches.
                if (isInboundInternalCall)
                {
                    if (Record.Parser.IsAnsweredCall)
                    {
                        returnValue = (int)CallTypes.AnsweredInternalNonAcdCall;
                    }
                    else
                    {
                        returnValue = (int)CallTypes.UnansweredNonAcdCall;
                    }
                }
                else
                {
                    if (Record.Parser.IsAnsweredCall)
                    {
                        returnValue = (int)CallTypes.AnsweredExternalNonAcdCall;
                    }
                    else
                    {
                        returnValue = (int)CallTypes.UnansweredNonAcdCall;
                    }
                }
            }
            else if (Record.IsOutboundCall)
            {
                // Intra-switch is tested before digit length, so an internal or intra-switch
                // outbound call is never classed as a fax call, however long its digits are.
                if (Record.IsInternalCall || Record.IsIntraSwitchOutboundCall)
                {
                    returnValue = (int)CallTypes.IntraSwitchOutboundCall;
                }
                else if (Record.OutboundPulsedDigitsDialed.Length > 10)
                {
                    returnValue = (int)CallTypes.OutboundFaxCall;
                }
                else
                {
                    returnValue = (int)CallTypes.OutboundCall;
                }
            }
            else if (Record.IsInterflowedCall)
            {
                if (Record.IsInternalCall)
                {
                    returnValue = (int)CallTypes.InterflowedFromInternalCaller;
                }
                else
                {
                    returnValue = (int)CallTypes.InterflowedFromExternalCaller;
                }
            }
            else if (Record.IsRequeuedCall)
            {
                if (Record.IsInternalCall)
                {
                    returnValue = (int)CallTypes.RequeuedFromInternalCaller;
                }
                else
                {
                    returnValue = (int)CallTypes.RequeuedFromExternalCaller;
                }
            }
            else if (Record.IsUnavailableCall)
            {
                if (Record.IsInternalCall)
                {
                    returnValue = (int)CallTypes.UnavailableFromInternalCaller;
                }
                else
                {
                    returnValue = (int)CallTypes.UnavailableFromExternalCaller;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Translates the parser's one-character transfer or conference flag into a TransConfFlag
        /// and returns it as an int. For example, 'T' gives SupervisedTransfer and a blank gives
        /// Unknown.
        /// </summary>
        public static int CalcTransConf(ISMDRRecord record)
        {
            TransConfFlag transConfFlag;
            switch (record.Parser.TransConfFlag)
            {
                case SUPERVISED_TRANSFER:
                    transConfFlag = TransConfFlag.SupervisedTransfer;
                    break;
                case UNSUPERVISED_TRANSFER:
                    transConfFlag = TransConfFlag.UnSupervisedTransfer;
                    break;
                case CONFERENCE_CALL:
                    transConfFlag = TransConfFlag.ConferenceCall;
                    break;
                case PATH_INTERFLOWING:
                    transConfFlag = TransConfFlag.PathInterflowing;
                    break;
                case PATH_UNAVAILABLE:
                    transConfFlag = TransConfFlag.PathUnavailable;
                    break;
                default:
                    transConfFlag = TransConfFlag.Unknown;
                    break;
            }

            return (int)transConfFlag;
        }
        
        /// <summary>
        /// Copies keys and IDs of the configured entities the record resolved to into the caller's
        /// ref variables. A variable is written only when its entity is present, so whatever the
        /// caller put in beforehand acts as the default. The exceptions are the trunk ID and the
        /// ANI ID, described below.
        /// </summary>
        public static void ExtractInboundTraceInfo(ISMDRRecord record,
                                                   ref Guid agentPKey, ref string agentID,
                                                   ref Guid extnPKey, ref string extnID,
                                                   ref Guid trunkPKey, ref string trunkID,
                                                   ref Guid queuePKey, ref string queueID,
                                                   ref Guid agentGrpPKey, ref string agentGrpID,
                                                   ref Guid dnisPKey, ref string dnisID,
                                                   ref Guid accCodePKey, ref string accCodeID,
                                                   ref Guid aniPKey, ref string aniID)
        {
            if (record.CalledAgent != null)
            {
                agentPKey = record.CalledAgent.PKey;
                agentID = record.CalledAgent.ID;
            }
            if (record.CalledExtn != null)
            {
                extnPKey = record.CalledExtn.PKey;
                extnID = record.CalledExtn.ID;
            }
            if (record.CallingTrunk != null)
            {
                trunkPKey = record.CallingTrunk.PKey;
                trunkID = record.CallingTrunk.ID;
            }
            else if (record.Parser.IsCallingPartyTrunk)
            {
                trunkID = record.Parser.NormalizedCallingPartyTrunk;
            }

            if (record.DigitsDialedQueue != null)
            {
                queuePKey = record.DigitsDialedQueue.PKey;
                queueID = record.DigitsDialedQueue.ID;
            }
            if (record.AnsweringAgentGrp != null)
            {
                agentGrpPKey = record.AnsweringAgentGrp.PKey;
                agentGrpID = record.AnsweringAgentGrp.ID;
            }

            if (record.DNISDigits != null)
            {
                dnisPKey = record.DNISDigits.PKey;
                dnisID = record.DNISDigits.ID;
            }
            if (record.AccountCode != null)
            {
                accCodePKey = record.AccountCode.PKey;
                accCodeID = record.AccountCode.ID;
            }
            // The ANI key is taken only from a configured ANI entry, but the ANI ID is always
            // overwritten with the parser's digits, whether or not a configured entry was found.
            if (record.ANIDigits != null)
            {
                aniPKey = record.ANIDigits.PKey;
            }
            aniID = record.Parser.ANIDigits;
        }

        /// <summary>
        /// Picks the number to treat as the caller's ANI. The parser's ANI digits are used when a
        /// configured ANI entry exists or when the parser marks the ANI valid. Otherwise an
        /// internal call with a valid calling party falls back to that party, and any other case
        /// returns null.
        /// </summary>
        public static string GetANIID(ISMDRRecord smdrRecord)
        {
            string aniID = null;

            if (smdrRecord.ANIDigits != null)
            {
                aniID = smdrRecord.Parser.ANIDigits;
            }
            else if (smdrRecord.Parser.IsANIValid)
            {
                aniID = smdrRecord.Parser.ANIDigits;
            }
            else if (smdrRecord.IsInternalCall && smdrRecord.Parser.IsCallingPartyValid)
            {
                aniID = smdrRecord.Parser.CallingParty;
            }
            return aniID;
        }
        #endregion 

        public static String ConvertDate(DateTime time)
		{
			// Fixed month-first, 24-hour format, for example 03/04/2024 13:05:09.
			// The invariant culture keeps the slash separator whatever the current culture.
			return time.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Convenience overload that passes null for medias. DeleteStats treats null as every media
		/// server, not as none.
		/// </summary>
		public static bool DeleteStats(DateTime start, DateTime end, StatStream stream)
		{
			return DeleteStats(start, end, null, stream);
		}

        /// <summary>
        /// Returns its argument when the key is a row in the configured chat media server table,
        /// otherwise Guid.Empty. The email, SMS and open media variants below follow the same
        /// pattern against their own tables.
        /// </summary>
        public static Guid IsChatPkey(Guid media)
        {
            var foundRow = Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.FindByPkey(media);
            if (foundRow != null)
                return foundRow.Pkey;
            return Guid.Empty;
        }
        public static Guid IsEmailPkey(Guid media)
        {
            var foundRow = Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.FindByPkey(media);
            if (foundRow != null)
                return foundRow.Pkey;
            return Guid.Empty;
        }
        public static Guid IsSmsPkey(Guid media)
        {
            var foundRow = Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.FindByPkey(media);
            if (foundRow != null)
                return foundRow.Pkey;
            return Guid.Empty;
        }
        public static Guid IsOpenMediaPkey(Guid media)
        {
            var foundRow = Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.FindByPkey(media);
            if (foundRow != null)
                return foundRow.Pkey;
            return Guid.Empty;
        }
        /// <summary>
        /// Voice is inferred by absence: a key found in none of the four non-voice tables is
        /// returned as voice. Any unrecognised key therefore counts as voice. Guid.Empty yields
        /// Guid.Empty in either case.
        /// </summary>
        public static Guid IsVoicePkey(Guid media)
        {
            if ((IsChatPkey(media) == Guid.Empty) && (IsEmailPkey(media) == Guid.Empty) && (IsSmsPkey(media) == Guid.Empty) && (IsOpenMediaPkey(media) == Guid.Empty))
                return media;
            return Guid.Empty;
        }
        /// <summary>
        /// Deletes stored statistics between start and end for each data family the stream flushes,
        /// limited to the given media server keys, or to all media servers when medias is null. It
        /// returns true only when the main delete succeeded and, if the stream flushes life cycle
        /// data, that delete succeeded too.
        /// </summary>
        public static bool DeleteStats(DateTime start, DateTime end, List<Guid> medias, StatStream stream)
		{
			// In test mode, unless SQL writes are forced, no database work is done and the method
			// reports success.
			if (Global.IsTestMode && !Global.TestModeForceSQLInsert)
			{
				Logger.Log(Level.Info, "Running in test mode skipping delete operation");
				return true;
			}

			bool result = false;
			bool flushStatsSuccess = false, flushLifeCycleSuccess = false;

			Logger.Log(Level.Trace, "Started Delete: " + DateTime.Now);
			try
			{
                using (var conn = ConnectionUtilty.CreateConnection())
                {
                    // The timeout is set on the static CommandWrapper, so it stays in force for
                    // every later CommandWrapper call in the process, not only these deletes.
                    CommandWrapper.CommandTimeOut = StatisticGlobal.Settings.TimeOutOnDeleteInSeconds;
                    Logger.Log(Level.Trace, $"DeleteStats: Time out on delete was set to {CommandWrapper.CommandTimeOut}");
                    SqlTransaction transaction = null;
                    conn.Open();

                    // Up to three attempts are made. Each attempt runs every enabled delete in one
                    // new transaction, and the first commit ends the loop. If all three fail,
                    // flushStatsSuccess stays false but the life cycle delete below is still
                    // attempted.
                    for (int i = 0; i < 3 && !flushStatsSuccess; i++)
                    {
                        Logger.Log(Level.Trace, $"DeleteStats: Transaction iteration is {i}");

                        try
                        {
                            transaction = conn.BeginTransaction();

                            if (stream.FlushDeviceByPeriod)
                            {
                                // With explicit keys, each key is checked against each media
                                // type's table. A type's procedure runs only when that type is
                                // being summarized and the key belongs to it, so a chat key never
                                // reaches the voice procedure.
                                if (medias != null)
                                {
                                    for (int j = 0; j < medias.Count; j++)
                                    {
                                        if (Global.SummarizeVoiceData && IsVoicePkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromDeviceByPeriodForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeEmailData && IsEmailPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromDeviceByPeriodForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeChatData && IsChatPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromDeviceByPeriodForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeOpenMediaData && IsOpenMediaPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromDeviceByPeriodForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeSmsData && IsSmsPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromDeviceByPeriodForTimeRange", start, end, medias[j]);
                                        }
                                    }
                                }
                                else
                                {
                                    // With no keys, voice passes null to its procedure. Each other
                                    // type passes the key of the first row in its media server
                                    // table, and is skipped when that table is empty.
                                    if (Global.SummarizeVoiceData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromDeviceByPeriodForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeEmailData && Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.Count > 0)
                                    {
                                        Guid pkey = (Guid)Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.Rows[0]["Pkey"];
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromDeviceByPeriodForTimeRange", start, end, pkey);
                                    }
                                    if (Global.SummarizeChatData && Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.Count > 0)
                                    {
                                        Guid pkey = (Guid)Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer.Rows[0]["Pkey"];
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromDeviceByPeriodForTimeRange", start, end, pkey);
                                    }
                                    if (Global.SummarizeOpenMediaData && Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.Count > 0)
                                    {
                                        Guid pkey = (Guid)Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer.Rows[0]["Pkey"];
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromDeviceByPeriodForTimeRange", start, end, pkey);
                                    }
                                    if (Global.SummarizeSmsData && Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.Count > 0)
                                    {
                                        Guid pkey = (Guid)Global.YoursiteDS.tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer.Rows[0]["Pkey"];
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromDeviceByPeriodForTimeRange", start, end, pkey);
                                    }
                                }
                            }
                            // DNIS trace deletion applies only when voice data is summarized. Each
                            // supplied key is passed without checking its media type.
                            if (stream.FlushDNISTrace && Global.SummarizeVoiceData)
                            {
                                if (medias != null)
                                {
                                    for (int j = 0; j < medias.Count; j++)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromTraceDNISByCall", start, end, medias[j]);
                                    }
                                }
                                else
                                {
                                    CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromTraceDNISByCall", start, end, null);
                                }
                            }
                            // Same per-type filtering as the device-by-period block when keys are
                            // given. Without keys, however, every summarized type passes null
                            // rather than the first server's key.
                            if (stream.FlushAgentTrace)
                            {
                                if (medias != null)
                                {
                                    for (int j = 0; j < medias.Count; j++)
                                    {
                                        if (Global.SummarizeVoiceData && IsVoicePkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromAgentTraceEventsForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeEmailData && IsEmailPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromAgentTraceEventsForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeChatData && IsChatPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromAgentTraceEventsForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeOpenMediaData && IsOpenMediaPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromAgentTraceEventsForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeSmsData && IsSmsPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromAgentTraceEventsForTimeRange", start, end, medias[j]);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Global.SummarizeVoiceData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromAgentTraceEventsForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeEmailData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromAgentTraceEventsForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeChatData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromAgentTraceEventsForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeOpenMediaData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromAgentTraceEventsForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeSmsData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromAgentTraceEventsForTimeRange", start, end, null);
                                    }
                                }
                            }
                            // Costing trace deletion is voice-gated and passes each supplied key
                            // unfiltered, or null when no keys are given.
                            if (stream.FlushCostingTrace && Global.SummarizeVoiceData)
                            {
                                if (medias != null)
                                {
                                    for (int j = 0; j < medias.Count; j++)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromCostingTraceForTimeRange", start, end, medias[j]);
                                    }
                                }
                                else
                                {
                                    CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromCostingTraceForTimeRange", start, end, null);
                                }
                            }
                            // Advanced inspector trace deletion follows the same voice-gated,
                            // unfiltered pattern as the costing trace.
                            if (stream.FlushAdvancedInspector && Global.SummarizeVoiceData)
                            {
                                if (medias != null)
                                {
                                    for (int j = 0; j < medias.Count; j++)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromSmartInspectorTraceForTimeRange", start, end, medias[j]);
                                    }
                                }
                                else
                                {
                                    CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromSmartInspectorTraceForTimeRange", start, end, null);
                                }
                            }
                            // Device-by-device deletion filters per type when keys are given. It
                            // passes null for every summarized type when no keys are given.
                            if (stream.FlushDeviceByDevice)
                            {
                                if (medias != null)
                                {
                                    for (int j = 0; j < medias.Count; j++)
                                    {
                                        if (Global.SummarizeVoiceData && IsVoicePkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromDeviceByDevice", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeEmailData && IsEmailPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromDeviceByDevice", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeChatData && IsChatPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromDeviceByDevice", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeOpenMediaData && IsOpenMediaPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromDeviceByDevice", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeSmsData && IsSmsPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromDeviceByDevice", start, end, medias[j]);
                                        }
                                    }
                                }
                                else
                                {
                                    if (Global.SummarizeVoiceData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromDeviceByDevice", start, end, null);
                                    }
                                    if (Global.SummarizeEmailData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromDeviceByDevice", start, end, null);
                                    }
                                    if (Global.SummarizeChatData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromDeviceByDevice", start, end, null);
                                    }
                                    if (Global.SummarizeOpenMediaData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromDeviceByDevice", start, end, null);
                                    }
                                    if (Global.SummarizeSmsData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromDeviceByDevice", start, end, null);
                                    }
                                }
                            }
                            // This delete is keyed by the integer date keys of start and end from
                            // DimDateKey. It takes no media argument, so it runs the same way
                            // whether or not medias is supplied, and no summarize flag gates it.
                            if (stream.FlushVWMTrace)
                            {
                                int startDateKey = start.DimDateKey();
                                int endDateKey = end.DimDateKey();
                                CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromVWMTraceForTimeRange", startDateKey, endDateKey);

                            }
                            // The adherence range is widened to whole days: from midnight of
                            // start's day up to midnight after end's day. For example, a start at
                            // 14:30 and an end at 09:00 two days later clear three full days.
                            if (stream.FlushAdherence && Global.SummarizeVoiceData)
                            {
                                // Unlike the other steps, this command is built from the
                                // connection string and is not given the open transaction.
                                new Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize(ConnectionUtilty.GetConnectionString())
                                {
                                    FromDateTime = start.Date,
                                    ToDateTime = end.Date.AddDays(1)
                                }.Execute();
                            }

                            // Fact-table deletion takes only the time range, with no media key and
                            // no summarize flag.
                            if (stream.FlushAdvancedTraceStatistics)
                            {
                                CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromFactTables", start, end);
                            }

                            if (stream.FlushCdrTrace)
                            {
                                //Call Detail record data
                                if (medias != null)
                                {
                                    for (int j = 0; j < medias.Count; j++)
                                    {
                                        if (Global.SummarizeVoiceData && IsVoicePkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromConversationSummaryForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeEmailData && IsEmailPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromConversationSummaryForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeChatData && IsChatPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromConversationSummaryForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeOpenMediaData && IsOpenMediaPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromConversationSummaryForTimeRange", start, end, medias[j]);
                                        }
                                        if (Global.SummarizeSmsData && IsSmsPkey(medias[j]) != Guid.Empty)
                                        {
                                            CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromConversationSummaryForTimeRange", start, end, medias[j]);
                                        }
                                        // The conversation event trace is deleted for each
                                        // supplied key regardless of its media type or any
                                        // summarize flag.
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromConversationEventTraceForTimeRange", start, end, medias[j]);
                                    }
                                }
                                else
                                {
                                    if (Global.SummarizeVoiceData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Voice_DeleteDataFromConversationSummaryForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeEmailData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Email_DeleteDataFromConversationSummaryForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeChatData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Chat_DeleteDataFromConversationSummaryForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeOpenMediaData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_OpenMedia_DeleteDataFromConversationSummaryForTimeRange", start, end, null);
                                    }
                                    if (Global.SummarizeSmsData)
                                    {
                                        CommandWrapper.ExecuteNonQuery(transaction, "proc_Sms_DeleteDataFromConversationSummaryForTimeRange", start, end, null);
                                    }
                                    CommandWrapper.ExecuteNonQuery(transaction, "proc_DeleteDataFromConversationEventTraceForTimeRange", start, end, null);
                                }
                            }

                            // The commit comes only after every enabled step has run, so a failure
                            // in any step undoes all of this attempt's deletes through the
                            // rollback below.
                            transaction.Commit();
                            flushStatsSuccess = true;

                            Logger.Log(Level.Trace, "Finished Delete: " + DateTime.Now + "Deleted Statistics for " + start + " to " + end);
                        }
                        catch (Exception exc)
                        {
                            // The failed attempt is logged and rolled back, and the loop tries
                            // again while attempts remain. If Rollback itself throws, that
                            // exception escapes the loop and reaches the outer handler, which
                            // returns false.
                            Logger.Log(Level.Error, "Error during delete transaction {0}", exc);
                            if (transaction != null)
                            {
                                transaction.Rollback();
                            }
                            flushStatsSuccess = false;
                        }
                    }

                    // Life cycle data is deleted on a separate connection with its own retries.
                    // Its outcome is recorded independently of the main delete.
                    if (stream.FlushLifeCycleTrace)
                    {
                        try
                        {
                            // The connection string is rewritten by swapping one Initial Catalog
                            // value for another, so this connects to a different database on the
                            // same server. If the text does not contain that exact catalog clause,
                            // the string is used unchanged.
                            using (var lifeCycleConn = new SqlConnection(ConnectionUtilty.GetConnectionString().Replace("Initial Catalog=ZENVAFENData;", "Initial Catalog=ZENVAFENStatisticalData;")))
                            {
                                SqlTransaction lifeCycleTransaction = null;
                                lifeCycleConn.Open();

                                // Up to three attempts, each in a new transaction, stopping at the
                                // first commit.
                                for (int i = 0; i < 3 && !flushLifeCycleSuccess; i++)
                                {
                                    Logger.Log(Level.Trace, $"DeleteStats: Life Cycle iteration is {i}");
                                    try
                                    {
                                        lifeCycleTransaction = lifeCycleConn.BeginTransaction();
                                        // With explicit keys, every key is passed to the
                                        // procedures of each summarized media type without
                                        // checking which table it belongs to. This differs from
                                        // the main delete.
                                        if (medias != null)
                                        {
                                            for (int j = 0; j < medias.Count; j++)
                                            {
                                                if (Global.SummarizeVoiceData)
                                                {
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Voice_DeleteDataFromLifeCycleTraceForTimeRange", start, end, medias[j]);
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Voice_DeleteDataFromLifeCycleNoteForTimeRange", start, end, medias[j]);
                                                }
                                                if (Global.SummarizeEmailData)
                                                {
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Email_DeleteDataFromLifeCycleTraceForTimeRange", start, end, medias[j]);
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Email_DeleteDataFromLifeCycleNoteForTimeRange", start, end, medias[j]);
                                                }
                                                if (Global.SummarizeOpenMediaData)
                                                {
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_OpenMedia_DeleteDataFromLifeCycleTraceForTimeRange", start, end, medias[j]);
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_OpenMedia_DeleteDataFromLifeCycleNoteForTimeRange", start, end, medias[j]);
                                                }
                                                if (Global.SummarizeChatData)
                                                {
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Chat_DeleteDataFromLifeCycleTraceForTimeRange", start, end, medias[j]);
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Chat_DeleteDataFromLifeCycleNoteForTimeRange", start, end, medias[j]);
                                                }
                                                if (Global.SummarizeSmsData)
                                                {
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Sms_DeleteDataFromLifeCycleTraceForTimeRange", start, end, medias[j]);
                                                    CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Sms_DeleteDataFromLifeCycleNoteForTimeRange", start, end, medias[j]);
                                                }
                                                // The call recording life cycle delete runs for each
                                                // key, or once with null, whatever the summarize
                                                // flags.
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_DeleteDataFromLifeCycleCallRecordingForTimeRange", start, end, medias[j]);
                                            }
                                        }
                                        else
                                        {
                                            if (Global.SummarizeVoiceData)
                                            {
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Voice_DeleteDataFromLifeCycleTraceForTimeRange", start, end, null);
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Voice_DeleteDataFromLifeCycleNoteForTimeRange", start, end, null);
                                            }
                                            if (Global.SummarizeEmailData)
                                            {
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Email_DeleteDataFromLifeCycleTraceForTimeRange", start, end, null);
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Email_DeleteDataFromLifeCycleNoteForTimeRange", start, end, null);
                                            }
                                            if (Global.SummarizeChatData)
                                            {
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Chat_DeleteDataFromLifeCycleTraceForTimeRange", start, end, null);
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Chat_DeleteDataFromLifeCycleNoteForTimeRange", start, end, null);
                                            }
                                            if (Global.SummarizeOpenMediaData)
                                            {
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_OpenMedia_DeleteDataFromLifeCycleTraceForTimeRange", start, end, null);
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_OpenMedia_DeleteDataFromLifeCycleNoteForTimeRange", start, end, null);
                                            }
                                            if (Global.SummarizeSmsData)
                                            {
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Sms_DeleteDataFromLifeCycleTraceForTimeRange", start, end, null);
                                                CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_Sms_DeleteDataFromLifeCycleNoteForTimeRange", start, end, null);
                                            }
                                            CommandWrapper.ExecuteNonQuery(lifeCycleTransaction, "proc_DeleteDataFromLifeCycleCallRecordingForTimeRange", start, end, null);
                                        }

                                        lifeCycleTransaction.Commit();
                                        flushLifeCycleSuccess = true;
                                        Logger.Log(Level.Trace, "Finished DeleteStats from Life Cycle");
                                    }
                                    catch (Exception exc)
                                    {
                                        Logger.Log(Level.Error, "Error during delete stats for Life Cycle data {0}", exc);
                                        if (lifeCycleTransaction != null)
                                        {
                                            lifeCycleTransaction.Rollback();
                                        }
                                        flushLifeCycleSuccess = false;
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            // An error opening the life cycle connection is only logged.
                            // flushLifeCycleSuccess stays false, so the overall result becomes
                            // false.
                            Logger.Log(Level.Error, "Connection Error: {0}", exc);
                        }
                    }

                    // For example, a successful main delete with FlushLifeCycleTrace off gives
                    // true. With the flag on and all life cycle attempts failing, it gives false.
                    result = flushStatsSuccess && (!stream.FlushLifeCycleTrace || flushLifeCycleSuccess);
                }
            }
            catch (Exception exc)
			{
				// Any exception outside the retry handlers, such as failing to open the main
				// connection, is logged and the method returns false.
				Logger.Log(Level.Error, "Error in DeleteStats: {0}", exc);
			}

			return result;
		}

		/// <summary>
		/// Determine whether the call was incoming to a location or outgoing from a location
		/// </summary>
		/// <returns>A call direction that can be either Incoming or Outgoing. If the call cannot be determined to be incoming or outgoing, Unknown is returned.</returns>
		internal static CallDirection CalcCallDirection(ISMDRRecord record, bool getInternalCalledInformation)
		{
			CallDirection callDirection = CallDirection.Unknown;
			// For an internal call the record cannot say which side is being reported, so the
			// caller's flag decides. True means Incomming and false means Outgoing.
			if (record.IsInternalCall)
			{
				if (getInternalCalledInformation)
				{
					callDirection = CallDirection.Incomming;
				}
				else
				{
					callDirection = CallDirection.Outgoing;
				}
			}
			else if (record.Parser.IsInboundCall)
			{
				callDirection = CallDirection.Incomming;
			}
			else if (record.IsOutboundCall)
			{
				callDirection = CallDirection.Outgoing;
			}

			return callDirection;
		}

		/// <summary>
		/// Determines wether or not the phone associated with a call's record should be reported on.
		/// <para>
		/// If the call was an outbound call, the phone number dialed will be considered as candidate to hide.
		/// </para>
		/// <para>
		/// If the call was an answered inbound call, the calling party (in this case ANI) will be considered as candidate to hide.
		/// </para>
		/// </summary>
		/// <param name="smdrRecord">The whole SMDRRecord that should be analysed</param>
		/// <returns>The associated phone number to this call should not be reported on.</returns>
		public static Boolean IsHideInReportNumber(ISMDRRecord smdrRecord)
		{
			bool phoneNumherShouldBeHidden = false;
			if (smdrRecord != null)
			{
				// For outbound calls the parser's dialed digits are tested first, and the pulsed
				// digits only if the first test did not hide the number.
				if (smdrRecord.IsOutboundCall || smdrRecord.IsExternalOutboundCall)
				{
					phoneNumherShouldBeHidden = IsHideInReportNumber(smdrRecord.Parser.DigitsDialed, smdrRecord);
					if (!phoneNumherShouldBeHidden)
					{
						phoneNumherShouldBeHidden = IsHideInReportNumber(smdrRecord.OutboundPulsedDigitsDialed, smdrRecord);
					}
				}
				if (!phoneNumherShouldBeHidden)
				{
					// The ANI is tested only for answered calls and only if the dialed digits did
					// not already hide the number. An unanswered inbound call is never hidden.
					if (smdrRecord.IsAnsweredACDCall || smdrRecord.IsAnsweredNonACDCall)
					{
						phoneNumherShouldBeHidden = IsHideInReportNumber(GetANIID(smdrRecord), smdrRecord);
					}
				}
			}
			return phoneNumherShouldBeHidden;
		}
		/// <summary>
		/// Uses the record's media server key to select the matcher.
		/// </summary>
		public static Boolean IsHideInReportNumber(String aPhoneNumber, IRecord aRecord)
        {
			return IsHideInReportNumber(aPhoneNumber, aRecord.Media.PKey);
		}

		/// <summary>
		/// An empty number or an empty media key returns false without consulting the matcher.
		/// Otherwise the matcher registered for that media server decides.
		/// </summary>
		public static Boolean IsHideInReportNumber(String aPhoneNumber, Guid aMediaServerPKey)
		{
			return (!String.IsNullOrEmpty(aPhoneNumber) && aMediaServerPKey != Guid.Empty &&
				    PhoneNumberMatcherProvider.GetMatcherFor(aMediaServerPKey).IsHiddenNumber(aPhoneNumber));
		}

		/// <summary>
		/// Null or empty input returns null, not a mask. The same-length types repeat one character
		/// per input character, so "5551234" becomes "XXXXXXX" or "0000000". The other types return
		/// a fixed ten-character mask.
		/// </summary>
		public static string MaskPhoneNumber(string PhoneNumber, MaskingType maskType)
		{
			if(String.IsNullOrEmpty(PhoneNumber)) return null;
			StringBuilder returnString = new StringBuilder();
			switch (maskType)
			{
				case MaskingType.Xes:
					returnString.Append(MASK_XES);
					break;
				case MaskingType.Zeros:
					returnString.Append(MASK_ZEROS);
					break;
				case MaskingType.Xes_sameLength:
					for (int i = 0; i < PhoneNumber.Length; i++) returnString.Append("X");
					break;
				case MaskingType.Zeros_sameLength:
					for (int i = 0; i < PhoneNumber.Length; i++) returnString.Append("0");
					break;
				default:
					returnString.Append(MASK_ZEROS);
					break;
			}
			return returnString.ToString();
		}

		/// <summary>
		/// The stream flag is the starting point. When a media server is given, it also needs a
		/// voice or call accounting license, or must be a historical voice node. With null media
		/// the stream flag alone decides, and nothing is logged.
		/// </summary>
		public static bool FlushDeviceByPeriod(IVoiceDeviceStatStream StatStream, MediaServer Media)
		{
			bool result = StatStream.FlushDeviceByPeriod;
			if (Media != null)
			{
				result = result && (Media.IsLicensedForVoice || Media.IsLicensedForCallAccounting || (Media.IsHistorical && MediaTypeHelper.IsVoiceMedia(Media.NodeType)));
			}
			return result;
		}

		/// <summary>
		/// Costing by period accepts only a call accounting license, or a historical voice node.
		/// With null media the stream flag decides and the missing media server is logged.
		/// </summary>
		public static bool FlushCostingByPeriod(IVoiceDeviceStatStream StatStream, MediaServer Media)
		{
			bool result = StatStream.FlushCostingByPeriod;
			if (Media != null)
			{
				result = result && (Media.IsLicensedForCallAccounting || 
					(Media.IsHistorical && MediaTypeHelper.IsVoiceMedia(Media.NodeType)));
			}
			else
			{
				Logger.Log(Level.Info, "License Evaluation Problem - Media Server Required to Determine Media Server FlushCostingByPeriod License");
			}
			return result;
		}

		/// <summary>
		/// Device-by-device needs a voice license, or a historical voice node. With null media the
		/// stream flag decides and the case is logged.
		/// </summary>
		public static bool FlushDeviceByDevice(IVoiceDeviceStatStream StatStream, MediaServer Media)
		{
			bool result = StatStream.FlushDeviceByDevice;
			if (Media != null)
			{
				result = result && (Media.IsLicensedForVoice || (Media.IsHistorical && MediaTypeHelper.IsVoiceMedia(Media.NodeType)));
			}
			else
			{
				Logger.Log(Level.Info, "License Evaluation Problem - Media Server Required to Determine Media Server FlushDeviceByDevice License");
			}
			return result;
		}

		/// <summary>
		/// Costing trace needs a call accounting license, or a historical voice node. With null
		/// media the stream flag decides and the case is logged.
		/// </summary>
		public static bool FlushCostingTrace(IVoiceDeviceStatStream StatStream, MediaServer Media)
		{
			bool result = StatStream.FlushCostingTrace;
			if (Media != null)
			{
				result = result && (Media.IsLicensedForCallAccounting || (Media.IsHistorical && MediaTypeHelper.IsVoiceMedia(Media.NodeType)));
			}
			else
			{
				Logger.Log(Level.Info, "License Evaluation Problem - Media Server Required to Determine Media Server FlushCostingTrace License");
			}
			return result;
		}

		/// <summary>
		/// Per-record costing check. A null record or a number marked hidden is never flushed.
		/// Otherwise the unanswered-outbound rule and the media license check must both pass.
		/// </summary>
		public static bool FlushCostingTrace(IVoiceDeviceStatStream StatStream, ISMDRRecord smdrRecord) {
			bool result = false;

			if(smdrRecord != null && IsHideInReportNumber(smdrRecord) != true) {
				result = FlushUnansweredOutboundCall(smdrRecord) && StatStreamHelper.FlushCostingTrace(StatStream, smdrRecord.Media);
			}

			return result;
		}

		/// <summary>
		/// Advanced inspector trace needs a voice license, or a historical voice node. With null
		/// media the stream flag decides and the case is logged.
		/// </summary>
		public static bool FlushAdvancedInspector(IVoiceDeviceStatStream StatStream, MediaServer Media)
		{
			bool result = StatStream.FlushAdvancedInspector;
			if (Media != null)
			{
				result = result && (Media.IsLicensedForVoice || (Media.IsHistorical && MediaTypeHelper.IsVoiceMedia(Media.NodeType)));
			}
			else
			{
				Logger.Log(Level.Info, "License Evaluation Problem - Media Server Required to Determine Media Server FlushAdvancedInspector License");
			}
			return result;
		}

		/// <summary>
		/// Agent trace uses the same voice-license rule and null-media logging as the advanced
		/// inspector.
		/// </summary>
		public static bool FlushAgentTrace(IVoiceDeviceStatStream StatStream, MediaServer Media)
		{
			bool result = StatStream.FlushAgentTrace;
			if (Media != null)
			{
				result = result && (Media.IsLicensedForVoice || (Media.IsHistorical && MediaTypeHelper.IsVoiceMedia(Media.NodeType)));
			}
			else
			{
				Logger.Log(Level.Info, "License Evaluation Problem - Media Server Required to Determine Media Server FlushAgentTrace License");
			}
			return result;
		}

		/// <summary>
		/// DNIS trace uses the same voice-license rule and null-media logging as the advanced
		/// inspector.
		/// </summary>
		public static bool FlushDNISTrace(IVoiceDeviceStatStream StatStream, MediaServer Media)
		{
			bool result = StatStream.FlushDNISTrace;
			if (Media != null)
			{
				result = result && (Media.IsLicensedForVoice || (Media.IsHistorical && MediaTypeHelper.IsVoiceMedia(Media.NodeType)));
			}
			else
			{
				Logger.Log(Level.Info, "License Evaluation Problem - Media Server Required to Determine Media Server FlushDNISTrace License");
			}
			return result;
		}
		
		/// <summary>
		/// Takes a StatStream rather than the voice interface. It accepts voice or call accounting
		/// licenses like FlushDeviceByPeriod, and does not log when media is null.
		/// </summary>
		public static bool FlushLifeCycleTrace(StatStream StatStream, MediaServer Media)
		{
			bool result = StatStream.FlushLifeCycleTrace;
			if (Media != null)
			{
				result = result && (Media.IsLicensedForVoice || Media.IsLicensedForCallAccounting || (Media.IsHistorical && MediaTypeHelper.IsVoiceMedia(Media.NodeType)));
			}
			return result;
		}

		/*
		 * Certain fields can contain data that if left unchanged would break the logic of the Statistic Engine (for instance the FY File Parsing)
		 * It is not acceptable to collect no statistics just because the data was not in the format anticipated in the Statistic Engine business logic
		 */
		public static string EscapeSingleQuotedString(string quotedString)
		{
			// Doubles each single quote, so it's becomes it''s. Null, empty and quote-free strings
			// are returned as they came in.
			if (!String.IsNullOrEmpty(quotedString) && quotedString.Contains("'"))
			{
				quotedString = quotedString.Replace("'", "''");
			}
			return quotedString;
		}

		// When a field/term contains a comma, during processing the system treats it 
		// as a new field. The actual intended data is interpreted by the system as
		// the new field, and the new field is supposed to contain the data. The fix
		// to this issue is to replace the comma in these data fields with an replacement
		// (TAG_COMMA). Once the data is read, if a TAG_COMMA is encountered within
		// the string, we replace it with the comma again.
		public static string ReplaceCommaInStringWithTag(string possibleCommaString)
		{
			// Null and empty values are returned unchanged. Otherwise every comma becomes
			// PFDataReader.TAG_COMMA.
			if (String.IsNullOrEmpty(possibleCommaString))
				return possibleCommaString;

			return possibleCommaString.Replace(",", PFDataReader.TAG_COMMA);
		}

		/// <summary>
		/// Decides whether a trunk on this record is counted. A trunk must be on the calling or
		/// called side. A first record (not continuing) is always counted, and a continuing record
		/// is counted when it is intra-switch or an outbound call leaving through a
		/// non-intra-switch called trunk.
		/// </summary>
		public static bool IsTrunkToBePegged(ISMDRRecord smdrRecord, bool isContinuingRecord)
		{
		    if (smdrRecord.Parser.IsCallingPartyTrunk || smdrRecord.Parser.IsCalledPartyTrunk)
		    {
		        if (!isContinuingRecord ||
		            smdrRecord.IsIntraSwitchInboundCall || smdrRecord.IsIntraSwitchOutboundCall ||
		            (smdrRecord.IsOutboundCall && smdrRecord.Parser.IsCalledPartyTrunk &&
		             !smdrRecord.IsIntraSwitchOutboundCall))
		        {
		            return true;
		        }
		    }

		    // A continuing record with a calling trunk is also counted when the previous record's
		    // costed record was marked not to be costed, so that trunk is still pegged once.
		    if (smdrRecord.Parser.IsCallingPartyTrunk && isContinuingRecord && smdrRecord.PreviousRecord != null && 
				smdrRecord.PreviousRecord.CostedRecord != null && smdrRecord.PreviousRecord.CostedRecord.ShouldCostRecord == false)
		    {
		        return true;
		    }

            return false;
		}

		/// <summary>
		/// Returns false only for an outbound call with a valid ANI that leaves through a
		/// configured intra-switch trunk, when the dialed number is at least the local minimum
		/// length and matches neither an extension nor an agent reporting DN on the called party's
		/// media server. Every other case, including non-voice media, returns true.
		/// </summary>
		public static bool IsCallingPartyToBePeggedForOutboundCallViaIntraSwitch(ISMDRRecord smdrRecord)
		{
			var calledMediaServer = smdrRecord.Media as VoiceMediaServer;
			if (calledMediaServer != null)
			{
				int minLengthOfNationalPhoneNumber = calledMediaServer.PhoneRegionalSettings.LocalNumberMinLength;

				string outPhoneNumber = smdrRecord.OutboundPulsedDigitsDialed;

				// A minimum length of 0 or less disables the check. For example, with a minimum of
				// 7, a seven-digit dialed number is looked up and a six-digit one is not.
				if (smdrRecord.IsOutboundCall && 
					smdrRecord.Parser.IsANIValid && 
					smdrRecord.Parser.IsCalledPartyTrunk && smdrRecord.CalledTrunk != null && smdrRecord.CalledTrunk.IsIntraSwitch &&
					!string.IsNullOrEmpty(outPhoneNumber) &&
					minLengthOfNationalPhoneNumber > 0 &&
					outPhoneNumber.Length >= minLengthOfNationalPhoneNumber)
				{
					var calledMediaServer2 = smdrRecord.CalledParty.MediaServer;
					if (calledMediaServer2 != null)
					{
						string mediaServerID = calledMediaServer2.ID;

						var deviceManager = calledMediaServer.DeviceManager;

						Extn calledExtn = deviceManager.GetExtn(mediaServerID, outPhoneNumber);
						Agent calledAgent = deviceManager.GetAgentByReportingDN(mediaServerID, outPhoneNumber);

						// The device lookup uses the record's own voice media server's device
						// manager but the called party's media server ID. If that called media
						// server is null, no lookup happens and the method returns true.
						if (calledExtn == null && calledAgent == null)
							return false;
					}
					
				} 
			}

			return true;
		}

		#region BuildRecordToFlush Reduce The Verbosity

		/// <summary>
		/// Builds one pipe-delimited costing trace line with the field order fixed by the argument
		/// list. withPkey is false, so the line starts with a literal 0.
		/// </summary>
		public static string BuildCostingTraceRecordToFlush(CostingTraceData costingTraceData)
		{
			// Empty GUIDs are passed as null, which appends nothing and leaves an empty field
			// between delimiters. The unnamed null after CallType is likewise an empty field. Cost
			// values use the invariant culture so the decimal separator does not follow the
			// current culture. The day number is raised by one, so 0 is written as 1. CallerID and
			// Location get comma tags while other strings are left to BuildRecordToFlush.
			return StatStreamHelper.BuildRecordToFlush(StatStreamHelper.DELIMITER_CHAR_PIPE, false,
				costingTraceData.MediaPkey,
				(costingTraceData.AgentPkey != Guid.Empty ? (object)costingTraceData.AgentPkey : (object)null), costingTraceData.AgentID,
				(costingTraceData.ExtensionPkey != Guid.Empty ? (object)costingTraceData.ExtensionPkey : (object)null), costingTraceData.ExtensionID,
				(costingTraceData.EmployeePkey != Guid.Empty ? (object)costingTraceData.EmployeePkey : (object)null), costingTraceData.EmployeeID,
				(costingTraceData.TrunkPkey != Guid.Empty ? (object)costingTraceData.TrunkPkey : (object)null), costingTraceData.TrunkID,
				(costingTraceData.QueuePkey != Guid.Empty ? (object)costingTraceData.QueuePkey : (object)null), costingTraceData.QueueID,
				(costingTraceData.AnsweringAgentGroupPkey != Guid.Empty ? (object)costingTraceData.AnsweringAgentGroupPkey : (object)null), costingTraceData.AnsweringAgentGroupID,
				(costingTraceData.DNISPkey != Guid.Empty ? (object)costingTraceData.DNISPkey : (object)null), costingTraceData.DNISID,
				(costingTraceData.AccountCodePkey != Guid.Empty ? (object)costingTraceData.AccountCodePkey : (object)null), costingTraceData.AccountCodeID,
				(costingTraceData.ANIPkey != Guid.Empty ? (object)costingTraceData.ANIPkey : (object)null), costingTraceData.ANIID,
				costingTraceData.IntervalTime, costingTraceData.Duration, costingTraceData.TimeToAnswer, costingTraceData.DigitsDialed, costingTraceData.RoutingDigits,
				costingTraceData.CallID, costingTraceData.CallIDSeq, costingTraceData.AssociatedCallID, costingTraceData.TransferConf,
				costingTraceData.CallType, null, (!costingTraceData.NumberOfCostUnits.IsNull ? costingTraceData.NumberOfCostUnits.Value.ToString(CultureInfo.InvariantCulture) : null), 
				(costingTraceData.CarrierPkey != Guid.Empty ? (object)costingTraceData.CarrierPkey : (object)null), costingTraceData.TollFraudType,
				(int)costingTraceData.DayOfWeekID + 1, costingTraceData.Interval, costingTraceData.CallStartTime, 
				(!costingTraceData.SubscriberCost.IsNull ? costingTraceData.SubscriberCost.Value.ToString(CultureInfo.InvariantCulture) : null), 
				(costingTraceData.SubscriberPkey != Guid.Empty ? (object)costingTraceData.SubscriberPkey : (object)null), costingTraceData.ThirdPartyID,
				(costingTraceData.ThirdPartyPkey != Guid.Empty ? (object)costingTraceData.ThirdPartyPkey : (object)null), costingTraceData.ThridPartyDeviceType,
				costingTraceData.CallCostingType, costingTraceData.CallDir, costingTraceData.PegCount,
				(costingTraceData.SubscriberCallCostingType != Guid.Empty ? (object)costingTraceData.SubscriberCallCostingType : (object)null),
				(costingTraceData.SubscriberCallRate != Guid.Empty ? (object)costingTraceData.SubscriberCallRate : (object)null),
				(costingTraceData.CarrierCallRate != Guid.Empty ? (object)costingTraceData.CarrierCallRate : (object)null),
				StatStreamHelper.ReplaceCommaInStringWithTag(costingTraceData.CallerID), StatStreamHelper.ReplaceCommaInStringWithTag(costingTraceData.Location));
		}

		/// <summary>
		/// Helper function to take the passed in attributes and build a string record formatted with comma delimiters. 
		/// </summary>
		public static string BuildRecordToFlush(params object[] attributes)
		{
			// Comma-delimited with a leading 0 in place of a key.
			return BuildRecordToFlush(DELIMITER_CHAR_COMMA, false, attributes);
		}
		/// <summary>
		/// Helper function to take the passed in attributes and build a string record formatted with comma delimiters. 
		/// </summary>
		public static string BuildRecordToFlush(bool withPkey, params object[] attributes)
		{
			// Because of C# overload resolution, a call whose first argument is a bool lands here,
			// and that bool is read as withPkey rather than written as data.
			return BuildRecordToFlush(DELIMITER_CHAR_COMMA, withPkey, attributes);
		}
		/// <summary>
		/// Helper function to take the passed in attributes and build a string record formatted with delimiters. 
		/// </summary>
		public static string BuildRecordToFlush(char delimiter, bool withPkey, params object[] attributes)
		{
			// Produces delimiter-separated text. The first field is attributes[0] when withPkey is
			// true, otherwise a literal 0 that adds an extra field before the data. For example,
			// (',', false, "a", 5) gives "0,a,5" and (',', true, k, "a") gives k followed by ",a".
			StringBuilder sb = new StringBuilder();

			// Null or empty attributes produce an empty string, with not even the leading 0.
			if (attributes != null && attributes.Count() > 0)
			{
			    int i = 0;
				if (withPkey)
				{
					i = 1;
					sb.Append(attributes[0]); // Append pKey
				}
				else { sb.Append(0); }

				for (; i < attributes.Count(); i++)
				{
					sb.Append(delimiter);
					object o = attributes[i];
					// An enum is written as its hash code, which for an int-backed enum is its
					// numeric value, not its name.
					if (o is Enum)
					{
						sb.Append(o.GetHashCode());
					}
					else if (o is DateTime)
					{
						sb.Append(ConvertDate((DateTime)o));
					}
					else if (o is System.Data.SqlTypes.SqlDateTime)
					{
						var sqlDateTime = (System.Data.SqlTypes.SqlDateTime)o;
						// A null SqlDateTime is appended through its own text. A non-null one is
						// formatted by ConvertDate like a DateTime.
						if (sqlDateTime.IsNull)
							sb.Append(o);
						else
							sb.Append(ConvertDate(sqlDateTime.Value));
					}
					else
					{
						// Only string values have the delimiter replaced by a space. Other values
						// that format to text containing the delimiter are appended as they are.
						if (o is string && o.ToString().Contains(delimiter.ToString())) 
                            o = o.ToString().Replace(delimiter, ' ');
						sb.Append(o);
					}
				}
			}

			// Every line feed is removed from the whole line, including those inside data values,
			// so each record stays on one line. Carriage returns are not removed.
			sb.Replace("\n", "");
			return sb.ToString();
		}

		#endregion

		#region StatStreamHelper member methods for getting the correct Location Values

		/// <summary>
		/// Rounds up to the next whole minute only when the setting is on and the record is an
		/// answered outbound call over a configured called trunk that is not intra-switch. Other
		/// records keep their duration.
		/// </summary>
		public static int RoundCallDurationUpToWholeMinutes(int durationInSeconds, ISMDRRecord smdrRecord)
		{
			int adjustedDurationInSeconds = durationInSeconds;
			if (StatisticGlobal.Settings.RoundCallDurationUpToWholeMinutes &&
				smdrRecord != null && smdrRecord.IsAnsweredOutboundCall && smdrRecord.Parser.IsCalledPartyTrunk && 
				smdrRecord.CalledTrunk != null && !smdrRecord.CalledTrunk.IsIntraSwitch)
			{
				// For example, 61 seconds has remainder 1 and becomes 120, while 120 and 0 stay as
				// they are. A negative duration has a remainder that is not above zero, so it is
				// unchanged.
				var remainder = adjustedDurationInSeconds % 60;
				if (remainder > 0)
				{
					adjustedDurationInSeconds += (60 - remainder);
				}
			}
			return adjustedDurationInSeconds;
		}

		/// <summary>
		/// Matches a bare number with the matcher for the given media server. It does not look at
		/// direction or trunk.
		/// </summary>
		public static string DetermineLocation(string phoneNumber, Guid mediaPkey)
		{
			var matcher = PhoneNumberMatcherProvider.GetMatcherFor(mediaPkey);
			// Only lowercase 'x' is turned into '?' before matching, the same conversion the
			// record-based overload applies. An uppercase 'X' is passed through unchanged.
			if (phoneNumber.Contains("x"))
			{
				phoneNumber = phoneNumber.Replace("x", "?");
			}
			return matcher.MatchNumber(phoneNumber);
		}

        /// <summary>
        /// Attempts to match the passed SMDRRecord with an appropriate Location - using the Call Accounting Matching algorithm.
        /// </summary>
        /// <param name="smdrRecord">SMDRRecord to match.</param>
        /// <returns>String matched location, otherwise String.Empty if cannot match.</returns>
        public static string DetermineLocation(ISMDRRecord smdrRecord)
		{
			return DetermineLocation(smdrRecord, false);
		}

		/// <summary>
		/// Attempts to match the passed SMDRRecord with an appropriate Location - using the Call Accounting Matching algorithm.
		/// </summary>
		/// <param name="smdrRecord">SMDRRecord to match.</param>
		/// <returns>String matched location, otherwise String.Empty if cannot match.</returns>
		public static string DetermineLocation(ISMDRRecord smdrRecord, bool getInternalCalledInformation)
		{
			// The location may already be set by ExtractPhoneNumber from a named configured ANI
			// entry, and in that case the matcher is not consulted unless the name equals the
			// number itself.
			string location = string.Empty;
			CallDirection callDirection = StatStreamHelper.CalcCallDirection(smdrRecord, getInternalCalledInformation);
			string phoneNumber = StatStreamHelper.ExtractPhoneNumber(smdrRecord, callDirection, ref location);
			string trunkId = StatStreamHelper.ExtractTrunkId(smdrRecord);

			IPhoneNumberMatcher matcher = PhoneNumberMatcherProvider.GetMatcherFor(smdrRecord.Media.PKey);
			if (phoneNumber.Contains("x"))
			{
				phoneNumber = phoneNumber.Replace("x", "?");
			}
            
			// With no ANI name, an internal call to the organisation is matched against internal
			// numbering together with the trunk ID.
			if (string.IsNullOrEmpty(location) && smdrRecord.IsInternalCallToOrganisation)
			{
				location = matcher.MatchInternal(phoneNumber, trunkId);
			}
			else if (location == phoneNumber || string.IsNullOrEmpty(location))
			{
				// Other internal calls are left unmatched and return an empty or ANI-derived
				// location. Only non-internal calls go to MatchNumber.
				if (!smdrRecord.IsInternalCall)
				{
					location = matcher.MatchNumber(phoneNumber);
				}
			}

			// Commas become spaces so the location cannot split a comma-delimited record into
			// extra fields.
			if (!string.IsNullOrEmpty(location) && location.Contains(","))
			{
				location = location.Replace(",", " ");
			}

			return location;
        }
    
		/// <summary>
		/// Returns the number that identifies the other party for the given direction and never
		/// returns null. An Unknown direction yields an empty string. The ref location is
		/// overwritten with the configured ANI name whenever one exists, in any direction.
		/// </summary>
		public static string ExtractPhoneNumber(ISMDRRecord smdrRecord, CallDirection callDirection, ref string location)
		{
			string outboundPhoneNumber = null;
			string receivedPhoneNumber = null;
			string loggedInPhoneNumber = null;

			if (callDirection == CallDirection.Incomming)
			{
				if (smdrRecord.ANIDigits != null || smdrRecord.Parser.IsANIValid)
				{
					loggedInPhoneNumber = smdrRecord.Parser.ANIDigits;
				}
				else if (smdrRecord.IsInternalCall && smdrRecord.Parser.IsCallingPartyValid)
				{
					loggedInPhoneNumber = smdrRecord.Parser.CallingParty;
				}
			}
			else if (callDirection == CallDirection.Outgoing)
			{
				if (smdrRecord.Parser.IsDigitsDialedValid)
				{
					outboundPhoneNumber = smdrRecord.OutboundPulsedDigitsDialed;
					receivedPhoneNumber = smdrRecord.Parser.DigitsDialed;
				}
				else if (smdrRecord.IsInternalCall && smdrRecord.Parser.IsCalledPartyValid)
				{
					outboundPhoneNumber = receivedPhoneNumber = smdrRecord.Parser.CalledParty;
				}
			}

			// The first non-null value wins. For an outgoing call with no pulsed digits, the
			// parser's dialed digits are used instead.
			string phoneNumber = loggedInPhoneNumber ?? outboundPhoneNumber ?? receivedPhoneNumber;
			if (smdrRecord.ANIDigits != null && !String.IsNullOrEmpty(smdrRecord.ANIDigits.Name))
			{
				location = smdrRecord.ANIDigits.Name;
			}

			if (phoneNumber == null) phoneNumber = String.Empty;

			return phoneNumber;
		}

		public static string ExtractTrunkId(ISMDRRecord smdrRecord)
		{
			string trunkId = null;
			if (smdrRecord.Parser.IsInboundCall && smdrRecord.CallingTrunk != null)
			{
				trunkId = smdrRecord.CallingTrunk.ID;
			}
			else if (smdrRecord.IsOutboundCall || smdrRecord.IsInternalCall)
			{
				// A calling trunk is used only for inbound calls that resolved one. Otherwise an
				// outbound or internal call uses its called trunk, and anything else returns null.
				if (smdrRecord.CalledTrunk != null)
				{
					trunkId = smdrRecord.CalledTrunk.ID;
				}
			}

			return trunkId;
		}

		/// <summary>
		/// Returns false only for an unanswered outbound call whose media server is set not to
		/// credit unanswered outbound calls. Every other record, including one with no media,
		/// returns true.
		/// </summary>
		public static bool FlushUnansweredOutboundCall(ISMDRRecord smdrRecord)
		{
			if (smdrRecord.IsOutboundCall && !smdrRecord.Parser.IsAnsweredCall)
			{
				IMedia media = smdrRecord.Media;
				if (media != null)
				{
					return media.CreditNonAnsweredOutboundCalls;
				}
			}
			return true;
		}
        
		/*
		 * For reporting purposes it is useful to know that if the call was not internal, and it's routing path was
		 * inside the switch, we consider it as an INTERNAL {SWITCH HEALTH} CALL.
		 */
		public static bool IsInboundCallInternal(ISMDRRecord record)
		{
			// Defaults to internal, and stays so for internal calls and for calls with no calling
			// trunk information.
			var IsInboundInternalCall = true;
			if (!record.IsInternalCall)
			{
				if (record.AssociatedCall != null)
				{
					foreach (var rec in record.AssociatedCall.RecordList)
					{
						// Only the associated call's first leg, the one with no previous record,
						// is checked. The loop stops there whether or not that leg has a calling
						// trunk.
						if (rec.PreviousRecord == null)
						{
							if (rec.CallingTrunk != null && !rec.CallingTrunk.IsIntraSwitch)
								IsInboundInternalCall = false;
							break;
						}
					}
				}
				else if (record.CallingTrunk != null)
				{
					// Without an associated call, the record's own calling trunk decides: a trunk
					// that is not intra-switch makes the call external.
					if (!record.CallingTrunk.IsIntraSwitch)
						IsInboundInternalCall = false;
				}
			}
			return IsInboundInternalCall;
		}
		#endregion
	}
}
