-- The realtime recovery database that RTStats creates when it finds none (BackupSQLConfiguration
-- runs this file whole through SMO, or one GO batch at a time). Every batch names the database
-- itself, so it does not rest on a USE of an earlier batch.
-- Columns stand in the order that BackupSQLReader reads them by index, each of the type its typed
-- read expects (a TimeSpan is a bigint of seconds, a list a ';'-joined string); HasData last where
-- the reader asks for it. BackupSQLWriter fills them by name.
CREATE DATABASE [ZENVAFENRecovery]
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_AgentInbox] (
    [PKey] UNIQUEIDENTIFIER NOT NULL,
    [ClientInfo] NVARCHAR(MAX) NULL,
    [FromAddress] NVARCHAR(255) NULL,
    [FromName] NVARCHAR(255) NULL,
    [MediaSpecificInfo] NVARCHAR(MAX) NULL,
    [MessageID] NVARCHAR(255) NOT NULL,
    [QueueID] UNIQUEIDENTIFIER NULL,
    [State] INT NULL,
    [Subject] NVARCHAR(MAX) NULL,
    [TimeEstablishedByAgent] DATETIME NULL,
    [TimeOfferedToAgent] DATETIME NULL,
    [TimeOfferedToQueue] DATETIME NULL,
    [TimeOfferedToSystem] DATETIME NULL,
    [TimeOfLastAgentResponse] DATETIME NULL,
    [TimeOfLastCustomerResponse] DATETIME NULL,
    [TimeOfLastTransition] DATETIME NULL,
    [ToAddress] NVARCHAR(255) NULL,
    [ToName] NVARCHAR(255) NULL,
    [TransferCount] INT NULL
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_AgentShift] (
    [PKey] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ACDCount] SMALLINT NULL,
    [ACDDuration] BIGINT NULL,
    [AvailableState] SMALLINT NULL,
    [AvgACDDuration] BIGINT NULL,
    [DNDCount] SMALLINT NULL,
    [DNDDuration] BIGINT NULL,
    [EventStartedAt] DATETIME NULL,
    [EventState] SMALLINT NULL,
    [ExternalACDCount] SMALLINT NULL,
    [ExternalACDDuration] BIGINT NULL,
    [ExternalNonACDCount] SMALLINT NULL,
    [ExternalNonACDDuration] BIGINT NULL,
    [ExternalOutboundCount] SMALLINT NULL,
    [ExternalOutboundDuration] BIGINT NULL,
    [HoldACDCount] SMALLINT NULL,
    [HoldACDDuration] BIGINT NULL,
    [HoldNonACDCount] SMALLINT NULL,
    [HoldNonACDDuration] BIGINT NULL,
    [HoldOutCount] SMALLINT NULL,
    [HoldOutDuration] BIGINT NULL,
    [IfMakeBusyThisIsTheReason] SMALLINT NULL,
    [InService] BIT NULL,
    [IsOnSecondaryMedia] BIT NULL,
    [LoggedInNotPresentDuration] BIGINT NULL,
    [LoginTime] DATETIME NULL,
    [LogoutTime] DATETIME NULL,
    [MKBCount] SMALLINT NULL,
    [MKBDuration] BIGINT NULL,
    [NonACDCount] SMALLINT NULL,
    [NonACDDuration] BIGINT NULL,
    [Occupancy] BIGINT NULL,
    [OutCount] SMALLINT NULL,
    [OutDuration] BIGINT NULL,
    [ShiftDuration] BIGINT NULL,
    [ShortACDCount] SMALLINT NULL,
    [WTDuration] BIGINT NULL,
    [HasData] BIT NOT NULL DEFAULT 0
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_AgentStates] (
    [PKey] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [AgentGroupPresenceCounter] INT NULL,
    [AssocExtension] UNIQUEIDENTIFIER NULL,
    [AvailableState] SMALLINT NULL,
    [AvailableToRouteTo] BIT NULL,
    [CallerName] NVARCHAR(255) NULL,
    [CallerNumber] NVARCHAR(255) NULL,
    [CallEstablishedOn] DATETIME NULL,
    [ClassificationCodeEntered] BIT NULL,
    [CollectedDigits] NVARCHAR(255) NULL,
    [CurrentCallGlobalCallID] NVARCHAR(MAX) NULL,
    [DialedDigits] NVARCHAR(255) NULL,
    [DNIS] NVARCHAR(255) NULL,
    [EventStartedAt] DATETIME NULL,
    [EventState] SMALLINT NULL,
    [Extension] NVARCHAR(255) NULL,
    [IfMakeBusyThisIsTheReason] UNIQUEIDENTIFIER NULL,
    [InService] BIT NULL,
    [IsExternal] BIT NULL,
    [IsOnSecondaryMedia] BIT NULL,
    [IsTollFraud] BIT NULL,
    [Path] UNIQUEIDENTIFIER NULL,
    [Rate] UNIQUEIDENTIFIER NULL,
    [ReasonCodeIfMakeBusyOrDnd] UNIQUEIDENTIFIER NULL,
    [ReasonCodeIsMkb] BIT NULL,
    [WorkTimerCount] INT NULL,
    [MakeBusyCode] UNIQUEIDENTIFIER NULL,
    [HasData] BIT NOT NULL DEFAULT 0
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_EmployeeState] (
    [PKey] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [AgentID] UNIQUEIDENTIFIER NULL,
    [AvailableState] SMALLINT NULL,
    [CallerName] NVARCHAR(255) NULL,
    [CallerNumber] NVARCHAR(255) NULL,
    [CallEstablishedOn] DATETIME NULL,
    [CollectedDigits] NVARCHAR(255) NULL,
    [DialedDigits] NVARCHAR(255) NULL,
    [DNIS] NVARCHAR(255) NULL,
    [EventStartedAt] DATETIME NULL,
    [EventState] SMALLINT NULL,
    [Extension] NVARCHAR(255) NULL,
    [GroupsPresentIn] NVARCHAR(MAX) NULL,
    [IfMakeBusyThisIsTheReason] UNIQUEIDENTIFIER NULL,
    [IsOnSecondaryMedia] BIT NULL,
    [IsTollFraud] BIT NULL,
    [Path] UNIQUEIDENTIFIER NULL,
    [Rate] UNIQUEIDENTIFIER NULL,
    [ReasonCodeIfMakeBusyOrDnd] UNIQUEIDENTIFIER NULL,
    [ReasonCodeIsMkb] BIT NULL,
    [HasData] BIT NOT NULL DEFAULT 0
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_ExtensionNow] (
    [PKey] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ACDCount] SMALLINT NULL,
    [ACDDuration] BIGINT NULL,
    [ACDHoldCount] SMALLINT NULL,
    [ACDHoldDuration] BIGINT NULL,
    [AvgHandleTime] BIGINT NULL,
    [BaseExtension] NVARCHAR(255) NULL,
    [ContactsPerHour] FLOAT NULL,
    [DNDCount] SMALLINT NULL,
    [DNDDuration] BIGINT NULL,
    [LastEventReceived] DATETIME NULL,
    [NonACDCount] SMALLINT NULL,
    [NonACDDuration] BIGINT NULL,
    [NonACDHoldCount] SMALLINT NULL,
    [NonACDHoldDuration] BIGINT NULL,
    [NotPresentTime] BIGINT NULL,
    [Occupancy] BIGINT NULL,
    [OnFailover] BIT NULL,
    [OutboundCount] SMALLINT NULL,
    [OutboundDuration] BIGINT NULL,
    [OutHoldCount] SMALLINT NULL,
    [OutHoldDuration] BIGINT NULL,
    [ShortACDCount] SMALLINT NULL,
    [UnavailablePercent] INT NULL,
    [FirstContactReceived] DATETIME NULL,
    [HasData] BIT NOT NULL DEFAULT 0
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_ExtensionState] (
    [PKey] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ANI] NVARCHAR(255) NULL,
    [AvailableState] SMALLINT NULL,
    [CallerName] NVARCHAR(255) NULL,
    [CallerNumber] NVARCHAR(255) NULL,
    [CallEstablishedOn] DATETIME NULL,
    [CollectedDigits] NVARCHAR(255) NULL,
    [DialedDigits] NVARCHAR(255) NULL,
    [DNIS] NVARCHAR(255) NULL,
    [DTMF] NVARCHAR(255) NULL,
    [EventStartedAt] DATETIME NULL,
    [EventState] SMALLINT NULL,
    [ExecutingActivityName] NVARCHAR(255) NULL,
    [ExecutingCallflowName] NVARCHAR(255) NULL,
    [GlobalCallID] NVARCHAR(255) NULL,
    [HuntGroupDialable] NVARCHAR(255) NULL,
    [IfMakeBusyThisIsTheReason] UNIQUEIDENTIFIER NULL,
    [InService] BIT NULL,
    [IsExternal] BIT NULL,
    [IsOnSecondaryMedia] BIT NULL,
    [IsQueueMember] BIT NULL,
    [IsTollFraud] BIT NULL,
    [Path] UNIQUEIDENTIFIER NULL,
    [PhoneDisplay] NVARCHAR(255) NULL,
    [PhoneState] NVARCHAR(255) NULL,
    [Rate] UNIQUEIDENTIFIER NULL,
    [ReasonCodeIfMakeBusyOrDnd] UNIQUEIDENTIFIER NULL,
    [Redirection] NVARCHAR(255) NULL,
    [Reporting] UNIQUEIDENTIFIER NULL,
    [HasData] BIT NOT NULL DEFAULT 0
)
GO

