/*
 * Declares one factory method per operation, and each returns an ISyncRequestHandler typed with
 * that operation's result. The request is carried out through the handler's Invoke, and the
 * handler is disposable. Read operations yield sequences, while set, alarm, event-log,
 * record-on-demand and annotation operations yield a single result object.
 */
using System.Collections.Generic;
using BrariTo.RAI.Sync.Requests.Handlers;
using RBSI = BrariTo.RAI.RBSI;

namespace BrariTo.RAI.Sync.Requests {
	interface ISyncRequestFactory  {
		ISyncRequestHandler<RaiRecordableItemStatus> CreateSetRecordableItemsRequest(IEnumerable<RaiUpdatedRecordableItem> recordableItemsToSet);
		ISyncRequestHandler<RaiSetGroupsResult> CreateSetGroupsRequest(IEnumerable<RaiGroup> groupsToSet);
		/// <summary>
		/// Shares RaiSetGroupsResult with group setting, so one result type covers both operations.
		/// </summary>
		ISyncRequestHandler<RaiSetGroupsResult> CreateSetGroupMembersRequest(IEnumerable<RaiUpdatedGroupMember> groupMembersToSet);
		ISyncRequestHandler<RaiSearchResult> CreateSearch(RaiAbstractSearchQuery searchQuery);
		/// <summary>
		/// Targets a single device by deviceID, unlike the all-devices query below.
		/// </summary>
		ISyncRequestHandler<RaiRecordOnDemandItem> CreateGetRecordOnDemandStateRequest(uint deviceID);
		ISyncRequestHandler<IEnumerable<RaiRecordableItem>> CreateGetRecordableItemsRequest();
		ISyncRequestHandler<IEnumerable<RaiGroup>> CreateGetGroupsRequest();
		ISyncRequestHandler<IEnumerable<RaiGroupMember>> CreateGetGroupMembersRequest();
		ISyncRequestHandler<IEnumerable<RaiDatabaseDescriptorField>> CreateGetDatabaseDescriptorRequest(RaiDatabaseToSearch databaseToSearch);
		ISyncRequestHandler<IEnumerable<RaiChannelName>> CreateGetChannelNamesRequst();
		ISyncRequestHandler<IEnumerable<RaiItemText>> CreateGetLiveAcquireItems();
		ISyncRequestHandler<IEnumerable<RaiRecordOnDemandItem>> CreateGetRecordOnDemandDevicesRequest();
		/// <summary>
		/// Takes no arguments and reports through the same RaiSetGroupsResult as the group setters.
		/// </summary>
		ISyncRequestHandler<RaiSetGroupsResult> CreateAddGroupMembersFromChannelNamesRequest();
		ISyncRequestHandler<RaiSetChannelNamesResult> CreateSetChannelNamesRequest(IEnumerable<RaiChannelName> channelsToSet);
		ISyncRequestHandler<RaiSetAlarmResult> CreateSetAlarmRequest(uint alarmID, uint parameterID, string[] extraInfo);
		/// <summary>
		/// Takes no extraInfo, unlike setting an alarm with the same alarmID and parameterID pair.
		/// </summary>
		ISyncRequestHandler<RaiClearAlarmResult> CreateClearAlarmRequest(uint alarmID, uint parameterID);
		/// <summary>
		/// The log type comes from the RBSI alias declared at the top of this file.
		/// </summary>
		ISyncRequestHandler<RaiAddEventLogResult> CreateAddEventLogRequest(string account, RBSI.SIE_LOG_TYPE logType, uint eventID, uint parameterID, string[] extraInfo);
		ISyncRequestHandler<RaiRecordOnDemandResult> CreateSetRecordOnDemandState(RaiUpdatedRecordOnDemandItem updatedRecordOnDemandItem);
		/// <summary>
		/// Both annotation requests report through RaiAnnotationResult, whether they take free
		/// fields or the jaltaRen identifiers.
		/// </summary>
		ISyncRequestHandler<RaiAnnotationResult> CreateAnnotateCallRequest(uint callId, IRaiDatabaseField[] annotations);
		ISyncRequestHandler<RaiAnnotationResult> CreateJaltaRenTagCallRequest(uint callID, string jaltaRenID, string jaltaRenSegmentID);
	}
}
