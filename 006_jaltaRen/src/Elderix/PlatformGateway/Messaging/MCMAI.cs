namespace Elderix.PlatformGateway.Messaging
{
    /// <summary>
    /// NOT_SET is -1 so that the default value 0 means PlaybackComplete; a newly created field has
    /// to be set to NOT_SET explicitly.
    /// </summary>
    public enum AudioMediaStatus
    {
        NOT_SET = -1,
        PlaybackComplete = 0,
        Playing = 1,
        PlaybackError = 2,
        RecordingComplete = 3,
        Recording = 4,
        RecordingError = 5,
        SilenceDetected = 6,
        DetectionComplete = 7,
        ConfPlaybackComplete = 8,
        ConfPlaying = 9,
        ConfPlaybackError = 10,
        /// <summary>
        /// Names written by the switch event processors and the presence client: new values after the
        /// last number.
        /// </summary>
        Stop = 11,
    }

    public enum CallDirection
    {
        Unknown = 0,
        Inbound = 1,
        Outbound = 2,
    }

    /// <summary>
    /// The current state of a device
    /// </summary>
    public enum DeviceState
    {
        UNKNOWN = 0,
        DOWN = 1,
        DIALING = 2,
        RINGING = 3,
        EARLY = 4,
        ACTIVE = 5,
        HELD = 6,
        RING_WAIT = 7,
        HANGUP = 8,
        UNHELD = 9,
        HANGING_UP = 10,
        QUEUED = 11,
        TRANSFERRING = 12,
        CONFERENCING = 13,
        PARK = 14,
        UNPARK = 15,
        TALKING = 16,
        /// <summary>
        /// Names written by the switch event processors and the presence client: new values after the
        /// last number.
        /// </summary>
        Idle = 17,
        Paused = 18,
        Connected = 19,
        ExitCallQueue = 20,
        UserBusy = 21,
        NWEvent = 22,
        DeviceStateWork = 23,
        // states the call sessions report, new values after the last
        Offering = 24,
        Failed = 25,
        NetworkReached = 26,
        DestNetReceived = 27,
        PendingAgentRelease = 28,
        CS_INIT = 29,
    }

    public enum DeviceType
    {
        ConferencingDevice = 0,
        AddedParty = 1,
        ReleasingDevice = 2,
        AlertingDevice = 3,
        CallingDevice = 4,
        CalledDevice = 5,
        LastRedirectionDevice = 6,
        DivertingDevice = 7,
        NewDestination = 8,
        AnsweringDevice = 9,
        HoldingDevice = 10,
        OfferedDevice = 11,
        FailingDevice = 12,
        Queue = 13,
        RetrievingDevice = 14,
        InitiatingDevice = 15,
        TransferringDevice = 16,
        TransferredToDevice = 17,
        SilentMonitoredDevice = 18,
        ForceHangUp = 19,
        /// <summary>
        /// Names written by the switch event processors and the presence client: new values after the
        /// last number.
        /// </summary>
        EventDestination = 20,
        LocalOrCalled = 21,
        Eavesdropper = 22,
        TransferConference = 23,
        ParkedPark = 24,
        Extension = 25,
        // kinds of device ids in a conversation event
        AGENT = 26,
        SIP = 27,
        SYSTEM = 28,
        DeviceIdServer = 29,
    }

    /// <summary>
    /// Shares a name with the reporting EventCause but has different values; the two cannot be cast
    /// between each other.
    /// </summary>
    public enum EventCause
    {
        aCDBusy = 0,
        aCDForward = 1,
        aCDSaturated = 2,
        activation = 3,
        activeParticipation = 4,
        alertTimeExpired = 5,
        alternate = 6,
        autoWork = 7,
        babble = 8,
        badAttribute = 9,
        badGrammar = 10,
        badURI = 11,
        badVoice = 12,
        blocked = 13,
        busy = 14,
        busyOverflow = 15,
        calendarOverflow = 16,
        callBack = 17,
        callCancelled = 18,
        callForward = 19,
        callForwardImmediate = 20,
        callForwardBusy = 21,
        callForwardNoAnswer = 22,
        callInterception = 23,
        callInterceptionBusy = 24,
        callInterceptionForwarded = 25,
        callInterceptionNoAnswer = 26,
        callInterceptionResourcesNotAvailable = 27,
        callNotAnswered = 28,
        callPickup = 29,
        campOn = 30,
        campOnTrunks = 31,
        capacityOverflow = 32,
        characterCountReached = 33,
        conference = 34,
        consultation = 35,
        destDetected = 36,
        destNotObtainable = 37,
        destOutOfOrder = 38,
        distributed = 39,
        distributionDelay = 40,
        doNotDisturb = 41,
        dTMFDigitDetected = 42,
        duplicateDTMF = 43,
        durationExceeded = 44,
        earlyStop = 45,
        emptyQueue = 46,
        endOfMessageDetected = 47,
        enteringDistribution = 48,
        forcedPause = 49,
        forcedTransition = 50,
        incompatibleDestination = 51,
        interdigitTimeout = 52,
        intrude = 53,
        invalidAccountCode = 54,
        invalidConnection = 55,
        invalidConnectionState = 56,
        invalidNumberFormat = 57,
        joinCall = 58,
        keyOperation = 59,
        keyOperationInUse = 60,
        lawfulInterception = 61,
        lockout = 62,
        maintenance = 63,
        makeCall = 64,
        makeConnection = 65,
        makePredictiveCall = 66,
        maxTimeout = 67,
        messageDurationExceeded = 68,
        messageSizeExceeded = 69,
        multipleAlerting = 70,
        multipleQueuing = 71,
        networkCongestion = 72,
        networkDialling = 73,
        networkNotObtainable = 74,
        networkOutOfOrder = 75,
        networkSignal = 76,
        newCall = 77,
        nextMessage = 78,
        noAvailableAgents = 79,
        normal = 80,
        normalClearing = 81,
        noAudioSaved = 82,
        noQueue = 83,
        noRule = 84,
        noSpeechDetected = 85,
        notAvailableBearerService = 86,
        notSupportedBearerService = 87,
        numberChanged = 88,
        numberUnallocated = 89,
        outOfGrammar = 90,
        overflow = 91,
        /// <summary>
        /// The @ prefix is needed because override is a C# keyword; the member name itself is
        /// override.
        /// </summary>
        @override = 92,
        park = 93,
        pathReplacement = 94,
        queueCleared = 95,
        queueTimeOverflow = 96,
        recall = 97,
        recallBusy = 98,
        recallForwarded = 99,
        recallNoAnswer = 100,
        recallResourcesNotAvailable = 101,
        redirected = 102,
        remainsInQueue = 103,
        reorderTone = 104,
        reserved = 105,
        resourcesNotAvailable = 106,
        selectedTrunkBusy = 107,
        silentParticipation = 108,
        singleStepConference = 109,
        singleStepTransfer = 110,
        speechDetected = 111,
        suspend = 112,
        switchingFunctionTerminated = 113,
        terminationCharacterReceived = 114,
        timeout = 115,
        transfer = 116,
        trunksBusy = 117,
        unauthorisedBearerService = 118,
        unknownOverflow = 119,
        /// <summary>
        /// Values from 120 on follow the lower-case cause list and are in PascalCase; new members
        /// have to go at the end to keep the numbering.
        /// </summary>
        StatusUpdate = 120,
        BackgroundJobExecuted = 121,
        Start = 122,
        End = 123,
        OrphanedCall = 124,
        NoResponseToCallEstablished = 125,
        dialOutOfQueue = 126,
        NoAnswer = 127,
        forcedHangup = 128,
        NoRouteDestination = 129,
        callOriginatorCancelled = 130,
        Unknown = 131,
        Available = 132,
        Away = 133,
        BeRightBack = 134,
        BusyInACall = 135,
        Inactive = 136,
        Signedout = 137,
        MonitorSet = 138,
        MonitorRemoved = 139,
        ClearParticipant = 140,
        BlindTransfer = 141,
        /// <summary>
        /// Names written by the switch event processors and the presence client: new values after the
        /// last number.
        /// </summary>
        CauseUserStateBlocked = 142,
        RecognitionStartCause = 143,
        RecognitionSuccessCause = 144,
        RecognitionNoMatchCause = 145,
        RecognitionNoInputCause = 146,
        RecognitionTimeoutCause = 147,
        RecognitionErrorCause = 148,
        RecognitionUnknownCause = 149,
        AnswerEventCause = 150,
        UnavailableCause = 151,
        StopCause = 152,
        PathQueuedCause = 153,
        MRCPEventCause = 154,
        FWConflictObjectSecondary = 155,
        ConferenceEnteredCause = 156,
        CaptureAbortedCause = 157,
        CallRejectedCause = 158,
        AttendedtransferCause = 159,
        APICommandCause = 160,
        RequestTerminated = 161,
        INVITE_TIMED_OUT = 162,
        QueuedOnAgent = 163,
        InitialCalleeAnsweredOtherCall = 164,
        VoiceTransferInitiatedOnAgentLeg = 165,
    }

    public enum EventType
    {
        CallReceived = 0,
        CallCleared = 1,
        Conferenced = 2,
        ConnectionCleared = 3,
        Delivered = 4,
        Diverted = 5,
        Established = 6,
        Failed = 7,
        Held = 8,
        Offered = 9,
        CallState = 10,
        Originated = 11,
        Queued = 12,
        Retrieved = 13,
        ServiceInitiated = 14,
        Transferred = 15,
        BackgroundJob = 16,
        DTMF = 17,
        AudioMedia = 18,
        SpeakComplete = 19,
        RecognitionComplete = 20,
        ChannelCreate = 21,
        AgentLogin = 22,
        AgentLogout = 23,
        AgentSetMKB = 24,
        AgentRemMKB = 25,
        AgentSetDND = 26,
        AgentRemDND = 27,
        AgentJoinGrp = 28,
        AgentLeaveGrp = 29,
        AgentCancelWKT = 30,
        QueueSetDND = 31,
        QueueRemDND = 32,
        TagSilentMonitor = 33,
        MRCP = 34,
        SetAccountCode = 35,
        CallDetail = 36,
        Timestamp = 37,
        WorkTimer = 38,
        Unknown = 39,
        CallAnnotation = 40,
        ConversationKilled = 41,
        CallEnteredIVR = 42,
        CallExitedIVR = 43,
        RequestHelp = 44,
        SilentMonitorInvoked = 45,
        Bridge = 46,
        Unbridge = 47,
        WaitForSilence = 48,
        CallTerminatedIVR = 49,
        MonitorConfirmation = 50,
        PresenceState = 51,
        CancelInvite = 52,
        InService = 53,
        OutOfService = 54,
        /// <summary>
        /// Names written by the switch event processors and the presence client: new values after the
        /// last number.
        /// </summary>
        MediaCallQualityChanged = 55,
        BlustarEndpointStateEvent = 56,
        ThirdPartyCallAttempt = 57,
        NetworkReached = 58,
        EventDebug = 59,
        Event = 60,
        Disconnected = 61,
        DetectSpeech = 62,
        // the FreeSWITCH connection's names
        GATEWAY_CONNECTION_FAILURE = 63,
        OfferedConference = 64,
    }

    public enum HangupCause
    {
        NormalClearing = 0,
        OriginatorCancel = 1,
        CallRejected = 2,
        None = 3,
        AppCloseSession = 4,
        LoseRace = 5,
        UnknownCause = 6,
    }

    public enum JobStatus
    {
        ERROR = 0,
        OK = 1,
    }

    public enum MediaFamilyType
    {
        Voice = 0,
        Email = 1,
        Chat = 2,
        SMS = 3,
    }

    public enum MediaType
    {
        Unknown = 0,
        Elderix = 1,
        A400 = 2,
        A5000 = 3,
        Cisco = 4,
        Avaya = 5,
        Lync = 6,
        FreeSwitch = 7,
        MiVoiceConnect = 8,
        MXOne = 9,
        OpenScapeVoice = 10,
        OpenScape4000 = 11,
        Audio = 12,
    }

    /// <summary>
    /// The numbers are SIP response codes, so they cannot be renumbered.
    /// </summary>
    public enum StatusCodes
    {
        RequestTerminated = 487,
        NotAcceptableHere = 488,
        Decline = 603,
    }

    public enum StreamState
    {
        Connected = 0,
        Disconnected = 1,
        Historical = 2,
        RealTime = 3,
    }
}