-- CallID is the hash of the conversation id that the writer inserts and deletes by.
CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_IVRCalls] (
    [CallID] INT NOT NULL PRIMARY KEY,
    [ConversationId] NVARCHAR(255) NULL,
    [CollectedInfo] NVARCHAR(MAX) NULL,
    [FromAddress] NVARCHAR(255) NULL,
    [FromName] NVARCHAR(255) NULL,
    [MediaServerId] UNIQUEIDENTIFIER NULL,
    [Subject] NVARCHAR(MAX) NULL,
    [SupplementalDetails] NVARCHAR(MAX) NULL,
    [ToAddress] NVARCHAR(255) NULL,
    [ToName] NVARCHAR(255) NULL,
    [ConversationState] TINYINT NULL,
    [TimeOfferedToSystem] DATETIMEOFFSET NULL,
    [TransferCount] INT NULL,
    [Direction] TINYINT NULL,
    [RecordState] TINYINT NULL
)
GO

-- One row a media server node (its NodeID), put in by proc_ResyncConfig 'MEDIA'; the writer
-- only updates it.
CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_MediaTime] (
    [NodeID] SMALLINT NOT NULL PRIMARY KEY,
    [ACDTime] DATETIME NULL,
    [SMDRTime] DATETIME NULL,
    [HasData] BIT NOT NULL DEFAULT 0
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_QueueAgentPresence] (
    [PKey] UNIQUEIDENTIFIER NOT NULL,
    [AgentGroupID] UNIQUEIDENTIFIER NOT NULL,
    [Action] SMALLINT NULL,
    PRIMARY KEY ([PKey], [AgentGroupID])
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_QueueByPeriod] (
    [PKey] UNIQUEIDENTIFIER NOT NULL,
    [Interval] SMALLINT NOT NULL,
    [AnswerPercentage] SMALLINT NULL,
    [AnswerCount] SMALLINT NULL,
    [AvgTTAbandon] BIGINT NULL,
    [AvgTTAnswer] BIGINT NULL,
    [AvgTTInterflow] BIGINT NULL,
    [InterflowCount] SMALLINT NULL,
    [RequeueCount] SMALLINT NULL,
    [ServiceCount] SMALLINT NULL,
    [ShortAbandonCount] SMALLINT NULL,
    [AbandonCount] SMALLINT NULL,
    [TotalTalk] BIGINT NULL,
    [AnswerBy1Count] SMALLINT NULL,
    [AnswerBy2Count] SMALLINT NULL,
    [AnswerBy3Count] SMALLINT NULL,
    [AnswerBy4Count] SMALLINT NULL,
    [AverageTalkTime] BIGINT NULL,
    [TotalWorktimer] BIGINT NULL,
    [TotalMakeBusy] BIGINT NULL,
    [TotalOccupancy] BIGINT NULL,
    [AnswerBy1Percent] SMALLINT NULL,
    [AnswerBy2Percent] SMALLINT NULL,
    [AnswerBy3Percent] SMALLINT NULL,
    [AnswerBy4Percent] SMALLINT NULL,
    [InternalACDCount] SMALLINT NULL,
    [ExternalACDCount] SMALLINT NULL,
    [InternalACDDuration] INT NULL,
    [ExternalACDDuration] INT NULL,
    [TotalTTAbd] BIGINT NULL,
    [TotalTTAns] BIGINT NULL,
    [TotalTTInt] BIGINT NULL,
    [IntervalTime] DATETIME NULL,
    [HasData] BIT NOT NULL DEFAULT 0,
    PRIMARY KEY ([PKey], [Interval])
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_QueueNow] (
    [PKey] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [ACD] SMALLINT NULL,
    [Associated] SMALLINT NULL,
    [AvailableAgents] SMALLINT NULL,
    [CW] SMALLINT NULL,
    [DND] BIT NULL,
    [EstimatedWaitTime] BIGINT NULL,
    [Idle] SMALLINT NULL,
    [InService] BIT NULL,
    [LastQueueUpdateReceived] INT NULL,
    [LoggedOut] SMALLINT NULL,
    [LW] INT NULL,
    [LWStartedTime] DATETIME NULL,
    [LWStartedTimeMediaServerId] UNIQUEIDENTIFIER NULL,
    [NonACD] SMALLINT NULL,
    [Out] SMALLINT NULL,
    [PresentNotOnThisQueue] SMALLINT NULL,
    [State] SMALLINT NULL,
    [Unavailable] SMALLINT NULL,
    [HasData] BIT NOT NULL DEFAULT 0
)
GO

CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_QueueTotals] (
    [PKey] UNIQUEIDENTIFIER NOT NULL PRIMARY KEY,
    [AbandonedCalls] INT NULL,
    [AnsweredByGroup1] SMALLINT NULL,
    [AnsweredByGroup1Count] SMALLINT NULL,
    [AnsweredByGroup2] SMALLINT NULL,
    [AnsweredByGroup2Count] SMALLINT NULL,
    [AnsweredByGroup3] SMALLINT NULL,
    [AnsweredByGroup3Count] SMALLINT NULL,
    [AnsweredByGroup4] SMALLINT NULL,
    [AnsweredByGroup4Count] SMALLINT NULL,
    [AnsweredCalls] INT NULL,
    [AnsweredPercentage] SMALLINT NULL,
    [AverageTalkTime] BIGINT NULL,
    [AverageTimeToAbandon] BIGINT NULL,
    [AverageTimeToAnswer] BIGINT NULL,
    [CurrentUnavailable] SMALLINT NULL,
    [DialOutOfQueueCalls] INT NULL,
    [InterFlowedCalls] INT NULL,
    [Last15MinutesAbandoned] SMALLINT NULL,
    [Last15MinutesAbandonedPercentage] SMALLINT NULL,
    [Last15MinutesAnseredPerentage] SMALLINT NULL,
    [Last15MinutesAnswered] SMALLINT NULL,
    [Last15MinutesAvgTimeToAnswer] BIGINT NULL,
    [Last15MinutesInterFlowed] SMALLINT NULL,
    [Last15MinutesOffered] SMALLINT NULL,
    [Last15MinutesTalkTime] SMALLINT NULL,
    [Last15MinutesTimeToAnswer] BIGINT NULL,
    [Last15MinutesTSF] SMALLINT NULL,
    [Last15MinutesUnavailable] SMALLINT NULL,
    [LastHourAbandoned] SMALLINT NULL,
    [LastHourAbandonedPercentage] SMALLINT NULL,
    [LastHourAnsweredCalls] SMALLINT NULL,
    [LastHourAnsweredPercentage] SMALLINT NULL,
    [LastHourAvgTimeToAnswer] BIGINT NULL,
    [LastHourInterFlowed] SMALLINT NULL,
    [LastHourOffered] SMALLINT NULL,
    [LastHourTalkTime] SMALLINT NULL,
    [LastHourTimeToAnswer] BIGINT NULL,
    [LastHourTSF] SMALLINT NULL,
    [LastHourUnavailable] SMALLINT NULL,
    [RequeudedCalls] INT NULL,
    [ServicePercentage] SMALLINT NULL,
    [TotalAbandonedPercentage] SMALLINT NULL,
    [TotalMakeBusy] BIGINT NULL,
    [TotalOccupancy] BIGINT NULL,
    [TotalTalk] BIGINT NULL,
    [TotalUnavailable] SMALLINT NULL,
    [TotalWorktimer] BIGINT NULL,
    [TotalTTAns] BIGINT NULL,
    [TotalTTAbd] BIGINT NULL,
    [InternalACDCount] SMALLINT NULL,
    [InternalACDDuration] BIGINT NULL,
    [ExternalACDCount] SMALLINT NULL,
    [ExternalACDDuration] BIGINT NULL,
    [ServiceCount] SMALLINT NULL,
    [LastHourInternalACDCount] SMALLINT NULL,
    [LastHourInternalACDDuration] BIGINT NULL,
    [LastHourExternalACDCount] SMALLINT NULL,
    [LastHourExternalACDDuration] BIGINT NULL,
    [LastHourServiceCount] SMALLINT NULL,
    [Last15MinutesInternalACDCount] SMALLINT NULL,
    [Last15MinutesInternalACDDuration] BIGINT NULL,
    [Last15MinutesExternalACDCount] SMALLINT NULL,
    [Last15MinutesExternalACDDuration] BIGINT NULL,
    [Last15MinutesServiceCount] SMALLINT NULL,
    [HasData] BIT NOT NULL DEFAULT 0
)
GO

