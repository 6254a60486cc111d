namespace BrariTo.RAI
{
    /// <summary>
    /// Protocol command codes sent to the recorder. The second byte appears to group commands by
    /// area, for example 0x01 for configuration and 0x03 for the call database. The codes must
    /// match the recorder exactly.
    /// </summary>
    public enum RaiCommand : uint
    {
        /// <summary>
        /// Command is not a known command
        /// </summary>
        Unknown = 0x0,

        /// <summary>
        /// Login with explicitly specified username/password using raiLogin() or raiLoginWithMOIPCheck()
        /// </summary>   
        Login = 0x88000100,

        /// <summary>
        /// Login with explicitly specified username/password using raiLoginExtended() or raiLoginWithMOIPCheckExtended()
        /// </summary>   
        ExtendedLogin = 0x8800016C,

        /// <summary>
        /// Login with explicitly specified username/password. Nothing outputted to message log.
        /// </summary>   
        SilentLogin = 0x88000157,

        /// <summary>
        /// Login with explicitly specified username/password. Nothing outputted to message log.
        /// </summary>   
        ExtendedSilentLogin = 0x8800016D,

        /// <summary>
        /// Log out of the current session in preparation for closing the application - API will be no longer usable following this.
        /// </summary>        
        Logout = 0x88000101,

        /// <summary>
        /// Oblige the API to send a keep-alive packet to the recorder.
        /// Use this function in the absence of regular requests to the recorder, to prevent the connection being dropped due to inactivity.
        /// </summary>    
        KeepAlive = 0x8800019C,

        /// <summary>
        /// Subscribe the user to the specified events.
        /// </summary>        
        SubscribeEvents = 0x8800014F,

        /// <summary>
        /// Get the recorder ID.
        /// </summary>    
        GetRecorderId = 0x8801011C,

        /// <summary>
        /// Get the recordable items list from the Voice Recorder
        /// </summary>
        GetRecordableItems = 0x8801019D,

        /// <summary>
        /// Get the defined groups.
        /// </summary>        
        GetGroups = 0x8801011F,

        /// <summary>
        /// Get the defined group members.
        /// </summary>        
        GetGroupMembers = 0x88010123,

        /// <summary>
        /// Get the channel names in use on the device(s).
        /// </summary>        
        GetChannelNames = 0x88010121,

        /// <summary>
        /// Send additional annotations about a call.
        /// </summary>
        AnnotateCall = 0x88030156,

        /// <summary>
        /// Get the recorder status.
        /// </summary>
        GetRecorderStatus = 0x88000102,

        /// <summary>
        /// Get the format of the call database(s).
        /// </summary>
        GetDatabaseDescriptor = 0x88030109,

        /// <summary>
        /// Get the details for call with specified(unique) call id.
        /// </summary>
        GetCallDetails = 0x8803010E,

        /// <summary>
        /// Get call related statistic for the specificed period up to the current time.
        /// </summary>
        GetStatistic = 0x8805010A,

        /// <summary>
        /// Get an array of channel names which currently have a voice transmission on them.
        /// </summary>
        GetRecordingSnapshot = 0x88000163,

        /// <summary>
        /// Start a search of the call(s) database.
        /// </summary>
        Search = 0x8803010A,

        /// <summary>
        /// Send the search criteria.
        /// </summary>
        SearchCriteria = 0x8803010C,

        /// <summary>
        /// The define the results required from the search of the call(s) database.
        /// </summary>
        SearchResultsDefinition = 0x8803010B,

        /// <summary>
        /// Request for current status of search.
        /// </summary>
        GetSearchStatus = 0x88030102,

        /// <summary>
        /// Get the results of a search from the recorder.
        /// </summary>
        GetSearchResults = 0x88030107,

        /// <summary>
        /// Request for search to be stopped.
        /// </summary>
        StopSearch = 0x88030108,

        /// <summary>
        /// Resume follow this.
        /// </summary>
        ContinueSearch = 0x8803010D,

        /// <summary>
        /// Start suppressing the recording and playback of a specified voice call.
        /// </summary>
        SuppressCallStart = 0x8803018C,

        /// <summary>
        /// Stop suppressing the recording and playback of a specified voice call.
        /// </summary>
        SuppressCallStop = 0x8803018D,

        /// <summary>
        /// Start suppressing the recording and playback of all voice calls associated with a specified recording device.
        /// </summary>
        SuppressDeviceStart = 0x8803018F,

        /// <summary>
        /// Stop suppressing the recording and playback of all voice calls associated with a specified recording device.
        /// </summary> 
        SuppressDeviceStop = 0x88030190,

        /// <summary>
        /// Start suppressing the recording and playback of all voice calls associated with a specified channel.
        /// </summary>
        SuppressChannelStart = 0x8803019A,

        /// <summary>
        /// Stop suppressing the recording and playback of all voice calls associated with a specified channel.
        /// </summary>                   
        SuppressChannelStop = 0x8803019B,

        /// <summary>
        /// Start suppressing the recording and playback of all voice calls associated with a specified call identity.
        /// </summary>
        SuppressExtensionStart = 0x88030194,

        /// <summary>
        /// Stop suppressing the recording and playback of all voice calls associated with a specified call identity.
        /// </summary>
        SuppressExtensionStop = 0x88030195,

        /// <summary>
        /// Set or modify an alarm on the recorder.
        /// </summary>
        SetAlarm = 0x88000191,

        /// <summary>
        /// Clear an alarm which has previously been set on the recorder.
        /// </summary>
        ClearAlarm = 0x88000192,

        /// <summary>
        /// Add a an entry to the recorders log or event log to record various account actions.
        /// </summary>
        AddEventLog = 0x88000193,

        /// <summary>
        /// Set channel name list on device(s).
        /// </summary>        
        SetChannelNames = 0x88010122,

        /// <summary>
        /// Set the recordable items.
        /// </summary>    
        SetRecordableItems = 0x88010112,

        /// <summary>
        /// Set group name list.
        /// </summary>        
        SetGroups = 0x88010120,

        /// <summary>
        /// Set group members.
        /// </summary>        
        SetGroupMembers = 0x88010124,

        /// <summary>
        /// Automatially sets groups members from the channel names.
        /// </summary>        
        AddGroupMembersFromChannelNames = 0x8801015B,

        /// <summary>
        /// Get a list of Live Acquire devices and their mute status
        /// </summary>
        GetLiveAcquireItems = 0x88040113,

        /// <summary>
        /// Get a list of Record on Demand devices and their archive status
        /// </summary>
        GetRecordOnDemandDevices = 0x8804015A,

        /// <summary>
        /// Gets the RecordOnDemand state of a specific device
        /// </summary>
        GetRecordOnDemandState = 0x88040158,

        /// <summary>
        /// Sets the RecordOnDemand state of a device on the Conversation Engine
        /// </summary>
        SetRecordOnDemandState = 0x88040159
    }
}
