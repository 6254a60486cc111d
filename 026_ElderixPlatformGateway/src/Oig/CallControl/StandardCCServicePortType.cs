namespace Elderix.PlatformGateway.Oig.CallControl
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://elderix.com/oig/cc/standard/StandardCCService", ConfigurationName="Oig.CallControl.StandardCCServicePortType")]
    public interface StandardCCServicePortType
    {
        
        [OperationContractAttribute(Action="urn:advGetTdmTrunkId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetTdmTrunkIdResponse1 advGetTdmTrunkId(advGetTdmTrunkIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetTdmTrunkId", ReplyAction="*")]
        Task<advGetTdmTrunkIdResponse1> advGetTdmTrunkIdAsync(advGetTdmTrunkIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetSipPeerId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetSipPeerIdResponse1 advGetSipPeerId(advGetSipPeerIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetSipPeerId", ReplyAction="*")]
        Task<advGetSipPeerIdResponse1> advGetSipPeerIdAsync(advGetSipPeerIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetSipPeerDescription", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetSipPeerDescriptionResponse1 advGetSipPeerDescription(advGetSipPeerDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetSipPeerDescription", ReplyAction="*")]
        Task<advGetSipPeerDescriptionResponse1> advGetSipPeerDescriptionAsync(advGetSipPeerDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACD2PathId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACD2PathIdResponse1 advGetACD2PathId(advGetACD2PathIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACD2PathId", ReplyAction="*")]
        Task<advGetACD2PathIdResponse1> advGetACD2PathIdAsync(advGetACD2PathIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACD2PathDescription", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACD2PathDescriptionResponse1 advGetACD2PathDescription(advGetACD2PathDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACD2PathDescription", ReplyAction="*")]
        Task<advGetACD2PathDescriptionResponse1> advGetACD2PathDescriptionAsync(advGetACD2PathDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACD2GroupId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACD2GroupIdResponse1 advGetACD2GroupId(advGetACD2GroupIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACD2GroupId", ReplyAction="*")]
        Task<advGetACD2GroupIdResponse1> advGetACD2GroupIdAsync(advGetACD2GroupIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACD2GroupDescription", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACD2GroupDescriptionResponse1 advGetACD2GroupDescription(advGetACD2GroupDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACD2GroupDescription", ReplyAction="*")]
        Task<advGetACD2GroupDescriptionResponse1> advGetACD2GroupDescriptionAsync(advGetACD2GroupDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDAgentId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACDAgentIdResponse1 advGetACDAgentId(advGetACDAgentIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDAgentId", ReplyAction="*")]
        Task<advGetACDAgentIdResponse1> advGetACDAgentIdAsync(advGetACDAgentIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDAgentDescription", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACDAgentDescriptionResponse1 advGetACDAgentDescription(advGetACDAgentDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDAgentDescription", ReplyAction="*")]
        Task<advGetACDAgentDescriptionResponse1> advGetACDAgentDescriptionAsync(advGetACDAgentDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDXGroupId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACDXGroupIdResponse1 advGetACDXGroupId(advGetACDXGroupIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDXGroupId", ReplyAction="*")]
        Task<advGetACDXGroupIdResponse1> advGetACDXGroupIdAsync(advGetACDXGroupIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDXGroupDescription", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACDXGroupDescriptionResponse1 advGetACDXGroupDescription(advGetACDXGroupDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDXGroupDescription", ReplyAction="*")]
        Task<advGetACDXGroupDescriptionResponse1> advGetACDXGroupDescriptionAsync(advGetACDXGroupDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetRingGroupId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetRingGroupIdResponse1 advGetRingGroupId(advGetRingGroupIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetRingGroupId", ReplyAction="*")]
        Task<advGetRingGroupIdResponse1> advGetRingGroupIdAsync(advGetRingGroupIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetRingGroupDescription", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetRingGroupDescriptionResponse1 advGetRingGroupDescription(advGetRingGroupDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetRingGroupDescription", ReplyAction="*")]
        Task<advGetRingGroupDescriptionResponse1> advGetRingGroupDescriptionAsync(advGetRingGroupDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetHuntGroupId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetHuntGroupIdResponse1 advGetHuntGroupId(advGetHuntGroupIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetHuntGroupId", ReplyAction="*")]
        Task<advGetHuntGroupIdResponse1> advGetHuntGroupIdAsync(advGetHuntGroupIdRequest request);
        
        [OperationContractAttribute(Action="urn:advGetHuntGroupDescription", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetHuntGroupDescriptionResponse1 advGetHuntGroupDescription(advGetHuntGroupDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advGetHuntGroupDescription", ReplyAction="*")]
        Task<advGetHuntGroupDescriptionResponse1> advGetHuntGroupDescriptionAsync(advGetHuntGroupDescriptionRequest request);
        
        [OperationContractAttribute(Action="urn:advMonitorAllTrunkFeatures", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advMonitorAllTrunkFeaturesResponse1 advMonitorAllTrunkFeatures(advMonitorAllTrunkFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:advMonitorAllTrunkFeatures", ReplyAction="*")]
        Task<advMonitorAllTrunkFeaturesResponse1> advMonitorAllTrunkFeaturesAsync(advMonitorAllTrunkFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:advStopMonitorAllTrunkFeatures", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advStopMonitorAllTrunkFeaturesResponse1 advStopMonitorAllTrunkFeatures(advStopMonitorAllTrunkFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:advStopMonitorAllTrunkFeatures", ReplyAction="*")]
        Task<advStopMonitorAllTrunkFeaturesResponse1> advStopMonitorAllTrunkFeaturesAsync(advStopMonitorAllTrunkFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:advMonitorACD2AgentFeatures", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advMonitorACD2AgentFeaturesResponse1 advMonitorACD2AgentFeatures(advMonitorACD2AgentFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:advMonitorACD2AgentFeatures", ReplyAction="*")]
        Task<advMonitorACD2AgentFeaturesResponse1> advMonitorACD2AgentFeaturesAsync(advMonitorACD2AgentFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:advStopMonitorACD2AgentFeatures", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advStopMonitorACD2AgentFeaturesResponse1 advStopMonitorACD2AgentFeatures(advStopMonitorACD2AgentFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:advStopMonitorACD2AgentFeatures", ReplyAction="*")]
        Task<advStopMonitorACD2AgentFeaturesResponse1> advStopMonitorACD2AgentFeaturesAsync(advStopMonitorACD2AgentFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:advMonitorACDExpress", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advMonitorACDExpressResponse1 advMonitorACDExpress(advMonitorACDExpressRequest request);
        
        [OperationContractAttribute(Action="urn:advMonitorACDExpress", ReplyAction="*")]
        Task<advMonitorACDExpressResponse1> advMonitorACDExpressAsync(advMonitorACDExpressRequest request);
        
        [OperationContractAttribute(Action="urn:advStopMonitorACDExpressObjects", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advStopMonitorACDExpressObjectsResponse1 advStopMonitorACDExpressObjects(advStopMonitorACDExpressObjectsRequest request);
        
        [OperationContractAttribute(Action="urn:advStopMonitorACDExpressObjects", ReplyAction="*")]
        Task<advStopMonitorACDExpressObjectsResponse1> advStopMonitorACDExpressObjectsAsync(advStopMonitorACDExpressObjectsRequest request);
        
        [OperationContractAttribute(Action="urn:advMonitorConferences", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advMonitorConferencesResponse1 advMonitorConferences(advMonitorConferencesRequest request);
        
        [OperationContractAttribute(Action="urn:advMonitorConferences", ReplyAction="*")]
        Task<advMonitorConferencesResponse1> advMonitorConferencesAsync(advMonitorConferencesRequest request);
        
        [OperationContractAttribute(Action="urn:advStopMonitorConferences", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advStopMonitorConferencesResponse1 advStopMonitorConferences(advStopMonitorConferencesRequest request);
        
        [OperationContractAttribute(Action="urn:advStopMonitorConferences", ReplyAction="*")]
        Task<advStopMonitorConferencesResponse1> advStopMonitorConferencesAsync(advStopMonitorConferencesRequest request);
        
        [OperationContractAttribute(Action="urn:advSetACDAgentPresence", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advSetACDAgentPresenceResponse1 advSetACDAgentPresence(advSetACDAgentPresenceRequest request);
        
        [OperationContractAttribute(Action="urn:advSetACDAgentPresence", ReplyAction="*")]
        Task<advSetACDAgentPresenceResponse1> advSetACDAgentPresenceAsync(advSetACDAgentPresenceRequest request);
        
        [OperationContractAttribute(Action="urn:advSetGroupMemberPresence", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advSetGroupMemberPresenceResponse1 advSetGroupMemberPresence(advSetGroupMemberPresenceRequest request);
        
        [OperationContractAttribute(Action="urn:advSetGroupMemberPresence", ReplyAction="*")]
        Task<advSetGroupMemberPresenceResponse1> advSetGroupMemberPresenceAsync(advSetGroupMemberPresenceRequest request);
        
        [OperationContractAttribute(Action="urn:advAssignCallerId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advAssignCallerIdResponse1 advAssignCallerId(advAssignCallerIdRequest request);
        
        [OperationContractAttribute(Action="urn:advAssignCallerId", ReplyAction="*")]
        Task<advAssignCallerIdResponse1> advAssignCallerIdAsync(advAssignCallerIdRequest request);
        
        [OperationContractAttribute(Action="urn:advSetMsgWaitingInd", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advSetMsgWaitingIndResponse1 advSetMsgWaitingInd(advSetMsgWaitingIndRequest request);
        
        [OperationContractAttribute(Action="urn:advSetMsgWaitingInd", ReplyAction="*")]
        Task<advSetMsgWaitingIndResponse1> advSetMsgWaitingIndAsync(advSetMsgWaitingIndRequest request);
        
        [OperationContractAttribute(Action="urn:advSetTrunkMakeBusy", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advSetTrunkMakeBusyResponse1 advSetTrunkMakeBusy(advSetTrunkMakeBusyRequest request);
        
        [OperationContractAttribute(Action="urn:advSetTrunkMakeBusy", ReplyAction="*")]
        Task<advSetTrunkMakeBusyResponse1> advSetTrunkMakeBusyAsync(advSetTrunkMakeBusyRequest request);
        
        [OperationContractAttribute(Action="urn:advCancelTrunkMakeBusy", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advCancelTrunkMakeBusyResponse1 advCancelTrunkMakeBusy(advCancelTrunkMakeBusyRequest request);
        
        [OperationContractAttribute(Action="urn:advCancelTrunkMakeBusy", ReplyAction="*")]
        Task<advCancelTrunkMakeBusyResponse1> advCancelTrunkMakeBusyAsync(advCancelTrunkMakeBusyRequest request);
        
        [OperationContractAttribute(Action="urn:advIntrudeCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advIntrudeCallResponse1 advIntrudeCall(advIntrudeCallRequest request);
        
        [OperationContractAttribute(Action="urn:advIntrudeCall", ReplyAction="*")]
        Task<advIntrudeCallResponse1> advIntrudeCallAsync(advIntrudeCallRequest request);
        
        [OperationContractAttribute(Action="urn:advACDSilentMonitor", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advACDSilentMonitorResponse1 advACDSilentMonitor(advACDSilentMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:advACDSilentMonitor", ReplyAction="*")]
        Task<advACDSilentMonitorResponse1> advACDSilentMonitorAsync(advACDSilentMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:advACDRequestHelp", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advACDRequestHelpResponse1 advACDRequestHelp(advACDRequestHelpRequest request);
        
        [OperationContractAttribute(Action="urn:advACDRequestHelp", ReplyAction="*")]
        Task<advACDRequestHelpResponse1> advACDRequestHelpAsync(advACDRequestHelpRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDGroupStatus", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACDGroupStatusResponse1 advGetACDGroupStatus(advGetACDGroupStatusRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDGroupStatus", ReplyAction="*")]
        Task<advGetACDGroupStatusResponse1> advGetACDGroupStatusAsync(advGetACDGroupStatusRequest request);
        
        [OperationContractAttribute(Action="urn:advTapCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advTapCallResponse1 advTapCall(advTapCallRequest request);
        
        [OperationContractAttribute(Action="urn:advTapCall", ReplyAction="*")]
        Task<advTapCallResponse1> advTapCallAsync(advTapCallRequest request);
        
        [OperationContractAttribute(Action="urn:advSetACDAgentMakeBusyWithCode", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advSetACDAgentMakeBusyWithCodeResponse1 advSetACDAgentMakeBusyWithCode(advSetACDAgentMakeBusyWithCodeRequest request);
        
        [OperationContractAttribute(Action="urn:advSetACDAgentMakeBusyWithCode", ReplyAction="*")]
        Task<advSetACDAgentMakeBusyWithCodeResponse1> advSetACDAgentMakeBusyWithCodeAsync(advSetACDAgentMakeBusyWithCodeRequest request);
        
        [OperationContractAttribute(Action="urn:advSetACDAgentMakeBusy", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advSetACDAgentMakeBusyResponse1 advSetACDAgentMakeBusy(advSetACDAgentMakeBusyRequest request);
        
        [OperationContractAttribute(Action="urn:advSetACDAgentMakeBusy", ReplyAction="*")]
        Task<advSetACDAgentMakeBusyResponse1> advSetACDAgentMakeBusyAsync(advSetACDAgentMakeBusyRequest request);
        
        [OperationContractAttribute(Action="urn:advSetAutoAnswer", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advSetAutoAnswerResponse1 advSetAutoAnswer(advSetAutoAnswerRequest request);
        
        [OperationContractAttribute(Action="urn:advSetAutoAnswer", ReplyAction="*")]
        Task<advSetAutoAnswerResponse1> advSetAutoAnswerAsync(advSetAutoAnswerRequest request);
        
        [OperationContractAttribute(Action="urn:advSetACD2AgentPresenceAllGroups", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advSetACD2AgentPresenceAllGroupsResponse1 advSetACD2AgentPresenceAllGroups(advSetACD2AgentPresenceAllGroupsRequest request);
        
        [OperationContractAttribute(Action="urn:advSetACD2AgentPresenceAllGroups", ReplyAction="*")]
        Task<advSetACD2AgentPresenceAllGroupsResponse1> advSetACD2AgentPresenceAllGroupsAsync(advSetACD2AgentPresenceAllGroupsRequest request);
        
        [OperationContractAttribute(Action="urn:advLoginACDAgent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advLoginACDAgentResponse1 advLoginACDAgent(advLoginACDAgentRequest request);
        
        [OperationContractAttribute(Action="urn:advLoginACDAgent", ReplyAction="*")]
        Task<advLoginACDAgentResponse1> advLoginACDAgentAsync(advLoginACDAgentRequest request);
        
        [OperationContractAttribute(Action="urn:advLoginExternalACDAgent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advLoginExternalACDAgentResponse1 advLoginExternalACDAgent(advLoginExternalACDAgentRequest request);
        
        [OperationContractAttribute(Action="urn:advLoginExternalACDAgent", ReplyAction="*")]
        Task<advLoginExternalACDAgentResponse1> advLoginExternalACDAgentAsync(advLoginExternalACDAgentRequest request);
        
        [OperationContractAttribute(Action="urn:advLogoutExternalACDAgent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advLogoutExternalACDAgentResponse1 advLogoutExternalACDAgent(advLogoutExternalACDAgentRequest request);
        
        [OperationContractAttribute(Action="urn:advLogoutExternalACDAgent", ReplyAction="*")]
        Task<advLogoutExternalACDAgentResponse1> advLogoutExternalACDAgentAsync(advLogoutExternalACDAgentRequest request);
        
        [OperationContractAttribute(Action="urn:advLogoutACDAgent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advLogoutACDAgentResponse1 advLogoutACDAgent(advLogoutACDAgentRequest request);
        
        [OperationContractAttribute(Action="urn:advLogoutACDAgent", ReplyAction="*")]
        Task<advLogoutACDAgentResponse1> advLogoutACDAgentAsync(advLogoutACDAgentRequest request);
        
        [OperationContractAttribute(Action="urn:advCancelACDWorkTimer", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advCancelACDWorkTimerResponse1 advCancelACDWorkTimer(advCancelACDWorkTimerRequest request);
        
        [OperationContractAttribute(Action="urn:advCancelACDWorkTimer", ReplyAction="*")]
        Task<advCancelACDWorkTimerResponse1> advCancelACDWorkTimerAsync(advCancelACDWorkTimerRequest request);
        
        [OperationContractAttribute(Action="urn:advCancelACDResezeWorkTimer", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advCancelACDResezeWorkTimerResponse1 advCancelACDResezeWorkTimer(advCancelACDResezeWorkTimerRequest request);
        
        [OperationContractAttribute(Action="urn:advCancelACDResezeWorkTimer", ReplyAction="*")]
        Task<advCancelACDResezeWorkTimerResponse1> advCancelACDResezeWorkTimerAsync(advCancelACDResezeWorkTimerRequest request);
        
        [OperationContractAttribute(Action="urn:advGetEvent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetEventResponse1 advGetEvent(advGetEventRequest request);
        
        [OperationContractAttribute(Action="urn:advGetEvent", ReplyAction="*")]
        Task<advGetEventResponse1> advGetEventAsync(advGetEventRequest request);
        
        [OperationContractAttribute(Action="urn:registerEventHandler", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        registerEventHandlerResponse1 registerEventHandler(registerEventHandlerRequest request);
        
        [OperationContractAttribute(Action="urn:registerEventHandler", ReplyAction="*")]
        Task<registerEventHandlerResponse1> registerEventHandlerAsync(registerEventHandlerRequest request);
        
        [OperationContractAttribute(Action="urn:getCallStatus", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getCallStatusResponse1 getCallStatus(getCallStatusRequest request);
        
        [OperationContractAttribute(Action="urn:getCallStatus", ReplyAction="*")]
        Task<getCallStatusResponse1> getCallStatusAsync(getCallStatusRequest request);
        
        [OperationContractAttribute(Action="urn:getDeviceConfiguration", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getDeviceConfigurationResponse1 getDeviceConfiguration(getDeviceConfigurationRequest1 request);
        
        [OperationContractAttribute(Action="urn:getDeviceConfiguration", ReplyAction="*")]
        Task<getDeviceConfigurationResponse1> getDeviceConfigurationAsync(getDeviceConfigurationRequest1 request);
        
        [OperationContractAttribute(Action="urn:getPhoneNumberId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getPhoneNumberIdResponse1 getPhoneNumberId(getPhoneNumberIdRequest1 request);
        
        [OperationContractAttribute(Action="urn:getPhoneNumberId", ReplyAction="*")]
        Task<getPhoneNumberIdResponse1> getPhoneNumberIdAsync(getPhoneNumberIdRequest1 request);
        
        [OperationContractAttribute(Action="urn:getLineAppearanceId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getLineAppearanceIdResponse1 getLineAppearanceId(getLineAppearanceIdRequest1 request);
        
        [OperationContractAttribute(Action="urn:getLineAppearanceId", ReplyAction="*")]
        Task<getLineAppearanceIdResponse1> getLineAppearanceIdAsync(getLineAppearanceIdRequest1 request);
        
        [OperationContractAttribute(Action="urn:getIcpId", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getIcpIdResponse1 getIcpId(getIcpIdRequest1 request);
        
        [OperationContractAttribute(Action="urn:getIcpId", ReplyAction="*")]
        Task<getIcpIdResponse1> getIcpIdAsync(getIcpIdRequest1 request);
        
        [OperationContractAttribute(Action="urn:monitorObject", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        monitorObjectResponse1 monitorObject(monitorObjectRequest request);
        
        [OperationContractAttribute(Action="urn:monitorObject", ReplyAction="*")]
        Task<monitorObjectResponse1> monitorObjectAsync(monitorObjectRequest request);
        
        [OperationContractAttribute(Action="urn:monitorFeatures", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        monitorFeaturesResponse1 monitorFeatures(monitorFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:monitorFeatures", ReplyAction="*")]
        Task<monitorFeaturesResponse1> monitorFeaturesAsync(monitorFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:monitorPRGPresence", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        monitorPRGPresenceResponse1 monitorPRGPresence(monitorPRGPresenceRequest request);
        
        [OperationContractAttribute(Action="urn:monitorPRGPresence", ReplyAction="*")]
        Task<monitorPRGPresenceResponse1> monitorPRGPresenceAsync(monitorPRGPresenceRequest request);
        
        [OperationContractAttribute(Action="urn:stopPRGPresenceMonitor", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        stopPRGPresenceMonitorResponse1 stopPRGPresenceMonitor(stopPRGPresenceMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:stopPRGPresenceMonitor", ReplyAction="*")]
        Task<stopPRGPresenceMonitorResponse1> stopPRGPresenceMonitorAsync(stopPRGPresenceMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:stopFeatureMonitor", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        stopFeatureMonitorResponse1 stopFeatureMonitor(stopFeatureMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:stopFeatureMonitor", ReplyAction="*")]
        Task<stopFeatureMonitorResponse1> stopFeatureMonitorAsync(stopFeatureMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:stopMonitor", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        stopMonitorResponse1 stopMonitor(stopMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:stopMonitor", ReplyAction="*")]
        Task<stopMonitorResponse1> stopMonitorAsync(stopMonitorRequest request);
        
        [OperationContractAttribute(Action="urn:makeCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        makeCallResponse1 makeCall(makeCallRequest request);
        
        [OperationContractAttribute(Action="urn:makeCall", ReplyAction="*")]
        Task<makeCallResponse1> makeCallAsync(makeCallRequest request);
        
        [OperationContractAttribute(Action="urn:consultationCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        consultationCallResponse1 consultationCall(consultationCallRequest request);
        
        [OperationContractAttribute(Action="urn:consultationCall", ReplyAction="*")]
        Task<consultationCallResponse1> consultationCallAsync(consultationCallRequest request);
        
        [OperationContractAttribute(Action="urn:clearCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        clearCallResponse1 clearCall(clearCallRequest request);
        
        [OperationContractAttribute(Action="urn:clearCall", ReplyAction="*")]
        Task<clearCallResponse1> clearCallAsync(clearCallRequest request);
        
        [OperationContractAttribute(Action="urn:cancelConsCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        cancelConsCallResponse1 cancelConsCall(cancelConsCallRequest request);
        
        [OperationContractAttribute(Action="urn:cancelConsCall", ReplyAction="*")]
        Task<cancelConsCallResponse1> cancelConsCallAsync(cancelConsCallRequest request);
        
        [OperationContractAttribute(Action="urn:conferenceCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        conferenceCallResponse1 conferenceCall(conferenceCallRequest request);
        
        [OperationContractAttribute(Action="urn:conferenceCall", ReplyAction="*")]
        Task<conferenceCallResponse1> conferenceCallAsync(conferenceCallRequest request);
        
        [OperationContractAttribute(Action="urn:splitConferenceCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        splitConferenceCallResponse1 splitConferenceCall(splitConferenceCallRequest request);
        
        [OperationContractAttribute(Action="urn:splitConferenceCall", ReplyAction="*")]
        Task<splitConferenceCallResponse1> splitConferenceCallAsync(splitConferenceCallRequest request);
        
        [OperationContractAttribute(Action="urn:newCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        newCallResponse1 newCall(newCallRequest request);
        
        [OperationContractAttribute(Action="urn:newCall", ReplyAction="*")]
        Task<newCallResponse1> newCallAsync(newCallRequest request);
        
        [OperationContractAttribute(Action="urn:answerCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        answerCallResponse1 answerCall(answerCallRequest request);
        
        [OperationContractAttribute(Action="urn:answerCall", ReplyAction="*")]
        Task<answerCallResponse1> answerCallAsync(answerCallRequest request);
        
        [OperationContractAttribute(Action="urn:holdCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        holdCallResponse1 holdCall(holdCallRequest request);
        
        [OperationContractAttribute(Action="urn:holdCall", ReplyAction="*")]
        Task<holdCallResponse1> holdCallAsync(holdCallRequest request);
        
        [OperationContractAttribute(Action="urn:retrieveCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        retrieveCallResponse1 retrieveCall(retrieveCallRequest request);
        
        [OperationContractAttribute(Action="urn:retrieveCall", ReplyAction="*")]
        Task<retrieveCallResponse1> retrieveCallAsync(retrieveCallRequest request);
        
        [OperationContractAttribute(Action="urn:transferCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        transferCallResponse1 transferCall(transferCallRequest request);
        
        [OperationContractAttribute(Action="urn:transferCall", ReplyAction="*")]
        Task<transferCallResponse1> transferCallAsync(transferCallRequest request);
        
        [OperationContractAttribute(Action="urn:camponCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        camponCallResponse1 camponCall(camponCallRequest request);
        
        [OperationContractAttribute(Action="urn:camponCall", ReplyAction="*")]
        Task<camponCallResponse1> camponCallAsync(camponCallRequest request);
        
        [OperationContractAttribute(Action="urn:alternateCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        alternateCallResponse1 alternateCall(alternateCallRequest request);
        
        [OperationContractAttribute(Action="urn:alternateCall", ReplyAction="*")]
        Task<alternateCallResponse1> alternateCallAsync(alternateCallRequest request);
        
        [OperationContractAttribute(Action="urn:setAccountCode", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setAccountCodeResponse1 setAccountCode(setAccountCodeRequest request);
        
        [OperationContractAttribute(Action="urn:setAccountCode", ReplyAction="*")]
        Task<setAccountCodeResponse1> setAccountCodeAsync(setAccountCodeRequest request);
        
        [OperationContractAttribute(Action="urn:setPRGPresence", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setPRGPresenceResponse1 setPRGPresence(setPRGPresenceRequest request);
        
        [OperationContractAttribute(Action="urn:setPRGPresence", ReplyAction="*")]
        Task<setPRGPresenceResponse1> setPRGPresenceAsync(setPRGPresenceRequest request);
        
        [OperationContractAttribute(Action="urn:setDeviceDND", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setDeviceDNDResponse1 setDeviceDND(setDeviceDNDRequest request);
        
        [OperationContractAttribute(Action="urn:setDeviceDND", ReplyAction="*")]
        Task<setDeviceDNDResponse1> setDeviceDNDAsync(setDeviceDNDRequest request);
        
        [OperationContractAttribute(Action="urn:loginHotDeskUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        loginHotDeskUserResponse1 loginHotDeskUser(loginHotDeskUserRequest1 request);
        
        [OperationContractAttribute(Action="urn:loginHotDeskUser", ReplyAction="*")]
        Task<loginHotDeskUserResponse1> loginHotDeskUserAsync(loginHotDeskUserRequest1 request);
        
        [OperationContractAttribute(Action="urn:loginExtHotDeskUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        loginExtHotDeskUserResponse1 loginExtHotDeskUser(loginExtHotDeskUserRequest1 request);
        
        [OperationContractAttribute(Action="urn:loginExtHotDeskUser", ReplyAction="*")]
        Task<loginExtHotDeskUserResponse1> loginExtHotDeskUserAsync(loginExtHotDeskUserRequest1 request);
        
        [OperationContractAttribute(Action="urn:logoutHotDeskUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        logoutHotDeskUserResponse1 logoutHotDeskUser(logoutHotDeskUserRequest request);
        
        [OperationContractAttribute(Action="urn:logoutHotDeskUser", ReplyAction="*")]
        Task<logoutHotDeskUserResponse1> logoutHotDeskUserAsync(logoutHotDeskUserRequest request);
        
        [OperationContractAttribute(Action="urn:logoutExtHotDeskUser", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        logoutExtHotDeskUserResponse1 logoutExtHotDeskUser(logoutExtHotDeskUserRequest request);
        
        [OperationContractAttribute(Action="urn:logoutExtHotDeskUser", ReplyAction="*")]
        Task<logoutExtHotDeskUserResponse1> logoutExtHotDeskUserAsync(logoutExtHotDeskUserRequest request);
        
        [OperationContractAttribute(Action="urn:getHotDeskUserLoginDevice", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getHotDeskUserLoginDeviceResponse1 getHotDeskUserLoginDevice(getHotDeskUserLoginDeviceRequest request);
        
        [OperationContractAttribute(Action="urn:getHotDeskUserLoginDevice", ReplyAction="*")]
        Task<getHotDeskUserLoginDeviceResponse1> getHotDeskUserLoginDeviceAsync(getHotDeskUserLoginDeviceRequest request);
        
        [OperationContractAttribute(Action="urn:getHotDeskUserDn", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getHotDeskUserDnResponse1 getHotDeskUserDn(getHotDeskUserDnRequest request);
        
        [OperationContractAttribute(Action="urn:getHotDeskUserDn", ReplyAction="*")]
        Task<getHotDeskUserDnResponse1> getHotDeskUserDnAsync(getHotDeskUserDnRequest request);
        
        [OperationContractAttribute(Action="urn:verifyHotDeskUserPin", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        verifyHotDeskUserPinResponse1 verifyHotDeskUserPin(verifyHotDeskUserPinRequest request);
        
        [OperationContractAttribute(Action="urn:verifyHotDeskUserPin", ReplyAction="*")]
        Task<verifyHotDeskUserPinResponse1> verifyHotDeskUserPinAsync(verifyHotDeskUserPinRequest request);
        
        [OperationContractAttribute(Action="urn:outPulseDigits", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        outPulseDigitsResponse1 outPulseDigits(outPulseDigitsRequest request);
        
        [OperationContractAttribute(Action="urn:outPulseDigits", ReplyAction="*")]
        Task<outPulseDigitsResponse1> outPulseDigitsAsync(outPulseDigitsRequest request);
        
        [OperationContractAttribute(Action="urn:pickupCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        pickupCallResponse1 pickupCall(pickupCallRequest request);
        
        [OperationContractAttribute(Action="urn:pickupCall", ReplyAction="*")]
        Task<pickupCallResponse1> pickupCallAsync(pickupCallRequest request);
        
        [OperationContractAttribute(Action="urn:redirectCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        redirectCallResponse1 redirectCall(redirectCallRequest request);
        
        [OperationContractAttribute(Action="urn:redirectCall", ReplyAction="*")]
        Task<redirectCallResponse1> redirectCallAsync(redirectCallRequest request);
        
        [OperationContractAttribute(Action="urn:getDeviceFeatures", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getDeviceFeaturesResponse1 getDeviceFeatures(getDeviceFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:getDeviceFeatures", ReplyAction="*")]
        Task<getDeviceFeaturesResponse1> getDeviceFeaturesAsync(getDeviceFeaturesRequest request);
        
        [OperationContractAttribute(Action="urn:sendCallMeBackMsgForCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        sendCallMeBackMsgForCallResponse1 sendCallMeBackMsgForCall(sendCallMeBackMsgForCallRequest request);
        
        [OperationContractAttribute(Action="urn:sendCallMeBackMsgForCall", ReplyAction="*")]
        Task<sendCallMeBackMsgForCallResponse1> sendCallMeBackMsgForCallAsync(sendCallMeBackMsgForCallRequest request);
        
        [OperationContractAttribute(Action="urn:sendCallMeBackMsgNoCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        sendCallMeBackMsgNoCallResponse1 sendCallMeBackMsgNoCall(sendCallMeBackMsgNoCallRequest request);
        
        [OperationContractAttribute(Action="urn:sendCallMeBackMsgNoCall", ReplyAction="*")]
        Task<sendCallMeBackMsgNoCallResponse1> sendCallMeBackMsgNoCallAsync(sendCallMeBackMsgNoCallRequest request);
        
        [OperationContractAttribute(Action="urn:setCallMeBack", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setCallMeBackResponse1 setCallMeBack(setCallMeBackRequest request);
        
        [OperationContractAttribute(Action="urn:setCallMeBack", ReplyAction="*")]
        Task<setCallMeBackResponse1> setCallMeBackAsync(setCallMeBackRequest request);
        
        [OperationContractAttribute(Action="urn:clearCallMeBackMsg", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        clearCallMeBackMsgResponse1 clearCallMeBackMsg(clearCallMeBackMsgRequest request);
        
        [OperationContractAttribute(Action="urn:clearCallMeBackMsg", ReplyAction="*")]
        Task<clearCallMeBackMsgResponse1> clearCallMeBackMsgAsync(clearCallMeBackMsgRequest request);
        
        [OperationContractAttribute(Action="urn:tradeCall", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        tradeCallResponse1 tradeCall(tradeCallRequest request);
        
        [OperationContractAttribute(Action="urn:tradeCall", ReplyAction="*")]
        Task<tradeCallResponse1> tradeCallAsync(tradeCallRequest request);
        
        [OperationContractAttribute(Action="urn:setCFNAExternal", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setCFNAExternalResponse1 setCFNAExternal(setCFNAExternalRequest request);
        
        [OperationContractAttribute(Action="urn:setCFNAExternal", ReplyAction="*")]
        Task<setCFNAExternalResponse1> setCFNAExternalAsync(setCFNAExternalRequest request);
        
        [OperationContractAttribute(Action="urn:setCFNAInternal", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setCFNAInternalResponse1 setCFNAInternal(setCFNAInternalRequest request);
        
        [OperationContractAttribute(Action="urn:setCFNAInternal", ReplyAction="*")]
        Task<setCFNAInternalResponse1> setCFNAInternalAsync(setCFNAInternalRequest request);
        
        [OperationContractAttribute(Action="urn:setCFBusyExternal", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setCFBusyExternalResponse1 setCFBusyExternal(setCFBusyExternalRequest request);
        
        [OperationContractAttribute(Action="urn:setCFBusyExternal", ReplyAction="*")]
        Task<setCFBusyExternalResponse1> setCFBusyExternalAsync(setCFBusyExternalRequest request);
        
        [OperationContractAttribute(Action="urn:setCFBusyInternal", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setCFBusyInternalResponse1 setCFBusyInternal(setCFBusyInternalRequest request);
        
        [OperationContractAttribute(Action="urn:setCFBusyInternal", ReplyAction="*")]
        Task<setCFBusyInternalResponse1> setCFBusyInternalAsync(setCFBusyInternalRequest request);
        
        [OperationContractAttribute(Action="urn:setCFAlways", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        setCFAlwaysResponse1 setCFAlways(setCFAlwaysRequest request);
        
        [OperationContractAttribute(Action="urn:setCFAlways", ReplyAction="*")]
        Task<setCFAlwaysResponse1> setCFAlwaysAsync(setCFAlwaysRequest request);
        
        [OperationContractAttribute(Action="urn:getEvent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getEventResponse1 getEvent(getEventRequest request);
        
        [OperationContractAttribute(Action="urn:getEvent", ReplyAction="*")]
        Task<getEventResponse1> getEventAsync(getEventRequest request);
        
        [OperationContractAttribute(Action="urn:advGetTdmTrunkStatus", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetTdmTrunkStatusResponse1 advGetTdmTrunkStatus(advGetTdmTrunkStatusRequest request);
        
        [OperationContractAttribute(Action="urn:advGetTdmTrunkStatus", ReplyAction="*")]
        Task<advGetTdmTrunkStatusResponse1> advGetTdmTrunkStatusAsync(advGetTdmTrunkStatusRequest request);
        
        [OperationContractAttribute(Action="urn:advGetSipPeerStatus", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetSipPeerStatusResponse1 advGetSipPeerStatus(advGetSipPeerStatusRequest request);
        
        [OperationContractAttribute(Action="urn:advGetSipPeerStatus", ReplyAction="*")]
        Task<advGetSipPeerStatusResponse1> advGetSipPeerStatusAsync(advGetSipPeerStatusRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDAgentStatus", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        advGetACDAgentStatusResponse1 advGetACDAgentStatus(advGetACDAgentStatusRequest request);
        
        [OperationContractAttribute(Action="urn:advGetACDAgentStatus", ReplyAction="*")]
        Task<advGetACDAgentStatusResponse1> advGetACDAgentStatusAsync(advGetACDAgentStatusRequest request);
        
        [OperationContractAttribute(Action="urn:getResilientStatus", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getResilientStatusResponse1 getResilientStatus(getResilientStatusRequest request);
        
        [OperationContractAttribute(Action="urn:getResilientStatus", ReplyAction="*")]
        Task<getResilientStatusResponse1> getResilientStatusAsync(getResilientStatusRequest request);
        
        [OperationContractAttribute(Action="urn:getDeviceConfigurationEx", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getDeviceConfigurationExResponse1 getDeviceConfigurationEx(getDeviceConfigurationExRequest request);
        
        [OperationContractAttribute(Action="urn:getDeviceConfigurationEx", ReplyAction="*")]
        Task<getDeviceConfigurationExResponse1> getDeviceConfigurationExAsync(getDeviceConfigurationExRequest request);
        
        [OperationContractAttribute(Action="urn:cancelGetEvent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        cancelGetEventResponse1 cancelGetEvent(cancelGetEventRequest request);
        
        [OperationContractAttribute(Action="urn:cancelGetEvent", ReplyAction="*")]
        Task<cancelGetEventResponse1> cancelGetEventAsync(cancelGetEventRequest request);
        
        [OperationContractAttribute(Action="urn:getNumberedEvent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getNumberedEventResponse1 getNumberedEvent(getNumberedEventRequest request);
        
        [OperationContractAttribute(Action="urn:getNumberedEvent", ReplyAction="*")]
        Task<getNumberedEventResponse1> getNumberedEventAsync(getNumberedEventRequest request);
        
        [OperationContractAttribute(Action="urn:registerRestSession", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        registerRestSessionResponse1 registerRestSession(registerRestSessionRequest request);
        
        [OperationContractAttribute(Action="urn:registerRestSession", ReplyAction="*")]
        Task<registerRestSessionResponse1> registerRestSessionAsync(registerRestSessionRequest request);
        
        [OperationContractAttribute(Action="urn:getRestEvent", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        getRestEventResponse1 getRestEvent(getRestEventRequest request);
        
        [OperationContractAttribute(Action="urn:getRestEvent", ReplyAction="*")]
        Task<getRestEventResponse1> getRestEventAsync(getRestEventRequest request);
    }
}