-- One row a queued contact, keyed by its global id (the ticket).
CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_VisualQueueBaseRecord] (
    [TicketId] NVARCHAR(255) NOT NULL PRIMARY KEY,
    [CallID] NVARCHAR(255) NULL,
    [CallState] SMALLINT NULL,
    [Priority] TINYINT NULL,
    [TimeOfferedToSystem] DATETIME NULL,
    [TimeOfferedToQueue] DATETIME NULL,
    [TimeAbandoned] DATETIME NULL,
    [LastCallbackTime] DATETIME NULL,
    [Queue] UNIQUEIDENTIFIER NULL,
    [LastCallbackEmployee] UNIQUEIDENTIFIER NULL,
    [TransferCount] INT NULL,
    [IsVWMAbandonCallback] BIT NULL,
    [Details] NVARCHAR(MAX) NULL,
    [SubjectOrDINS] NVARCHAR(MAX) NULL
)
GO

-- A record's caller (CI), forward (FI) and forward destination (FD) devices. RTStats reads only
-- those of a record that is still there.
CREATE TABLE [ZENVAFENRecovery].[dbo].[tblData_VisualQueueBaseDevice] (
    [TicketId] NVARCHAR(255) NOT NULL,
    [CallID] NVARCHAR(255) NULL,
    [DeviceDomain] TINYINT NULL,
    [Name] NVARCHAR(255) NULL,
    [DialedDigits] NVARCHAR(255) NULL,
    [AdvisoryMessage] NVARCHAR(255) NULL,
    [CallReferenceID] NVARCHAR(255) NULL,
    [DeviceType] NVARCHAR(2) NOT NULL,
    PRIMARY KEY ([TicketId], [DeviceType])
)
GO

