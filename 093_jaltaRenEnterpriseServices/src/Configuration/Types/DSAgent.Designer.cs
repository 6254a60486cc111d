namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSAgent : global::System.Data.DataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tabletblConfig_Agent = ((tblConfig_AgentDataTable)(base.Tables["tblConfig_Agent"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Agent != null)) {
                    this.tabletblConfig_Agent.InitVars();
                }
            }
            this.tabletblConfig_AgentGroup = ((tblConfig_AgentGroupDataTable)(base.Tables["tblConfig_AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AgentGroup != null)) {
                    this.tabletblConfig_AgentGroup.InitVars();
                }
            }
            this.tabletblConfig_AgentGroupMembers = ((tblConfig_AgentGroupMembersDataTable)(base.Tables["tblConfig_AgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AgentGroupMembers != null)) {
                    this.tabletblConfig_AgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_AgentGroupMembers_SkillLevel = ((tblConfig_AgentGroupMembers_SkillLevelDataTable)(base.Tables["tblConfig_AgentGroupMembers_SkillLevel"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AgentGroupMembers_SkillLevel != null)) {
                    this.tabletblConfig_AgentGroupMembers_SkillLevel.InitVars();
                }
            }
            this.tabletblConfig_Employee = ((tblConfig_EmployeeDataTable)(base.Tables["tblConfig_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Employee != null)) {
                    this.tabletblConfig_Employee.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Enterprise = ((tblEnterpriseConfig_EnterpriseDataTable)(base.Tables["tblEnterpriseConfig_Enterprise"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Enterprise != null)) {
                    this.tabletblEnterpriseConfig_Enterprise.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node = ((tblEnterpriseConfig_NodeDataTable)(base.Tables["tblEnterpriseConfig_Node"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node != null)) {
                    this.tabletblEnterpriseConfig_Node.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site = ((tblEnterpriseConfig_SiteDataTable)(base.Tables["tblEnterpriseConfig_Site"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site != null)) {
                    this.tabletblEnterpriseConfig_Site.InitVars();
                }
            }
            this.tabletblState = ((tblStateDataTable)(base.Tables["tblState"]));
            if ((initTable == true)) {
                if ((this.tabletblState != null)) {
                    this.tabletblState.InitVars();
                }
            }
            this.tabletblAgentShift = ((tblAgentShiftDataTable)(base.Tables["tblAgentShift"]));
            if ((initTable == true)) {
                if ((this.tabletblAgentShift != null)) {
                    this.tabletblAgentShift.InitVars();
                }
            }
            this.tabletblVoiceData = ((tblVoiceDataDataTable)(base.Tables["tblVoiceData"]));
            if ((initTable == true)) {
                if ((this.tabletblVoiceData != null)) {
                    this.tabletblVoiceData.InitVars();
                }
            }
            this.tabletblEmailData = ((tblEmailDataDataTable)(base.Tables["tblEmailData"]));
            if ((initTable == true)) {
                if ((this.tabletblEmailData != null)) {
                    this.tabletblEmailData.InitVars();
                }
            }
            this.tabletblChatData = ((tblChatDataDataTable)(base.Tables["tblChatData"]));
            if ((initTable == true)) {
                if ((this.tabletblChatData != null)) {
                    this.tabletblChatData.InitVars();
                }
            }
            this.tabletblFaxData = ((tblFaxDataDataTable)(base.Tables["tblFaxData"]));
            if ((initTable == true)) {
                if ((this.tabletblFaxData != null)) {
                    this.tabletblFaxData.InitVars();
                }
            }
            this.tabletblMultimediaState = ((tblMultimediaStateDataTable)(base.Tables["tblMultimediaState"]));
            if ((initTable == true)) {
                if ((this.tabletblMultimediaState != null)) {
                    this.tabletblMultimediaState.InitVars();
                }
            }
            this.tabletblEnterprise_ClusterName = ((tblEnterprise_ClusterNameDataTable)(base.Tables["tblEnterprise_ClusterName"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_ClusterName != null)) {
                    this.tabletblEnterprise_ClusterName.InitVars();
                }
            }
            this.tabletblConfig_Queue = ((tblConfig_QueueDataTable)(base.Tables["tblConfig_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Queue != null)) {
                    this.tabletblConfig_Queue.InitVars();
                }
            }
            this.tabletblConfig_QueueAgentGroupMembers = ((tblConfig_QueueAgentGroupMembersDataTable)(base.Tables["tblConfig_QueueAgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueAgentGroupMembers != null)) {
                    this.tabletblConfig_QueueAgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_CA_Rate = ((tblConfig_CA_RateDataTable)(base.Tables["tblConfig_CA_Rate"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_Rate != null)) {
                    this.tabletblConfig_CA_Rate.InitVars();
                }
            }
            this.tabletblConfig_CA_ChargeBand = ((tblConfig_CA_ChargeBandDataTable)(base.Tables["tblConfig_CA_ChargeBand"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_CA_ChargeBand != null)) {
                    this.tabletblConfig_CA_ChargeBand.InitVars();
                }
            }
            this.tabletblCCS_Recurrence = ((tblCCS_RecurrenceDataTable)(base.Tables["tblCCS_Recurrence"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_Recurrence != null)) {
                    this.tabletblCCS_Recurrence.InitVars();
                }
            }
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = this.Relations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_AgentGroupMembers_tblConfig_AgentGroupMembers_SkillLevel_fk_constraint = this.Relations["tblConfig_AgentGroupMembers_tblConfig_AgentGroupMembers_SkillLevel_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = this.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblConfig_AgenttblState = this.Relations["tblConfig_AgenttblState"];
            this.relationtblConfig_AgenttblAgentShift = this.Relations["tblConfig_AgenttblAgentShift"];
            this.relationtblStateVoiceData = this.Relations["tblStateVoiceData"];
            this.relationtblMultimediaStatetblVoiceData = this.Relations["tblMultimediaStatetblVoiceData"];
            this.relationtblStateEmailData = this.Relations["tblStateEmailData"];
            this.relationtblMultimediaStatetblEmailData = this.Relations["tblMultimediaStatetblEmailData"];
            this.relationtblStateChatData = this.Relations["tblStateChatData"];
            this.relationtblMultimediaStatetblChatData = this.Relations["tblMultimediaStatetblChatData"];
            this.relationtblStateFaxData = this.Relations["tblStateFaxData"];
            this.relationtblMultimediaStatetblFaxData = this.Relations["tblMultimediaStatetblFaxData"];
            this.relationtblConfig_EmployeetblMultimediaState = this.Relations["tblConfig_EmployeetblMultimediaState"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent = this.Relations["tblEnterpriseConfig_Node_tblConfig_Agent"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup = this.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup"];
            this.relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node = this.Relations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node"];
            this.relationFK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue = this.Relations["FK_tblConfig_QueueAgentGroupMembers_tblConfig_Queue"];
            this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers = this.Relations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers"];
        }
    }
}
