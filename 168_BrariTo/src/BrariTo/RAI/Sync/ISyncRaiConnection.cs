using BrariTo.RAI;

namespace BrariTo.RAI.Sync
{
    using System.Collections.Generic;

    using static BrariTo.RAI.RBSI;

    /// <summary>
    /// Blocking counterpart of IRaiConnection; each call waits for the recorder's reply and returns
    /// it.
    /// </summary>
    public interface ISyncRaiConnection : System.IDisposable
    {
        /// <summary>
        /// Connects to a RAI recorder
        /// </summary>
        /// <returns>True if connection succeeded, false otherwise</returns>
        bool Connect();

        /// <summary>
        /// Disconnects from a RAI recorder
        /// </summary>
        void Disconnect();
 
        /// <summary>
        /// Gets a list of defined channels from the recorder
        /// </summary>
        /// <returns>List of defined channel names</returns>
        IEnumerable<RaiChannelName> GetChannelNames();

        /// <summary>
        /// Gets a list of recordable items defined by the figura.xml of this recorder's RecordableItems.ini
        /// <remarks>LIM+ &amp; LOGIC Recorders send the voice recorders in the RAI_ACCI_RECORDABLE_ITEMS structure 
        /// from the recordable items but P25 recorders in the RAI_ACCI_DEVICE_STATUS set in the header via raiConnect()</remarks>
        /// </summary>
        IEnumerable<RaiRecordableItem> GetRecordableItems();

        /// <summary>
        /// Gets a list of channel groups defined in the figura.xml of this recorder 
        /// </summary>
        /// <returns>List of defined group names and their ids</returns>
        IEnumerable<RaiGroup> GetGroups();

        /// <summary>
        /// Gets a list of group memebers defined in the figura.xml of this recorder 
        /// </summary>
        /// <returns>List of defined group member names and their ids</returns>
        IEnumerable<RaiGroupMember> GetGroupMembers();

        IEnumerable<RaiDatabaseDescriptorField> GetDatabaseDescriptor(RaiDatabaseToSearch databaseToSearch = RaiDatabaseToSearch.MainDatabase);

        IEnumerable<RaiItemText> GetLiveAcquireItems();

        IEnumerable<RaiRecordOnDemandItem> GetRecordOnDemandDevices();

        /// <summary>
        /// Returns NoError only when every channel name was applied.
        /// </summary>
        RaiSetChannelNamesResult SetChannelNames(IEnumerable<RaiChannelName> channelsToSet);

        RaiSetAlarmResult SetAlarm(uint alarmID, uint parameterID, string[] extraInfo);

        RaiClearAlarmResult ClearAlarm(uint alarmID, uint parameterID);

        RaiAddEventLogResult AddEventLog(string account, SIE_LOG_TYPE logType, uint eventID, uint parameterID,
            string[] extraInfo);

        RaiSetChannelNamesResult SetChannelName(uint deviceID, string channelName);

        RaiRecordableItemStatus SetRecordableItems(IEnumerable<RaiUpdatedRecordableItem> itemsToUpdate);

        RaiRecordableItemStatus SetRecordableItem(uint deviceID, RecordableItemState newState);

        /// <summary>
        /// Runs the whole search sequence before returning.
        /// </summary>
        RaiSearchResult ExecuteSearch(RaiAbstractSearchQuery query);

        /// <summary>
        /// The result is a flag set, so several failure bits can be set together.
        /// </summary>
        RaiSetGroupsResult SetGroups(IEnumerable<RaiGroup> groupsToSet);

        RaiSetGroupsResult AddGroup(string groupName);

        RaiSetGroupsResult ModifyGroup(uint groupId, string groupName);

        RaiSetGroupsResult DeleteGroup(uint groupId);

        RaiSetGroupsResult SetGroupMembers(IEnumerable<RaiUpdatedGroupMember> groupMembersToSet);

        RaiSetGroupsResult AddGroupMember(string name);

        RaiSetGroupsResult DeleteGroupMember(uint memberID);

        RaiSetGroupsResult AssignGroupMemberToGroup(uint memberID, uint groupID);

        RaiSetGroupsResult RemoveGroupmemberFromGroup(uint memberID, uint groupID);

        RaiSetGroupsResult AddGroupMembersFromChannelNames();

        RaiRecordOnDemandItem GetRecordOnDemandState(uint deviceID);

        RaiRecordOnDemandResult SetRecordOnDemandState(RaiUpdatedRecordOnDemandItem updatedRecordOnDemandItem);

        RaiAnnotationResult AnnotateCall(uint callId, params IRaiDatabaseField[] annotations);

        RaiAnnotationResult TagJaltaRenCall(uint callID, string jaltaRenID, string jaltaRenSegmentID);
    }
}