-- An item is kept by agent and message id; a removed item (InboxItemState.Removed, 6) leaves
-- the inbox.
EXEC [ZENVAFENRecovery].[sys].[sp_executesql] N'CREATE PROCEDURE [dbo].[proc_UpdateAgentInbox]
    @PKey UNIQUEIDENTIFIER,
    @ClientInfo NVARCHAR(MAX) = NULL,
    @FromAddress NVARCHAR(255) = NULL,
    @FromName NVARCHAR(255) = NULL,
    @MediaSpecificInfo NVARCHAR(MAX) = NULL,
    @MessageID NVARCHAR(255),
    @QueueID UNIQUEIDENTIFIER = NULL,
    @State INT = NULL,
    @Subject NVARCHAR(MAX) = NULL,
    @TimeEstablishedByAgent DATETIME = NULL,
    @TimeOfferedToAgent DATETIME = NULL,
    @TimeOfferedToQueue DATETIME = NULL,
    @TimeOfferedToSystem DATETIME = NULL,
    @TimeOfLastAgentResponse DATETIME = NULL,
    @TimeOfLastCustomerResponse DATETIME = NULL,
    @TimeOfLastTransition DATETIME = NULL,
    @ToAddress NVARCHAR(255) = NULL,
    @ToName NVARCHAR(255) = NULL,
    @TransferCount INT = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF @State = 6
        DELETE FROM tblData_AgentInbox WHERE PKey = @PKey AND MessageID = @MessageID
    ELSE IF EXISTS (SELECT PKey FROM tblData_AgentInbox WHERE PKey = @PKey AND MessageID = @MessageID)
        UPDATE tblData_AgentInbox SET ClientInfo = @ClientInfo, FromAddress = @FromAddress, FromName = @FromName,
            MediaSpecificInfo = @MediaSpecificInfo, QueueID = @QueueID, State = @State, Subject = @Subject,
            TimeEstablishedByAgent = @TimeEstablishedByAgent, TimeOfferedToAgent = @TimeOfferedToAgent,
            TimeOfferedToQueue = @TimeOfferedToQueue, TimeOfferedToSystem = @TimeOfferedToSystem,
            TimeOfLastAgentResponse = @TimeOfLastAgentResponse, TimeOfLastCustomerResponse = @TimeOfLastCustomerResponse,
            TimeOfLastTransition = @TimeOfLastTransition, ToAddress = @ToAddress, ToName = @ToName, TransferCount = @TransferCount
        WHERE PKey = @PKey AND MessageID = @MessageID
    ELSE
        INSERT INTO tblData_AgentInbox (PKey, ClientInfo, FromAddress, FromName, MediaSpecificInfo, MessageID, QueueID, State,
            Subject, TimeEstablishedByAgent, TimeOfferedToAgent, TimeOfferedToQueue, TimeOfferedToSystem, TimeOfLastAgentResponse,
            TimeOfLastCustomerResponse, TimeOfLastTransition, ToAddress, ToName, TransferCount)
        VALUES (@PKey, @ClientInfo, @FromAddress, @FromName, @MediaSpecificInfo, @MessageID, @QueueID, @State,
            @Subject, @TimeEstablishedByAgent, @TimeOfferedToAgent, @TimeOfferedToQueue, @TimeOfferedToSystem, @TimeOfLastAgentResponse,
            @TimeOfLastCustomerResponse, @TimeOfLastTransition, @ToAddress, @ToName, @TransferCount)
