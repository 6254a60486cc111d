/*
 * Builds the outgoing command messages for a recorder interface and unpacks list-shaped replies.
 * Every builder starts from CreateMessage, which gives a message with ID and Length zero and a
 * zeroed Data buffer of RB_SIZE_MSG_DATA bytes. The builder then sets the command ID and, when
 * there is a payload, writes it at the start of Data and sets Length to its byte count. Payloads
 * take one of three shapes: one marshalled struct, a uint count followed by packed structs, or a
 * header followed by variable-length values. EncryptPassword feeds CreateLoginMessage, and
 * ProcessResponseList and ProcessResultFieldList walk received reply bytes lazily as iterators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BrariTo.Interop;
using RBSI = BrariTo.RAI.RBSI;

namespace BrariTo.RAI
{
    internal static class RaiHelper
    {
        /// <summary>
        /// Used by the builders and parsers to log oversize messages and short reply buffers before
        /// they throw or stop.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("BrariTo.RAI");

        /// <summary>
        /// SID_MESSAGE is a struct returned by value, but Data is a fresh array for each call, so
        /// messages built by separate calls never share a payload buffer.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateMessage()
        {
            // Set initial values
            RBSI.SID_MESSAGE message;
            // Zero ID and Length mean an empty, unassigned message; builders with no payload keep
            // Length at 0.
            message.MessageID = 0;
            message.Length = 0;
            message.Data = new byte[RBSI.RB_SIZE_MSG_DATA];

            return message;
        }

        /// <summary>
        /// Picks one of four command IDs from loginType and silentLogin, then writes a login struct
        /// whose password field holds the EncryptPassword output. For loginType values other than
        /// Basic and Extended neither branch runs, so the message keeps MessageID 0 and Length 0.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateLoginMessage(string username, string password, RaiLoginType loginType, bool silentLogin)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();

            if (loginType == RaiLoginType.Basic)
            {
                if (silentLogin == true)
                {
                    message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_LOGIN_SILENT;
                }
                else
                {
                    message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_LOGIN;
                }

                RBSI.SID_LOGIN loginDetails;
                loginDetails.Username = username;
                // Basic login uses the short form: at most the first 10 characters are encoded,
                // and the result is 12 characters including the length marker and trailing '\0'.
                loginDetails.EncPassword = RaiHelper.EncryptPassword(password, false);

                // Length is taken from the marshalled struct size, so it follows the struct layout
                // rather than the lengths of the strings put in it.
                byte[] buffer = loginDetails.StructToByteArray();
                buffer.CopyTo(message.Data, 0);
                message.Length = (ushort)buffer.Length;
            }
            else if (loginType == RaiLoginType.Extended)
            {
                if (silentLogin == true)
                {
                    message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_EXTENDED_LOGIN_SILENT;
                }
                else
                {
                    message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_EXTENDED_LOGIN;
                }

                RBSI.SID_EXTENDED_LOGIN loginDetails;
                loginDetails.Username = username;
                // Extended login encodes up to 128 characters into a 131-character result.
                loginDetails.EncPassword = RaiHelper.EncryptPassword(password, true);

                byte[] buffer = loginDetails.StructToByteArray();
                buffer.CopyTo(message.Data, 0);
                message.Length = (ushort)buffer.Length;
            }

            return message;
        }

        /// <summary>
        /// No payload: only the command ID is set and Length stays 0, as for the other
        /// parameterless request builders below.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateLogoutMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_LOGOUT;
            return message;

        }

        public static RBSI.SID_MESSAGE CreateGetRecorderIdMessage()
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_RECORDER_ID;
            return message;

        }

        public static RBSI.SID_MESSAGE CreateKeepAliveMessage()
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_KEEP_ALIVE;
            return message;

        }

        /// <summary>
        /// Only the first mask word comes from the caller; SpecificEventMask2 is always sent as 0.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateSubscribeEventsMessage(uint spcificEventMask)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUBSCRIBE_EVENTS;

            RBSI.SID_SUBSCRIBE_EVENTS subscribeDetails = new RBSI.SID_SUBSCRIBE_EVENTS();
            subscribeDetails.SpecificEventMask1 = spcificEventMask;
            subscribeDetails.SpecificEventMask2 = 0;

            byte[] data = subscribeDetails.StructToByteArray();
            message.Length = (ushort)data.Length;
            data.CopyTo(message.Data, 0);

            return message;

        }

        public static RBSI.SID_MESSAGE CreateGetRecordableItemsMessage()
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_RECORDABLE_ITEMS;
            return message;


        }

        /// <summary>
        /// Payload is a uint count followed by one SID_SETRECORDABLEITEM per item, packed back to
        /// back. itemsToSet is enumerated twice, once by Count and once by foreach, so both passes
        /// must yield the same items or the count and the written entries disagree.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateSetRecordableItemsMessage(IEnumerable<RaiUpdatedRecordableItem> itemsToSet)
        {
            uint numItems = (uint)itemsToSet.Count();

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SET_RECORDABLE_ITEMS;
            // Example: three items of a struct that marshals to 8 bytes give 4 + 3 * 8 = 28; the
            // cast to ushort keeps only the low 16 bits of the sum.
            message.Length = (ushort)(RecorderInteropHelper.SizeOf<uint>() + (numItems * RecorderInteropHelper.SizeOf<RBSI.SID_SETRECORDABLEITEM>()));

            // BitConverter writes the count in the host byte order.
            BitConverter.GetBytes(numItems).CopyTo(message.Data, 0);
            int offset = RecorderInteropHelper.SizeOf<uint>();

            foreach (RaiUpdatedRecordableItem changeItem in itemsToSet)
            {
                RBSI.SID_SETRECORDABLEITEM item = new RBSI.SID_SETRECORDABLEITEM();
                item.DeviceID = changeItem.DeviceID;
                item.ItemState = (uint)changeItem.ItemState;

                byte[] buffer = item.StructToByteArray();
                buffer.CopyTo(message.Data, offset);
                // Advancing by the struct size keeps every entry at a fixed stride from the end of
                // the count.
                offset += RecorderInteropHelper.SizeOf<RBSI.SID_SETRECORDABLEITEM>();
            }

            return message;


        }

        /// <summary>
        /// Language is always sent as 2306; only the database ID varies with the argument.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateGetDatabaseDescriptorMessage(RaiDatabaseToSearch databaseToSearch)
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_REQUEST_DBDESCRIPTOR;

            RBSI.SID_REQUESTDBDESCRIPTOR requestDbDescriptor;
            requestDbDescriptor.DatabaseID = (uint)databaseToSearch;
            requestDbDescriptor.Language = 2306;


            byte[] buffer = requestDbDescriptor.StructToByteArray();
            buffer.CopyTo(message.Data, 0);
            message.Length = (ushort)buffer.Length;

            return message;

        }
        public static RBSI.SID_MESSAGE CreateGetGroupsMessage()
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_GROUPS;
            return message;


        }

        /// <summary>
        /// Fixed 8-byte payload with no struct marshalling: callId in bytes 0-3 and the database ID
        /// in bytes 4-7.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateGetCallDetailsMessage(uint callId, RaiDatabaseToSearch database)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_REQUEST_CALL_DETAILS;
            message.Length = 8;

            BitConverter.GetBytes(callId).CopyTo(message.Data, 0);
            BitConverter.GetBytes((uint)database).CopyTo(message.Data, 4);

            return message;

        }

        public static RBSI.SID_MESSAGE CreateGetStatisticMessage(RaiStatisticType type, RaiStatisticUnit unit, uint extent)
        {
            /*
             *  typedef struct SID_StatisticRequest
             *  {
                    DWORD			Type;
                    DWORD			UnitType;
                    DWORD			Extent;
                    
                } SID_STATISTICREQUEST, *PSID_STATISTICREQUEST;
             */

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_STATISTIC;
            // Length is the marshalled size of the three-DWORD request described above.
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_STATISTICREQUEST>();

            RBSI.SID_STATISTICREQUEST request;
            request.Type = (uint)type;
            request.UnitType = (uint)unit;
            request.Extent = (uint)extent;

            byte[] buffer = request.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;
        }

        public static RBSI.SID_MESSAGE CreateGetGroupMembersMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_GROUP_MEMBERS;
            return message;
        }
        /// <summary>
        /// Same count-then-records layout as the recordable items message, with one
        /// SID_UPDATED_GROUP_MEMBER per entry; groupMembersToSet is enumerated twice.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateSetGroupMembersMessage(IEnumerable<RaiUpdatedGroupMember> groupMembersToSet)
        {

            uint numItems = (uint)groupMembersToSet.Count();

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SET_GROUP_MEMBERS;
            message.Length = (ushort)(RecorderInteropHelper.SizeOf<uint>() + (numItems * RecorderInteropHelper.SizeOf<RBSI.SID_UPDATED_GROUP_MEMBER>()));

            BitConverter.GetBytes(numItems).CopyTo(message.Data, 0);
            int offset = RecorderInteropHelper.SizeOf<uint>();

            foreach (RaiUpdatedGroupMember changeItem in groupMembersToSet)
            {
                RBSI.SID_UPDATED_GROUP_MEMBER item = new RBSI.SID_UPDATED_GROUP_MEMBER();
                item.MemberID = changeItem.MemberID;
                item.MemberName = changeItem.MemberName;
                item.ActionToTake = (uint)changeItem.ActionToTake;
                item.GroupForAction = changeItem.GroupForAction;

                byte[] buffer = item.StructToByteArray();
                buffer.CopyTo(message.Data, offset);
                offset += RecorderInteropHelper.SizeOf<RBSI.SID_UPDATED_GROUP_MEMBER>();
            }

            return message;

        }

        /// <summary>
        /// Count-then-records layout with one SID_GROUP per entry; the caller's group sequence is
        /// enumerated twice.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateSetGroupsMessage(IEnumerable<RaiGroup> groups)
        {
            uint numItems = (uint)groups.Count();

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SET_GROUPS;
            message.Length = (ushort)(RecorderInteropHelper.SizeOf<uint>() + (numItems * RecorderInteropHelper.SizeOf<RBSI.SID_GROUP>()));

            BitConverter.GetBytes(numItems).CopyTo(message.Data, 0);
            int offset = RecorderInteropHelper.SizeOf<uint>();

            foreach (RaiGroup changeItem in groups)
            {
                RBSI.SID_GROUP item = new RBSI.SID_GROUP();
                item.GroupId = changeItem.GroupId;
                item.GroupName = changeItem.GroupName;
                item.TotalGroupMemebers = changeItem.TotalGroupMemebers;

                byte[] buffer = item.StructToByteArray();
                buffer.CopyTo(message.Data, offset);
                offset += RecorderInteropHelper.SizeOf<RBSI.SID_GROUP>();
            }

            return message;

        }
        public static RBSI.SID_MESSAGE CreateGetChannelNamesMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_CHANNEL_NAMES;
            return message;
        }
        public static RBSI.SID_MESSAGE CreateSetChannelNamesMessage(IEnumerable<RaiChannelName> channelNames)
        {
            // numItems is an int here, so the count is written with BitConverter.GetBytes(int); it
            // still takes 4 bytes at offset 0, matching the SizeOf<uint>() slot the records start
            // after.
            int numItems = channelNames.Count();

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SET_CHANNEL_NAMES;
            message.Length = (ushort)(RecorderInteropHelper.SizeOf<uint>() + (numItems * RecorderInteropHelper.SizeOf<RBSI.SID_CHANNELNAME>()));

            BitConverter.GetBytes(numItems).CopyTo(message.Data, 0);
            int offset = RecorderInteropHelper.SizeOf<uint>();

            foreach (RaiChannelName channelName in channelNames)
            {
                RBSI.SID_CHANNELNAME channel = new RBSI.SID_CHANNELNAME();
                channel.ChannelName = channelName.ChannelName;
                channel.DeviceID = channelName.DeviceId;

                byte[] buffer = channel.StructToByteArray();
                buffer.CopyTo(message.Data, offset);
                offset += RecorderInteropHelper.SizeOf<RBSI.SID_CHANNELNAME>();
            }

            return message;

        }

        public static RBSI.SID_MESSAGE CreateGetRecordingSnapshotMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_RECORDING_SNAPSHOT;
            return message;

        }

        public static RBSI.SID_MESSAGE CreateGetRecorderStatusMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_RECORDER_STATUS;
            return message;
        }

        /// <summary>
        /// Length starts as the SID_ANNOTATION header size, and CreateAnnotationMessageBody grows
        /// it field by field through the ref parameter.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateAnnotateCallMessage(uint callId, IEnumerable<IRaiDatabaseField> annotations)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_ANNOTATE_CALL;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_ANNOTATION>();

            CreateAnnotationMessageBody(callId, annotations, ref message);

            return message;
        }

        /// <summary>
        /// Layout is a SID_ANNOTATION header at offset 0, then for each field a
        /// SID_ANNOTATION_FIELD header followed by that field's value bytes. The header is written
        /// last, after the loop, because NumFields is only known once every field has been added.
        /// The message is passed by ref so that Length and the filled Data reach the caller's
        /// struct.
        /// </summary>
        private static void CreateAnnotationMessageBody(uint callId, IEnumerable<IRaiDatabaseField> annotations, ref RBSI.SID_MESSAGE annotateCallMessage)
        {

            RBSI.SID_ANNOTATION annotationMsg;
            annotationMsg.CallID = callId;
            annotationMsg.NumFields = 0;

            int offset = RecorderInteropHelper.SizeOf<RBSI.SID_ANNOTATION>();

            foreach (IRaiDatabaseField annotationField in annotations)
            {
                RBSI.SID_ANNOTATION_FIELD annotationFieldMsg;
                annotationFieldMsg.RecEnum = (uint)annotationField.Field;
                annotationFieldMsg.Length = (uint)annotationField.Length;

                byte[] buffer = annotationFieldMsg.StructToByteArray();
                // Example: a field header of 8 bytes and a 20-byte value add 28 to Length; the
                // check below runs on the new total before any bytes of that field are copied.
                annotateCallMessage.Length += (ushort)(RecorderInteropHelper.SizeOf<RBSI.SID_ANNOTATION_FIELD>() + annotationField.Length);

                // Going past 8186 logs and throws, leaving the caller's message holding the
                // earlier fields but no header.
                if (annotateCallMessage.Length > 8186)
                {
                    string message = string.Format("CreateAnnotateCallMessage - Unable to fit annotations into RAI message, Max Length: {0}", RBSI.RB_SIZE_MSG_DATA);
                    logger.Error(message);

                    throw new InvalidOperationException(message);
                }
                buffer.CopyTo(annotateCallMessage.Data, offset);
                offset += buffer.Length;

                // The value bytes go directly after the field header. Offset then moves by
                // annotationField.Length, so GetBytes must return that many bytes for the next
                // field to land in the right place.
                annotationField.GetBytes().CopyTo(annotateCallMessage.Data, offset);

                offset += annotationField.Length;
                annotationMsg.NumFields++;
            }

            // NumFields now equals the number of fields copied; with no annotations the header
            // says 0 and Length stays at the header size.
            byte[] buff = annotationMsg.StructToByteArray();
            buff.CopyTo(annotateCallMessage.Data, 0);


        }

        /// <summary>
        /// Sends the two identifiers as text annotation fields, using the same body layout as
        /// CreateAnnotateCallMessage but under the SCT_JALTAREN_TAG command.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateJaltaRenTagCallMessage(uint callID, string jaltaRenID, string jaltaRenSegmentID)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_JALTAREN_TAG;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_ANNOTATION>();

            var jaltaRenCallID = new RaiTextDatabaseField(RaiDatabaseField.JaltaRenCallID, jaltaRenID);
            var jaltaRenSegID = new RaiTextDatabaseField(RaiDatabaseField.JaltaRenSegmentID, jaltaRenSegmentID);

            CreateAnnotationMessageBody(callID, new List<IRaiDatabaseField>() { jaltaRenCallID, jaltaRenSegID }, ref message);

            return message;
        }

        public static RBSI.SID_MESSAGE CreateSearchMessage(RaiDatabaseToSearch database, int maxResults, int resultsToSkip, int numOutputFields, int numCritiera, bool reverseSearch)
        {
            /*
             * typedef struct SID_SearchDetails
                {
	                DWORD		DatabaseID;			//!< store id 
	                DWORD		MaxResults;			//!< Maximum number of results to return
	                DWORD		ResultsToSkip;		//!< Results to skip
	                DWORD		NumOutputFields;	//!< Number of records to output for each match
	                DWORD		NumCriteria;		//!< Number of search criteria to expect
                    BYTE        ReverseSearch;      //!< Flag to indicate how to do a search
                } SID_SEARCHDETAILS, *PSID_SEARCHDETAILS;
             */

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_START_SEARCH;
            // Length covers only the fixed SID_SEARCHDETAILS struct; the criteria themselves are
            // built by CreateSearchCriteriaMessage, not included here.
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_SEARCHDETAILS>();

            RBSI.SID_SEARCHDETAILS searchDetails;
            searchDetails.DatabaseID = (uint)database;
            // The int arguments are cast to uint without checks, so a negative value becomes a
            // large unsigned number.
            searchDetails.MaxResults = (uint)maxResults;
            searchDetails.ResultsToSkip = (uint)resultsToSkip;
            searchDetails.NumOutputFields = (uint)numOutputFields;
            searchDetails.NumCriteria = (uint)numCritiera;
            searchDetails.ReverseSearch = reverseSearch;

            byte[] buffer = searchDetails.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;
        }

        public static RBSI.SID_MESSAGE CreateCallDataMessage(uint databaseID, uint callID)
        {
            /*
             * 
                typedef struct SID_ReplayRequest
                {
    	            DWORD		databaseID;		// database id returned by call to SCT_REQUEST_DATABASE_INFO
    	            DWORD		callID;			// Call ID returned from a search or query
                } SID_REPLAYREQUEST, *PSID_REPLAYREQUEST;

             */

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_REQUEST_CALL_DATA;
            // Payload is only the two IDs in the SID_REPLAYREQUEST struct shown above.
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_REPLAYREQUEST>();

            RBSI.SID_REPLAYREQUEST replayReq;
            replayReq.databaseID = databaseID;
            replayReq.callID = callID;


            byte[] buffer = replayReq.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;
        }



        public static RBSI.SID_MESSAGE CreateStopSearchMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_STOP_SEARCH;
            return message;

        }
        public static RBSI.SID_MESSAGE CreateContinueSearchMessage(uint maxResults, uint resultsToSkip)
        {
            /*
             * 
                typedef struct SID_ContinueSearchRequest
                 {
                    DWORD        MaxResults;
                    DWORD        ResultsToSkip;
                } SID_CONTINUESEARCHREQUEST, *PSID_CONTINUESEARCHREQUEST;

             */

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            // The values are written as given; nothing here ties them to an earlier search
            // message.
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_CONTINUE_SEARCH;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_CONTINUESEARCHREQUEST>();

            RBSI.SID_CONTINUESEARCHREQUEST continueSearch;
            continueSearch.MaxResults = maxResults;
            continueSearch.ResultsToSkip = resultsToSkip;

            byte[] buffer = continueSearch.StructToByteArray();
            buffer.CopyTo(message.Data, 0);


            return message;
        }

        /// <summary>
        /// Payload is the SID_SEARCHCRITERIA header, then value 1 bytes, then value 2 bytes.
        /// Example: with value 1 five bytes long and value 2 empty, value 1 fills bytes H to H+4,
        /// where H is the header size, and Length is H + 5.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateSearchCriteriaMessage(IRaiSearchCriteria searchCriteria)
        {
            /*
             * typedef struct SID_SearchCriteria
                 {
	                DWORD	RecEnum;		    //!< RecEnum (TAG) to search, @tag is special tag used to search for any tag that matches the search criteria
                    BYTE    CriteriaType;       //!< SearchCriteriaType indicate which search to perform
                    BYTE    Wildcard;           //!< Use in string searches only.  boolean flag to use a '*' as a wildcard
	                DWORD	Value1Length;		//!< length of value 1 data that follows this structure
	                DWORD	Value2Length;		//!< length of value 2 data that follows this structure if it contains 
                } SID_SEARCHCRITERIA, *PSID_SEARCHCRITERIA;
             */

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SEARCH_CRITERIA;
            message.Length = (ushort)(RecorderInteropHelper.SizeOf<RBSI.SID_SEARCHCRITERIA>() + searchCriteria.Value1Length + searchCriteria.Value2Length);

            RBSI.SID_SEARCHCRITERIA criteria;
            criteria.RecEnum = (uint)searchCriteria.Field;
            criteria.CriteriaType = (byte)searchCriteria.Type;
            criteria.Wildcard = searchCriteria.Wildcard;
            criteria.Value1Length = (uint)searchCriteria.Value1Length;
            criteria.Value2Length = (uint)searchCriteria.Value2Length;

            int offset = 0;

            // add search criteria
            byte[] buffer = criteria.StructToByteArray();
            buffer.CopyTo(message.Data, offset);
            offset += buffer.Length;

            //Add values
            buffer = searchCriteria.Value1Bytes();
            buffer.CopyTo(message.Data, offset);
            // Offset moves by the declared length, not by the array length, so Value1Bytes must
            // return exactly Value1Length bytes for value 2 to start in the right place.
            offset += searchCriteria.Value1Length;

            buffer = searchCriteria.Value2Bytes();
            buffer.CopyTo(message.Data, offset);
            offset += searchCriteria.Value2Length;

            return message;
        }

        public static RBSI.SID_MESSAGE CreateSearchResultsDefinitionMessage(IList<RaiDatabaseField> resultFields)
        {
            /*
             * 
                typedef struct SID_SearchResultsDefinition
                {
	                DWORD		NumFields;			// number of reults fields to output
	                DWORD		FieldIDs[];			// Array of tags for output	            
                } SID_SEARCHRESULTSDEFINITION, *PSID_SEARCHRESULTSDEFINITION;
             
             */
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SEARCH_RESULTS_DEF;
            // Example: three result fields give 4 * (1 + 3) = 16 bytes, a uint count followed by
            // three uint field IDs.
            message.Length = (ushort)(4 * (1 + resultFields.Count)); // note this isn't obvious in SDK documentation as Rec Enums aren't sent as enums

            // No need to align
            BitConverter.GetBytes((uint)resultFields.Count).CopyTo(message.Data, 0);
            int offset = 4;

            foreach (RaiDatabaseField resultField in resultFields)
            {
                // Each field is sent as its numeric value cast to uint, 4 bytes each, in list
                // order.
                BitConverter.GetBytes((uint)resultField).CopyTo(message.Data, offset);
                offset += 4; // no need to try aligning - this doesn't seem to accept records in the order e.g. Text, DateTime, int etc
            }

            return message;

        }

        public static RBSI.SID_MESSAGE CreateGetSearchStatusMessage()
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_SEARCH_STATUS;
            return message;

        }
        public static RBSI.SID_MESSAGE CreateGetSearchResultsMessage()
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_SEARCH_RESULTS;
            return message;

        }

        /// <summary>
        /// Length 5 is a 4-byte call ID followed by the single byte that
        /// BitConverter.GetBytes(bool) produces: 1 for true, 0 for false.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateSuppressCallStartMessage(uint callId, bool deleteAudio)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUPPRESS_CALL_START;
            message.Length = 5;

            BitConverter.GetBytes(callId).CopyTo(message.Data, 0);
            BitConverter.GetBytes(deleteAudio).CopyTo(message.Data, 4);

            return message;
        }

        public static RBSI.SID_MESSAGE CreateSuppressCallStopMessage(uint callId)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUPPRESS_CALL_STOP;
            // 4-byte payload holding only the call ID.
            message.Length = 4;

            BitConverter.GetBytes(callId).CopyTo(message.Data, 0);

            return message;
        }

        /// <summary>
        /// Same 5-byte layout as the call suppression message, with the device ID in place of the
        /// call ID.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateSuppressDeviceStartMessage(uint deviceId, bool deleteAudio)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUPPRESS_DEVICE_START;
            message.Length = 5;

            BitConverter.GetBytes(deviceId).CopyTo(message.Data, 0);
            BitConverter.GetBytes(deleteAudio).CopyTo(message.Data, 4);

            return message;
        }

        public static RBSI.SID_MESSAGE CreateSuppressDeviceStopMessage(uint deviceId)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUPPRESS_DEVICE_STOP;
            message.Length = 4;

            BitConverter.GetBytes(deviceId).CopyTo(message.Data, 0);

            return message;
        }

        public static RBSI.SID_MESSAGE CreateSuppressChannelStartMessage(string channel, bool deleteAudio)
        {
            // The +1 reserves a byte for the string terminator, so the longest accepted channel is
            // ChannelSize - 1 characters; a null channel fails here with NullReferenceException.
            if (channel.Length + 1 > RBSI.SID_SUPPRESS_CHANNEL_START_DETAILS.ChannelSize)
            {
                throw new ArgumentException(string.Format("Channel exceeds max length: {0}, channel length: {1}", (RBSI.SID_SUPPRESS_CHANNEL_START_DETAILS.ChannelSize - 1), channel.Length), "channel");
            }

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUPPRESS_CHANNEL_START;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_SUPPRESS_CHANNEL_START_DETAILS>();

            RBSI.SID_SUPPRESS_CHANNEL_START_DETAILS channelDetails;
            channelDetails.Channel = channel;
            channelDetails.DeleteAudio = deleteAudio;

            byte[] buffer = channelDetails.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;

        }

        public static RBSI.SID_MESSAGE CreateSuppressChannelStopMessage(string channel)
        {
            // Same limit as the start message, checked against the stop struct's ChannelSize.
            if (channel.Length + 1 > RBSI.SID_SUPPRESS_CHANNEL_STOP_DETAILS.ChannelSize)
            {
                throw new ArgumentException(string.Format("Channel exceeds max length: {0}, channel length: {1}", (RBSI.SID_SUPPRESS_CHANNEL_STOP_DETAILS.ChannelSize - 1), channel.Length), "channel");
            }

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUPPRESS_CHANNEL_STOP;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_SUPPRESS_CHANNEL_STOP_DETAILS>();

            RBSI.SID_SUPPRESS_CHANNEL_STOP_DETAILS channelDetails;
            channelDetails.Channel = channel;

            byte[] buffer = channelDetails.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;
        }

        public static RBSI.SID_MESSAGE CreateSuppressExtensionStartMessage(string extension, bool deleteAudio)
        {
            // The longest extension accepted is ExtnSize - 1 characters, leaving room for the
            // terminator.
            if (extension.Length + 1 > RBSI.SID_SUPPRESS_EXTN_START_DETAILS.ExtnSize)
            {
                throw new ArgumentException(string.Format("Extension exceeds max length: {0}, extension length: {1}", (RBSI.SID_SUPPRESS_EXTN_START_DETAILS.ExtnSize - 1), extension.Length), "extension");
            }

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUPPRESS_EXTN_START;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_SUPPRESS_EXTN_START_DETAILS>();

            RBSI.SID_SUPPRESS_EXTN_START_DETAILS extensionDetails;
            extensionDetails.Extn = extension;
            extensionDetails.DeleteAudio = deleteAudio;

            byte[] buffer = extensionDetails.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;

        }

        public static RBSI.SID_MESSAGE CreateSuppressionExtensionStopMessage(string extension)
        {
            if (extension.Length + 1 > RBSI.SID_SUPPRESS_EXTN_STOP_DETAILS.ExtnSize)
            {
                throw new ArgumentException(string.Format("Extension exceeds max length: {0}, extension length: {1}", (RBSI.SID_SUPPRESS_EXTN_STOP_DETAILS.ExtnSize - 1), extension.Length), "extension");
            }
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SUPPRESS_EXTN_STOP;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_SUPPRESS_EXTN_STOP_DETAILS>();

            RBSI.SID_SUPPRESS_EXTN_STOP_DETAILS extensionDetails;
            extensionDetails.Extn = extension;

            byte[] buffer = extensionDetails.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;
        }

        /// <summary>
        /// Timestamps the alarm with the local DateTime.Now at build time, not at send time.
        /// Calling with no extra strings passes an empty array, not null, so the null branch is
        /// taken only when null is passed explicitly.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateSetAlarmMessage(uint alarmID, uint param, params string[] extraInfo)
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SET_ALARM;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_ALARMENTRY>();

            RBSI.SID_ALARMENTRY alarmEntry;
            alarmEntry.alarmID = alarmID;
            alarmEntry.dateAndTime = RecorderInteropHelper.DateTimeToExtDandT(DateTime.Now);
            alarmEntry.parameter = param;
            // All extra strings are packed into one double-null-terminated block bounded by
            // ExtraInfoSize.
            alarmEntry.extraInfo = extraInfo != null ? RecorderInteropHelper.StringsToDoubleNullTerminated(RBSI.SID_ALARMENTRY.ExtraInfoSize, extraInfo) : null;

            byte[] buffer = alarmEntry.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;
        }

        /// <summary>
        /// Same entry layout as CreateSetAlarmMessage, but extraInfo is always null.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateClearAlarmMessage(uint alarmID, uint param)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_CLEAR_ALARM;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_ALARMENTRY>();

            RBSI.SID_ALARMENTRY alarmEntry;
            alarmEntry.alarmID = alarmID;
            alarmEntry.dateAndTime = RecorderInteropHelper.DateTimeToExtDandT(DateTime.Now);
            alarmEntry.parameter = param;
            alarmEntry.extraInfo = null;

            byte[] buffer = alarmEntry.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;

        }

        /// <summary>
        /// The entry carries the account, type, event ID, parameter and local build time; extraInfo
        /// is packed the same way as for alarms.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateAddEventLogMessage(string account, uint type, uint eventID, uint param, params string[] extraInfo)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_ADD_LOG;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_LOGENTRY>();

            RBSI.SID_LOGENTRY logEntry;
            logEntry.account = account;
            logEntry.type = type;
            logEntry.eventID = eventID;
            logEntry.dateAndTime = RecorderInteropHelper.DateTimeToExtDandT(DateTime.Now);
            logEntry.parameter = param;
            logEntry.extraInfo = extraInfo != null ? RecorderInteropHelper.StringsToDoubleNullTerminated(RBSI.SID_LOGENTRY.ExtraInfoSize, extraInfo) : null;

            byte[] buffer = logEntry.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;
        }


        public static RBSI.SID_MESSAGE CreateAddGroupMembersFromChannelNamesMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GROUP_FROM_CHANNEL_NAMES;
            message.Length = 0;

            return message;

        }

        public static RBSI.SID_MESSAGE CreateGetLiveAcquireItemsMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_LIVE_ACQUIRE_ITEMS;
            message.Length = 0;
            return message;

        }

        public static RBSI.SID_MESSAGE CreateGetRecordOnDemandDevicesMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_RECORD_ON_DEMAND_DEVICE_LIST;
            message.Length = 0;
            return message;
        }

        public static RBSI.SID_MESSAGE CreateGetRecordOnDemandStateMessage(uint deviceID)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_RECORD_ON_DEMAND_STATE;
            // 4-byte payload holding only the device ID.
            message.Length = (ushort)RecorderInteropHelper.SizeOf<uint>();
            BitConverter.GetBytes(deviceID).CopyTo(message.Data, 0);

            return message;
        }

        public static RBSI.SID_MESSAGE CreateSetRecordOnDemandStateMessage(RaiUpdatedRecordOnDemandItem upatedRecordOnDemandItem)
        {

            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_SET_RECORD_ON_DEMAND_STATE;
            message.Length = (ushort)RecorderInteropHelper.SizeOf<RBSI.SID_SET_RECORD_ON_DEMAND_ITEM>();

            RBSI.SID_SET_RECORD_ON_DEMAND_ITEM recordOnDemandItem;
            recordOnDemandItem.ItemID = upatedRecordOnDemandItem.DeviceID;
            recordOnDemandItem.RoDMode = (uint)upatedRecordOnDemandItem.Mode;
            recordOnDemandItem.RoDState = (uint)upatedRecordOnDemandItem.State;

            byte[] buffer = recordOnDemandItem.StructToByteArray();
            buffer.CopyTo(message.Data, 0);

            return message;

        }

        /// <summary>
        /// Payload is the SID_CALLSAFE_OPERATION_DATA header followed by one uint per call ID.
        /// callIDs is enumerated three times, twice by Count and once by foreach, so all passes
        /// must agree.
        /// </summary>
        public static RBSI.SID_MESSAGE CreateCallSafeLockMessage(string username, string callSafeTag, IEnumerable<uint> callIDs)
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_CALLSAFE_LOCK;
            // Length is fixed before any copying. Example: header size H and 10 call IDs give H +
            // 40.
            message.Length = (ushort)(RecorderInteropHelper.SizeOf<RBSI.SID_CALLSAFE_OPERATION_DATA>() + (RecorderInteropHelper.SizeOf<uint>() * callIDs.Count()));

            RBSI.SID_CALLSAFE_OPERATION_DATA calLockDetails;
            calLockDetails.NumCalls = (uint)callIDs.Count();
            calLockDetails.Username = username;
            calLockDetails.CallSafeTag = callSafeTag;

            int offset = 0;
            byte[] buffer = calLockDetails.StructToByteArray();
            buffer.CopyTo(message.Data, offset);
            offset += buffer.Length;

            foreach (uint callId in callIDs)
            {
                BitConverter.GetBytes(callId).CopyTo(message.Data, offset);
                offset += RecorderInteropHelper.SizeOf<uint>();

                // The check compares the total computed above with 8186 on each pass; with no call
                // IDs the loop body, and so the check, never runs.
                if (message.Length > 8186)
                {
                    string errorMessage = string.Format("CreateCallSafeLockMessage - Unable to fit calls into RAI message, Max Length: {0}", RBSI.RB_SIZE_MSG_DATA);
                    logger.Error(errorMessage);

                    throw new InvalidOperationException(errorMessage);
                }
            }

            return message;
        }

        public static RBSI.SID_MESSAGE CreateGetDatabaseDetailsMessage()
        {
            RBSI.SID_MESSAGE message = RaiHelper.CreateMessage();
            message.MessageID = RBSI.SID_COMMAND_TYPE.SCT_GET_DATABASE_DETAILS;
            message.Length = 0;
            return message;
        }

        /// <summary>
        /// Maps each password character to an index from 0 to 65, shifts it by its position modulo
        /// 66 and emits the key character at that index. It then pads with random key characters
        /// and appends a length marker and a '\0'. The output varies from call to call: unsupported
        /// characters and the padding come from Random, so the same password can give different
        /// strings.
        /// </summary>
        public static string EncryptPassword(string plainText, bool extendedLogin)
        {
            string Key = "fXN7j83UQl1BRHm4aZoqFbVzhA6pkduODC0ELw5xg-cSrWveIPtTGn_29MKJYisy[]";
            Random randomValue = new Random();

            int charValue = 0;
            int keyValue = 0;
            int plainTextLength = plainText.Length;

            int minLength;
            char[] cipherText;

            if (extendedLogin == true)
            {
                // Extended form: 128 encoded or padded characters, two length characters and a
                // terminator, 131 in all.
                cipherText = new char[131];
                minLength = 128;
            }
            else
            {
                // Short form: 10 encoded or padded characters, one length character and a
                // terminator, 12 in all.
                cipherText = new char[12];
                minLength = 10;
            }

            // First, encode each character
            for (int i = 0; (i < plainTextLength) && (i < minLength); i++)
            {
                // Digits map to 0-9, upper-case letters to 10-35, lower-case letters to 36-61, and
                // '-', '_', '@', '.' to 62-65; characters past minLength are dropped.
                if ((plainText[i] >= '0') && (plainText[i] <= '9'))
                {
                    charValue = plainText[i] - '0';
                }
                else if ((plainText[i] >= 'A') && (plainText[i] <= 'Z'))
                {
                    charValue = plainText[i] - 'A' + 10;
                }
                else if ((plainText[i] >= 'a') && (plainText[i] <= 'z'))
                {
                    charValue = plainText[i] - 'a' + (10 + 26);
                }
                else if (plainText[i] == '-')
                {
                    charValue = 10 + 26 + 26;
                }
                else if (plainText[i] == '_')
                {
                    charValue = 10 + 26 + 26 + 1;
                }
                else if (plainText[i] == '@')
                {
                    charValue = 10 + 26 + 26 + 2;
                }
                else if (plainText[i] == '.')
                {
                    charValue = 10 + 26 + 26 + 3;
                }
                else
                {
                    // If random char
                    charValue = randomValue.Next(0, 66);
                }

                // Example: 'B' at position 3 is 11, plus 3 gives 14, so Key[14] is emitted; 'z' at
                // position 5 is 61 + 5 = 66, which wraps to Key[0].
                charValue += i;
                charValue %= 66;

                cipherText[i] = Key[charValue];
            }

            // Second, pad the remainder with filler

            for (int i = plainTextLength; i < minLength; i++)
            {
                // Runs only when the password is shorter than minLength; for a 5-character
                // short-form password, positions 5 to 9 get random key characters.
                cipherText[i] = Key[randomValue.Next(0, 66)];
            }

            // Third, we can encode the length
            if (extendedLogin == true)
            {
                // Example: a 70-character extended password writes Key[65] then Key[70 - 65] =
                // Key[5]; a 10-character one writes Key[10] then Key[0].
                if (plainTextLength < 66)
                {
                    cipherText[minLength] = Key[plainTextLength];
                    cipherText[minLength + 1] = Key[0]; // '0' in this case
                }
                else
                {
                    cipherText[minLength] = Key[65];
                    cipherText[minLength + 1] = Key[(plainTextLength - 65)];
                }

                cipherText[minLength + 2] = '\0';
            }
            else
            {
                // The short form has a single length character, so plainTextLength indexes the key
                // directly.
                cipherText[minLength] = Key[plainTextLength];
                cipherText[minLength + 1] = '\0';
            }

            // The returned string keeps the trailing '\0' character, so its Length is 12 or 131.
            return new string(cipherText);
        }

        /// <summary>
        /// Returns RaiCommand.Unknown for any ID that is not a defined RaiCommand value, rather
        /// than casting to an undefined enum member.
        /// </summary>
        public static RaiCommand ConvertMessageIdToCommand(uint messageId)
        {
            RaiCommand command = RaiCommand.Unknown;

            if (Enum.IsDefined(typeof(RaiCommand), messageId))
            {
                command = (RaiCommand)messageId;
            }

            return command;
        }

        /// <summary>
        /// Because the method uses yield, nothing here runs, including the length check, until the
        /// caller starts enumerating. The default offset of 8 skips a reply header before the first
        /// item. If data is too short for all items, the error is logged and the sequence is empty
        /// rather than partial.
        /// </summary>
        public static IEnumerable<T> ProcessResponseList<T>(byte[] data, uint items, int offset = 8)
            where T : struct
        {
            /*
             *  Length checking. We need to make sure we don't read more than we should
             */

            int expectedMinDataSize = offset + ((int)items * RecorderInteropHelper.SizeOf<T>());
            // Example: offset 8, three items and an item size of 12 need at least 8 + 36 = 44
            // bytes.
            if (data.Length < expectedMinDataSize)
            {
                logger.ErrorFormat("ProcessResponseList<{0}> - data provided is only {1} bytes, expecting at least {2} bytes", typeof(T).Name, data.Length, expectedMinDataSize);
                yield break;
            }

            /*
             *  Extract the items and yield return them. Not all the RAI responses need this so the caller will have to iterate the result
             */

            for (uint i = 0; i < items; i++)
            {
                T item = RecorderInteropHelper.ByteArrayToStruct<T>(data, offset);
                yield return item;
                // Items are read at fixed strides of the struct size from the given offset onward.
                offset += RecorderInteropHelper.SizeOf<T>();
            }
        }

        /// <summary>
        /// Each entry is a SID_RESULTFIELD header followed by FieldLength value bytes. Parsing is
        /// deferred as in ProcessResponseList and happens during enumeration.
        /// </summary>
        public static IEnumerable<RaiRawDatabaseField> ProcessResultFieldList(byte[] data, uint items, int offset)
        {
            uint processed = 0;
            // The loop stops after items entries or when offset reaches the end of data, whichever
            // comes first, so fewer than items fields can be returned.
            while (offset < data.Length && processed < items)
            {
                RBSI.SID_RESULTFIELD resultField = RecorderInteropHelper.ByteArrayToStruct<RBSI.SID_RESULTFIELD>(data, offset);
                offset += RecorderInteropHelper.SizeOf<RBSI.SID_RESULTFIELD>();

                // Skip and Take stop at the end of the array, so a FieldLength running past the
                // data yields a shorter byte array instead of throwing.
                byte[] fieldData = data.Skip(offset).Take((int)resultField.FieldLength).ToArray();
                offset += (int)resultField.FieldLength;

                // The field ID is cast straight to RaiDatabaseField, so unknown IDs pass through
                // as undefined enum values.
                RaiRawDatabaseField databaseField = new RaiRawDatabaseField((RaiDatabaseField)resultField.FieldID, fieldData);

                yield return databaseField;

                processed++;
            }
        }
    }
}
