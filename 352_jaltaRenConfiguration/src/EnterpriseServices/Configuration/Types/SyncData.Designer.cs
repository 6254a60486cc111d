namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class SyncData : global::System.Data.DataSet {
        
        /// <summary>
        ///Reads internally serialized struct and regenerate serializable DataSet from it.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["SynchronizationParameters"] != null)) {
                    base.Tables.Add(new SynchronizationParametersDataTable(ds.Tables["SynchronizationParameters"]));
                }
                if ((ds.Tables["SynchronizationSummary"] != null)) {
                    base.Tables.Add(new SynchronizationSummaryDataTable(ds.Tables["SynchronizationSummary"]));
                }
                if ((ds.Tables["WarningsSummary"] != null)) {
                    base.Tables.Add(new WarningsSummaryDataTable(ds.Tables["WarningsSummary"]));
                }
                if ((ds.Tables["LicensingSummary"] != null)) {
                    base.Tables.Add(new LicensingSummaryDataTable(ds.Tables["LicensingSummary"]));
                }
                if ((ds.Tables["Agent"] != null)) {
                    base.Tables.Add(new AgentDataTable(ds.Tables["Agent"]));
                }
                if ((ds.Tables["Employee"] != null)) {
                    base.Tables.Add(new EmployeeDataTable(ds.Tables["Employee"]));
                }
                if ((ds.Tables["Queue"] != null)) {
                    base.Tables.Add(new QueueDataTable(ds.Tables["Queue"]));
                }
                if ((ds.Tables["AgentGroup"] != null)) {
                    base.Tables.Add(new AgentGroupDataTable(ds.Tables["AgentGroup"]));
                }
                if ((ds.Tables["Extension"] != null)) {
                    base.Tables.Add(new ExtensionDataTable(ds.Tables["Extension"]));
                }
                if ((ds.Tables["Trunk"] != null)) {
                    base.Tables.Add(new TrunkDataTable(ds.Tables["Trunk"]));
                }
                if ((ds.Tables["AgentToAgentGroupAssociation"] != null)) {
                    base.Tables.Add(new AgentToAgentGroupAssociationDataTable(ds.Tables["AgentToAgentGroupAssociation"]));
                }
                if ((ds.Tables["AgentGroupToQueueAssociation"] != null)) {
                    base.Tables.Add(new AgentGroupToQueueAssociationDataTable(ds.Tables["AgentGroupToQueueAssociation"]));
                }
                if ((ds.Tables["WarningDetail"] != null)) {
                    base.Tables.Add(new WarningDetailDataTable(ds.Tables["WarningDetail"]));
                }
                if ((ds.Tables["ReportDetails"] != null)) {
                    base.Tables.Add(new ReportDetailsDataTable(ds.Tables["ReportDetails"]));
                }
                if ((ds.Tables["Nodes"] != null)) {
                    base.Tables.Add(new NodesDataTable(ds.Tables["Nodes"]));
                }
                if ((ds.Tables["WarningType"] != null)) {
                    base.Tables.Add(new WarningTypeDataTable(ds.Tables["WarningType"]));
                }
                if ((ds.Tables["SystemLevelViolations"] != null)) {
                    base.Tables.Add(new SystemLevelViolationsDataTable(ds.Tables["SystemLevelViolations"]));
                }
                if ((ds.Tables["SystemLevelRuleViews"] != null)) {
                    base.Tables.Add(new SystemLevelRuleViewsDataTable(ds.Tables["SystemLevelRuleViews"]));
                }
                if ((ds.Tables["DeviceLevelRuleViews"] != null)) {
                    base.Tables.Add(new DeviceLevelRuleViewsDataTable(ds.Tables["DeviceLevelRuleViews"]));
                }
                if ((ds.Tables["DeviceLevelViolations"] != null)) {
                    base.Tables.Add(new DeviceLevelViolationsDataTable(ds.Tables["DeviceLevelViolations"]));
                }
                if ((ds.Tables["DeviceLevelRules"] != null)) {
                    base.Tables.Add(new DeviceLevelRulesDataTable(ds.Tables["DeviceLevelRules"]));
                }
                if ((ds.Tables["SystemLevelRules"] != null)) {
                    base.Tables.Add(new SystemLevelRulesDataTable(ds.Tables["SystemLevelRules"]));
                }
                if ((ds.Tables["EmployeeSummary"] != null)) {
                    base.Tables.Add(new EmployeeSummaryDataTable(ds.Tables["EmployeeSummary"]));
                }
                if ((ds.Tables["ReportErrors"] != null)) {
                    base.Tables.Add(new ReportErrorsDataTable(ds.Tables["ReportErrors"]));
                }
                if ((ds.Tables["ReportWarnings"] != null)) {
                    base.Tables.Add(new ReportWarningsDataTable(ds.Tables["ReportWarnings"]));
                }
                if ((ds.Tables["ClassOfService"] != null)) {
                    base.Tables.Add(new ClassOfServiceDataTable(ds.Tables["ClassOfService"]));
                }
                if ((ds.Tables["ClassOfRestriction"] != null)) {
                    base.Tables.Add(new ClassOfRestrictionDataTable(ds.Tables["ClassOfRestriction"]));
                }
                if ((ds.Tables["SystemOptions"] != null)) {
                    base.Tables.Add(new SystemOptionsDataTable(ds.Tables["SystemOptions"]));
                }
                if ((ds.Tables["tblConfig_SMDR"] != null)) {
                    base.Tables.Add(new tblConfig_SMDRDataTable(ds.Tables["tblConfig_SMDR"]));
                }
                if ((ds.Tables["tblConfig_Ports"] != null)) {
                    base.Tables.Add(new tblConfig_PortsDataTable(ds.Tables["tblConfig_Ports"]));
                }
                if ((ds.Tables["TrunkGroup"] != null)) {
                    base.Tables.Add(new TrunkGroupDataTable(ds.Tables["TrunkGroup"]));
                }
                if ((ds.Tables["TrunkGroupMember"] != null)) {
                    base.Tables.Add(new TrunkGroupMemberDataTable(ds.Tables["TrunkGroupMember"]));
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
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        /// <summary>
        ///Returns the schema of the dataset as an <see cref="T:System.Xml.Schema.XmlSchema"/> instance.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableSynchronizationParameters = ((SynchronizationParametersDataTable)(base.Tables["SynchronizationParameters"]));
            if ((initTable == true)) {
                if ((this.tableSynchronizationParameters != null)) {
                    this.tableSynchronizationParameters.InitVars();
                }
            }
            this.tableSynchronizationSummary = ((SynchronizationSummaryDataTable)(base.Tables["SynchronizationSummary"]));
            if ((initTable == true)) {
                if ((this.tableSynchronizationSummary != null)) {
                    this.tableSynchronizationSummary.InitVars();
                }
            }
            this.tableWarningsSummary = ((WarningsSummaryDataTable)(base.Tables["WarningsSummary"]));
            if ((initTable == true)) {
                if ((this.tableWarningsSummary != null)) {
                    this.tableWarningsSummary.InitVars();
                }
            }
            this.tableLicensingSummary = ((LicensingSummaryDataTable)(base.Tables["LicensingSummary"]));
            if ((initTable == true)) {
                if ((this.tableLicensingSummary != null)) {
                    this.tableLicensingSummary.InitVars();
                }
            }
            this.tableAgent = ((AgentDataTable)(base.Tables["Agent"]));
            if ((initTable == true)) {
                if ((this.tableAgent != null)) {
                    this.tableAgent.InitVars();
                }
            }
            this.tableEmployee = ((EmployeeDataTable)(base.Tables["Employee"]));
            if ((initTable == true)) {
                if ((this.tableEmployee != null)) {
                    this.tableEmployee.InitVars();
                }
            }
            this.tableQueue = ((QueueDataTable)(base.Tables["Queue"]));
            if ((initTable == true)) {
                if ((this.tableQueue != null)) {
                    this.tableQueue.InitVars();
                }
            }
            this.tableAgentGroup = ((AgentGroupDataTable)(base.Tables["AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tableAgentGroup != null)) {
                    this.tableAgentGroup.InitVars();
                }
            }
            this.tableExtension = ((ExtensionDataTable)(base.Tables["Extension"]));
            if ((initTable == true)) {
                if ((this.tableExtension != null)) {
                    this.tableExtension.InitVars();
                }
            }
            this.tableTrunk = ((TrunkDataTable)(base.Tables["Trunk"]));
            if ((initTable == true)) {
                if ((this.tableTrunk != null)) {
                    this.tableTrunk.InitVars();
                }
            }
            this.tableAgentToAgentGroupAssociation = ((AgentToAgentGroupAssociationDataTable)(base.Tables["AgentToAgentGroupAssociation"]));
            if ((initTable == true)) {
                if ((this.tableAgentToAgentGroupAssociation != null)) {
                    this.tableAgentToAgentGroupAssociation.InitVars();
                }
            }
            this.tableAgentGroupToQueueAssociation = ((AgentGroupToQueueAssociationDataTable)(base.Tables["AgentGroupToQueueAssociation"]));
            if ((initTable == true)) {
                if ((this.tableAgentGroupToQueueAssociation != null)) {
                    this.tableAgentGroupToQueueAssociation.InitVars();
                }
            }
            this.tableWarningDetail = ((WarningDetailDataTable)(base.Tables["WarningDetail"]));
            if ((initTable == true)) {
                if ((this.tableWarningDetail != null)) {
                    this.tableWarningDetail.InitVars();
                }
            }
            this.tableReportDetails = ((ReportDetailsDataTable)(base.Tables["ReportDetails"]));
            if ((initTable == true)) {
                if ((this.tableReportDetails != null)) {
                    this.tableReportDetails.InitVars();
                }
            }
            this.tableNodes = ((NodesDataTable)(base.Tables["Nodes"]));
            if ((initTable == true)) {
                if ((this.tableNodes != null)) {
                    this.tableNodes.InitVars();
                }
            }
            this.tableWarningType = ((WarningTypeDataTable)(base.Tables["WarningType"]));
            if ((initTable == true)) {
                if ((this.tableWarningType != null)) {
                    this.tableWarningType.InitVars();
                }
            }
            this.tableSystemLevelViolations = ((SystemLevelViolationsDataTable)(base.Tables["SystemLevelViolations"]));
            if ((initTable == true)) {
                if ((this.tableSystemLevelViolations != null)) {
                    this.tableSystemLevelViolations.InitVars();
                }
            }
            this.tableSystemLevelRuleViews = ((SystemLevelRuleViewsDataTable)(base.Tables["SystemLevelRuleViews"]));
            if ((initTable == true)) {
                if ((this.tableSystemLevelRuleViews != null)) {
                    this.tableSystemLevelRuleViews.InitVars();
                }
            }
            this.tableDeviceLevelRuleViews = ((DeviceLevelRuleViewsDataTable)(base.Tables["DeviceLevelRuleViews"]));
            if ((initTable == true)) {
                if ((this.tableDeviceLevelRuleViews != null)) {
                    this.tableDeviceLevelRuleViews.InitVars();
                }
            }
            this.tableDeviceLevelViolations = ((DeviceLevelViolationsDataTable)(base.Tables["DeviceLevelViolations"]));
            if ((initTable == true)) {
                if ((this.tableDeviceLevelViolations != null)) {
                    this.tableDeviceLevelViolations.InitVars();
                }
            }
            this.tableDeviceLevelRules = ((DeviceLevelRulesDataTable)(base.Tables["DeviceLevelRules"]));
            if ((initTable == true)) {
                if ((this.tableDeviceLevelRules != null)) {
                    this.tableDeviceLevelRules.InitVars();
                }
            }
            this.tableSystemLevelRules = ((SystemLevelRulesDataTable)(base.Tables["SystemLevelRules"]));
            if ((initTable == true)) {
                if ((this.tableSystemLevelRules != null)) {
                    this.tableSystemLevelRules.InitVars();
                }
            }
            this.tableEmployeeSummary = ((EmployeeSummaryDataTable)(base.Tables["EmployeeSummary"]));
            if ((initTable == true)) {
                if ((this.tableEmployeeSummary != null)) {
                    this.tableEmployeeSummary.InitVars();
                }
            }
            this.tableReportErrors = ((ReportErrorsDataTable)(base.Tables["ReportErrors"]));
            if ((initTable == true)) {
                if ((this.tableReportErrors != null)) {
                    this.tableReportErrors.InitVars();
                }
            }
            this.tableReportWarnings = ((ReportWarningsDataTable)(base.Tables["ReportWarnings"]));
            if ((initTable == true)) {
                if ((this.tableReportWarnings != null)) {
                    this.tableReportWarnings.InitVars();
                }
            }
            this.tableClassOfService = ((ClassOfServiceDataTable)(base.Tables["ClassOfService"]));
            if ((initTable == true)) {
                if ((this.tableClassOfService != null)) {
                    this.tableClassOfService.InitVars();
                }
            }
            this.tableClassOfRestriction = ((ClassOfRestrictionDataTable)(base.Tables["ClassOfRestriction"]));
            if ((initTable == true)) {
                if ((this.tableClassOfRestriction != null)) {
                    this.tableClassOfRestriction.InitVars();
                }
            }
            this.tableSystemOptions = ((SystemOptionsDataTable)(base.Tables["SystemOptions"]));
            if ((initTable == true)) {
                if ((this.tableSystemOptions != null)) {
                    this.tableSystemOptions.InitVars();
                }
            }
            this.tabletblConfig_SMDR = ((tblConfig_SMDRDataTable)(base.Tables["tblConfig_SMDR"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_SMDR != null)) {
                    this.tabletblConfig_SMDR.InitVars();
                }
            }
            this.tabletblConfig_Ports = ((tblConfig_PortsDataTable)(base.Tables["tblConfig_Ports"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Ports != null)) {
                    this.tabletblConfig_Ports.InitVars();
                }
            }
            this.tableTrunkGroup = ((TrunkGroupDataTable)(base.Tables["TrunkGroup"]));
            if ((initTable == true)) {
                if ((this.tableTrunkGroup != null)) {
                    this.tableTrunkGroup.InitVars();
                }
            }
            this.tableTrunkGroupMember = ((TrunkGroupMemberDataTable)(base.Tables["TrunkGroupMember"]));
            if ((initTable == true)) {
                if ((this.tableTrunkGroupMember != null)) {
                    this.tableTrunkGroupMember.InitVars();
                }
            }
            this.relationFK_SystemRuleFields_SystemLevelViolations = this.Relations["FK_SystemRuleFields_SystemLevelViolations"];
            this.relationNodes_AgentGroup = this.Relations["Nodes_AgentGroup"];
            this.relationWarningsSummary_Nodes = this.Relations["WarningsSummary_Nodes"];
            this.relationAgent_Nodes = this.Relations["Agent_Nodes"];
            this.relationQueue_Nodes = this.Relations["Queue_Nodes"];
            this.relationSynchronizationSummary_Nodes = this.Relations["SynchronizationSummary_Nodes"];
            this.relationNodes_Extension = this.Relations["Nodes_Extension"];
            this.relationNodes_Trunk = this.Relations["Nodes_Trunk"];
            this.relationNodes_WarningDetail = this.Relations["Nodes_WarningDetail"];
            this.relationNodes_SystemLevelViolations = this.Relations["Nodes_SystemLevelViolations"];
            this.relationNodes_DeviceLevelViolations = this.Relations["Nodes_DeviceLevelViolations"];
            this.relationDeviceLevelViolationTypes_DeviceLevelViolations = this.Relations["DeviceLevelViolationTypes_DeviceLevelViolations"];
            this.relationWarningType_WarningDetail = this.Relations["WarningType_WarningDetail"];
            this.relationSystemLevelRuleViews_SystemLevelViolations = this.Relations["SystemLevelRuleViews_SystemLevelViolations"];
            this.relationDeviceLevelRuleViews_DeviceLevelViolations = this.Relations["DeviceLevelRuleViews_DeviceLevelViolations"];
            this.relationSystemLevelRuleViews_SystemLevelRules = this.Relations["SystemLevelRuleViews_SystemLevelRules"];
            this.relationDeviceLevelRuleViews_DeviceLevelRules = this.Relations["DeviceLevelRuleViews_DeviceLevelRules"];
            this.relationNodes_Employee = this.Relations["Nodes_Employee"];
            this.relationNodes_ClassOfService = this.Relations["Nodes_ClassOfService"];
            this.relationNodes_ClassOfRestriction = this.Relations["Nodes_ClassOfRestriction"];
            this.relationNodes_SystemOptions = this.Relations["Nodes_SystemOptions"];
            this.relationNodes_tblConfig_SMDR = this.Relations["Nodes_tblConfig_SMDR"];
            this.relationNodes_tblConfig_Ports = this.Relations["Nodes_tblConfig_Ports"];
            this.relationNodes_TrunkGroup = this.Relations["Nodes_TrunkGroup"];
        }
    }
}
#pragma warning restore 1591