END'
GO

-- The last presence action of a device in a group (Agent.RecoverState reads Enter as present).
EXEC [ZENVAFENRecovery].[sys].[sp_executesql] N'CREATE PROCEDURE [dbo].[proc_UpdatePresence]
    @PKey UNIQUEIDENTIFIER,
    @AgentGroupID UNIQUEIDENTIFIER,
    @Action SMALLINT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT PKey FROM tblData_QueueAgentPresence WHERE PKey = @PKey AND AgentGroupID = @AgentGroupID)
        UPDATE tblData_QueueAgentPresence SET Action = @Action WHERE PKey = @PKey AND AgentGroupID = @AgentGroupID
    ELSE
        INSERT INTO tblData_QueueAgentPresence (PKey, AgentGroupID, Action) VALUES (@PKey, @AgentGroupID, @Action)
END'
GO

EXEC [ZENVAFENRecovery].[sys].[sp_executesql] N'CREATE PROCEDURE [dbo].[proc_UpdateIVRCallRecord]
    @CallID INT,
    @ConversationId NVARCHAR(255) = NULL,
    @CollectedInfo NVARCHAR(MAX) = NULL,
    @FromAddress NVARCHAR(255) = NULL,
    @FromName NVARCHAR(255) = NULL,
    @MediaServerId UNIQUEIDENTIFIER = NULL,
    @Subject NVARCHAR(MAX) = NULL,
    @SupplementalDetails NVARCHAR(MAX) = NULL,
    @ToAddress NVARCHAR(255) = NULL,
    @ToName NVARCHAR(255) = NULL,
    @ConversationState TINYINT = NULL,
    @TimeOfferedToSystem DATETIMEOFFSET = NULL,
    @TransferCount INT = NULL,
    @Direction TINYINT = NULL,
    @RecordState TINYINT = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT CallID FROM tblData_IVRCalls WHERE CallID = @CallID)
        UPDATE tblData_IVRCalls SET ConversationId = @ConversationId, CollectedInfo = @CollectedInfo, FromAddress = @FromAddress,
            FromName = @FromName, MediaServerId = @MediaServerId, Subject = @Subject, SupplementalDetails = @SupplementalDetails,
            ToAddress = @ToAddress, ToName = @ToName, ConversationState = @ConversationState, TimeOfferedToSystem = @TimeOfferedToSystem,
            TransferCount = @TransferCount, Direction = @Direction, RecordState = @RecordState
        WHERE CallID = @CallID
    ELSE
        INSERT INTO tblData_IVRCalls (CallID, ConversationId, CollectedInfo, FromAddress, FromName, MediaServerId, Subject,
            SupplementalDetails, ToAddress, ToName, ConversationState, TimeOfferedToSystem, TransferCount, Direction, RecordState)
        VALUES (@CallID, @ConversationId, @CollectedInfo, @FromAddress, @FromName, @MediaServerId, @Subject,
            @SupplementalDetails, @ToAddress, @ToName, @ConversationState, @TimeOfferedToSystem, @TransferCount, @Direction, @RecordState)
