namespace jaltaRen.EnterpriseServices.Configuration.Upgrade {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVersion4 : global::System.Data.DataSet
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader)
        {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema))
            {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["tblData_QueueSpectrumByPeriod"] != null))
                {
                    base.Tables.Add(new tblData_QueueSpectrumByPeriodDataTable(ds.Tables["tblData_QueueSpectrumByPeriod"]));
                }
                if ((ds.Tables["tblData_OutboundTrace"] != null))
                {
                    base.Tables.Add(new tblData_OutboundTraceDataTable(ds.Tables["tblData_OutboundTrace"]));
                }
                if ((ds.Tables["tblData_QueueAbandonByANI"] != null))
                {
                    base.Tables.Add(new tblData_QueueAbandonByANIDataTable(ds.Tables["tblData_QueueAbandonByANI"]));
                }
                if ((ds.Tables["tblData_QueuePerformanceByPeriod"] != null))
                {
                    base.Tables.Add(new tblData_QueuePerformanceByPeriodDataTable(ds.Tables["tblData_QueuePerformanceByPeriod"]));
                }
                if ((ds.Tables["tblData_TrunkGroupBusyMinutes"] != null))
                {
                    base.Tables.Add(new tblData_TrunkGroupBusyMinutesDataTable(ds.Tables["tblData_TrunkGroupBusyMinutes"]));
                }
                if ((ds.Tables["tblData_TrunkPerformanceByPeriod"] != null))
                {
                    base.Tables.Add(new tblData_TrunkPerformanceByPeriodDataTable(ds.Tables["tblData_TrunkPerformanceByPeriod"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_Attendant"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_AttendantDataTable(ds.Tables["tblData_TrafficAnalysis_Attendant"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_AttendantConsole"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_AttendantConsoleDataTable(ds.Tables["tblData_TrafficAnalysis_AttendantConsole"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_AttendantGroup"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_AttendantGroupDataTable(ds.Tables["tblData_TrafficAnalysis_AttendantGroup"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_DTMFReceiver"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_DTMFReceiverDataTable(ds.Tables["tblData_TrafficAnalysis_DTMFReceiver"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_Route"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_RouteDataTable(ds.Tables["tblData_TrafficAnalysis_Route"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_RouteList"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_RouteListDataTable(ds.Tables["tblData_TrafficAnalysis_RouteList"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_RoutePlan"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_RoutePlanDataTable(ds.Tables["tblData_TrafficAnalysis_RoutePlan"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_Trunk"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_TrunkDataTable(ds.Tables["tblData_TrafficAnalysis_Trunk"]));
                }
                if ((ds.Tables["tblData_TrafficAnalysis_TrunkGroup"] != null))
                {
                    base.Tables.Add(new tblData_TrafficAnalysis_TrunkGroupDataTable(ds.Tables["tblData_TrafficAnalysis_TrunkGroup"]));
                }
                if ((ds.Tables["tblData_AgentPerformanceByPeriod"] != null))
                {
                    base.Tables.Add(new tblData_AgentPerformanceByPeriodDataTable(ds.Tables["tblData_AgentPerformanceByPeriod"]));
                }
                if ((ds.Tables["tblData_AgentByAccountCode"] != null))
                {
                    base.Tables.Add(new tblData_AgentByAccountCodeDataTable(ds.Tables["tblData_AgentByAccountCode"]));
                }
                if ((ds.Tables["tblData_AgentByMakeBusyCode"] != null))
                {
                    base.Tables.Add(new tblData_AgentByMakeBusyCodeDataTable(ds.Tables["tblData_AgentByMakeBusyCode"]));
                }
                if ((ds.Tables["tblData_CallCosting_Trace"] != null))
                {
                    base.Tables.Add(new tblData_CallCosting_TraceDataTable(ds.Tables["tblData_CallCosting_Trace"]));
                }
                if ((ds.Tables["tblData_AgentTraceEvents"] != null))
                {
                    base.Tables.Add(new tblData_AgentTraceEventsDataTable(ds.Tables["tblData_AgentTraceEvents"]));
                }
                if ((ds.Tables["tblData_CallCosting_CostingByPeriod"] != null))
                {
                    base.Tables.Add(new tblData_CallCosting_CostingByPeriodDataTable(ds.Tables["tblData_CallCosting_CostingByPeriod"]));
                }
                if ((ds.Tables["tblData_Chat_AgentLogInInterval"] != null))
                {
                    base.Tables.Add(new tblData_Chat_AgentLogInIntervalDataTable(ds.Tables["tblData_Chat_AgentLogInInterval"]));
                }
                if ((ds.Tables["tblData_Chat_AgentLogInShifts"] != null))
                {
                    base.Tables.Add(new tblData_Chat_AgentLogInShiftsDataTable(ds.Tables["tblData_Chat_AgentLogInShifts"]));
                }
                if ((ds.Tables["tblData_Chat_QueueIntervalPerformance"] != null))
                {
                    base.Tables.Add(new tblData_Chat_QueueIntervalPerformanceDataTable(ds.Tables["tblData_Chat_QueueIntervalPerformance"]));
                }
                if ((ds.Tables["tblData_DeviceByDevice"] != null))
                {
                    base.Tables.Add(new tblData_DeviceByDeviceDataTable(ds.Tables["tblData_DeviceByDevice"]));
                }
                if ((ds.Tables["tblData_DeviceByDNIS"] != null))
                {
                    base.Tables.Add(new tblData_DeviceByDNISDataTable(ds.Tables["tblData_DeviceByDNIS"]));
                }
                if ((ds.Tables["tblData_DeviceByQueue"] != null))
                {
                    base.Tables.Add(new tblData_DeviceByQueueDataTable(ds.Tables["tblData_DeviceByQueue"]));
                }
                if ((ds.Tables["tblData_DNISByCall"] != null))
                {
                    base.Tables.Add(new tblData_DNISByCallDataTable(ds.Tables["tblData_DNISByCall"]));
                }
                if ((ds.Tables["tblData_DNISPerformanceByPeriod"] != null))
                {
                    base.Tables.Add(new tblData_DNISPerformanceByPeriodDataTable(ds.Tables["tblData_DNISPerformanceByPeriod"]));
                }
                if ((ds.Tables["tblData_EMail_AgentsLogInInterval"] != null))
                {
                    base.Tables.Add(new tblData_EMail_AgentsLogInIntervalDataTable(ds.Tables["tblData_EMail_AgentsLogInInterval"]));
                }
                if ((ds.Tables["tblData_EMail_AgentsLogInShifts"] != null))
                {
                    base.Tables.Add(new tblData_EMail_AgentsLogInShiftsDataTable(ds.Tables["tblData_EMail_AgentsLogInShifts"]));
                }
                if ((ds.Tables["tblData_EMail_QueueIntervalPerformance"] != null))
                {
                    base.Tables.Add(new tblData_EMail_QueueIntervalPerformanceDataTable(ds.Tables["tblData_EMail_QueueIntervalPerformance"]));
                }
                if ((ds.Tables["tblData_ExtensionByAccountCode"] != null))
                {
                    base.Tables.Add(new tblData_ExtensionByAccountCodeDataTable(ds.Tables["tblData_ExtensionByAccountCode"]));
                }
                if ((ds.Tables["tblData_ExtensionPerformanceByPeriod"] != null))
                {
                    base.Tables.Add(new tblData_ExtensionPerformanceByPeriodDataTable(ds.Tables["tblData_ExtensionPerformanceByPeriod"]));
                }
                if ((ds.Tables["tblData_Fax_AgentsLogInInterval"] != null))
                {
                    base.Tables.Add(new tblData_Fax_AgentsLogInIntervalDataTable(ds.Tables["tblData_Fax_AgentsLogInInterval"]));
                }
                if ((ds.Tables["tblData_Fax_AgentsLogInShifts"] != null))
                {
                    base.Tables.Add(new tblData_Fax_AgentsLogInShiftsDataTable(ds.Tables["tblData_Fax_AgentsLogInShifts"]));
                }
                if ((ds.Tables["tblData_Fax_QueueIntervalPerformance"] != null))
                {
                    base.Tables.Add(new tblData_Fax_QueueIntervalPerformanceDataTable(ds.Tables["tblData_Fax_QueueIntervalPerformance"]));
                }
                if ((ds.Tables["tblData_InboundTrace"] != null))
                {
                    base.Tables.Add(new tblData_InboundTraceDataTable(ds.Tables["tblData_InboundTrace"]));
                }
                if ((ds.Tables["tblData_IQueue_Extension"] != null))
                {
                    base.Tables.Add(new tblData_IQueue_ExtensionDataTable(ds.Tables["tblData_IQueue_Extension"]));
                }
                if ((ds.Tables["tblData_IQueue_VoiceMenu"] != null))
                {
                    base.Tables.Add(new tblData_IQueue_VoiceMenuDataTable(ds.Tables["tblData_IQueue_VoiceMenu"]));
                }
                if ((ds.Tables["tblData_IQueue_VoiceMenuByExitCode"] != null))
                {
                    base.Tables.Add(new tblData_IQueue_VoiceMenuByExitCodeDataTable(ds.Tables["tblData_IQueue_VoiceMenuByExitCode"]));
                }
                if ((ds.Tables["tblData_AgentEvents"] != null))
                {
                    base.Tables.Add(new tblData_AgentEventsDataTable(ds.Tables["tblData_AgentEvents"]));
                }
                if ((ds.Tables["tblExchange_Case"] != null))
                {
                    base.Tables.Add(new tblExchange_CaseDataTable(ds.Tables["tblExchange_Case"]));
                }
                if ((ds.Tables["tblExchange_Message"] != null))
                {
                    base.Tables.Add(new tblExchange_MessageDataTable(ds.Tables["tblExchange_Message"]));
                }
                if ((ds.Tables["tblExchange_MessageAttributes"] != null))
                {
                    base.Tables.Add(new tblExchange_MessageAttributesDataTable(ds.Tables["tblExchange_MessageAttributes"]));
                }
                if ((ds.Tables["tblExchange_Customer"] != null))
                {
                    base.Tables.Add(new tblExchange_CustomerDataTable(ds.Tables["tblExchange_Customer"]));
                }
                if ((ds.Tables["tbl6125_ActualTimeEventData"] != null))
                {
                    base.Tables.Add(new tbl6125_ActualTimeEventDataDataTable(ds.Tables["tbl6125_ActualTimeEventData"]));
                }
                if ((ds.Tables["tbl6125_OutOfAdherence"] != null))
                {
                    base.Tables.Add(new tbl6125_OutOfAdherenceDataTable(ds.Tables["tbl6125_OutOfAdherence"]));
                }
                if ((ds.Tables["tbl6125_OutOfAdherenceSummary"] != null))
                {
                    base.Tables.Add(new tbl6125_OutOfAdherenceSummaryDataTable(ds.Tables["tbl6125_OutOfAdherenceSummary"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.ReadXml(reader);
                this.InitVars();
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable()
        {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars()
        {
            this.InitVars(true);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable)
        {
            this.tabletblData_QueueSpectrumByPeriod = ((tblData_QueueSpectrumByPeriodDataTable)(base.Tables["tblData_QueueSpectrumByPeriod"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_QueueSpectrumByPeriod != null))
                {
                    this.tabletblData_QueueSpectrumByPeriod.InitVars();
                }
            }
            this.tabletblData_OutboundTrace = ((tblData_OutboundTraceDataTable)(base.Tables["tblData_OutboundTrace"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_OutboundTrace != null))
                {
                    this.tabletblData_OutboundTrace.InitVars();
                }
            }
            this.tabletblData_QueueAbandonByANI = ((tblData_QueueAbandonByANIDataTable)(base.Tables["tblData_QueueAbandonByANI"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_QueueAbandonByANI != null))
                {
                    this.tabletblData_QueueAbandonByANI.InitVars();
                }
            }
            this.tabletblData_QueuePerformanceByPeriod = ((tblData_QueuePerformanceByPeriodDataTable)(base.Tables["tblData_QueuePerformanceByPeriod"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_QueuePerformanceByPeriod != null))
                {
                    this.tabletblData_QueuePerformanceByPeriod.InitVars();
                }
            }
            this.tabletblData_TrunkGroupBusyMinutes = ((tblData_TrunkGroupBusyMinutesDataTable)(base.Tables["tblData_TrunkGroupBusyMinutes"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrunkGroupBusyMinutes != null))
                {
                    this.tabletblData_TrunkGroupBusyMinutes.InitVars();
                }
            }
            this.tabletblData_TrunkPerformanceByPeriod = ((tblData_TrunkPerformanceByPeriodDataTable)(base.Tables["tblData_TrunkPerformanceByPeriod"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrunkPerformanceByPeriod != null))
                {
                    this.tabletblData_TrunkPerformanceByPeriod.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_Attendant = ((tblData_TrafficAnalysis_AttendantDataTable)(base.Tables["tblData_TrafficAnalysis_Attendant"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_Attendant != null))
                {
                    this.tabletblData_TrafficAnalysis_Attendant.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_AttendantConsole = ((tblData_TrafficAnalysis_AttendantConsoleDataTable)(base.Tables["tblData_TrafficAnalysis_AttendantConsole"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_AttendantConsole != null))
                {
                    this.tabletblData_TrafficAnalysis_AttendantConsole.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_AttendantGroup = ((tblData_TrafficAnalysis_AttendantGroupDataTable)(base.Tables["tblData_TrafficAnalysis_AttendantGroup"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_AttendantGroup != null))
                {
                    this.tabletblData_TrafficAnalysis_AttendantGroup.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_DTMFReceiver = ((tblData_TrafficAnalysis_DTMFReceiverDataTable)(base.Tables["tblData_TrafficAnalysis_DTMFReceiver"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_DTMFReceiver != null))
                {
                    this.tabletblData_TrafficAnalysis_DTMFReceiver.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_Route = ((tblData_TrafficAnalysis_RouteDataTable)(base.Tables["tblData_TrafficAnalysis_Route"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_Route != null))
                {
                    this.tabletblData_TrafficAnalysis_Route.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_RouteList = ((tblData_TrafficAnalysis_RouteListDataTable)(base.Tables["tblData_TrafficAnalysis_RouteList"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_RouteList != null))
                {
                    this.tabletblData_TrafficAnalysis_RouteList.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_RoutePlan = ((tblData_TrafficAnalysis_RoutePlanDataTable)(base.Tables["tblData_TrafficAnalysis_RoutePlan"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_RoutePlan != null))
                {
                    this.tabletblData_TrafficAnalysis_RoutePlan.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_Trunk = ((tblData_TrafficAnalysis_TrunkDataTable)(base.Tables["tblData_TrafficAnalysis_Trunk"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_Trunk != null))
                {
                    this.tabletblData_TrafficAnalysis_Trunk.InitVars();
                }
            }
            this.tabletblData_TrafficAnalysis_TrunkGroup = ((tblData_TrafficAnalysis_TrunkGroupDataTable)(base.Tables["tblData_TrafficAnalysis_TrunkGroup"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_TrafficAnalysis_TrunkGroup != null))
                {
                    this.tabletblData_TrafficAnalysis_TrunkGroup.InitVars();
                }
            }
            this.tabletblData_AgentPerformanceByPeriod = ((tblData_AgentPerformanceByPeriodDataTable)(base.Tables["tblData_AgentPerformanceByPeriod"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_AgentPerformanceByPeriod != null))
                {
                    this.tabletblData_AgentPerformanceByPeriod.InitVars();
                }
            }
            this.tabletblData_AgentByAccountCode = ((tblData_AgentByAccountCodeDataTable)(base.Tables["tblData_AgentByAccountCode"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_AgentByAccountCode != null))
                {
                    this.tabletblData_AgentByAccountCode.InitVars();
                }
            }
            this.tabletblData_AgentByMakeBusyCode = ((tblData_AgentByMakeBusyCodeDataTable)(base.Tables["tblData_AgentByMakeBusyCode"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_AgentByMakeBusyCode != null))
                {
                    this.tabletblData_AgentByMakeBusyCode.InitVars();
                }
            }
            this.tabletblData_CallCosting_Trace = ((tblData_CallCosting_TraceDataTable)(base.Tables["tblData_CallCosting_Trace"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_CallCosting_Trace != null))
                {
                    this.tabletblData_CallCosting_Trace.InitVars();
                }
            }
            this.tabletblData_AgentTraceEvents = ((tblData_AgentTraceEventsDataTable)(base.Tables["tblData_AgentTraceEvents"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_AgentTraceEvents != null))
                {
                    this.tabletblData_AgentTraceEvents.InitVars();
                }
            }
            this.tabletblData_CallCosting_CostingByPeriod = ((tblData_CallCosting_CostingByPeriodDataTable)(base.Tables["tblData_CallCosting_CostingByPeriod"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_CallCosting_CostingByPeriod != null))
                {
                    this.tabletblData_CallCosting_CostingByPeriod.InitVars();
                }
            }
            this.tabletblData_Chat_AgentLogInInterval = ((tblData_Chat_AgentLogInIntervalDataTable)(base.Tables["tblData_Chat_AgentLogInInterval"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_Chat_AgentLogInInterval != null))
                {
                    this.tabletblData_Chat_AgentLogInInterval.InitVars();
                }
            }
            this.tabletblData_Chat_AgentLogInShifts = ((tblData_Chat_AgentLogInShiftsDataTable)(base.Tables["tblData_Chat_AgentLogInShifts"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_Chat_AgentLogInShifts != null))
                {
                    this.tabletblData_Chat_AgentLogInShifts.InitVars();
                }
            }
            this.tabletblData_Chat_QueueIntervalPerformance = ((tblData_Chat_QueueIntervalPerformanceDataTable)(base.Tables["tblData_Chat_QueueIntervalPerformance"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_Chat_QueueIntervalPerformance != null))
                {
                    this.tabletblData_Chat_QueueIntervalPerformance.InitVars();
                }
            }
            this.tabletblData_DeviceByDevice = ((tblData_DeviceByDeviceDataTable)(base.Tables["tblData_DeviceByDevice"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_DeviceByDevice != null))
                {
                    this.tabletblData_DeviceByDevice.InitVars();
                }
            }
            this.tabletblData_DeviceByDNIS = ((tblData_DeviceByDNISDataTable)(base.Tables["tblData_DeviceByDNIS"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_DeviceByDNIS != null))
                {
                    this.tabletblData_DeviceByDNIS.InitVars();
                }
            }
            this.tabletblData_DeviceByQueue = ((tblData_DeviceByQueueDataTable)(base.Tables["tblData_DeviceByQueue"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_DeviceByQueue != null))
                {
                    this.tabletblData_DeviceByQueue.InitVars();
                }
            }
            this.tabletblData_DNISByCall = ((tblData_DNISByCallDataTable)(base.Tables["tblData_DNISByCall"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_DNISByCall != null))
                {
                    this.tabletblData_DNISByCall.InitVars();
                }
            }
            this.tabletblData_DNISPerformanceByPeriod = ((tblData_DNISPerformanceByPeriodDataTable)(base.Tables["tblData_DNISPerformanceByPeriod"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_DNISPerformanceByPeriod != null))
                {
                    this.tabletblData_DNISPerformanceByPeriod.InitVars();
                }
            }
            this.tabletblData_EMail_AgentsLogInInterval = ((tblData_EMail_AgentsLogInIntervalDataTable)(base.Tables["tblData_EMail_AgentsLogInInterval"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_EMail_AgentsLogInInterval != null))
                {
                    this.tabletblData_EMail_AgentsLogInInterval.InitVars();
                }
            }
            this.tabletblData_EMail_AgentsLogInShifts = ((tblData_EMail_AgentsLogInShiftsDataTable)(base.Tables["tblData_EMail_AgentsLogInShifts"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_EMail_AgentsLogInShifts != null))
                {
                    this.tabletblData_EMail_AgentsLogInShifts.InitVars();
                }
            }
            this.tabletblData_EMail_QueueIntervalPerformance = ((tblData_EMail_QueueIntervalPerformanceDataTable)(base.Tables["tblData_EMail_QueueIntervalPerformance"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_EMail_QueueIntervalPerformance != null))
                {
                    this.tabletblData_EMail_QueueIntervalPerformance.InitVars();
                }
            }
            this.tabletblData_ExtensionByAccountCode = ((tblData_ExtensionByAccountCodeDataTable)(base.Tables["tblData_ExtensionByAccountCode"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_ExtensionByAccountCode != null))
                {
                    this.tabletblData_ExtensionByAccountCode.InitVars();
                }
            }
            this.tabletblData_ExtensionPerformanceByPeriod = ((tblData_ExtensionPerformanceByPeriodDataTable)(base.Tables["tblData_ExtensionPerformanceByPeriod"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_ExtensionPerformanceByPeriod != null))
                {
                    this.tabletblData_ExtensionPerformanceByPeriod.InitVars();
                }
            }
            this.tabletblData_Fax_AgentsLogInInterval = ((tblData_Fax_AgentsLogInIntervalDataTable)(base.Tables["tblData_Fax_AgentsLogInInterval"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_Fax_AgentsLogInInterval != null))
                {
                    this.tabletblData_Fax_AgentsLogInInterval.InitVars();
                }
            }
            this.tabletblData_Fax_AgentsLogInShifts = ((tblData_Fax_AgentsLogInShiftsDataTable)(base.Tables["tblData_Fax_AgentsLogInShifts"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_Fax_AgentsLogInShifts != null))
                {
                    this.tabletblData_Fax_AgentsLogInShifts.InitVars();
                }
            }
            this.tabletblData_Fax_QueueIntervalPerformance = ((tblData_Fax_QueueIntervalPerformanceDataTable)(base.Tables["tblData_Fax_QueueIntervalPerformance"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_Fax_QueueIntervalPerformance != null))
                {
                    this.tabletblData_Fax_QueueIntervalPerformance.InitVars();
                }
            }
            this.tabletblData_InboundTrace = ((tblData_InboundTraceDataTable)(base.Tables["tblData_InboundTrace"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_InboundTrace != null))
                {
                    this.tabletblData_InboundTrace.InitVars();
                }
            }
            this.tabletblData_IQueue_Extension = ((tblData_IQueue_ExtensionDataTable)(base.Tables["tblData_IQueue_Extension"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_IQueue_Extension != null))
                {
                    this.tabletblData_IQueue_Extension.InitVars();
                }
            }
            this.tabletblData_IQueue_VoiceMenu = ((tblData_IQueue_VoiceMenuDataTable)(base.Tables["tblData_IQueue_VoiceMenu"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_IQueue_VoiceMenu != null))
                {
                    this.tabletblData_IQueue_VoiceMenu.InitVars();
                }
            }
            this.tabletblData_IQueue_VoiceMenuByExitCode = ((tblData_IQueue_VoiceMenuByExitCodeDataTable)(base.Tables["tblData_IQueue_VoiceMenuByExitCode"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_IQueue_VoiceMenuByExitCode != null))
                {
                    this.tabletblData_IQueue_VoiceMenuByExitCode.InitVars();
                }
            }
            this.tabletblData_AgentEvents = ((tblData_AgentEventsDataTable)(base.Tables["tblData_AgentEvents"]));
            if ((initTable == true))
            {
                if ((this.tabletblData_AgentEvents != null))
                {
                    this.tabletblData_AgentEvents.InitVars();
                }
            }
            this.tabletblExchange_Case = ((tblExchange_CaseDataTable)(base.Tables["tblExchange_Case"]));
            if ((initTable == true))
            {
                if ((this.tabletblExchange_Case != null))
                {
                    this.tabletblExchange_Case.InitVars();
                }
            }
            this.tabletblExchange_Message = ((tblExchange_MessageDataTable)(base.Tables["tblExchange_Message"]));
            if ((initTable == true))
            {
                if ((this.tabletblExchange_Message != null))
                {
                    this.tabletblExchange_Message.InitVars();
                }
            }
            this.tabletblExchange_MessageAttributes = ((tblExchange_MessageAttributesDataTable)(base.Tables["tblExchange_MessageAttributes"]));
            if ((initTable == true))
            {
                if ((this.tabletblExchange_MessageAttributes != null))
                {
                    this.tabletblExchange_MessageAttributes.InitVars();
                }
            }
            this.tabletblExchange_Customer = ((tblExchange_CustomerDataTable)(base.Tables["tblExchange_Customer"]));
            if ((initTable == true))
            {
                if ((this.tabletblExchange_Customer != null))
                {
                    this.tabletblExchange_Customer.InitVars();
                }
            }
            this.tabletbl6125_ActualTimeEventData = ((tbl6125_ActualTimeEventDataDataTable)(base.Tables["tbl6125_ActualTimeEventData"]));
            if ((initTable == true))
            {
                if ((this.tabletbl6125_ActualTimeEventData != null))
                {
                    this.tabletbl6125_ActualTimeEventData.InitVars();
                }
            }
            this.tabletbl6125_OutOfAdherence = ((tbl6125_OutOfAdherenceDataTable)(base.Tables["tbl6125_OutOfAdherence"]));
            if ((initTable == true))
            {
                if ((this.tabletbl6125_OutOfAdherence != null))
                {
                    this.tabletbl6125_OutOfAdherence.InitVars();
                }
            }
            this.tabletbl6125_OutOfAdherenceSummary = ((tbl6125_OutOfAdherenceSummaryDataTable)(base.Tables["tbl6125_OutOfAdherenceSummary"]));
            if ((initTable == true))
            {
                if ((this.tabletbl6125_OutOfAdherenceSummary != null))
                {
                    this.tabletbl6125_OutOfAdherenceSummary.InitVars();
                }
            }
            this.relationFK_tblExchange_Message_tblExchange_Case = this.Relations["FK_tblExchange_Message_tblExchange_Case"];
        }
    }
}
