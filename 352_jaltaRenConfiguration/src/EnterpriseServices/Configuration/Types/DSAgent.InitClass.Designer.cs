namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSAgent")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSAgent : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() 
		{
			this.DataSetName = "DSAgent";
            this.Prefix = "";
            this.Namespace = "http://www.jaltaren.com/es/2005/07/configuration/types/DSAgent.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletblConfig_Agent = new tblConfig_AgentDataTable(false);
            base.Tables.Add(this.tabletblConfig_Agent);
            this.tabletblConfig_AgentGroup = new tblConfig_AgentGroupDataTable();
            base.Tables.Add(this.tabletblConfig_AgentGroup);
            this.tabletblConfig_AgentGroupMembers = new tblConfig_AgentGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_AgentGroupMembers);
            this.tabletblConfig_AgentGroupMembers_SkillLevel = new tblConfig_AgentGroupMembers_SkillLevelDataTable();
            base.Tables.Add(this.tabletblConfig_AgentGroupMembers_SkillLevel);
            this.tabletblConfig_Employee = new tblConfig_EmployeeDataTable();
            base.Tables.Add(this.tabletblConfig_Employee);
            this.tabletblEnterpriseConfig_Enterprise = new tblEnterpriseConfig_EnterpriseDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Enterprise);
            this.tabletblEnterpriseConfig_Node = new tblEnterpriseConfig_NodeDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node);
            this.tabletblEnterpriseConfig_Site = new tblEnterpriseConfig_SiteDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Site);
            this.tabletblState = new tblStateDataTable();
            base.Tables.Add(this.tabletblState);
            this.tabletblAgentShift = new tblAgentShiftDataTable();
            base.Tables.Add(this.tabletblAgentShift);
            this.tabletblVoiceData = new tblVoiceDataDataTable();
            base.Tables.Add(this.tabletblVoiceData);
            this.tabletblEmailData = new tblEmailDataDataTable();
            base.Tables.Add(this.tabletblEmailData);
            this.tabletblChatData = new tblChatDataDataTable();
            base.Tables.Add(this.tabletblChatData);
            this.tabletblFaxData = new tblFaxDataDataTable();
            base.Tables.Add(this.tabletblFaxData);
            this.tabletblMultimediaState = new tblMultimediaStateDataTable();
            base.Tables.Add(this.tabletblMultimediaState);
            this.tabletblEnterprise_ClusterName = new tblEnterprise_ClusterNameDataTable();
            base.Tables.Add(this.tabletblEnterprise_ClusterName);
            this.tabletblConfig_Queue = new tblConfig_QueueDataTable();
            base.Tables.Add(this.tabletblConfig_Queue);
            this.tabletblConfig_QueueAgentGroupMembers = new tblConfig_QueueAgentGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_QueueAgentGroupMembers);
            this.tabletblConfig_CA_Rate = new tblConfig_CA_RateDataTable();
            base.Tables.Add(this.tabletblConfig_CA_Rate);
            this.tabletblConfig_CA_ChargeBand = new tblConfig_CA_ChargeBandDataTable();
            base.Tables.Add(this.tabletblConfig_CA_ChargeBand);
            this.tabletblCCS_Recurrence = new tblCCS_RecurrenceDataTable();
            base.Tables.Add(this.tabletblCCS_Recurrence);
			global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKSiteColumn});
            this.tabletblConfig_Agent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Employee_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKEmployeeColumn});
            this.tabletblConfig_Agent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKNodeColumn});
            this.tabletblConfig_Agent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKNodeColumn});
            this.tabletblConfig_AgentGroup.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn});
            this.tabletblConfig_AgentGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentColumn});
            this.tabletblConfig_AgentGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_AgentGroupMembers_tblConfig_AgentGroupMembers_SkillLevel_fk_constrain" +
                    "t", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers_SkillLevel.FKAgentGroupMembersColumn});
            this.tabletblConfig_AgentGroupMembers_SkillLevel.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKSiteColumn});
            this.tabletblEnterpriseConfig_Node.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn});
            this.tabletblEnterpriseConfig_Site.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Enterprise.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn});
            this.tabletblEnterpriseConfig_Site.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_AgenttblState", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn});
            this.tabletblState.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_AgenttblAgentShift", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentShift.PkeyColumn});
            this.tabletblAgentShift.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblMultimediaStatetblVoiceData", new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblVoiceData.FKEmployeeColumn});
            this.tabletblVoiceData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblStateVoiceData", new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblVoiceData.FKAgentStateColumn});
            this.tabletblVoiceData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblMultimediaStatetblEmailData", new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmailData.FKEmployeeColumn});
            this.tabletblEmailData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblStateEmailData", new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmailData.FKAgentStateColumn});
            this.tabletblEmailData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblMultimediaStatetblChatData", new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblChatData.FKEmployeeColumn});
            this.tabletblChatData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblStateChatData", new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblChatData.FKAgentStateColumn});
            this.tabletblChatData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblMultimediaStatetblFaxData", new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblFaxData.FKEmployeeColumn});
            this.tabletblFaxData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblStateFaxData", new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblFaxData.FKAgentStateColumn});
            this.tabletblFaxData.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_EmployeetblMultimediaState", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn});
            this.tabletblMultimediaState.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblCCS_Recurrence_tblConfig_CA_ChargeBand", new global::System.Data.DataColumn[] {
                        this.tabletblCCS_Recurrence.RecurrenceIDColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn});
            this.tabletblConfig_CA_ChargeBand.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblConfig_CA_ChargeBand_tblConfig_CA_Rate", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_CA_Rate.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_CA_ChargeBand.FKRateColumn});
            this.tabletblConfig_CA_ChargeBand.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint);
            relationtblConfig_Employee_tblConfig_Agent_fk_constraint = new global::System.Data.DataRelation("tblConfig_Employee_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint);
            relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint);
            relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint);
            relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint);
            relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentColumn}, false);
            this.Relations.Add(this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint);
            relationtblConfig_AgentGroupMembers_tblConfig_AgentGroupMembers_SkillLevel_fk_constraint = new global::System.Data.DataRelation("tblConfig_AgentGroupMembers_tblConfig_AgentGroupMembers_SkillLevel_fk_constrai" +
                    "nt", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers_SkillLevel.FKAgentGroupMembersColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgentGroupMembers_tblConfig_AgentGroupMembers_SkillLevel_fk_constraint);
            relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint);
            relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint);
            relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Enterprise.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint);
            relationtblConfig_AgenttblState = new global::System.Data.DataRelation("tblConfig_AgenttblState", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgenttblState);
            relationtblConfig_AgenttblAgentShift = new global::System.Data.DataRelation("tblConfig_AgenttblAgentShift", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentShift.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgenttblAgentShift);
            relationtblMultimediaStatetblVoiceData = new global::System.Data.DataRelation("tblMultimediaStatetblVoiceData", new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblVoiceData.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblMultimediaStatetblVoiceData);
            relationtblStateVoiceData = new global::System.Data.DataRelation("tblStateVoiceData", new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblVoiceData.FKAgentStateColumn}, false);
            this.Relations.Add(this.relationtblStateVoiceData);
            relationtblMultimediaStatetblEmailData = new global::System.Data.DataRelation("tblMultimediaStatetblEmailData", new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmailData.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblMultimediaStatetblEmailData);
            relationtblStateEmailData = new global::System.Data.DataRelation("tblStateEmailData", new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmailData.FKAgentStateColumn}, false);
            this.Relations.Add(this.relationtblStateEmailData);
            relationtblMultimediaStatetblChatData = new global::System.Data.DataRelation("tblMultimediaStatetblChatData", new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblChatData.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblMultimediaStatetblChatData);
            relationtblStateChatData = new global::System.Data.DataRelation("tblStateChatData", new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblChatData.FKAgentStateColumn}, false);
            this.Relations.Add(this.relationtblStateChatData);
            relationtblMultimediaStatetblFaxData = new global::System.Data.DataRelation("tblMultimediaStatetblFaxData", new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblFaxData.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblMultimediaStatetblFaxData);
            relationtblStateFaxData = new global::System.Data.DataRelation("tblStateFaxData", new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblFaxData.FKAgentStateColumn}, false);
            this.Relations.Add(this.relationtblStateFaxData);
            relationtblConfig_EmployeetblMultimediaState = new global::System.Data.DataRelation("tblConfig_EmployeetblMultimediaState", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblMultimediaState.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_EmployeetblMultimediaState);
            relationtblEnterpriseConfig_Node_tblConfig_Agent = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_Agent", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKFailOverColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_Agent);
            relationtblEnterpriseConfig_Node_tblConfig_AgentGroup = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_AgentGroup", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKFailOverColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup);
            relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node = new global::System.Data.DataRelation("tblEnterprise_ClusterName_tblEnterpriseConfig_Node", new global::System.Data.DataColumn[] {
                        this.tabletblEnterprise_ClusterName.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKClusterNameColumn}, false);
            this.Relations.Add(this.relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node);
            relationFK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue = new global::System.Data.DataRelation("FK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue);
            relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers = new global::System.Data.DataRelation("tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers);
		}
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_Agent() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_AgentGroup() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_AgentGroupMembers() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_AgentGroupMembers_SkillLevel() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_Employee() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Enterprise() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Site() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblState() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblAgentShift() {
            return false;
        }
    }
}