END'
GO

EXEC [ZENVAFENRecovery].[sys].[sp_executesql] N'CREATE PROCEDURE [dbo].[proc_UpdateVisualQueueBaseRecord]
    @TicketId NVARCHAR(255),
    @CallID NVARCHAR(255) = NULL,
    @CallState SMALLINT = NULL,
    @Priority TINYINT = NULL,
    @TimeOfferedToSystem DATETIME = NULL,
    @TimeOfferedToQueue DATETIME = NULL,
    @TimeAbandoned DATETIME = NULL,
    @LastCallbackTime DATETIME = NULL,
    @Queue UNIQUEIDENTIFIER = NULL,
    @LastCallbackEmployee UNIQUEIDENTIFIER = NULL,
    @TransferCount INT = NULL,
    @IsVWMAbandonCallback BIT = NULL,
    @Details NVARCHAR(MAX) = NULL,
    @SubjectOrDINS NVARCHAR(MAX) = NULL
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT TicketId FROM tblData_VisualQueueBaseRecord WHERE TicketId = @TicketId)
        UPDATE tblData_VisualQueueBaseRecord SET CallID = @CallID, CallState = @CallState, Priority = @Priority,
            TimeOfferedToSystem = @TimeOfferedToSystem, TimeOfferedToQueue = @TimeOfferedToQueue, TimeAbandoned = @TimeAbandoned,
            LastCallbackTime = @LastCallbackTime, Queue = @Queue, LastCallbackEmployee = @LastCallbackEmployee,
            TransferCount = @TransferCount, IsVWMAbandonCallback = @IsVWMAbandonCallback, Details = @Details, SubjectOrDINS = @SubjectOrDINS
        WHERE TicketId = @TicketId
    ELSE
        INSERT INTO tblData_VisualQueueBaseRecord (TicketId, CallID, CallState, Priority, TimeOfferedToSystem, TimeOfferedToQueue,
            TimeAbandoned, LastCallbackTime, Queue, LastCallbackEmployee, TransferCount, IsVWMAbandonCallback, Details, SubjectOrDINS)
        VALUES (@TicketId, @CallID, @CallState, @Priority, @TimeOfferedToSystem, @TimeOfferedToQueue,
            @TimeAbandoned, @LastCallbackTime, @Queue, @LastCallbackEmployee, @TransferCount, @IsVWMAbandonCallback, @Details, @SubjectOrDINS)
END'
GO

