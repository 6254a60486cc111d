namespace Elderix.PlatformGateway.Oig.CallControl {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class StandardCCServicePortTypeClient : System.ServiceModel.ClientBase<StandardCCServicePortType>, StandardCCServicePortType {
        
        public StandardCCServicePortTypeClient() {
        }
        
        public StandardCCServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public StandardCCServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StandardCCServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StandardCCServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetTdmTrunkIdResponse1 StandardCCServicePortType.advGetTdmTrunkId(advGetTdmTrunkIdRequest request) {
            return base.Channel.advGetTdmTrunkId(request);
        }
        
        public advGetTdmTrunkIdResponse advGetTdmTrunkId(advGetTdmTrunkId advGetTdmTrunkId1) {
            advGetTdmTrunkIdRequest inValue = new advGetTdmTrunkIdRequest();
            inValue.advGetTdmTrunkId = advGetTdmTrunkId1;
            advGetTdmTrunkIdResponse1 retVal = ((StandardCCServicePortType)(this)).advGetTdmTrunkId(inValue);
            return retVal.advGetTdmTrunkIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetTdmTrunkIdResponse1> StandardCCServicePortType.advGetTdmTrunkIdAsync(advGetTdmTrunkIdRequest request) {
            return base.Channel.advGetTdmTrunkIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetTdmTrunkIdResponse1> advGetTdmTrunkIdAsync(advGetTdmTrunkId advGetTdmTrunkId) {
            advGetTdmTrunkIdRequest inValue = new advGetTdmTrunkIdRequest();
            inValue.advGetTdmTrunkId = advGetTdmTrunkId;
            return ((StandardCCServicePortType)(this)).advGetTdmTrunkIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetSipPeerIdResponse1 StandardCCServicePortType.advGetSipPeerId(advGetSipPeerIdRequest request) {
            return base.Channel.advGetSipPeerId(request);
        }
        
        public advGetSipPeerIdResponse advGetSipPeerId(advGetSipPeerId advGetSipPeerId1) {
            advGetSipPeerIdRequest inValue = new advGetSipPeerIdRequest();
            inValue.advGetSipPeerId = advGetSipPeerId1;
            advGetSipPeerIdResponse1 retVal = ((StandardCCServicePortType)(this)).advGetSipPeerId(inValue);
            return retVal.advGetSipPeerIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetSipPeerIdResponse1> StandardCCServicePortType.advGetSipPeerIdAsync(advGetSipPeerIdRequest request) {
            return base.Channel.advGetSipPeerIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetSipPeerIdResponse1> advGetSipPeerIdAsync(advGetSipPeerId advGetSipPeerId) {
            advGetSipPeerIdRequest inValue = new advGetSipPeerIdRequest();
            inValue.advGetSipPeerId = advGetSipPeerId;
            return ((StandardCCServicePortType)(this)).advGetSipPeerIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetSipPeerDescriptionResponse1 StandardCCServicePortType.advGetSipPeerDescription(advGetSipPeerDescriptionRequest request) {
            return base.Channel.advGetSipPeerDescription(request);
        }
        
        public advGetSipPeerDescriptionResponse advGetSipPeerDescription(advGetSipPeerDescription advGetSipPeerDescription1) {
            advGetSipPeerDescriptionRequest inValue = new advGetSipPeerDescriptionRequest();
            inValue.advGetSipPeerDescription = advGetSipPeerDescription1;
            advGetSipPeerDescriptionResponse1 retVal = ((StandardCCServicePortType)(this)).advGetSipPeerDescription(inValue);
            return retVal.advGetSipPeerDescriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetSipPeerDescriptionResponse1> StandardCCServicePortType.advGetSipPeerDescriptionAsync(advGetSipPeerDescriptionRequest request) {
            return base.Channel.advGetSipPeerDescriptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetSipPeerDescriptionResponse1> advGetSipPeerDescriptionAsync(advGetSipPeerDescription advGetSipPeerDescription) {
            advGetSipPeerDescriptionRequest inValue = new advGetSipPeerDescriptionRequest();
            inValue.advGetSipPeerDescription = advGetSipPeerDescription;
            return ((StandardCCServicePortType)(this)).advGetSipPeerDescriptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACD2PathIdResponse1 StandardCCServicePortType.advGetACD2PathId(advGetACD2PathIdRequest request) {
            return base.Channel.advGetACD2PathId(request);
        }
        
        public advGetACD2PathIdResponse advGetACD2PathId(advGetACD2PathId advGetACD2PathId1) {
            advGetACD2PathIdRequest inValue = new advGetACD2PathIdRequest();
            inValue.advGetACD2PathId = advGetACD2PathId1;
            advGetACD2PathIdResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACD2PathId(inValue);
            return retVal.advGetACD2PathIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACD2PathIdResponse1> StandardCCServicePortType.advGetACD2PathIdAsync(advGetACD2PathIdRequest request) {
            return base.Channel.advGetACD2PathIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACD2PathIdResponse1> advGetACD2PathIdAsync(advGetACD2PathId advGetACD2PathId) {
            advGetACD2PathIdRequest inValue = new advGetACD2PathIdRequest();
            inValue.advGetACD2PathId = advGetACD2PathId;
            return ((StandardCCServicePortType)(this)).advGetACD2PathIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACD2PathDescriptionResponse1 StandardCCServicePortType.advGetACD2PathDescription(advGetACD2PathDescriptionRequest request) {
            return base.Channel.advGetACD2PathDescription(request);
        }
        
        public advGetACD2PathDescriptionResponse advGetACD2PathDescription(advGetACD2PathDescription advGetACD2PathDescription1) {
            advGetACD2PathDescriptionRequest inValue = new advGetACD2PathDescriptionRequest();
            inValue.advGetACD2PathDescription = advGetACD2PathDescription1;
            advGetACD2PathDescriptionResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACD2PathDescription(inValue);
            return retVal.advGetACD2PathDescriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACD2PathDescriptionResponse1> StandardCCServicePortType.advGetACD2PathDescriptionAsync(advGetACD2PathDescriptionRequest request) {
            return base.Channel.advGetACD2PathDescriptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACD2PathDescriptionResponse1> advGetACD2PathDescriptionAsync(advGetACD2PathDescription advGetACD2PathDescription) {
            advGetACD2PathDescriptionRequest inValue = new advGetACD2PathDescriptionRequest();
            inValue.advGetACD2PathDescription = advGetACD2PathDescription;
            return ((StandardCCServicePortType)(this)).advGetACD2PathDescriptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACD2GroupIdResponse1 StandardCCServicePortType.advGetACD2GroupId(advGetACD2GroupIdRequest request) {
            return base.Channel.advGetACD2GroupId(request);
        }
        
        public advGetACD2GroupIdResponse advGetACD2GroupId(advGetACD2GroupId advGetACD2GroupId1) {
            advGetACD2GroupIdRequest inValue = new advGetACD2GroupIdRequest();
            inValue.advGetACD2GroupId = advGetACD2GroupId1;
            advGetACD2GroupIdResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACD2GroupId(inValue);
            return retVal.advGetACD2GroupIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACD2GroupIdResponse1> StandardCCServicePortType.advGetACD2GroupIdAsync(advGetACD2GroupIdRequest request) {
            return base.Channel.advGetACD2GroupIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACD2GroupIdResponse1> advGetACD2GroupIdAsync(advGetACD2GroupId advGetACD2GroupId) {
            advGetACD2GroupIdRequest inValue = new advGetACD2GroupIdRequest();
            inValue.advGetACD2GroupId = advGetACD2GroupId;
            return ((StandardCCServicePortType)(this)).advGetACD2GroupIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACD2GroupDescriptionResponse1 StandardCCServicePortType.advGetACD2GroupDescription(advGetACD2GroupDescriptionRequest request) {
            return base.Channel.advGetACD2GroupDescription(request);
        }
        
        public advGetACD2GroupDescriptionResponse advGetACD2GroupDescription(advGetACD2GroupDescription advGetACD2GroupDescription1) {
            advGetACD2GroupDescriptionRequest inValue = new advGetACD2GroupDescriptionRequest();
            inValue.advGetACD2GroupDescription = advGetACD2GroupDescription1;
            advGetACD2GroupDescriptionResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACD2GroupDescription(inValue);
            return retVal.advGetACD2GroupDescriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACD2GroupDescriptionResponse1> StandardCCServicePortType.advGetACD2GroupDescriptionAsync(advGetACD2GroupDescriptionRequest request) {
            return base.Channel.advGetACD2GroupDescriptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACD2GroupDescriptionResponse1> advGetACD2GroupDescriptionAsync(advGetACD2GroupDescription advGetACD2GroupDescription) {
            advGetACD2GroupDescriptionRequest inValue = new advGetACD2GroupDescriptionRequest();
            inValue.advGetACD2GroupDescription = advGetACD2GroupDescription;
            return ((StandardCCServicePortType)(this)).advGetACD2GroupDescriptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACDAgentIdResponse1 StandardCCServicePortType.advGetACDAgentId(advGetACDAgentIdRequest request) {
            return base.Channel.advGetACDAgentId(request);
        }
        
        public advGetACDAgentIdResponse advGetACDAgentId(advGetACDAgentId advGetACDAgentId1) {
            advGetACDAgentIdRequest inValue = new advGetACDAgentIdRequest();
            inValue.advGetACDAgentId = advGetACDAgentId1;
            advGetACDAgentIdResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACDAgentId(inValue);
            return retVal.advGetACDAgentIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACDAgentIdResponse1> StandardCCServicePortType.advGetACDAgentIdAsync(advGetACDAgentIdRequest request) {
            return base.Channel.advGetACDAgentIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACDAgentIdResponse1> advGetACDAgentIdAsync(advGetACDAgentId advGetACDAgentId) {
            advGetACDAgentIdRequest inValue = new advGetACDAgentIdRequest();
            inValue.advGetACDAgentId = advGetACDAgentId;
            return ((StandardCCServicePortType)(this)).advGetACDAgentIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACDAgentDescriptionResponse1 StandardCCServicePortType.advGetACDAgentDescription(advGetACDAgentDescriptionRequest request) {
            return base.Channel.advGetACDAgentDescription(request);
        }
        
        public advGetACDAgentDescriptionResponse advGetACDAgentDescription(advGetACDAgentDescription advGetACDAgentDescription1) {
            advGetACDAgentDescriptionRequest inValue = new advGetACDAgentDescriptionRequest();
            inValue.advGetACDAgentDescription = advGetACDAgentDescription1;
            advGetACDAgentDescriptionResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACDAgentDescription(inValue);
            return retVal.advGetACDAgentDescriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACDAgentDescriptionResponse1> StandardCCServicePortType.advGetACDAgentDescriptionAsync(advGetACDAgentDescriptionRequest request) {
            return base.Channel.advGetACDAgentDescriptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACDAgentDescriptionResponse1> advGetACDAgentDescriptionAsync(advGetACDAgentDescription advGetACDAgentDescription) {
            advGetACDAgentDescriptionRequest inValue = new advGetACDAgentDescriptionRequest();
            inValue.advGetACDAgentDescription = advGetACDAgentDescription;
            return ((StandardCCServicePortType)(this)).advGetACDAgentDescriptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACDXGroupIdResponse1 StandardCCServicePortType.advGetACDXGroupId(advGetACDXGroupIdRequest request) {
            return base.Channel.advGetACDXGroupId(request);
        }
        
        public advGetACDXGroupIdResponse advGetACDXGroupId(advGetACDXGroupId advGetACDXGroupId1) {
            advGetACDXGroupIdRequest inValue = new advGetACDXGroupIdRequest();
            inValue.advGetACDXGroupId = advGetACDXGroupId1;
            advGetACDXGroupIdResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACDXGroupId(inValue);
            return retVal.advGetACDXGroupIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACDXGroupIdResponse1> StandardCCServicePortType.advGetACDXGroupIdAsync(advGetACDXGroupIdRequest request) {
            return base.Channel.advGetACDXGroupIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACDXGroupIdResponse1> advGetACDXGroupIdAsync(advGetACDXGroupId advGetACDXGroupId) {
            advGetACDXGroupIdRequest inValue = new advGetACDXGroupIdRequest();
            inValue.advGetACDXGroupId = advGetACDXGroupId;
            return ((StandardCCServicePortType)(this)).advGetACDXGroupIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACDXGroupDescriptionResponse1 StandardCCServicePortType.advGetACDXGroupDescription(advGetACDXGroupDescriptionRequest request) {
            return base.Channel.advGetACDXGroupDescription(request);
        }
        
        public advGetACDXGroupDescriptionResponse advGetACDXGroupDescription(advGetACDXGroupDescription advGetACDXGroupDescription1) {
            advGetACDXGroupDescriptionRequest inValue = new advGetACDXGroupDescriptionRequest();
            inValue.advGetACDXGroupDescription = advGetACDXGroupDescription1;
            advGetACDXGroupDescriptionResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACDXGroupDescription(inValue);
            return retVal.advGetACDXGroupDescriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACDXGroupDescriptionResponse1> StandardCCServicePortType.advGetACDXGroupDescriptionAsync(advGetACDXGroupDescriptionRequest request) {
            return base.Channel.advGetACDXGroupDescriptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACDXGroupDescriptionResponse1> advGetACDXGroupDescriptionAsync(advGetACDXGroupDescription advGetACDXGroupDescription) {
            advGetACDXGroupDescriptionRequest inValue = new advGetACDXGroupDescriptionRequest();
            inValue.advGetACDXGroupDescription = advGetACDXGroupDescription;
            return ((StandardCCServicePortType)(this)).advGetACDXGroupDescriptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetRingGroupIdResponse1 StandardCCServicePortType.advGetRingGroupId(advGetRingGroupIdRequest request) {
            return base.Channel.advGetRingGroupId(request);
        }
        
        public advGetRingGroupIdResponse advGetRingGroupId(advGetRingGroupId advGetRingGroupId1) {
            advGetRingGroupIdRequest inValue = new advGetRingGroupIdRequest();
            inValue.advGetRingGroupId = advGetRingGroupId1;
            advGetRingGroupIdResponse1 retVal = ((StandardCCServicePortType)(this)).advGetRingGroupId(inValue);
            return retVal.advGetRingGroupIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetRingGroupIdResponse1> StandardCCServicePortType.advGetRingGroupIdAsync(advGetRingGroupIdRequest request) {
            return base.Channel.advGetRingGroupIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetRingGroupIdResponse1> advGetRingGroupIdAsync(advGetRingGroupId advGetRingGroupId) {
            advGetRingGroupIdRequest inValue = new advGetRingGroupIdRequest();
            inValue.advGetRingGroupId = advGetRingGroupId;
            return ((StandardCCServicePortType)(this)).advGetRingGroupIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetRingGroupDescriptionResponse1 StandardCCServicePortType.advGetRingGroupDescription(advGetRingGroupDescriptionRequest request) {
            return base.Channel.advGetRingGroupDescription(request);
        }
        
        public advGetRingGroupDescriptionResponse advGetRingGroupDescription(advGetRingGroupDescription advGetRingGroupDescription1) {
            advGetRingGroupDescriptionRequest inValue = new advGetRingGroupDescriptionRequest();
            inValue.advGetRingGroupDescription = advGetRingGroupDescription1;
            advGetRingGroupDescriptionResponse1 retVal = ((StandardCCServicePortType)(this)).advGetRingGroupDescription(inValue);
            return retVal.advGetRingGroupDescriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetRingGroupDescriptionResponse1> StandardCCServicePortType.advGetRingGroupDescriptionAsync(advGetRingGroupDescriptionRequest request) {
            return base.Channel.advGetRingGroupDescriptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetRingGroupDescriptionResponse1> advGetRingGroupDescriptionAsync(advGetRingGroupDescription advGetRingGroupDescription) {
            advGetRingGroupDescriptionRequest inValue = new advGetRingGroupDescriptionRequest();
            inValue.advGetRingGroupDescription = advGetRingGroupDescription;
            return ((StandardCCServicePortType)(this)).advGetRingGroupDescriptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetHuntGroupIdResponse1 StandardCCServicePortType.advGetHuntGroupId(advGetHuntGroupIdRequest request) {
            return base.Channel.advGetHuntGroupId(request);
        }
        
        public advGetHuntGroupIdResponse advGetHuntGroupId(advGetHuntGroupId advGetHuntGroupId1) {
            advGetHuntGroupIdRequest inValue = new advGetHuntGroupIdRequest();
            inValue.advGetHuntGroupId = advGetHuntGroupId1;
            advGetHuntGroupIdResponse1 retVal = ((StandardCCServicePortType)(this)).advGetHuntGroupId(inValue);
            return retVal.advGetHuntGroupIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetHuntGroupIdResponse1> StandardCCServicePortType.advGetHuntGroupIdAsync(advGetHuntGroupIdRequest request) {
            return base.Channel.advGetHuntGroupIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetHuntGroupIdResponse1> advGetHuntGroupIdAsync(advGetHuntGroupId advGetHuntGroupId) {
            advGetHuntGroupIdRequest inValue = new advGetHuntGroupIdRequest();
            inValue.advGetHuntGroupId = advGetHuntGroupId;
            return ((StandardCCServicePortType)(this)).advGetHuntGroupIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetHuntGroupDescriptionResponse1 StandardCCServicePortType.advGetHuntGroupDescription(advGetHuntGroupDescriptionRequest request) {
            return base.Channel.advGetHuntGroupDescription(request);
        }
        
        public advGetHuntGroupDescriptionResponse advGetHuntGroupDescription(advGetHuntGroupDescription advGetHuntGroupDescription1) {
            advGetHuntGroupDescriptionRequest inValue = new advGetHuntGroupDescriptionRequest();
            inValue.advGetHuntGroupDescription = advGetHuntGroupDescription1;
            advGetHuntGroupDescriptionResponse1 retVal = ((StandardCCServicePortType)(this)).advGetHuntGroupDescription(inValue);
            return retVal.advGetHuntGroupDescriptionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetHuntGroupDescriptionResponse1> StandardCCServicePortType.advGetHuntGroupDescriptionAsync(advGetHuntGroupDescriptionRequest request) {
            return base.Channel.advGetHuntGroupDescriptionAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetHuntGroupDescriptionResponse1> advGetHuntGroupDescriptionAsync(advGetHuntGroupDescription advGetHuntGroupDescription) {
            advGetHuntGroupDescriptionRequest inValue = new advGetHuntGroupDescriptionRequest();
            inValue.advGetHuntGroupDescription = advGetHuntGroupDescription;
            return ((StandardCCServicePortType)(this)).advGetHuntGroupDescriptionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advMonitorAllTrunkFeaturesResponse1 StandardCCServicePortType.advMonitorAllTrunkFeatures(advMonitorAllTrunkFeaturesRequest request) {
            return base.Channel.advMonitorAllTrunkFeatures(request);
        }
        
        public advMonitorAllTrunkFeaturesResponse advMonitorAllTrunkFeatures(advMonitorAllTrunkFeatures advMonitorAllTrunkFeatures1) {
            advMonitorAllTrunkFeaturesRequest inValue = new advMonitorAllTrunkFeaturesRequest();
            inValue.advMonitorAllTrunkFeatures = advMonitorAllTrunkFeatures1;
            advMonitorAllTrunkFeaturesResponse1 retVal = ((StandardCCServicePortType)(this)).advMonitorAllTrunkFeatures(inValue);
            return retVal.advMonitorAllTrunkFeaturesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advMonitorAllTrunkFeaturesResponse1> StandardCCServicePortType.advMonitorAllTrunkFeaturesAsync(advMonitorAllTrunkFeaturesRequest request) {
            return base.Channel.advMonitorAllTrunkFeaturesAsync(request);
        }
        
        public System.Threading.Tasks.Task<advMonitorAllTrunkFeaturesResponse1> advMonitorAllTrunkFeaturesAsync(advMonitorAllTrunkFeatures advMonitorAllTrunkFeatures) {
            advMonitorAllTrunkFeaturesRequest inValue = new advMonitorAllTrunkFeaturesRequest();
            inValue.advMonitorAllTrunkFeatures = advMonitorAllTrunkFeatures;
            return ((StandardCCServicePortType)(this)).advMonitorAllTrunkFeaturesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advStopMonitorAllTrunkFeaturesResponse1 StandardCCServicePortType.advStopMonitorAllTrunkFeatures(advStopMonitorAllTrunkFeaturesRequest request) {
            return base.Channel.advStopMonitorAllTrunkFeatures(request);
        }
        
        public advStopMonitorAllTrunkFeaturesResponse advStopMonitorAllTrunkFeatures(advStopMonitorAllTrunkFeatures advStopMonitorAllTrunkFeatures1) {
            advStopMonitorAllTrunkFeaturesRequest inValue = new advStopMonitorAllTrunkFeaturesRequest();
            inValue.advStopMonitorAllTrunkFeatures = advStopMonitorAllTrunkFeatures1;
            advStopMonitorAllTrunkFeaturesResponse1 retVal = ((StandardCCServicePortType)(this)).advStopMonitorAllTrunkFeatures(inValue);
            return retVal.advStopMonitorAllTrunkFeaturesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advStopMonitorAllTrunkFeaturesResponse1> StandardCCServicePortType.advStopMonitorAllTrunkFeaturesAsync(advStopMonitorAllTrunkFeaturesRequest request) {
            return base.Channel.advStopMonitorAllTrunkFeaturesAsync(request);
        }
        
        public System.Threading.Tasks.Task<advStopMonitorAllTrunkFeaturesResponse1> advStopMonitorAllTrunkFeaturesAsync(advStopMonitorAllTrunkFeatures advStopMonitorAllTrunkFeatures) {
            advStopMonitorAllTrunkFeaturesRequest inValue = new advStopMonitorAllTrunkFeaturesRequest();
            inValue.advStopMonitorAllTrunkFeatures = advStopMonitorAllTrunkFeatures;
            return ((StandardCCServicePortType)(this)).advStopMonitorAllTrunkFeaturesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advMonitorACD2AgentFeaturesResponse1 StandardCCServicePortType.advMonitorACD2AgentFeatures(advMonitorACD2AgentFeaturesRequest request) {
            return base.Channel.advMonitorACD2AgentFeatures(request);
        }
        
        public advMonitorACD2AgentFeaturesResponse advMonitorACD2AgentFeatures(advMonitorACD2AgentFeatures advMonitorACD2AgentFeatures1) {
            advMonitorACD2AgentFeaturesRequest inValue = new advMonitorACD2AgentFeaturesRequest();
            inValue.advMonitorACD2AgentFeatures = advMonitorACD2AgentFeatures1;
            advMonitorACD2AgentFeaturesResponse1 retVal = ((StandardCCServicePortType)(this)).advMonitorACD2AgentFeatures(inValue);
            return retVal.advMonitorACD2AgentFeaturesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advMonitorACD2AgentFeaturesResponse1> StandardCCServicePortType.advMonitorACD2AgentFeaturesAsync(advMonitorACD2AgentFeaturesRequest request) {
            return base.Channel.advMonitorACD2AgentFeaturesAsync(request);
        }
        
        public System.Threading.Tasks.Task<advMonitorACD2AgentFeaturesResponse1> advMonitorACD2AgentFeaturesAsync(advMonitorACD2AgentFeatures advMonitorACD2AgentFeatures) {
            advMonitorACD2AgentFeaturesRequest inValue = new advMonitorACD2AgentFeaturesRequest();
            inValue.advMonitorACD2AgentFeatures = advMonitorACD2AgentFeatures;
            return ((StandardCCServicePortType)(this)).advMonitorACD2AgentFeaturesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advStopMonitorACD2AgentFeaturesResponse1 StandardCCServicePortType.advStopMonitorACD2AgentFeatures(advStopMonitorACD2AgentFeaturesRequest request) {
            return base.Channel.advStopMonitorACD2AgentFeatures(request);
        }
        
        public advStopMonitorACD2AgentFeaturesResponse advStopMonitorACD2AgentFeatures(advStopMonitorACD2AgentFeatures advStopMonitorACD2AgentFeatures1) {
            advStopMonitorACD2AgentFeaturesRequest inValue = new advStopMonitorACD2AgentFeaturesRequest();
            inValue.advStopMonitorACD2AgentFeatures = advStopMonitorACD2AgentFeatures1;
            advStopMonitorACD2AgentFeaturesResponse1 retVal = ((StandardCCServicePortType)(this)).advStopMonitorACD2AgentFeatures(inValue);
            return retVal.advStopMonitorACD2AgentFeaturesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advStopMonitorACD2AgentFeaturesResponse1> StandardCCServicePortType.advStopMonitorACD2AgentFeaturesAsync(advStopMonitorACD2AgentFeaturesRequest request) {
            return base.Channel.advStopMonitorACD2AgentFeaturesAsync(request);
        }
        
        public System.Threading.Tasks.Task<advStopMonitorACD2AgentFeaturesResponse1> advStopMonitorACD2AgentFeaturesAsync(advStopMonitorACD2AgentFeatures advStopMonitorACD2AgentFeatures) {
            advStopMonitorACD2AgentFeaturesRequest inValue = new advStopMonitorACD2AgentFeaturesRequest();
            inValue.advStopMonitorACD2AgentFeatures = advStopMonitorACD2AgentFeatures;
            return ((StandardCCServicePortType)(this)).advStopMonitorACD2AgentFeaturesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advMonitorACDExpressResponse1 StandardCCServicePortType.advMonitorACDExpress(advMonitorACDExpressRequest request) {
            return base.Channel.advMonitorACDExpress(request);
        }
        
        public advMonitorACDExpressResponse advMonitorACDExpress(advMonitorACDExpress advMonitorACDExpress1) {
            advMonitorACDExpressRequest inValue = new advMonitorACDExpressRequest();
            inValue.advMonitorACDExpress = advMonitorACDExpress1;
            advMonitorACDExpressResponse1 retVal = ((StandardCCServicePortType)(this)).advMonitorACDExpress(inValue);
            return retVal.advMonitorACDExpressResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advMonitorACDExpressResponse1> StandardCCServicePortType.advMonitorACDExpressAsync(advMonitorACDExpressRequest request) {
            return base.Channel.advMonitorACDExpressAsync(request);
        }
        
        public System.Threading.Tasks.Task<advMonitorACDExpressResponse1> advMonitorACDExpressAsync(advMonitorACDExpress advMonitorACDExpress) {
            advMonitorACDExpressRequest inValue = new advMonitorACDExpressRequest();
            inValue.advMonitorACDExpress = advMonitorACDExpress;
            return ((StandardCCServicePortType)(this)).advMonitorACDExpressAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advStopMonitorACDExpressObjectsResponse1 StandardCCServicePortType.advStopMonitorACDExpressObjects(advStopMonitorACDExpressObjectsRequest request) {
            return base.Channel.advStopMonitorACDExpressObjects(request);
        }
        
        public advStopMonitorACDExpressObjectsResponse advStopMonitorACDExpressObjects(advStopMonitorACDExpressObjects advStopMonitorACDExpressObjects1) {
            advStopMonitorACDExpressObjectsRequest inValue = new advStopMonitorACDExpressObjectsRequest();
            inValue.advStopMonitorACDExpressObjects = advStopMonitorACDExpressObjects1;
            advStopMonitorACDExpressObjectsResponse1 retVal = ((StandardCCServicePortType)(this)).advStopMonitorACDExpressObjects(inValue);
            return retVal.advStopMonitorACDExpressObjectsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advStopMonitorACDExpressObjectsResponse1> StandardCCServicePortType.advStopMonitorACDExpressObjectsAsync(advStopMonitorACDExpressObjectsRequest request) {
            return base.Channel.advStopMonitorACDExpressObjectsAsync(request);
        }
        
        public System.Threading.Tasks.Task<advStopMonitorACDExpressObjectsResponse1> advStopMonitorACDExpressObjectsAsync(advStopMonitorACDExpressObjects advStopMonitorACDExpressObjects) {
            advStopMonitorACDExpressObjectsRequest inValue = new advStopMonitorACDExpressObjectsRequest();
            inValue.advStopMonitorACDExpressObjects = advStopMonitorACDExpressObjects;
            return ((StandardCCServicePortType)(this)).advStopMonitorACDExpressObjectsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advMonitorConferencesResponse1 StandardCCServicePortType.advMonitorConferences(advMonitorConferencesRequest request) {
            return base.Channel.advMonitorConferences(request);
        }
        
        public advMonitorConferencesResponse advMonitorConferences(advMonitorConferences advMonitorConferences1) {
            advMonitorConferencesRequest inValue = new advMonitorConferencesRequest();
            inValue.advMonitorConferences = advMonitorConferences1;
            advMonitorConferencesResponse1 retVal = ((StandardCCServicePortType)(this)).advMonitorConferences(inValue);
            return retVal.advMonitorConferencesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advMonitorConferencesResponse1> StandardCCServicePortType.advMonitorConferencesAsync(advMonitorConferencesRequest request) {
            return base.Channel.advMonitorConferencesAsync(request);
        }
        
        public System.Threading.Tasks.Task<advMonitorConferencesResponse1> advMonitorConferencesAsync(advMonitorConferences advMonitorConferences) {
            advMonitorConferencesRequest inValue = new advMonitorConferencesRequest();
            inValue.advMonitorConferences = advMonitorConferences;
            return ((StandardCCServicePortType)(this)).advMonitorConferencesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advStopMonitorConferencesResponse1 StandardCCServicePortType.advStopMonitorConferences(advStopMonitorConferencesRequest request) {
            return base.Channel.advStopMonitorConferences(request);
        }
        
        public advStopMonitorConferencesResponse advStopMonitorConferences(advStopMonitorConferences advStopMonitorConferences1) {
            advStopMonitorConferencesRequest inValue = new advStopMonitorConferencesRequest();
            inValue.advStopMonitorConferences = advStopMonitorConferences1;
            advStopMonitorConferencesResponse1 retVal = ((StandardCCServicePortType)(this)).advStopMonitorConferences(inValue);
            return retVal.advStopMonitorConferencesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advStopMonitorConferencesResponse1> StandardCCServicePortType.advStopMonitorConferencesAsync(advStopMonitorConferencesRequest request) {
            return base.Channel.advStopMonitorConferencesAsync(request);
        }
        
        public System.Threading.Tasks.Task<advStopMonitorConferencesResponse1> advStopMonitorConferencesAsync(advStopMonitorConferences advStopMonitorConferences) {
            advStopMonitorConferencesRequest inValue = new advStopMonitorConferencesRequest();
            inValue.advStopMonitorConferences = advStopMonitorConferences;
            return ((StandardCCServicePortType)(this)).advStopMonitorConferencesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advSetACDAgentPresenceResponse1 StandardCCServicePortType.advSetACDAgentPresence(advSetACDAgentPresenceRequest request) {
            return base.Channel.advSetACDAgentPresence(request);
        }
        
        public advSetACDAgentPresenceResponse advSetACDAgentPresence(advSetACDAgentPresence advSetACDAgentPresence1) {
            advSetACDAgentPresenceRequest inValue = new advSetACDAgentPresenceRequest();
            inValue.advSetACDAgentPresence = advSetACDAgentPresence1;
            advSetACDAgentPresenceResponse1 retVal = ((StandardCCServicePortType)(this)).advSetACDAgentPresence(inValue);
            return retVal.advSetACDAgentPresenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advSetACDAgentPresenceResponse1> StandardCCServicePortType.advSetACDAgentPresenceAsync(advSetACDAgentPresenceRequest request) {
            return base.Channel.advSetACDAgentPresenceAsync(request);
        }
        
        public System.Threading.Tasks.Task<advSetACDAgentPresenceResponse1> advSetACDAgentPresenceAsync(advSetACDAgentPresence advSetACDAgentPresence) {
            advSetACDAgentPresenceRequest inValue = new advSetACDAgentPresenceRequest();
            inValue.advSetACDAgentPresence = advSetACDAgentPresence;
            return ((StandardCCServicePortType)(this)).advSetACDAgentPresenceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advSetGroupMemberPresenceResponse1 StandardCCServicePortType.advSetGroupMemberPresence(advSetGroupMemberPresenceRequest request) {
            return base.Channel.advSetGroupMemberPresence(request);
        }
        
        public advSetGroupMemberPresenceResponse advSetGroupMemberPresence(advSetGroupMemberPresence advSetGroupMemberPresence1) {
            advSetGroupMemberPresenceRequest inValue = new advSetGroupMemberPresenceRequest();
            inValue.advSetGroupMemberPresence = advSetGroupMemberPresence1;
            advSetGroupMemberPresenceResponse1 retVal = ((StandardCCServicePortType)(this)).advSetGroupMemberPresence(inValue);
            return retVal.advSetGroupMemberPresenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advSetGroupMemberPresenceResponse1> StandardCCServicePortType.advSetGroupMemberPresenceAsync(advSetGroupMemberPresenceRequest request) {
            return base.Channel.advSetGroupMemberPresenceAsync(request);
        }
        
        public System.Threading.Tasks.Task<advSetGroupMemberPresenceResponse1> advSetGroupMemberPresenceAsync(advSetGroupMemberPresence advSetGroupMemberPresence) {
            advSetGroupMemberPresenceRequest inValue = new advSetGroupMemberPresenceRequest();
            inValue.advSetGroupMemberPresence = advSetGroupMemberPresence;
            return ((StandardCCServicePortType)(this)).advSetGroupMemberPresenceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advAssignCallerIdResponse1 StandardCCServicePortType.advAssignCallerId(advAssignCallerIdRequest request) {
            return base.Channel.advAssignCallerId(request);
        }
        
        public advAssignCallerIdResponse advAssignCallerId(advAssignCallerId advAssignCallerId1) {
            advAssignCallerIdRequest inValue = new advAssignCallerIdRequest();
            inValue.advAssignCallerId = advAssignCallerId1;
            advAssignCallerIdResponse1 retVal = ((StandardCCServicePortType)(this)).advAssignCallerId(inValue);
            return retVal.advAssignCallerIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advAssignCallerIdResponse1> StandardCCServicePortType.advAssignCallerIdAsync(advAssignCallerIdRequest request) {
            return base.Channel.advAssignCallerIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<advAssignCallerIdResponse1> advAssignCallerIdAsync(advAssignCallerId advAssignCallerId) {
            advAssignCallerIdRequest inValue = new advAssignCallerIdRequest();
            inValue.advAssignCallerId = advAssignCallerId;
            return ((StandardCCServicePortType)(this)).advAssignCallerIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advSetMsgWaitingIndResponse1 StandardCCServicePortType.advSetMsgWaitingInd(advSetMsgWaitingIndRequest request) {
            return base.Channel.advSetMsgWaitingInd(request);
        }
        
        public advSetMsgWaitingIndResponse advSetMsgWaitingInd(advSetMsgWaitingInd advSetMsgWaitingInd1) {
            advSetMsgWaitingIndRequest inValue = new advSetMsgWaitingIndRequest();
            inValue.advSetMsgWaitingInd = advSetMsgWaitingInd1;
            advSetMsgWaitingIndResponse1 retVal = ((StandardCCServicePortType)(this)).advSetMsgWaitingInd(inValue);
            return retVal.advSetMsgWaitingIndResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advSetMsgWaitingIndResponse1> StandardCCServicePortType.advSetMsgWaitingIndAsync(advSetMsgWaitingIndRequest request) {
            return base.Channel.advSetMsgWaitingIndAsync(request);
        }
        
        public System.Threading.Tasks.Task<advSetMsgWaitingIndResponse1> advSetMsgWaitingIndAsync(advSetMsgWaitingInd advSetMsgWaitingInd) {
            advSetMsgWaitingIndRequest inValue = new advSetMsgWaitingIndRequest();
            inValue.advSetMsgWaitingInd = advSetMsgWaitingInd;
            return ((StandardCCServicePortType)(this)).advSetMsgWaitingIndAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advSetTrunkMakeBusyResponse1 StandardCCServicePortType.advSetTrunkMakeBusy(advSetTrunkMakeBusyRequest request) {
            return base.Channel.advSetTrunkMakeBusy(request);
        }
        
        public advSetTrunkMakeBusyResponse advSetTrunkMakeBusy(advSetTrunkMakeBusy advSetTrunkMakeBusy1) {
            advSetTrunkMakeBusyRequest inValue = new advSetTrunkMakeBusyRequest();
            inValue.advSetTrunkMakeBusy = advSetTrunkMakeBusy1;
            advSetTrunkMakeBusyResponse1 retVal = ((StandardCCServicePortType)(this)).advSetTrunkMakeBusy(inValue);
            return retVal.advSetTrunkMakeBusyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advSetTrunkMakeBusyResponse1> StandardCCServicePortType.advSetTrunkMakeBusyAsync(advSetTrunkMakeBusyRequest request) {
            return base.Channel.advSetTrunkMakeBusyAsync(request);
        }
        
        public System.Threading.Tasks.Task<advSetTrunkMakeBusyResponse1> advSetTrunkMakeBusyAsync(advSetTrunkMakeBusy advSetTrunkMakeBusy) {
            advSetTrunkMakeBusyRequest inValue = new advSetTrunkMakeBusyRequest();
            inValue.advSetTrunkMakeBusy = advSetTrunkMakeBusy;
            return ((StandardCCServicePortType)(this)).advSetTrunkMakeBusyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advCancelTrunkMakeBusyResponse1 StandardCCServicePortType.advCancelTrunkMakeBusy(advCancelTrunkMakeBusyRequest request) {
            return base.Channel.advCancelTrunkMakeBusy(request);
        }
        
        public advCancelTrunkMakeBusyResponse advCancelTrunkMakeBusy(advCancelTrunkMakeBusy advCancelTrunkMakeBusy1) {
            advCancelTrunkMakeBusyRequest inValue = new advCancelTrunkMakeBusyRequest();
            inValue.advCancelTrunkMakeBusy = advCancelTrunkMakeBusy1;
            advCancelTrunkMakeBusyResponse1 retVal = ((StandardCCServicePortType)(this)).advCancelTrunkMakeBusy(inValue);
            return retVal.advCancelTrunkMakeBusyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advCancelTrunkMakeBusyResponse1> StandardCCServicePortType.advCancelTrunkMakeBusyAsync(advCancelTrunkMakeBusyRequest request) {
            return base.Channel.advCancelTrunkMakeBusyAsync(request);
        }
        
        public System.Threading.Tasks.Task<advCancelTrunkMakeBusyResponse1> advCancelTrunkMakeBusyAsync(advCancelTrunkMakeBusy advCancelTrunkMakeBusy) {
            advCancelTrunkMakeBusyRequest inValue = new advCancelTrunkMakeBusyRequest();
            inValue.advCancelTrunkMakeBusy = advCancelTrunkMakeBusy;
            return ((StandardCCServicePortType)(this)).advCancelTrunkMakeBusyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advIntrudeCallResponse1 StandardCCServicePortType.advIntrudeCall(advIntrudeCallRequest request) {
            return base.Channel.advIntrudeCall(request);
        }
        
        public advIntrudeCallResponse advIntrudeCall(advIntrudeCall advIntrudeCall1) {
            advIntrudeCallRequest inValue = new advIntrudeCallRequest();
            inValue.advIntrudeCall = advIntrudeCall1;
            advIntrudeCallResponse1 retVal = ((StandardCCServicePortType)(this)).advIntrudeCall(inValue);
            return retVal.advIntrudeCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advIntrudeCallResponse1> StandardCCServicePortType.advIntrudeCallAsync(advIntrudeCallRequest request) {
            return base.Channel.advIntrudeCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<advIntrudeCallResponse1> advIntrudeCallAsync(advIntrudeCall advIntrudeCall) {
            advIntrudeCallRequest inValue = new advIntrudeCallRequest();
            inValue.advIntrudeCall = advIntrudeCall;
            return ((StandardCCServicePortType)(this)).advIntrudeCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advACDSilentMonitorResponse1 StandardCCServicePortType.advACDSilentMonitor(advACDSilentMonitorRequest request) {
            return base.Channel.advACDSilentMonitor(request);
        }
        
        public advACDSilentMonitorResponse advACDSilentMonitor(advACDSilentMonitor advACDSilentMonitor1) {
            advACDSilentMonitorRequest inValue = new advACDSilentMonitorRequest();
            inValue.advACDSilentMonitor = advACDSilentMonitor1;
            advACDSilentMonitorResponse1 retVal = ((StandardCCServicePortType)(this)).advACDSilentMonitor(inValue);
            return retVal.advACDSilentMonitorResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advACDSilentMonitorResponse1> StandardCCServicePortType.advACDSilentMonitorAsync(advACDSilentMonitorRequest request) {
            return base.Channel.advACDSilentMonitorAsync(request);
        }
        
        public System.Threading.Tasks.Task<advACDSilentMonitorResponse1> advACDSilentMonitorAsync(advACDSilentMonitor advACDSilentMonitor) {
            advACDSilentMonitorRequest inValue = new advACDSilentMonitorRequest();
            inValue.advACDSilentMonitor = advACDSilentMonitor;
            return ((StandardCCServicePortType)(this)).advACDSilentMonitorAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advACDRequestHelpResponse1 StandardCCServicePortType.advACDRequestHelp(advACDRequestHelpRequest request) {
            return base.Channel.advACDRequestHelp(request);
        }
        
        public advACDRequestHelpResponse advACDRequestHelp(advACDRequestHelp advACDRequestHelp1) {
            advACDRequestHelpRequest inValue = new advACDRequestHelpRequest();
            inValue.advACDRequestHelp = advACDRequestHelp1;
            advACDRequestHelpResponse1 retVal = ((StandardCCServicePortType)(this)).advACDRequestHelp(inValue);
            return retVal.advACDRequestHelpResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advACDRequestHelpResponse1> StandardCCServicePortType.advACDRequestHelpAsync(advACDRequestHelpRequest request) {
            return base.Channel.advACDRequestHelpAsync(request);
        }
        
        public System.Threading.Tasks.Task<advACDRequestHelpResponse1> advACDRequestHelpAsync(advACDRequestHelp advACDRequestHelp) {
            advACDRequestHelpRequest inValue = new advACDRequestHelpRequest();
            inValue.advACDRequestHelp = advACDRequestHelp;
            return ((StandardCCServicePortType)(this)).advACDRequestHelpAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACDGroupStatusResponse1 StandardCCServicePortType.advGetACDGroupStatus(advGetACDGroupStatusRequest request) {
            return base.Channel.advGetACDGroupStatus(request);
        }
        
        public advGetACDGroupStatusResponse advGetACDGroupStatus(advGetACDGroupStatus advGetACDGroupStatus1) {
            advGetACDGroupStatusRequest inValue = new advGetACDGroupStatusRequest();
            inValue.advGetACDGroupStatus = advGetACDGroupStatus1;
            advGetACDGroupStatusResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACDGroupStatus(inValue);
            return retVal.advGetACDGroupStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACDGroupStatusResponse1> StandardCCServicePortType.advGetACDGroupStatusAsync(advGetACDGroupStatusRequest request) {
            return base.Channel.advGetACDGroupStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACDGroupStatusResponse1> advGetACDGroupStatusAsync(advGetACDGroupStatus advGetACDGroupStatus) {
            advGetACDGroupStatusRequest inValue = new advGetACDGroupStatusRequest();
            inValue.advGetACDGroupStatus = advGetACDGroupStatus;
            return ((StandardCCServicePortType)(this)).advGetACDGroupStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advTapCallResponse1 StandardCCServicePortType.advTapCall(advTapCallRequest request) {
            return base.Channel.advTapCall(request);
        }
        
        public advTapCallResponse advTapCall(advTapCall advTapCall1) {
            advTapCallRequest inValue = new advTapCallRequest();
            inValue.advTapCall = advTapCall1;
            advTapCallResponse1 retVal = ((StandardCCServicePortType)(this)).advTapCall(inValue);
            return retVal.advTapCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advTapCallResponse1> StandardCCServicePortType.advTapCallAsync(advTapCallRequest request) {
            return base.Channel.advTapCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<advTapCallResponse1> advTapCallAsync(advTapCall advTapCall) {
            advTapCallRequest inValue = new advTapCallRequest();
            inValue.advTapCall = advTapCall;
            return ((StandardCCServicePortType)(this)).advTapCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advSetACDAgentMakeBusyWithCodeResponse1 StandardCCServicePortType.advSetACDAgentMakeBusyWithCode(advSetACDAgentMakeBusyWithCodeRequest request) {
            return base.Channel.advSetACDAgentMakeBusyWithCode(request);
        }
        
        public advSetACDAgentMakeBusyWithCodeResponse advSetACDAgentMakeBusyWithCode(advSetACDAgentMakeBusyWithCode advSetACDAgentMakeBusyWithCode1) {
            advSetACDAgentMakeBusyWithCodeRequest inValue = new advSetACDAgentMakeBusyWithCodeRequest();
            inValue.advSetACDAgentMakeBusyWithCode = advSetACDAgentMakeBusyWithCode1;
            advSetACDAgentMakeBusyWithCodeResponse1 retVal = ((StandardCCServicePortType)(this)).advSetACDAgentMakeBusyWithCode(inValue);
            return retVal.advSetACDAgentMakeBusyWithCodeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advSetACDAgentMakeBusyWithCodeResponse1> StandardCCServicePortType.advSetACDAgentMakeBusyWithCodeAsync(advSetACDAgentMakeBusyWithCodeRequest request) {
            return base.Channel.advSetACDAgentMakeBusyWithCodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<advSetACDAgentMakeBusyWithCodeResponse1> advSetACDAgentMakeBusyWithCodeAsync(advSetACDAgentMakeBusyWithCode advSetACDAgentMakeBusyWithCode) {
            advSetACDAgentMakeBusyWithCodeRequest inValue = new advSetACDAgentMakeBusyWithCodeRequest();
            inValue.advSetACDAgentMakeBusyWithCode = advSetACDAgentMakeBusyWithCode;
            return ((StandardCCServicePortType)(this)).advSetACDAgentMakeBusyWithCodeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advSetACDAgentMakeBusyResponse1 StandardCCServicePortType.advSetACDAgentMakeBusy(advSetACDAgentMakeBusyRequest request) {
            return base.Channel.advSetACDAgentMakeBusy(request);
        }
        
        public advSetACDAgentMakeBusyResponse advSetACDAgentMakeBusy(advSetACDAgentMakeBusy advSetACDAgentMakeBusy1) {
            advSetACDAgentMakeBusyRequest inValue = new advSetACDAgentMakeBusyRequest();
            inValue.advSetACDAgentMakeBusy = advSetACDAgentMakeBusy1;
            advSetACDAgentMakeBusyResponse1 retVal = ((StandardCCServicePortType)(this)).advSetACDAgentMakeBusy(inValue);
            return retVal.advSetACDAgentMakeBusyResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advSetACDAgentMakeBusyResponse1> StandardCCServicePortType.advSetACDAgentMakeBusyAsync(advSetACDAgentMakeBusyRequest request) {
            return base.Channel.advSetACDAgentMakeBusyAsync(request);
        }
        
        public System.Threading.Tasks.Task<advSetACDAgentMakeBusyResponse1> advSetACDAgentMakeBusyAsync(advSetACDAgentMakeBusy advSetACDAgentMakeBusy) {
            advSetACDAgentMakeBusyRequest inValue = new advSetACDAgentMakeBusyRequest();
            inValue.advSetACDAgentMakeBusy = advSetACDAgentMakeBusy;
            return ((StandardCCServicePortType)(this)).advSetACDAgentMakeBusyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advSetAutoAnswerResponse1 StandardCCServicePortType.advSetAutoAnswer(advSetAutoAnswerRequest request) {
            return base.Channel.advSetAutoAnswer(request);
        }
        
        public advSetAutoAnswerResponse advSetAutoAnswer(advSetAutoAnswer advSetAutoAnswer1) {
            advSetAutoAnswerRequest inValue = new advSetAutoAnswerRequest();
            inValue.advSetAutoAnswer = advSetAutoAnswer1;
            advSetAutoAnswerResponse1 retVal = ((StandardCCServicePortType)(this)).advSetAutoAnswer(inValue);
            return retVal.advSetAutoAnswerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advSetAutoAnswerResponse1> StandardCCServicePortType.advSetAutoAnswerAsync(advSetAutoAnswerRequest request) {
            return base.Channel.advSetAutoAnswerAsync(request);
        }
        
        public System.Threading.Tasks.Task<advSetAutoAnswerResponse1> advSetAutoAnswerAsync(advSetAutoAnswer advSetAutoAnswer) {
            advSetAutoAnswerRequest inValue = new advSetAutoAnswerRequest();
            inValue.advSetAutoAnswer = advSetAutoAnswer;
            return ((StandardCCServicePortType)(this)).advSetAutoAnswerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advSetACD2AgentPresenceAllGroupsResponse1 StandardCCServicePortType.advSetACD2AgentPresenceAllGroups(advSetACD2AgentPresenceAllGroupsRequest request) {
            return base.Channel.advSetACD2AgentPresenceAllGroups(request);
        }
        
        public advSetACD2AgentPresenceAllGroupsResponse advSetACD2AgentPresenceAllGroups(advSetACD2AgentPresenceAllGroups advSetACD2AgentPresenceAllGroups1) {
            advSetACD2AgentPresenceAllGroupsRequest inValue = new advSetACD2AgentPresenceAllGroupsRequest();
            inValue.advSetACD2AgentPresenceAllGroups = advSetACD2AgentPresenceAllGroups1;
            advSetACD2AgentPresenceAllGroupsResponse1 retVal = ((StandardCCServicePortType)(this)).advSetACD2AgentPresenceAllGroups(inValue);
            return retVal.advSetACD2AgentPresenceAllGroupsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advSetACD2AgentPresenceAllGroupsResponse1> StandardCCServicePortType.advSetACD2AgentPresenceAllGroupsAsync(advSetACD2AgentPresenceAllGroupsRequest request) {
            return base.Channel.advSetACD2AgentPresenceAllGroupsAsync(request);
        }
        
        public System.Threading.Tasks.Task<advSetACD2AgentPresenceAllGroupsResponse1> advSetACD2AgentPresenceAllGroupsAsync(advSetACD2AgentPresenceAllGroups advSetACD2AgentPresenceAllGroups) {
            advSetACD2AgentPresenceAllGroupsRequest inValue = new advSetACD2AgentPresenceAllGroupsRequest();
            inValue.advSetACD2AgentPresenceAllGroups = advSetACD2AgentPresenceAllGroups;
            return ((StandardCCServicePortType)(this)).advSetACD2AgentPresenceAllGroupsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advLoginACDAgentResponse1 StandardCCServicePortType.advLoginACDAgent(advLoginACDAgentRequest request) {
            return base.Channel.advLoginACDAgent(request);
        }
        
        public advLoginACDAgentResponse advLoginACDAgent(advLoginACDAgent advLoginACDAgent1) {
            advLoginACDAgentRequest inValue = new advLoginACDAgentRequest();
            inValue.advLoginACDAgent = advLoginACDAgent1;
            advLoginACDAgentResponse1 retVal = ((StandardCCServicePortType)(this)).advLoginACDAgent(inValue);
            return retVal.advLoginACDAgentResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advLoginACDAgentResponse1> StandardCCServicePortType.advLoginACDAgentAsync(advLoginACDAgentRequest request) {
            return base.Channel.advLoginACDAgentAsync(request);
        }
        
        public System.Threading.Tasks.Task<advLoginACDAgentResponse1> advLoginACDAgentAsync(advLoginACDAgent advLoginACDAgent) {
            advLoginACDAgentRequest inValue = new advLoginACDAgentRequest();
            inValue.advLoginACDAgent = advLoginACDAgent;
            return ((StandardCCServicePortType)(this)).advLoginACDAgentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advLoginExternalACDAgentResponse1 StandardCCServicePortType.advLoginExternalACDAgent(advLoginExternalACDAgentRequest request) {
            return base.Channel.advLoginExternalACDAgent(request);
        }
        
        public advLoginExternalACDAgentResponse advLoginExternalACDAgent(advLoginExternalACDAgent advLoginExternalACDAgent1) {
            advLoginExternalACDAgentRequest inValue = new advLoginExternalACDAgentRequest();
            inValue.advLoginExternalACDAgent = advLoginExternalACDAgent1;
            advLoginExternalACDAgentResponse1 retVal = ((StandardCCServicePortType)(this)).advLoginExternalACDAgent(inValue);
            return retVal.advLoginExternalACDAgentResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advLoginExternalACDAgentResponse1> StandardCCServicePortType.advLoginExternalACDAgentAsync(advLoginExternalACDAgentRequest request) {
            return base.Channel.advLoginExternalACDAgentAsync(request);
        }
        
        public System.Threading.Tasks.Task<advLoginExternalACDAgentResponse1> advLoginExternalACDAgentAsync(advLoginExternalACDAgent advLoginExternalACDAgent) {
            advLoginExternalACDAgentRequest inValue = new advLoginExternalACDAgentRequest();
            inValue.advLoginExternalACDAgent = advLoginExternalACDAgent;
            return ((StandardCCServicePortType)(this)).advLoginExternalACDAgentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advLogoutExternalACDAgentResponse1 StandardCCServicePortType.advLogoutExternalACDAgent(advLogoutExternalACDAgentRequest request) {
            return base.Channel.advLogoutExternalACDAgent(request);
        }
        
        public advLogoutExternalACDAgentResponse advLogoutExternalACDAgent(advLogoutExternalACDAgent advLogoutExternalACDAgent1) {
            advLogoutExternalACDAgentRequest inValue = new advLogoutExternalACDAgentRequest();
            inValue.advLogoutExternalACDAgent = advLogoutExternalACDAgent1;
            advLogoutExternalACDAgentResponse1 retVal = ((StandardCCServicePortType)(this)).advLogoutExternalACDAgent(inValue);
            return retVal.advLogoutExternalACDAgentResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advLogoutExternalACDAgentResponse1> StandardCCServicePortType.advLogoutExternalACDAgentAsync(advLogoutExternalACDAgentRequest request) {
            return base.Channel.advLogoutExternalACDAgentAsync(request);
        }
        
        public System.Threading.Tasks.Task<advLogoutExternalACDAgentResponse1> advLogoutExternalACDAgentAsync(advLogoutExternalACDAgent advLogoutExternalACDAgent) {
            advLogoutExternalACDAgentRequest inValue = new advLogoutExternalACDAgentRequest();
            inValue.advLogoutExternalACDAgent = advLogoutExternalACDAgent;
            return ((StandardCCServicePortType)(this)).advLogoutExternalACDAgentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advLogoutACDAgentResponse1 StandardCCServicePortType.advLogoutACDAgent(advLogoutACDAgentRequest request) {
            return base.Channel.advLogoutACDAgent(request);
        }
        
        public advLogoutACDAgentResponse advLogoutACDAgent(advLogoutACDAgent advLogoutACDAgent1) {
            advLogoutACDAgentRequest inValue = new advLogoutACDAgentRequest();
            inValue.advLogoutACDAgent = advLogoutACDAgent1;
            advLogoutACDAgentResponse1 retVal = ((StandardCCServicePortType)(this)).advLogoutACDAgent(inValue);
            return retVal.advLogoutACDAgentResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advLogoutACDAgentResponse1> StandardCCServicePortType.advLogoutACDAgentAsync(advLogoutACDAgentRequest request) {
            return base.Channel.advLogoutACDAgentAsync(request);
        }
        
        public System.Threading.Tasks.Task<advLogoutACDAgentResponse1> advLogoutACDAgentAsync(advLogoutACDAgent advLogoutACDAgent) {
            advLogoutACDAgentRequest inValue = new advLogoutACDAgentRequest();
            inValue.advLogoutACDAgent = advLogoutACDAgent;
            return ((StandardCCServicePortType)(this)).advLogoutACDAgentAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advCancelACDWorkTimerResponse1 StandardCCServicePortType.advCancelACDWorkTimer(advCancelACDWorkTimerRequest request) {
            return base.Channel.advCancelACDWorkTimer(request);
        }
        
        public advCancelACDWorkTimerResponse advCancelACDWorkTimer(advCancelACDWorkTimer advCancelACDWorkTimer1) {
            advCancelACDWorkTimerRequest inValue = new advCancelACDWorkTimerRequest();
            inValue.advCancelACDWorkTimer = advCancelACDWorkTimer1;
            advCancelACDWorkTimerResponse1 retVal = ((StandardCCServicePortType)(this)).advCancelACDWorkTimer(inValue);
            return retVal.advCancelACDWorkTimerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advCancelACDWorkTimerResponse1> StandardCCServicePortType.advCancelACDWorkTimerAsync(advCancelACDWorkTimerRequest request) {
            return base.Channel.advCancelACDWorkTimerAsync(request);
        }
        
        public System.Threading.Tasks.Task<advCancelACDWorkTimerResponse1> advCancelACDWorkTimerAsync(advCancelACDWorkTimer advCancelACDWorkTimer) {
            advCancelACDWorkTimerRequest inValue = new advCancelACDWorkTimerRequest();
            inValue.advCancelACDWorkTimer = advCancelACDWorkTimer;
            return ((StandardCCServicePortType)(this)).advCancelACDWorkTimerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advCancelACDResezeWorkTimerResponse1 StandardCCServicePortType.advCancelACDResezeWorkTimer(advCancelACDResezeWorkTimerRequest request) {
            return base.Channel.advCancelACDResezeWorkTimer(request);
        }
        
        public advCancelACDResezeWorkTimerResponse advCancelACDResezeWorkTimer(advCancelACDResezeWorkTimer advCancelACDResezeWorkTimer1) {
            advCancelACDResezeWorkTimerRequest inValue = new advCancelACDResezeWorkTimerRequest();
            inValue.advCancelACDResezeWorkTimer = advCancelACDResezeWorkTimer1;
            advCancelACDResezeWorkTimerResponse1 retVal = ((StandardCCServicePortType)(this)).advCancelACDResezeWorkTimer(inValue);
            return retVal.advCancelACDResezeWorkTimerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advCancelACDResezeWorkTimerResponse1> StandardCCServicePortType.advCancelACDResezeWorkTimerAsync(advCancelACDResezeWorkTimerRequest request) {
            return base.Channel.advCancelACDResezeWorkTimerAsync(request);
        }
        
        public System.Threading.Tasks.Task<advCancelACDResezeWorkTimerResponse1> advCancelACDResezeWorkTimerAsync(advCancelACDResezeWorkTimer advCancelACDResezeWorkTimer) {
            advCancelACDResezeWorkTimerRequest inValue = new advCancelACDResezeWorkTimerRequest();
            inValue.advCancelACDResezeWorkTimer = advCancelACDResezeWorkTimer;
            return ((StandardCCServicePortType)(this)).advCancelACDResezeWorkTimerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetEventResponse1 StandardCCServicePortType.advGetEvent(advGetEventRequest request) {
            return base.Channel.advGetEvent(request);
        }
        
        public advGetEventResponse advGetEvent(advGetEvent advGetEvent1) {
            advGetEventRequest inValue = new advGetEventRequest();
            inValue.advGetEvent = advGetEvent1;
            advGetEventResponse1 retVal = ((StandardCCServicePortType)(this)).advGetEvent(inValue);
            return retVal.advGetEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetEventResponse1> StandardCCServicePortType.advGetEventAsync(advGetEventRequest request) {
            return base.Channel.advGetEventAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetEventResponse1> advGetEventAsync(advGetEvent advGetEvent) {
            advGetEventRequest inValue = new advGetEventRequest();
            inValue.advGetEvent = advGetEvent;
            return ((StandardCCServicePortType)(this)).advGetEventAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        registerEventHandlerResponse1 StandardCCServicePortType.registerEventHandler(registerEventHandlerRequest request) {
            return base.Channel.registerEventHandler(request);
        }
        
        public registerEventHandlerResponse registerEventHandler(registerEventHandler registerEventHandler1) {
            registerEventHandlerRequest inValue = new registerEventHandlerRequest();
            inValue.registerEventHandler = registerEventHandler1;
            registerEventHandlerResponse1 retVal = ((StandardCCServicePortType)(this)).registerEventHandler(inValue);
            return retVal.registerEventHandlerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<registerEventHandlerResponse1> StandardCCServicePortType.registerEventHandlerAsync(registerEventHandlerRequest request) {
            return base.Channel.registerEventHandlerAsync(request);
        }
        
        public System.Threading.Tasks.Task<registerEventHandlerResponse1> registerEventHandlerAsync(registerEventHandler registerEventHandler) {
            registerEventHandlerRequest inValue = new registerEventHandlerRequest();
            inValue.registerEventHandler = registerEventHandler;
            return ((StandardCCServicePortType)(this)).registerEventHandlerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCallStatusResponse1 StandardCCServicePortType.getCallStatus(getCallStatusRequest request) {
            return base.Channel.getCallStatus(request);
        }
        
        public getCallStatusResponse getCallStatus(getCallStatus getCallStatus1) {
            getCallStatusRequest inValue = new getCallStatusRequest();
            inValue.getCallStatus = getCallStatus1;
            getCallStatusResponse1 retVal = ((StandardCCServicePortType)(this)).getCallStatus(inValue);
            return retVal.getCallStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getCallStatusResponse1> StandardCCServicePortType.getCallStatusAsync(getCallStatusRequest request) {
            return base.Channel.getCallStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<getCallStatusResponse1> getCallStatusAsync(getCallStatus getCallStatus) {
            getCallStatusRequest inValue = new getCallStatusRequest();
            inValue.getCallStatus = getCallStatus;
            return ((StandardCCServicePortType)(this)).getCallStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDeviceConfigurationResponse1 StandardCCServicePortType.getDeviceConfiguration(getDeviceConfigurationRequest1 request) {
            return base.Channel.getDeviceConfiguration(request);
        }
        
        public getDeviceConfigurationResponse getDeviceConfiguration(getDeviceConfiguration getDeviceConfiguration1) {
            getDeviceConfigurationRequest1 inValue = new getDeviceConfigurationRequest1();
            inValue.getDeviceConfiguration = getDeviceConfiguration1;
            getDeviceConfigurationResponse1 retVal = ((StandardCCServicePortType)(this)).getDeviceConfiguration(inValue);
            return retVal.getDeviceConfigurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getDeviceConfigurationResponse1> StandardCCServicePortType.getDeviceConfigurationAsync(getDeviceConfigurationRequest1 request) {
            return base.Channel.getDeviceConfigurationAsync(request);
        }
        
        public System.Threading.Tasks.Task<getDeviceConfigurationResponse1> getDeviceConfigurationAsync(getDeviceConfiguration getDeviceConfiguration) {
            getDeviceConfigurationRequest1 inValue = new getDeviceConfigurationRequest1();
            inValue.getDeviceConfiguration = getDeviceConfiguration;
            return ((StandardCCServicePortType)(this)).getDeviceConfigurationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getPhoneNumberIdResponse1 StandardCCServicePortType.getPhoneNumberId(getPhoneNumberIdRequest1 request) {
            return base.Channel.getPhoneNumberId(request);
        }
        
        public getPhoneNumberIdResponse getPhoneNumberId(getPhoneNumberId getPhoneNumberId1) {
            getPhoneNumberIdRequest1 inValue = new getPhoneNumberIdRequest1();
            inValue.getPhoneNumberId = getPhoneNumberId1;
            getPhoneNumberIdResponse1 retVal = ((StandardCCServicePortType)(this)).getPhoneNumberId(inValue);
            return retVal.getPhoneNumberIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getPhoneNumberIdResponse1> StandardCCServicePortType.getPhoneNumberIdAsync(getPhoneNumberIdRequest1 request) {
            return base.Channel.getPhoneNumberIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<getPhoneNumberIdResponse1> getPhoneNumberIdAsync(getPhoneNumberId getPhoneNumberId) {
            getPhoneNumberIdRequest1 inValue = new getPhoneNumberIdRequest1();
            inValue.getPhoneNumberId = getPhoneNumberId;
            return ((StandardCCServicePortType)(this)).getPhoneNumberIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getLineAppearanceIdResponse1 StandardCCServicePortType.getLineAppearanceId(getLineAppearanceIdRequest1 request) {
            return base.Channel.getLineAppearanceId(request);
        }
        
        public getLineAppearanceIdResponse getLineAppearanceId(getLineAppearanceId getLineAppearanceId1) {
            getLineAppearanceIdRequest1 inValue = new getLineAppearanceIdRequest1();
            inValue.getLineAppearanceId = getLineAppearanceId1;
            getLineAppearanceIdResponse1 retVal = ((StandardCCServicePortType)(this)).getLineAppearanceId(inValue);
            return retVal.getLineAppearanceIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getLineAppearanceIdResponse1> StandardCCServicePortType.getLineAppearanceIdAsync(getLineAppearanceIdRequest1 request) {
            return base.Channel.getLineAppearanceIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<getLineAppearanceIdResponse1> getLineAppearanceIdAsync(getLineAppearanceId getLineAppearanceId) {
            getLineAppearanceIdRequest1 inValue = new getLineAppearanceIdRequest1();
            inValue.getLineAppearanceId = getLineAppearanceId;
            return ((StandardCCServicePortType)(this)).getLineAppearanceIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getIcpIdResponse1 StandardCCServicePortType.getIcpId(getIcpIdRequest1 request) {
            return base.Channel.getIcpId(request);
        }
        
        public getIcpIdResponse getIcpId(getIcpId getIcpId1) {
            getIcpIdRequest1 inValue = new getIcpIdRequest1();
            inValue.getIcpId = getIcpId1;
            getIcpIdResponse1 retVal = ((StandardCCServicePortType)(this)).getIcpId(inValue);
            return retVal.getIcpIdResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getIcpIdResponse1> StandardCCServicePortType.getIcpIdAsync(getIcpIdRequest1 request) {
            return base.Channel.getIcpIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<getIcpIdResponse1> getIcpIdAsync(getIcpId getIcpId) {
            getIcpIdRequest1 inValue = new getIcpIdRequest1();
            inValue.getIcpId = getIcpId;
            return ((StandardCCServicePortType)(this)).getIcpIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        monitorObjectResponse1 StandardCCServicePortType.monitorObject(monitorObjectRequest request) {
            return base.Channel.monitorObject(request);
        }
        
        public monitorObjectResponse monitorObject(monitorObject monitorObject1) {
            monitorObjectRequest inValue = new monitorObjectRequest();
            inValue.monitorObject = monitorObject1;
            monitorObjectResponse1 retVal = ((StandardCCServicePortType)(this)).monitorObject(inValue);
            return retVal.monitorObjectResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<monitorObjectResponse1> StandardCCServicePortType.monitorObjectAsync(monitorObjectRequest request) {
            return base.Channel.monitorObjectAsync(request);
        }
        
        public System.Threading.Tasks.Task<monitorObjectResponse1> monitorObjectAsync(monitorObject monitorObject) {
            monitorObjectRequest inValue = new monitorObjectRequest();
            inValue.monitorObject = monitorObject;
            return ((StandardCCServicePortType)(this)).monitorObjectAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        monitorFeaturesResponse1 StandardCCServicePortType.monitorFeatures(monitorFeaturesRequest request) {
            return base.Channel.monitorFeatures(request);
        }
        
        public monitorFeaturesResponse monitorFeatures(monitorFeatures monitorFeatures1) {
            monitorFeaturesRequest inValue = new monitorFeaturesRequest();
            inValue.monitorFeatures = monitorFeatures1;
            monitorFeaturesResponse1 retVal = ((StandardCCServicePortType)(this)).monitorFeatures(inValue);
            return retVal.monitorFeaturesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<monitorFeaturesResponse1> StandardCCServicePortType.monitorFeaturesAsync(monitorFeaturesRequest request) {
            return base.Channel.monitorFeaturesAsync(request);
        }
        
        public System.Threading.Tasks.Task<monitorFeaturesResponse1> monitorFeaturesAsync(monitorFeatures monitorFeatures) {
            monitorFeaturesRequest inValue = new monitorFeaturesRequest();
            inValue.monitorFeatures = monitorFeatures;
            return ((StandardCCServicePortType)(this)).monitorFeaturesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        monitorPRGPresenceResponse1 StandardCCServicePortType.monitorPRGPresence(monitorPRGPresenceRequest request) {
            return base.Channel.monitorPRGPresence(request);
        }
        
        public monitorPRGPresenceResponse monitorPRGPresence(monitorPRGPresence monitorPRGPresence1) {
            monitorPRGPresenceRequest inValue = new monitorPRGPresenceRequest();
            inValue.monitorPRGPresence = monitorPRGPresence1;
            monitorPRGPresenceResponse1 retVal = ((StandardCCServicePortType)(this)).monitorPRGPresence(inValue);
            return retVal.monitorPRGPresenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<monitorPRGPresenceResponse1> StandardCCServicePortType.monitorPRGPresenceAsync(monitorPRGPresenceRequest request) {
            return base.Channel.monitorPRGPresenceAsync(request);
        }
        
        public System.Threading.Tasks.Task<monitorPRGPresenceResponse1> monitorPRGPresenceAsync(monitorPRGPresence monitorPRGPresence) {
            monitorPRGPresenceRequest inValue = new monitorPRGPresenceRequest();
            inValue.monitorPRGPresence = monitorPRGPresence;
            return ((StandardCCServicePortType)(this)).monitorPRGPresenceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopPRGPresenceMonitorResponse1 StandardCCServicePortType.stopPRGPresenceMonitor(stopPRGPresenceMonitorRequest request) {
            return base.Channel.stopPRGPresenceMonitor(request);
        }
        
        public stopPRGPresenceMonitorResponse stopPRGPresenceMonitor(stopPRGPresenceMonitor stopPRGPresenceMonitor1) {
            stopPRGPresenceMonitorRequest inValue = new stopPRGPresenceMonitorRequest();
            inValue.stopPRGPresenceMonitor = stopPRGPresenceMonitor1;
            stopPRGPresenceMonitorResponse1 retVal = ((StandardCCServicePortType)(this)).stopPRGPresenceMonitor(inValue);
            return retVal.stopPRGPresenceMonitorResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<stopPRGPresenceMonitorResponse1> StandardCCServicePortType.stopPRGPresenceMonitorAsync(stopPRGPresenceMonitorRequest request) {
            return base.Channel.stopPRGPresenceMonitorAsync(request);
        }
        
        public System.Threading.Tasks.Task<stopPRGPresenceMonitorResponse1> stopPRGPresenceMonitorAsync(stopPRGPresenceMonitor stopPRGPresenceMonitor) {
            stopPRGPresenceMonitorRequest inValue = new stopPRGPresenceMonitorRequest();
            inValue.stopPRGPresenceMonitor = stopPRGPresenceMonitor;
            return ((StandardCCServicePortType)(this)).stopPRGPresenceMonitorAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopFeatureMonitorResponse1 StandardCCServicePortType.stopFeatureMonitor(stopFeatureMonitorRequest request) {
            return base.Channel.stopFeatureMonitor(request);
        }
        
        public stopFeatureMonitorResponse stopFeatureMonitor(stopFeatureMonitor stopFeatureMonitor1) {
            stopFeatureMonitorRequest inValue = new stopFeatureMonitorRequest();
            inValue.stopFeatureMonitor = stopFeatureMonitor1;
            stopFeatureMonitorResponse1 retVal = ((StandardCCServicePortType)(this)).stopFeatureMonitor(inValue);
            return retVal.stopFeatureMonitorResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<stopFeatureMonitorResponse1> StandardCCServicePortType.stopFeatureMonitorAsync(stopFeatureMonitorRequest request) {
            return base.Channel.stopFeatureMonitorAsync(request);
        }
        
        public System.Threading.Tasks.Task<stopFeatureMonitorResponse1> stopFeatureMonitorAsync(stopFeatureMonitor stopFeatureMonitor) {
            stopFeatureMonitorRequest inValue = new stopFeatureMonitorRequest();
            inValue.stopFeatureMonitor = stopFeatureMonitor;
            return ((StandardCCServicePortType)(this)).stopFeatureMonitorAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopMonitorResponse1 StandardCCServicePortType.stopMonitor(stopMonitorRequest request) {
            return base.Channel.stopMonitor(request);
        }
        
        public stopMonitorResponse stopMonitor(stopMonitor stopMonitor1) {
            stopMonitorRequest inValue = new stopMonitorRequest();
            inValue.stopMonitor = stopMonitor1;
            stopMonitorResponse1 retVal = ((StandardCCServicePortType)(this)).stopMonitor(inValue);
            return retVal.stopMonitorResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<stopMonitorResponse1> StandardCCServicePortType.stopMonitorAsync(stopMonitorRequest request) {
            return base.Channel.stopMonitorAsync(request);
        }
        
        public System.Threading.Tasks.Task<stopMonitorResponse1> stopMonitorAsync(stopMonitor stopMonitor) {
            stopMonitorRequest inValue = new stopMonitorRequest();
            inValue.stopMonitor = stopMonitor;
            return ((StandardCCServicePortType)(this)).stopMonitorAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        makeCallResponse1 StandardCCServicePortType.makeCall(makeCallRequest request) {
            return base.Channel.makeCall(request);
        }
        
        public makeCallResponse makeCall(makeCall makeCall1) {
            makeCallRequest inValue = new makeCallRequest();
            inValue.makeCall = makeCall1;
            makeCallResponse1 retVal = ((StandardCCServicePortType)(this)).makeCall(inValue);
            return retVal.makeCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<makeCallResponse1> StandardCCServicePortType.makeCallAsync(makeCallRequest request) {
            return base.Channel.makeCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<makeCallResponse1> makeCallAsync(makeCall makeCall) {
            makeCallRequest inValue = new makeCallRequest();
            inValue.makeCall = makeCall;
            return ((StandardCCServicePortType)(this)).makeCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        consultationCallResponse1 StandardCCServicePortType.consultationCall(consultationCallRequest request) {
            return base.Channel.consultationCall(request);
        }
        
        public consultationCallResponse consultationCall(consultationCall consultationCall1) {
            consultationCallRequest inValue = new consultationCallRequest();
            inValue.consultationCall = consultationCall1;
            consultationCallResponse1 retVal = ((StandardCCServicePortType)(this)).consultationCall(inValue);
            return retVal.consultationCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<consultationCallResponse1> StandardCCServicePortType.consultationCallAsync(consultationCallRequest request) {
            return base.Channel.consultationCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<consultationCallResponse1> consultationCallAsync(consultationCall consultationCall) {
            consultationCallRequest inValue = new consultationCallRequest();
            inValue.consultationCall = consultationCall;
            return ((StandardCCServicePortType)(this)).consultationCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clearCallResponse1 StandardCCServicePortType.clearCall(clearCallRequest request) {
            return base.Channel.clearCall(request);
        }
        
        public clearCallResponse clearCall(clearCall clearCall1) {
            clearCallRequest inValue = new clearCallRequest();
            inValue.clearCall = clearCall1;
            clearCallResponse1 retVal = ((StandardCCServicePortType)(this)).clearCall(inValue);
            return retVal.clearCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<clearCallResponse1> StandardCCServicePortType.clearCallAsync(clearCallRequest request) {
            return base.Channel.clearCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<clearCallResponse1> clearCallAsync(clearCall clearCall) {
            clearCallRequest inValue = new clearCallRequest();
            inValue.clearCall = clearCall;
            return ((StandardCCServicePortType)(this)).clearCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelConsCallResponse1 StandardCCServicePortType.cancelConsCall(cancelConsCallRequest request) {
            return base.Channel.cancelConsCall(request);
        }
        
        public cancelConsCallResponse cancelConsCall(cancelConsCall cancelConsCall1) {
            cancelConsCallRequest inValue = new cancelConsCallRequest();
            inValue.cancelConsCall = cancelConsCall1;
            cancelConsCallResponse1 retVal = ((StandardCCServicePortType)(this)).cancelConsCall(inValue);
            return retVal.cancelConsCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<cancelConsCallResponse1> StandardCCServicePortType.cancelConsCallAsync(cancelConsCallRequest request) {
            return base.Channel.cancelConsCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<cancelConsCallResponse1> cancelConsCallAsync(cancelConsCall cancelConsCall) {
            cancelConsCallRequest inValue = new cancelConsCallRequest();
            inValue.cancelConsCall = cancelConsCall;
            return ((StandardCCServicePortType)(this)).cancelConsCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        conferenceCallResponse1 StandardCCServicePortType.conferenceCall(conferenceCallRequest request) {
            return base.Channel.conferenceCall(request);
        }
        
        public conferenceCallResponse conferenceCall(conferenceCall conferenceCall1) {
            conferenceCallRequest inValue = new conferenceCallRequest();
            inValue.conferenceCall = conferenceCall1;
            conferenceCallResponse1 retVal = ((StandardCCServicePortType)(this)).conferenceCall(inValue);
            return retVal.conferenceCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<conferenceCallResponse1> StandardCCServicePortType.conferenceCallAsync(conferenceCallRequest request) {
            return base.Channel.conferenceCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<conferenceCallResponse1> conferenceCallAsync(conferenceCall conferenceCall) {
            conferenceCallRequest inValue = new conferenceCallRequest();
            inValue.conferenceCall = conferenceCall;
            return ((StandardCCServicePortType)(this)).conferenceCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        splitConferenceCallResponse1 StandardCCServicePortType.splitConferenceCall(splitConferenceCallRequest request) {
            return base.Channel.splitConferenceCall(request);
        }
        
        public splitConferenceCallResponse splitConferenceCall(splitConferenceCall splitConferenceCall1) {
            splitConferenceCallRequest inValue = new splitConferenceCallRequest();
            inValue.splitConferenceCall = splitConferenceCall1;
            splitConferenceCallResponse1 retVal = ((StandardCCServicePortType)(this)).splitConferenceCall(inValue);
            return retVal.splitConferenceCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<splitConferenceCallResponse1> StandardCCServicePortType.splitConferenceCallAsync(splitConferenceCallRequest request) {
            return base.Channel.splitConferenceCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<splitConferenceCallResponse1> splitConferenceCallAsync(splitConferenceCall splitConferenceCall) {
            splitConferenceCallRequest inValue = new splitConferenceCallRequest();
            inValue.splitConferenceCall = splitConferenceCall;
            return ((StandardCCServicePortType)(this)).splitConferenceCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        newCallResponse1 StandardCCServicePortType.newCall(newCallRequest request) {
            return base.Channel.newCall(request);
        }
        
        public newCallResponse newCall(newCall newCall1) {
            newCallRequest inValue = new newCallRequest();
            inValue.newCall = newCall1;
            newCallResponse1 retVal = ((StandardCCServicePortType)(this)).newCall(inValue);
            return retVal.newCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<newCallResponse1> StandardCCServicePortType.newCallAsync(newCallRequest request) {
            return base.Channel.newCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<newCallResponse1> newCallAsync(newCall newCall) {
            newCallRequest inValue = new newCallRequest();
            inValue.newCall = newCall;
            return ((StandardCCServicePortType)(this)).newCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        answerCallResponse1 StandardCCServicePortType.answerCall(answerCallRequest request) {
            return base.Channel.answerCall(request);
        }
        
        public answerCallResponse answerCall(answerCall answerCall1) {
            answerCallRequest inValue = new answerCallRequest();
            inValue.answerCall = answerCall1;
            answerCallResponse1 retVal = ((StandardCCServicePortType)(this)).answerCall(inValue);
            return retVal.answerCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<answerCallResponse1> StandardCCServicePortType.answerCallAsync(answerCallRequest request) {
            return base.Channel.answerCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<answerCallResponse1> answerCallAsync(answerCall answerCall) {
            answerCallRequest inValue = new answerCallRequest();
            inValue.answerCall = answerCall;
            return ((StandardCCServicePortType)(this)).answerCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        holdCallResponse1 StandardCCServicePortType.holdCall(holdCallRequest request) {
            return base.Channel.holdCall(request);
        }
        
        public holdCallResponse holdCall(holdCall holdCall1) {
            holdCallRequest inValue = new holdCallRequest();
            inValue.holdCall = holdCall1;
            holdCallResponse1 retVal = ((StandardCCServicePortType)(this)).holdCall(inValue);
            return retVal.holdCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<holdCallResponse1> StandardCCServicePortType.holdCallAsync(holdCallRequest request) {
            return base.Channel.holdCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<holdCallResponse1> holdCallAsync(holdCall holdCall) {
            holdCallRequest inValue = new holdCallRequest();
            inValue.holdCall = holdCall;
            return ((StandardCCServicePortType)(this)).holdCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        retrieveCallResponse1 StandardCCServicePortType.retrieveCall(retrieveCallRequest request) {
            return base.Channel.retrieveCall(request);
        }
        
        public retrieveCallResponse retrieveCall(retrieveCall retrieveCall1) {
            retrieveCallRequest inValue = new retrieveCallRequest();
            inValue.retrieveCall = retrieveCall1;
            retrieveCallResponse1 retVal = ((StandardCCServicePortType)(this)).retrieveCall(inValue);
            return retVal.retrieveCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<retrieveCallResponse1> StandardCCServicePortType.retrieveCallAsync(retrieveCallRequest request) {
            return base.Channel.retrieveCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<retrieveCallResponse1> retrieveCallAsync(retrieveCall retrieveCall) {
            retrieveCallRequest inValue = new retrieveCallRequest();
            inValue.retrieveCall = retrieveCall;
            return ((StandardCCServicePortType)(this)).retrieveCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        transferCallResponse1 StandardCCServicePortType.transferCall(transferCallRequest request) {
            return base.Channel.transferCall(request);
        }
        
        public transferCallResponse transferCall(transferCall transferCall1) {
            transferCallRequest inValue = new transferCallRequest();
            inValue.transferCall = transferCall1;
            transferCallResponse1 retVal = ((StandardCCServicePortType)(this)).transferCall(inValue);
            return retVal.transferCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<transferCallResponse1> StandardCCServicePortType.transferCallAsync(transferCallRequest request) {
            return base.Channel.transferCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<transferCallResponse1> transferCallAsync(transferCall transferCall) {
            transferCallRequest inValue = new transferCallRequest();
            inValue.transferCall = transferCall;
            return ((StandardCCServicePortType)(this)).transferCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        camponCallResponse1 StandardCCServicePortType.camponCall(camponCallRequest request) {
            return base.Channel.camponCall(request);
        }
        
        public camponCallResponse camponCall(camponCall camponCall1) {
            camponCallRequest inValue = new camponCallRequest();
            inValue.camponCall = camponCall1;
            camponCallResponse1 retVal = ((StandardCCServicePortType)(this)).camponCall(inValue);
            return retVal.camponCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<camponCallResponse1> StandardCCServicePortType.camponCallAsync(camponCallRequest request) {
            return base.Channel.camponCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<camponCallResponse1> camponCallAsync(camponCall camponCall) {
            camponCallRequest inValue = new camponCallRequest();
            inValue.camponCall = camponCall;
            return ((StandardCCServicePortType)(this)).camponCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        alternateCallResponse1 StandardCCServicePortType.alternateCall(alternateCallRequest request) {
            return base.Channel.alternateCall(request);
        }
        
        public alternateCallResponse alternateCall(alternateCall alternateCall1) {
            alternateCallRequest inValue = new alternateCallRequest();
            inValue.alternateCall = alternateCall1;
            alternateCallResponse1 retVal = ((StandardCCServicePortType)(this)).alternateCall(inValue);
            return retVal.alternateCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<alternateCallResponse1> StandardCCServicePortType.alternateCallAsync(alternateCallRequest request) {
            return base.Channel.alternateCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<alternateCallResponse1> alternateCallAsync(alternateCall alternateCall) {
            alternateCallRequest inValue = new alternateCallRequest();
            inValue.alternateCall = alternateCall;
            return ((StandardCCServicePortType)(this)).alternateCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setAccountCodeResponse1 StandardCCServicePortType.setAccountCode(setAccountCodeRequest request) {
            return base.Channel.setAccountCode(request);
        }
        
        public setAccountCodeResponse setAccountCode(setAccountCode setAccountCode1) {
            setAccountCodeRequest inValue = new setAccountCodeRequest();
            inValue.setAccountCode = setAccountCode1;
            setAccountCodeResponse1 retVal = ((StandardCCServicePortType)(this)).setAccountCode(inValue);
            return retVal.setAccountCodeResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setAccountCodeResponse1> StandardCCServicePortType.setAccountCodeAsync(setAccountCodeRequest request) {
            return base.Channel.setAccountCodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<setAccountCodeResponse1> setAccountCodeAsync(setAccountCode setAccountCode) {
            setAccountCodeRequest inValue = new setAccountCodeRequest();
            inValue.setAccountCode = setAccountCode;
            return ((StandardCCServicePortType)(this)).setAccountCodeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setPRGPresenceResponse1 StandardCCServicePortType.setPRGPresence(setPRGPresenceRequest request) {
            return base.Channel.setPRGPresence(request);
        }
        
        public setPRGPresenceResponse setPRGPresence(setPRGPresence setPRGPresence1) {
            setPRGPresenceRequest inValue = new setPRGPresenceRequest();
            inValue.setPRGPresence = setPRGPresence1;
            setPRGPresenceResponse1 retVal = ((StandardCCServicePortType)(this)).setPRGPresence(inValue);
            return retVal.setPRGPresenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setPRGPresenceResponse1> StandardCCServicePortType.setPRGPresenceAsync(setPRGPresenceRequest request) {
            return base.Channel.setPRGPresenceAsync(request);
        }
        
        public System.Threading.Tasks.Task<setPRGPresenceResponse1> setPRGPresenceAsync(setPRGPresence setPRGPresence) {
            setPRGPresenceRequest inValue = new setPRGPresenceRequest();
            inValue.setPRGPresence = setPRGPresence;
            return ((StandardCCServicePortType)(this)).setPRGPresenceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setDeviceDNDResponse1 StandardCCServicePortType.setDeviceDND(setDeviceDNDRequest request) {
            return base.Channel.setDeviceDND(request);
        }
        
        public setDeviceDNDResponse setDeviceDND(setDeviceDND setDeviceDND1) {
            setDeviceDNDRequest inValue = new setDeviceDNDRequest();
            inValue.setDeviceDND = setDeviceDND1;
            setDeviceDNDResponse1 retVal = ((StandardCCServicePortType)(this)).setDeviceDND(inValue);
            return retVal.setDeviceDNDResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setDeviceDNDResponse1> StandardCCServicePortType.setDeviceDNDAsync(setDeviceDNDRequest request) {
            return base.Channel.setDeviceDNDAsync(request);
        }
        
        public System.Threading.Tasks.Task<setDeviceDNDResponse1> setDeviceDNDAsync(setDeviceDND setDeviceDND) {
            setDeviceDNDRequest inValue = new setDeviceDNDRequest();
            inValue.setDeviceDND = setDeviceDND;
            return ((StandardCCServicePortType)(this)).setDeviceDNDAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginHotDeskUserResponse1 StandardCCServicePortType.loginHotDeskUser(loginHotDeskUserRequest1 request) {
            return base.Channel.loginHotDeskUser(request);
        }
        
        public loginHotDeskUserResponse loginHotDeskUser(loginHotDeskUser loginHotDeskUser1) {
            loginHotDeskUserRequest1 inValue = new loginHotDeskUserRequest1();
            inValue.loginHotDeskUser = loginHotDeskUser1;
            loginHotDeskUserResponse1 retVal = ((StandardCCServicePortType)(this)).loginHotDeskUser(inValue);
            return retVal.loginHotDeskUserResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<loginHotDeskUserResponse1> StandardCCServicePortType.loginHotDeskUserAsync(loginHotDeskUserRequest1 request) {
            return base.Channel.loginHotDeskUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<loginHotDeskUserResponse1> loginHotDeskUserAsync(loginHotDeskUser loginHotDeskUser) {
            loginHotDeskUserRequest1 inValue = new loginHotDeskUserRequest1();
            inValue.loginHotDeskUser = loginHotDeskUser;
            return ((StandardCCServicePortType)(this)).loginHotDeskUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginExtHotDeskUserResponse1 StandardCCServicePortType.loginExtHotDeskUser(loginExtHotDeskUserRequest1 request) {
            return base.Channel.loginExtHotDeskUser(request);
        }
        
        public loginExtHotDeskUserResponse loginExtHotDeskUser(loginExtHotDeskUser loginExtHotDeskUser1) {
            loginExtHotDeskUserRequest1 inValue = new loginExtHotDeskUserRequest1();
            inValue.loginExtHotDeskUser = loginExtHotDeskUser1;
            loginExtHotDeskUserResponse1 retVal = ((StandardCCServicePortType)(this)).loginExtHotDeskUser(inValue);
            return retVal.loginExtHotDeskUserResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<loginExtHotDeskUserResponse1> StandardCCServicePortType.loginExtHotDeskUserAsync(loginExtHotDeskUserRequest1 request) {
            return base.Channel.loginExtHotDeskUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<loginExtHotDeskUserResponse1> loginExtHotDeskUserAsync(loginExtHotDeskUser loginExtHotDeskUser) {
            loginExtHotDeskUserRequest1 inValue = new loginExtHotDeskUserRequest1();
            inValue.loginExtHotDeskUser = loginExtHotDeskUser;
            return ((StandardCCServicePortType)(this)).loginExtHotDeskUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logoutHotDeskUserResponse1 StandardCCServicePortType.logoutHotDeskUser(logoutHotDeskUserRequest request) {
            return base.Channel.logoutHotDeskUser(request);
        }
        
        public logoutHotDeskUserResponse logoutHotDeskUser(logoutHotDeskUser logoutHotDeskUser1) {
            logoutHotDeskUserRequest inValue = new logoutHotDeskUserRequest();
            inValue.logoutHotDeskUser = logoutHotDeskUser1;
            logoutHotDeskUserResponse1 retVal = ((StandardCCServicePortType)(this)).logoutHotDeskUser(inValue);
            return retVal.logoutHotDeskUserResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<logoutHotDeskUserResponse1> StandardCCServicePortType.logoutHotDeskUserAsync(logoutHotDeskUserRequest request) {
            return base.Channel.logoutHotDeskUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<logoutHotDeskUserResponse1> logoutHotDeskUserAsync(logoutHotDeskUser logoutHotDeskUser) {
            logoutHotDeskUserRequest inValue = new logoutHotDeskUserRequest();
            inValue.logoutHotDeskUser = logoutHotDeskUser;
            return ((StandardCCServicePortType)(this)).logoutHotDeskUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logoutExtHotDeskUserResponse1 StandardCCServicePortType.logoutExtHotDeskUser(logoutExtHotDeskUserRequest request) {
            return base.Channel.logoutExtHotDeskUser(request);
        }
        
        public logoutExtHotDeskUserResponse logoutExtHotDeskUser(logoutExtHotDeskUser logoutExtHotDeskUser1) {
            logoutExtHotDeskUserRequest inValue = new logoutExtHotDeskUserRequest();
            inValue.logoutExtHotDeskUser = logoutExtHotDeskUser1;
            logoutExtHotDeskUserResponse1 retVal = ((StandardCCServicePortType)(this)).logoutExtHotDeskUser(inValue);
            return retVal.logoutExtHotDeskUserResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<logoutExtHotDeskUserResponse1> StandardCCServicePortType.logoutExtHotDeskUserAsync(logoutExtHotDeskUserRequest request) {
            return base.Channel.logoutExtHotDeskUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<logoutExtHotDeskUserResponse1> logoutExtHotDeskUserAsync(logoutExtHotDeskUser logoutExtHotDeskUser) {
            logoutExtHotDeskUserRequest inValue = new logoutExtHotDeskUserRequest();
            inValue.logoutExtHotDeskUser = logoutExtHotDeskUser;
            return ((StandardCCServicePortType)(this)).logoutExtHotDeskUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getHotDeskUserLoginDeviceResponse1 StandardCCServicePortType.getHotDeskUserLoginDevice(getHotDeskUserLoginDeviceRequest request) {
            return base.Channel.getHotDeskUserLoginDevice(request);
        }
        
        public getHotDeskUserLoginDeviceResponse getHotDeskUserLoginDevice(getHotDeskUserLoginDevice getHotDeskUserLoginDevice1) {
            getHotDeskUserLoginDeviceRequest inValue = new getHotDeskUserLoginDeviceRequest();
            inValue.getHotDeskUserLoginDevice = getHotDeskUserLoginDevice1;
            getHotDeskUserLoginDeviceResponse1 retVal = ((StandardCCServicePortType)(this)).getHotDeskUserLoginDevice(inValue);
            return retVal.getHotDeskUserLoginDeviceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getHotDeskUserLoginDeviceResponse1> StandardCCServicePortType.getHotDeskUserLoginDeviceAsync(getHotDeskUserLoginDeviceRequest request) {
            return base.Channel.getHotDeskUserLoginDeviceAsync(request);
        }
        
        public System.Threading.Tasks.Task<getHotDeskUserLoginDeviceResponse1> getHotDeskUserLoginDeviceAsync(getHotDeskUserLoginDevice getHotDeskUserLoginDevice) {
            getHotDeskUserLoginDeviceRequest inValue = new getHotDeskUserLoginDeviceRequest();
            inValue.getHotDeskUserLoginDevice = getHotDeskUserLoginDevice;
            return ((StandardCCServicePortType)(this)).getHotDeskUserLoginDeviceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getHotDeskUserDnResponse1 StandardCCServicePortType.getHotDeskUserDn(getHotDeskUserDnRequest request) {
            return base.Channel.getHotDeskUserDn(request);
        }
        
        public getHotDeskUserDnResponse getHotDeskUserDn(getHotDeskUserDn getHotDeskUserDn1) {
            getHotDeskUserDnRequest inValue = new getHotDeskUserDnRequest();
            inValue.getHotDeskUserDn = getHotDeskUserDn1;
            getHotDeskUserDnResponse1 retVal = ((StandardCCServicePortType)(this)).getHotDeskUserDn(inValue);
            return retVal.getHotDeskUserDnResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getHotDeskUserDnResponse1> StandardCCServicePortType.getHotDeskUserDnAsync(getHotDeskUserDnRequest request) {
            return base.Channel.getHotDeskUserDnAsync(request);
        }
        
        public System.Threading.Tasks.Task<getHotDeskUserDnResponse1> getHotDeskUserDnAsync(getHotDeskUserDn getHotDeskUserDn) {
            getHotDeskUserDnRequest inValue = new getHotDeskUserDnRequest();
            inValue.getHotDeskUserDn = getHotDeskUserDn;
            return ((StandardCCServicePortType)(this)).getHotDeskUserDnAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        verifyHotDeskUserPinResponse1 StandardCCServicePortType.verifyHotDeskUserPin(verifyHotDeskUserPinRequest request) {
            return base.Channel.verifyHotDeskUserPin(request);
        }
        
        public verifyHotDeskUserPinResponse verifyHotDeskUserPin(verifyHotDeskUserPin verifyHotDeskUserPin1) {
            verifyHotDeskUserPinRequest inValue = new verifyHotDeskUserPinRequest();
            inValue.verifyHotDeskUserPin = verifyHotDeskUserPin1;
            verifyHotDeskUserPinResponse1 retVal = ((StandardCCServicePortType)(this)).verifyHotDeskUserPin(inValue);
            return retVal.verifyHotDeskUserPinResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<verifyHotDeskUserPinResponse1> StandardCCServicePortType.verifyHotDeskUserPinAsync(verifyHotDeskUserPinRequest request) {
            return base.Channel.verifyHotDeskUserPinAsync(request);
        }
        
        public System.Threading.Tasks.Task<verifyHotDeskUserPinResponse1> verifyHotDeskUserPinAsync(verifyHotDeskUserPin verifyHotDeskUserPin) {
            verifyHotDeskUserPinRequest inValue = new verifyHotDeskUserPinRequest();
            inValue.verifyHotDeskUserPin = verifyHotDeskUserPin;
            return ((StandardCCServicePortType)(this)).verifyHotDeskUserPinAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        outPulseDigitsResponse1 StandardCCServicePortType.outPulseDigits(outPulseDigitsRequest request) {
            return base.Channel.outPulseDigits(request);
        }
        
        public outPulseDigitsResponse outPulseDigits(outPulseDigits outPulseDigits1) {
            outPulseDigitsRequest inValue = new outPulseDigitsRequest();
            inValue.outPulseDigits = outPulseDigits1;
            outPulseDigitsResponse1 retVal = ((StandardCCServicePortType)(this)).outPulseDigits(inValue);
            return retVal.outPulseDigitsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<outPulseDigitsResponse1> StandardCCServicePortType.outPulseDigitsAsync(outPulseDigitsRequest request) {
            return base.Channel.outPulseDigitsAsync(request);
        }
        
        public System.Threading.Tasks.Task<outPulseDigitsResponse1> outPulseDigitsAsync(outPulseDigits outPulseDigits) {
            outPulseDigitsRequest inValue = new outPulseDigitsRequest();
            inValue.outPulseDigits = outPulseDigits;
            return ((StandardCCServicePortType)(this)).outPulseDigitsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        pickupCallResponse1 StandardCCServicePortType.pickupCall(pickupCallRequest request) {
            return base.Channel.pickupCall(request);
        }
        
        public pickupCallResponse pickupCall(pickupCall pickupCall1) {
            pickupCallRequest inValue = new pickupCallRequest();
            inValue.pickupCall = pickupCall1;
            pickupCallResponse1 retVal = ((StandardCCServicePortType)(this)).pickupCall(inValue);
            return retVal.pickupCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<pickupCallResponse1> StandardCCServicePortType.pickupCallAsync(pickupCallRequest request) {
            return base.Channel.pickupCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<pickupCallResponse1> pickupCallAsync(pickupCall pickupCall) {
            pickupCallRequest inValue = new pickupCallRequest();
            inValue.pickupCall = pickupCall;
            return ((StandardCCServicePortType)(this)).pickupCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        redirectCallResponse1 StandardCCServicePortType.redirectCall(redirectCallRequest request) {
            return base.Channel.redirectCall(request);
        }
        
        public redirectCallResponse redirectCall(redirectCall redirectCall1) {
            redirectCallRequest inValue = new redirectCallRequest();
            inValue.redirectCall = redirectCall1;
            redirectCallResponse1 retVal = ((StandardCCServicePortType)(this)).redirectCall(inValue);
            return retVal.redirectCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<redirectCallResponse1> StandardCCServicePortType.redirectCallAsync(redirectCallRequest request) {
            return base.Channel.redirectCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<redirectCallResponse1> redirectCallAsync(redirectCall redirectCall) {
            redirectCallRequest inValue = new redirectCallRequest();
            inValue.redirectCall = redirectCall;
            return ((StandardCCServicePortType)(this)).redirectCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDeviceFeaturesResponse1 StandardCCServicePortType.getDeviceFeatures(getDeviceFeaturesRequest request) {
            return base.Channel.getDeviceFeatures(request);
        }
        
        public getDeviceFeaturesResponse getDeviceFeatures(getDeviceFeatures getDeviceFeatures1) {
            getDeviceFeaturesRequest inValue = new getDeviceFeaturesRequest();
            inValue.getDeviceFeatures = getDeviceFeatures1;
            getDeviceFeaturesResponse1 retVal = ((StandardCCServicePortType)(this)).getDeviceFeatures(inValue);
            return retVal.getDeviceFeaturesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getDeviceFeaturesResponse1> StandardCCServicePortType.getDeviceFeaturesAsync(getDeviceFeaturesRequest request) {
            return base.Channel.getDeviceFeaturesAsync(request);
        }
        
        public System.Threading.Tasks.Task<getDeviceFeaturesResponse1> getDeviceFeaturesAsync(getDeviceFeatures getDeviceFeatures) {
            getDeviceFeaturesRequest inValue = new getDeviceFeaturesRequest();
            inValue.getDeviceFeatures = getDeviceFeatures;
            return ((StandardCCServicePortType)(this)).getDeviceFeaturesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendCallMeBackMsgForCallResponse1 StandardCCServicePortType.sendCallMeBackMsgForCall(sendCallMeBackMsgForCallRequest request) {
            return base.Channel.sendCallMeBackMsgForCall(request);
        }
        
        public sendCallMeBackMsgForCallResponse sendCallMeBackMsgForCall(sendCallMeBackMsgForCall sendCallMeBackMsgForCall1) {
            sendCallMeBackMsgForCallRequest inValue = new sendCallMeBackMsgForCallRequest();
            inValue.sendCallMeBackMsgForCall = sendCallMeBackMsgForCall1;
            sendCallMeBackMsgForCallResponse1 retVal = ((StandardCCServicePortType)(this)).sendCallMeBackMsgForCall(inValue);
            return retVal.sendCallMeBackMsgForCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<sendCallMeBackMsgForCallResponse1> StandardCCServicePortType.sendCallMeBackMsgForCallAsync(sendCallMeBackMsgForCallRequest request) {
            return base.Channel.sendCallMeBackMsgForCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<sendCallMeBackMsgForCallResponse1> sendCallMeBackMsgForCallAsync(sendCallMeBackMsgForCall sendCallMeBackMsgForCall) {
            sendCallMeBackMsgForCallRequest inValue = new sendCallMeBackMsgForCallRequest();
            inValue.sendCallMeBackMsgForCall = sendCallMeBackMsgForCall;
            return ((StandardCCServicePortType)(this)).sendCallMeBackMsgForCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendCallMeBackMsgNoCallResponse1 StandardCCServicePortType.sendCallMeBackMsgNoCall(sendCallMeBackMsgNoCallRequest request) {
            return base.Channel.sendCallMeBackMsgNoCall(request);
        }
        
        public sendCallMeBackMsgNoCallResponse sendCallMeBackMsgNoCall(sendCallMeBackMsgNoCall sendCallMeBackMsgNoCall1) {
            sendCallMeBackMsgNoCallRequest inValue = new sendCallMeBackMsgNoCallRequest();
            inValue.sendCallMeBackMsgNoCall = sendCallMeBackMsgNoCall1;
            sendCallMeBackMsgNoCallResponse1 retVal = ((StandardCCServicePortType)(this)).sendCallMeBackMsgNoCall(inValue);
            return retVal.sendCallMeBackMsgNoCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<sendCallMeBackMsgNoCallResponse1> StandardCCServicePortType.sendCallMeBackMsgNoCallAsync(sendCallMeBackMsgNoCallRequest request) {
            return base.Channel.sendCallMeBackMsgNoCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<sendCallMeBackMsgNoCallResponse1> sendCallMeBackMsgNoCallAsync(sendCallMeBackMsgNoCall sendCallMeBackMsgNoCall) {
            sendCallMeBackMsgNoCallRequest inValue = new sendCallMeBackMsgNoCallRequest();
            inValue.sendCallMeBackMsgNoCall = sendCallMeBackMsgNoCall;
            return ((StandardCCServicePortType)(this)).sendCallMeBackMsgNoCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setCallMeBackResponse1 StandardCCServicePortType.setCallMeBack(setCallMeBackRequest request) {
            return base.Channel.setCallMeBack(request);
        }
        
        public setCallMeBackResponse setCallMeBack(setCallMeBack setCallMeBack1) {
            setCallMeBackRequest inValue = new setCallMeBackRequest();
            inValue.setCallMeBack = setCallMeBack1;
            setCallMeBackResponse1 retVal = ((StandardCCServicePortType)(this)).setCallMeBack(inValue);
            return retVal.setCallMeBackResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setCallMeBackResponse1> StandardCCServicePortType.setCallMeBackAsync(setCallMeBackRequest request) {
            return base.Channel.setCallMeBackAsync(request);
        }
        
        public System.Threading.Tasks.Task<setCallMeBackResponse1> setCallMeBackAsync(setCallMeBack setCallMeBack) {
            setCallMeBackRequest inValue = new setCallMeBackRequest();
            inValue.setCallMeBack = setCallMeBack;
            return ((StandardCCServicePortType)(this)).setCallMeBackAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        clearCallMeBackMsgResponse1 StandardCCServicePortType.clearCallMeBackMsg(clearCallMeBackMsgRequest request) {
            return base.Channel.clearCallMeBackMsg(request);
        }
        
        public clearCallMeBackMsgResponse clearCallMeBackMsg(clearCallMeBackMsg clearCallMeBackMsg1) {
            clearCallMeBackMsgRequest inValue = new clearCallMeBackMsgRequest();
            inValue.clearCallMeBackMsg = clearCallMeBackMsg1;
            clearCallMeBackMsgResponse1 retVal = ((StandardCCServicePortType)(this)).clearCallMeBackMsg(inValue);
            return retVal.clearCallMeBackMsgResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<clearCallMeBackMsgResponse1> StandardCCServicePortType.clearCallMeBackMsgAsync(clearCallMeBackMsgRequest request) {
            return base.Channel.clearCallMeBackMsgAsync(request);
        }
        
        public System.Threading.Tasks.Task<clearCallMeBackMsgResponse1> clearCallMeBackMsgAsync(clearCallMeBackMsg clearCallMeBackMsg) {
            clearCallMeBackMsgRequest inValue = new clearCallMeBackMsgRequest();
            inValue.clearCallMeBackMsg = clearCallMeBackMsg;
            return ((StandardCCServicePortType)(this)).clearCallMeBackMsgAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        tradeCallResponse1 StandardCCServicePortType.tradeCall(tradeCallRequest request) {
            return base.Channel.tradeCall(request);
        }
        
        public tradeCallResponse tradeCall(tradeCall tradeCall1) {
            tradeCallRequest inValue = new tradeCallRequest();
            inValue.tradeCall = tradeCall1;
            tradeCallResponse1 retVal = ((StandardCCServicePortType)(this)).tradeCall(inValue);
            return retVal.tradeCallResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<tradeCallResponse1> StandardCCServicePortType.tradeCallAsync(tradeCallRequest request) {
            return base.Channel.tradeCallAsync(request);
        }
        
        public System.Threading.Tasks.Task<tradeCallResponse1> tradeCallAsync(tradeCall tradeCall) {
            tradeCallRequest inValue = new tradeCallRequest();
            inValue.tradeCall = tradeCall;
            return ((StandardCCServicePortType)(this)).tradeCallAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setCFNAExternalResponse1 StandardCCServicePortType.setCFNAExternal(setCFNAExternalRequest request) {
            return base.Channel.setCFNAExternal(request);
        }
        
        public setCFNAExternalResponse setCFNAExternal(setCFNAExternal setCFNAExternal1) {
            setCFNAExternalRequest inValue = new setCFNAExternalRequest();
            inValue.setCFNAExternal = setCFNAExternal1;
            setCFNAExternalResponse1 retVal = ((StandardCCServicePortType)(this)).setCFNAExternal(inValue);
            return retVal.setCFNAExternalResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setCFNAExternalResponse1> StandardCCServicePortType.setCFNAExternalAsync(setCFNAExternalRequest request) {
            return base.Channel.setCFNAExternalAsync(request);
        }
        
        public System.Threading.Tasks.Task<setCFNAExternalResponse1> setCFNAExternalAsync(setCFNAExternal setCFNAExternal) {
            setCFNAExternalRequest inValue = new setCFNAExternalRequest();
            inValue.setCFNAExternal = setCFNAExternal;
            return ((StandardCCServicePortType)(this)).setCFNAExternalAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setCFNAInternalResponse1 StandardCCServicePortType.setCFNAInternal(setCFNAInternalRequest request) {
            return base.Channel.setCFNAInternal(request);
        }
        
        public setCFNAInternalResponse setCFNAInternal(setCFNAInternal setCFNAInternal1) {
            setCFNAInternalRequest inValue = new setCFNAInternalRequest();
            inValue.setCFNAInternal = setCFNAInternal1;
            setCFNAInternalResponse1 retVal = ((StandardCCServicePortType)(this)).setCFNAInternal(inValue);
            return retVal.setCFNAInternalResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setCFNAInternalResponse1> StandardCCServicePortType.setCFNAInternalAsync(setCFNAInternalRequest request) {
            return base.Channel.setCFNAInternalAsync(request);
        }
        
        public System.Threading.Tasks.Task<setCFNAInternalResponse1> setCFNAInternalAsync(setCFNAInternal setCFNAInternal) {
            setCFNAInternalRequest inValue = new setCFNAInternalRequest();
            inValue.setCFNAInternal = setCFNAInternal;
            return ((StandardCCServicePortType)(this)).setCFNAInternalAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setCFBusyExternalResponse1 StandardCCServicePortType.setCFBusyExternal(setCFBusyExternalRequest request) {
            return base.Channel.setCFBusyExternal(request);
        }
        
        public setCFBusyExternalResponse setCFBusyExternal(setCFBusyExternal setCFBusyExternal1) {
            setCFBusyExternalRequest inValue = new setCFBusyExternalRequest();
            inValue.setCFBusyExternal = setCFBusyExternal1;
            setCFBusyExternalResponse1 retVal = ((StandardCCServicePortType)(this)).setCFBusyExternal(inValue);
            return retVal.setCFBusyExternalResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setCFBusyExternalResponse1> StandardCCServicePortType.setCFBusyExternalAsync(setCFBusyExternalRequest request) {
            return base.Channel.setCFBusyExternalAsync(request);
        }
        
        public System.Threading.Tasks.Task<setCFBusyExternalResponse1> setCFBusyExternalAsync(setCFBusyExternal setCFBusyExternal) {
            setCFBusyExternalRequest inValue = new setCFBusyExternalRequest();
            inValue.setCFBusyExternal = setCFBusyExternal;
            return ((StandardCCServicePortType)(this)).setCFBusyExternalAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setCFBusyInternalResponse1 StandardCCServicePortType.setCFBusyInternal(setCFBusyInternalRequest request) {
            return base.Channel.setCFBusyInternal(request);
        }
        
        public setCFBusyInternalResponse setCFBusyInternal(setCFBusyInternal setCFBusyInternal1) {
            setCFBusyInternalRequest inValue = new setCFBusyInternalRequest();
            inValue.setCFBusyInternal = setCFBusyInternal1;
            setCFBusyInternalResponse1 retVal = ((StandardCCServicePortType)(this)).setCFBusyInternal(inValue);
            return retVal.setCFBusyInternalResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setCFBusyInternalResponse1> StandardCCServicePortType.setCFBusyInternalAsync(setCFBusyInternalRequest request) {
            return base.Channel.setCFBusyInternalAsync(request);
        }
        
        public System.Threading.Tasks.Task<setCFBusyInternalResponse1> setCFBusyInternalAsync(setCFBusyInternal setCFBusyInternal) {
            setCFBusyInternalRequest inValue = new setCFBusyInternalRequest();
            inValue.setCFBusyInternal = setCFBusyInternal;
            return ((StandardCCServicePortType)(this)).setCFBusyInternalAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        setCFAlwaysResponse1 StandardCCServicePortType.setCFAlways(setCFAlwaysRequest request) {
            return base.Channel.setCFAlways(request);
        }
        
        public setCFAlwaysResponse setCFAlways(setCFAlways setCFAlways1) {
            setCFAlwaysRequest inValue = new setCFAlwaysRequest();
            inValue.setCFAlways = setCFAlways1;
            setCFAlwaysResponse1 retVal = ((StandardCCServicePortType)(this)).setCFAlways(inValue);
            return retVal.setCFAlwaysResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<setCFAlwaysResponse1> StandardCCServicePortType.setCFAlwaysAsync(setCFAlwaysRequest request) {
            return base.Channel.setCFAlwaysAsync(request);
        }
        
        public System.Threading.Tasks.Task<setCFAlwaysResponse1> setCFAlwaysAsync(setCFAlways setCFAlways) {
            setCFAlwaysRequest inValue = new setCFAlwaysRequest();
            inValue.setCFAlways = setCFAlways;
            return ((StandardCCServicePortType)(this)).setCFAlwaysAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEventResponse1 StandardCCServicePortType.getEvent(getEventRequest request) {
            return base.Channel.getEvent(request);
        }
        
        public getEventResponse getEvent(getEvent getEvent1) {
            getEventRequest inValue = new getEventRequest();
            inValue.getEvent = getEvent1;
            getEventResponse1 retVal = ((StandardCCServicePortType)(this)).getEvent(inValue);
            return retVal.getEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getEventResponse1> StandardCCServicePortType.getEventAsync(getEventRequest request) {
            return base.Channel.getEventAsync(request);
        }
        
        public System.Threading.Tasks.Task<getEventResponse1> getEventAsync(getEvent getEvent) {
            getEventRequest inValue = new getEventRequest();
            inValue.getEvent = getEvent;
            return ((StandardCCServicePortType)(this)).getEventAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetTdmTrunkStatusResponse1 StandardCCServicePortType.advGetTdmTrunkStatus(advGetTdmTrunkStatusRequest request) {
            return base.Channel.advGetTdmTrunkStatus(request);
        }
        
        public advGetTdmTrunkStatusResponse advGetTdmTrunkStatus(advGetTdmTrunkStatus advGetTdmTrunkStatus1) {
            advGetTdmTrunkStatusRequest inValue = new advGetTdmTrunkStatusRequest();
            inValue.advGetTdmTrunkStatus = advGetTdmTrunkStatus1;
            advGetTdmTrunkStatusResponse1 retVal = ((StandardCCServicePortType)(this)).advGetTdmTrunkStatus(inValue);
            return retVal.advGetTdmTrunkStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetTdmTrunkStatusResponse1> StandardCCServicePortType.advGetTdmTrunkStatusAsync(advGetTdmTrunkStatusRequest request) {
            return base.Channel.advGetTdmTrunkStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetTdmTrunkStatusResponse1> advGetTdmTrunkStatusAsync(advGetTdmTrunkStatus advGetTdmTrunkStatus) {
            advGetTdmTrunkStatusRequest inValue = new advGetTdmTrunkStatusRequest();
            inValue.advGetTdmTrunkStatus = advGetTdmTrunkStatus;
            return ((StandardCCServicePortType)(this)).advGetTdmTrunkStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetSipPeerStatusResponse1 StandardCCServicePortType.advGetSipPeerStatus(advGetSipPeerStatusRequest request) {
            return base.Channel.advGetSipPeerStatus(request);
        }
        
        public advGetSipPeerStatusResponse advGetSipPeerStatus(advGetSipPeerStatus advGetSipPeerStatus1) {
            advGetSipPeerStatusRequest inValue = new advGetSipPeerStatusRequest();
            inValue.advGetSipPeerStatus = advGetSipPeerStatus1;
            advGetSipPeerStatusResponse1 retVal = ((StandardCCServicePortType)(this)).advGetSipPeerStatus(inValue);
            return retVal.advGetSipPeerStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetSipPeerStatusResponse1> StandardCCServicePortType.advGetSipPeerStatusAsync(advGetSipPeerStatusRequest request) {
            return base.Channel.advGetSipPeerStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetSipPeerStatusResponse1> advGetSipPeerStatusAsync(advGetSipPeerStatus advGetSipPeerStatus) {
            advGetSipPeerStatusRequest inValue = new advGetSipPeerStatusRequest();
            inValue.advGetSipPeerStatus = advGetSipPeerStatus;
            return ((StandardCCServicePortType)(this)).advGetSipPeerStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        advGetACDAgentStatusResponse1 StandardCCServicePortType.advGetACDAgentStatus(advGetACDAgentStatusRequest request) {
            return base.Channel.advGetACDAgentStatus(request);
        }
        
        public advGetACDAgentStatusResponse advGetACDAgentStatus(advGetACDAgentStatus advGetACDAgentStatus1) {
            advGetACDAgentStatusRequest inValue = new advGetACDAgentStatusRequest();
            inValue.advGetACDAgentStatus = advGetACDAgentStatus1;
            advGetACDAgentStatusResponse1 retVal = ((StandardCCServicePortType)(this)).advGetACDAgentStatus(inValue);
            return retVal.advGetACDAgentStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<advGetACDAgentStatusResponse1> StandardCCServicePortType.advGetACDAgentStatusAsync(advGetACDAgentStatusRequest request) {
            return base.Channel.advGetACDAgentStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<advGetACDAgentStatusResponse1> advGetACDAgentStatusAsync(advGetACDAgentStatus advGetACDAgentStatus) {
            advGetACDAgentStatusRequest inValue = new advGetACDAgentStatusRequest();
            inValue.advGetACDAgentStatus = advGetACDAgentStatus;
            return ((StandardCCServicePortType)(this)).advGetACDAgentStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getResilientStatusResponse1 StandardCCServicePortType.getResilientStatus(getResilientStatusRequest request) {
            return base.Channel.getResilientStatus(request);
        }
        
        public getResilientStatusResponse getResilientStatus(getResilientStatus getResilientStatus1) {
            getResilientStatusRequest inValue = new getResilientStatusRequest();
            inValue.getResilientStatus = getResilientStatus1;
            getResilientStatusResponse1 retVal = ((StandardCCServicePortType)(this)).getResilientStatus(inValue);
            return retVal.getResilientStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getResilientStatusResponse1> StandardCCServicePortType.getResilientStatusAsync(getResilientStatusRequest request) {
            return base.Channel.getResilientStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<getResilientStatusResponse1> getResilientStatusAsync(getResilientStatus getResilientStatus) {
            getResilientStatusRequest inValue = new getResilientStatusRequest();
            inValue.getResilientStatus = getResilientStatus;
            return ((StandardCCServicePortType)(this)).getResilientStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getDeviceConfigurationExResponse1 StandardCCServicePortType.getDeviceConfigurationEx(getDeviceConfigurationExRequest request) {
            return base.Channel.getDeviceConfigurationEx(request);
        }
        
        public getDeviceConfigurationExResponse getDeviceConfigurationEx(getDeviceConfigurationEx getDeviceConfigurationEx1) {
            getDeviceConfigurationExRequest inValue = new getDeviceConfigurationExRequest();
            inValue.getDeviceConfigurationEx = getDeviceConfigurationEx1;
            getDeviceConfigurationExResponse1 retVal = ((StandardCCServicePortType)(this)).getDeviceConfigurationEx(inValue);
            return retVal.getDeviceConfigurationExResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getDeviceConfigurationExResponse1> StandardCCServicePortType.getDeviceConfigurationExAsync(getDeviceConfigurationExRequest request) {
            return base.Channel.getDeviceConfigurationExAsync(request);
        }
        
        public System.Threading.Tasks.Task<getDeviceConfigurationExResponse1> getDeviceConfigurationExAsync(getDeviceConfigurationEx getDeviceConfigurationEx) {
            getDeviceConfigurationExRequest inValue = new getDeviceConfigurationExRequest();
            inValue.getDeviceConfigurationEx = getDeviceConfigurationEx;
            return ((StandardCCServicePortType)(this)).getDeviceConfigurationExAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelGetEventResponse1 StandardCCServicePortType.cancelGetEvent(cancelGetEventRequest request) {
            return base.Channel.cancelGetEvent(request);
        }
        
        public cancelGetEventResponse cancelGetEvent(cancelGetEvent cancelGetEvent1) {
            cancelGetEventRequest inValue = new cancelGetEventRequest();
            inValue.cancelGetEvent = cancelGetEvent1;
            cancelGetEventResponse1 retVal = ((StandardCCServicePortType)(this)).cancelGetEvent(inValue);
            return retVal.cancelGetEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<cancelGetEventResponse1> StandardCCServicePortType.cancelGetEventAsync(cancelGetEventRequest request) {
            return base.Channel.cancelGetEventAsync(request);
        }
        
        public System.Threading.Tasks.Task<cancelGetEventResponse1> cancelGetEventAsync(cancelGetEvent cancelGetEvent) {
            cancelGetEventRequest inValue = new cancelGetEventRequest();
            inValue.cancelGetEvent = cancelGetEvent;
            return ((StandardCCServicePortType)(this)).cancelGetEventAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getNumberedEventResponse1 StandardCCServicePortType.getNumberedEvent(getNumberedEventRequest request) {
            return base.Channel.getNumberedEvent(request);
        }
        
        public getNumberedEventResponse getNumberedEvent(getNumberedEvent getNumberedEvent1) {
            getNumberedEventRequest inValue = new getNumberedEventRequest();
            inValue.getNumberedEvent = getNumberedEvent1;
            getNumberedEventResponse1 retVal = ((StandardCCServicePortType)(this)).getNumberedEvent(inValue);
            return retVal.getNumberedEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getNumberedEventResponse1> StandardCCServicePortType.getNumberedEventAsync(getNumberedEventRequest request) {
            return base.Channel.getNumberedEventAsync(request);
        }
        
        public System.Threading.Tasks.Task<getNumberedEventResponse1> getNumberedEventAsync(getNumberedEvent getNumberedEvent) {
            getNumberedEventRequest inValue = new getNumberedEventRequest();
            inValue.getNumberedEvent = getNumberedEvent;
            return ((StandardCCServicePortType)(this)).getNumberedEventAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        registerRestSessionResponse1 StandardCCServicePortType.registerRestSession(registerRestSessionRequest request) {
            return base.Channel.registerRestSession(request);
        }
        
        public registerRestSessionResponse registerRestSession(registerRestSession registerRestSession1) {
            registerRestSessionRequest inValue = new registerRestSessionRequest();
            inValue.registerRestSession = registerRestSession1;
            registerRestSessionResponse1 retVal = ((StandardCCServicePortType)(this)).registerRestSession(inValue);
            return retVal.registerRestSessionResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<registerRestSessionResponse1> StandardCCServicePortType.registerRestSessionAsync(registerRestSessionRequest request) {
            return base.Channel.registerRestSessionAsync(request);
        }
        
        public System.Threading.Tasks.Task<registerRestSessionResponse1> registerRestSessionAsync(registerRestSession registerRestSession) {
            registerRestSessionRequest inValue = new registerRestSessionRequest();
            inValue.registerRestSession = registerRestSession;
            return ((StandardCCServicePortType)(this)).registerRestSessionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRestEventResponse1 StandardCCServicePortType.getRestEvent(getRestEventRequest request) {
            return base.Channel.getRestEvent(request);
        }
        
        public getRestEventResponse getRestEvent(getRestEvent getRestEvent1) {
            getRestEventRequest inValue = new getRestEventRequest();
            inValue.getRestEvent = getRestEvent1;
            getRestEventResponse1 retVal = ((StandardCCServicePortType)(this)).getRestEvent(inValue);
            return retVal.getRestEventResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getRestEventResponse1> StandardCCServicePortType.getRestEventAsync(getRestEventRequest request) {
            return base.Channel.getRestEventAsync(request);
        }
        
        public System.Threading.Tasks.Task<getRestEventResponse1> getRestEventAsync(getRestEvent getRestEvent) {
            getRestEventRequest inValue = new getRestEventRequest();
            inValue.getRestEvent = getRestEvent;
            return ((StandardCCServicePortType)(this)).getRestEventAsync(inValue);
        }
    }
}