-- DeviceType is the writer's CI, FI or FD: one device of each a record.
EXEC [ZENVAFENRecovery].[sys].[sp_executesql] N'CREATE PROCEDURE [dbo].[proc_UpdateVisualQueueBaseDevice]
    @TicketId NVARCHAR(255),
    @CallID NVARCHAR(255) = NULL,
    @DeviceDomain TINYINT = NULL,
    @Name NVARCHAR(255) = NULL,
    @DialedDigits NVARCHAR(255) = NULL,
    @AdvisoryMessage NVARCHAR(255) = NULL,
    @CallReferenceID NVARCHAR(255) = NULL,
    @DeviceType NVARCHAR(2)
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT TicketId FROM tblData_VisualQueueBaseDevice WHERE TicketId = @TicketId AND DeviceType = @DeviceType)
        UPDATE tblData_VisualQueueBaseDevice SET CallID = @CallID, DeviceDomain = @DeviceDomain, Name = @Name,
            DialedDigits = @DialedDigits, AdvisoryMessage = @AdvisoryMessage, CallReferenceID = @CallReferenceID
        WHERE TicketId = @TicketId AND DeviceType = @DeviceType
    ELSE
        INSERT INTO tblData_VisualQueueBaseDevice (TicketId, CallID, DeviceDomain, Name, DialedDigits, AdvisoryMessage, CallReferenceID, DeviceType)
        VALUES (@TicketId, @CallID, @DeviceDomain, @Name, @DialedDigits, @AdvisoryMessage, @CallReferenceID, @DeviceType)
END'
GO

-- Run by BackupSQLConfiguration when the configuration of one kind of device changed (and before
-- the enterprise server recovers): the rows of devices that the configuration database on this
-- SQL server (ZENVAFENData) no longer holds go; MEDIA also puts in a row for each new node.
EXEC [ZENVAFENRecovery].[sys].[sp_executesql] N'CREATE PROCEDURE [dbo].[proc_ResyncConfig]
    @ResyncDevices NVARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON
    IF @ResyncDevices = ''EXTENSION''
    BEGIN
        DELETE FROM tblData_ExtensionNow WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Extension)
        DELETE FROM tblData_ExtensionState WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Extension)
    END
    ELSE IF @ResyncDevices = ''AGENT''
    BEGIN
        DELETE FROM tblData_AgentStates WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Agent)
        DELETE FROM tblData_AgentShift WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Agent)
        DELETE FROM tblData_AgentInbox WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Agent)
    END
    ELSE IF @ResyncDevices = ''QUEUE''
    BEGIN
        DELETE FROM tblData_QueueNow WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Queue)
        DELETE FROM tblData_QueueTotals WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Queue)
        DELETE FROM tblData_QueueByPeriod WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Queue)
        DELETE FROM tblData_VisualQueueBaseRecord WHERE Queue NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Queue)
        DELETE FROM tblData_VisualQueueBaseDevice WHERE TicketId NOT IN (SELECT TicketId FROM tblData_VisualQueueBaseRecord)
    END
    ELSE IF @ResyncDevices = ''MEDIA''
    BEGIN
        DELETE FROM tblData_MediaTime WHERE NodeID NOT IN (SELECT NodeID FROM ZENVAFENData.dbo.tblEnterpriseConfig_Node WHERE NodeID IS NOT NULL)
        INSERT INTO tblData_MediaTime (NodeID, HasData)
            SELECT DISTINCT NodeID, 0 FROM ZENVAFENData.dbo.tblEnterpriseConfig_Node
            WHERE NodeID IS NOT NULL AND NodeID NOT IN (SELECT NodeID FROM tblData_MediaTime)
    END
    ELSE IF @ResyncDevices = ''EMPLOYEE''
        DELETE FROM tblData_EmployeeState WHERE PKey NOT IN (SELECT Pkey FROM ZENVAFENData.dbo.tblConfig_Employee)
END'
GO

-- Run once on a new database: no statistics kept; the media rows stay, their times cleared.
EXEC [ZENVAFENRecovery].[sys].[sp_executesql] N'CREATE PROCEDURE [dbo].[proc_ResetAllStats]
AS
BEGIN
    SET NOCOUNT ON
    DELETE FROM tblData_AgentInbox
    DELETE FROM tblData_AgentShift
    DELETE FROM tblData_AgentStates
    DELETE FROM tblData_EmployeeState
    DELETE FROM tblData_ExtensionNow
    DELETE FROM tblData_ExtensionState
    DELETE FROM tblData_IVRCalls
    DELETE FROM tblData_QueueAgentPresence
    DELETE FROM tblData_QueueByPeriod
    DELETE FROM tblData_QueueNow
    DELETE FROM tblData_QueueTotals
    DELETE FROM tblData_VisualQueueBaseDevice
    DELETE FROM tblData_VisualQueueBaseRecord
    UPDATE tblData_MediaTime SET ACDTime = NULL, SMDRTime = NULL, HasData = 0
END'
GO
