namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSQueue : global::System.Data.DataSet {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["tblConfig_Agent"] != null)) {
                    base.Tables.Add(new tblConfig_AgentDataTable(ds.Tables["tblConfig_Agent"]));
                }
                if ((ds.Tables["tblConfig_AgentGroup"] != null)) {
                    base.Tables.Add(new tblConfig_AgentGroupDataTable(ds.Tables["tblConfig_AgentGroup"]));
                }
                if ((ds.Tables["tblConfig_AgentGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_AgentGroupMembersDataTable(ds.Tables["tblConfig_AgentGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_Employee"] != null)) {
                    base.Tables.Add(new tblConfig_EmployeeDataTable(ds.Tables["tblConfig_Employee"]));
                }
                if ((ds.Tables["tblConfig_QueueAgentGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_QueueAgentGroupMembersDataTable(ds.Tables["tblConfig_QueueAgentGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_QueueAgentGroupMembers_OverflowTime"] != null)) {
                    base.Tables.Add(new tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable(ds.Tables["tblConfig_QueueAgentGroupMembers_OverflowTime"]));
                }
                if ((ds.Tables["tblConfig_QueueControlPlan"] != null)) {
                    base.Tables.Add(new tblConfig_QueueControlPlanDataTable(ds.Tables["tblConfig_QueueControlPlan"]));
                }
                if ((ds.Tables["tblConfig_QueueControlPlan_DecisionTree"] != null)) {
                    base.Tables.Add(new tblConfig_QueueControlPlan_DecisionTreeDataTable(ds.Tables["tblConfig_QueueControlPlan_DecisionTree"]));
                }
                if ((ds.Tables["tblConfig_QueueGroup"] != null)) {
                    base.Tables.Add(new tblConfig_QueueGroupDataTable(ds.Tables["tblConfig_QueueGroup"]));
                }
                if ((ds.Tables["tblConfig_QueueGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_QueueGroupMembersDataTable(ds.Tables["tblConfig_QueueGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_QueueSpectrums"] != null)) {
                    base.Tables.Add(new tblConfig_QueueSpectrumsDataTable(ds.Tables["tblConfig_QueueSpectrums"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_NodeDataTable(ds.Tables["tblEnterpriseConfig_Node"]));
                }
                if ((ds.Tables["tblQueueNow"] != null)) {
                    base.Tables.Add(new tblQueueNowDataTable(ds.Tables["tblQueueNow"]));
                }
                if ((ds.Tables["tblQueueGroupNow"] != null)) {
                    base.Tables.Add(new tblQueueGroupNowDataTable(ds.Tables["tblQueueGroupNow"]));
                }
                if ((ds.Tables["tblQueueByPeriod"] != null)) {
                    base.Tables.Add(new tblQueueByPeriodDataTable(ds.Tables["tblQueueByPeriod"]));
                }
                if ((ds.Tables["tblQueueTotal"] != null)) {
                    base.Tables.Add(new tblQueueTotalDataTable(ds.Tables["tblQueueTotal"]));
                }
                if ((ds.Tables["tblAgentShift"] != null)) {
                    base.Tables.Add(new tblAgentShiftDataTable(ds.Tables["tblAgentShift"]));
                }
                if ((ds.Tables["tblAgentGroupShift"] != null)) {
                    base.Tables.Add(new tblAgentGroupShiftDataTable(ds.Tables["tblAgentGroupShift"]));
                }
                if ((ds.Tables["tblConfig_Attributes_Chat_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_Chat_QueueDataTable(ds.Tables["tblConfig_Attributes_Chat_Queue"]));
                }
                if ((ds.Tables["tblConfig_Attributes_Exchange_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_Exchange_QueueDataTable(ds.Tables["tblConfig_Attributes_Exchange_Queue"]));
                }
                if ((ds.Tables["tblConfig_Attributes_OpenMedia_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_OpenMedia_QueueDataTable(ds.Tables["tblConfig_Attributes_OpenMedia_Queue"]));
                }
                if ((ds.Tables["tblConfig_Attributes_Mitai_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_Mitai_QueueDataTable(ds.Tables["tblConfig_Attributes_Mitai_Queue"]));
                }
                if ((ds.Tables["tblConfig_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_QueueDataTable(ds.Tables["tblConfig_Queue"]));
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
            this.tabletblConfig_Employee = ((tblConfig_EmployeeDataTable)(base.Tables["tblConfig_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Employee != null)) {
                    this.tabletblConfig_Employee.InitVars();
                }
            }
            this.tabletblConfig_QueueAgentGroupMembers = ((tblConfig_QueueAgentGroupMembersDataTable)(base.Tables["tblConfig_QueueAgentGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueAgentGroupMembers != null)) {
                    this.tabletblConfig_QueueAgentGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_QueueAgentGroupMembers_OverflowTime = ((tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable)(base.Tables["tblConfig_QueueAgentGroupMembers_OverflowTime"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueAgentGroupMembers_OverflowTime != null)) {
                    this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.InitVars();
                }
            }
            this.tabletblConfig_QueueControlPlan = ((tblConfig_QueueControlPlanDataTable)(base.Tables["tblConfig_QueueControlPlan"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueControlPlan != null)) {
                    this.tabletblConfig_QueueControlPlan.InitVars();
                }
            }
            this.tabletblConfig_QueueControlPlan_DecisionTree = ((tblConfig_QueueControlPlan_DecisionTreeDataTable)(base.Tables["tblConfig_QueueControlPlan_DecisionTree"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueControlPlan_DecisionTree != null)) {
                    this.tabletblConfig_QueueControlPlan_DecisionTree.InitVars();
                }
            }
            this.tabletblConfig_QueueGroup = ((tblConfig_QueueGroupDataTable)(base.Tables["tblConfig_QueueGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueGroup != null)) {
                    this.tabletblConfig_QueueGroup.InitVars();
                }
            }
            this.tabletblConfig_QueueGroupMembers = ((tblConfig_QueueGroupMembersDataTable)(base.Tables["tblConfig_QueueGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueGroupMembers != null)) {
                    this.tabletblConfig_QueueGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_QueueSpectrums = ((tblConfig_QueueSpectrumsDataTable)(base.Tables["tblConfig_QueueSpectrums"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_QueueSpectrums != null)) {
                    this.tabletblConfig_QueueSpectrums.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node = ((tblEnterpriseConfig_NodeDataTable)(base.Tables["tblEnterpriseConfig_Node"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node != null)) {
                    this.tabletblEnterpriseConfig_Node.InitVars();
                }
            }
            this.tabletblQueueNow = ((tblQueueNowDataTable)(base.Tables["tblQueueNow"]));
            if ((initTable == true)) {
                if ((this.tabletblQueueNow != null)) {
                    this.tabletblQueueNow.InitVars();
                }
            }
            this.tabletblQueueGroupNow = ((tblQueueGroupNowDataTable)(base.Tables["tblQueueGroupNow"]));
            if ((initTable == true)) {
                if ((this.tabletblQueueGroupNow != null)) {
                    this.tabletblQueueGroupNow.InitVars();
                }
            }
            this.tabletblQueueByPeriod = ((tblQueueByPeriodDataTable)(base.Tables["tblQueueByPeriod"]));
            if ((initTable == true)) {
                if ((this.tabletblQueueByPeriod != null)) {
                    this.tabletblQueueByPeriod.InitVars();
                }
            }
            this.tabletblQueueTotal = ((tblQueueTotalDataTable)(base.Tables["tblQueueTotal"]));
            if ((initTable == true)) {
                if ((this.tabletblQueueTotal != null)) {
                    this.tabletblQueueTotal.InitVars();
                }
            }
            this.tabletblAgentShift = ((tblAgentShiftDataTable)(base.Tables["tblAgentShift"]));
            if ((initTable == true)) {
                if ((this.tabletblAgentShift != null)) {
                    this.tabletblAgentShift.InitVars();
                }
            }
            this.tabletblAgentGroupShift = ((tblAgentGroupShiftDataTable)(base.Tables["tblAgentGroupShift"]));
            if ((initTable == true)) {
                if ((this.tabletblAgentGroupShift != null)) {
                    this.tabletblAgentGroupShift.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Chat_Queue = ((tblConfig_Attributes_Chat_QueueDataTable)(base.Tables["tblConfig_Attributes_Chat_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Chat_Queue != null)) {
                    this.tabletblConfig_Attributes_Chat_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Exchange_Queue = ((tblConfig_Attributes_Exchange_QueueDataTable)(base.Tables["tblConfig_Attributes_Exchange_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Exchange_Queue != null)) {
                    this.tabletblConfig_Attributes_Exchange_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_OpenMedia_Queue = ((tblConfig_Attributes_OpenMedia_QueueDataTable)(base.Tables["tblConfig_Attributes_OpenMedia_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_OpenMedia_Queue != null)) {
                    this.tabletblConfig_Attributes_OpenMedia_Queue.InitVars();
                }
            }
            this.tabletblConfig_Attributes_Mitai_Queue = ((tblConfig_Attributes_Mitai_QueueDataTable)(base.Tables["tblConfig_Attributes_Mitai_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Mitai_Queue != null)) {
                    this.tabletblConfig_Attributes_Mitai_Queue.InitVars();
                }
            }
            this.tabletblConfig_Queue = ((tblConfig_QueueDataTable)(base.Tables["tblConfig_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Queue != null)) {
                    this.tabletblConfig_Queue.InitVars();
                }
            }
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_Agent_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint = this.Relations["tblConfig_Employee_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = this.Relations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint = this.Relations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_QueueAgentGroupMembers_tblConfig_QueueAgentGroupMembers_OverflowTime_fk_constraint = this.Relations["tblConfig_QueueAgentGroupMembers_tblConfig_QueueAgentGroupMembers_OverflowTime" +
                    "_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"];
            this.relationtblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint = this.Relations["tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constrai" +
                    "nt"];
            this.relationtblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint"];
            this.relationFK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers = this.Relations["FK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers"];
            this.relationtblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint = this.Relations["tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint"];
            this.relationtblConfig_QueueGrouptblQueueGroupNow = this.Relations["tblConfig_QueueGrouptblQueueGroupNow"];
            this.relationtblConfig_QueuetblQueueByPeriod = this.Relations["tblConfig_QueuetblQueueByPeriod"];
            this.relationtblConfig_QueuetblQueueTotal = this.Relations["tblConfig_QueuetblQueueTotal"];
            this.relationtblConfig_AgenttblAgentShift = this.Relations["tblConfig_AgenttblAgentShift"];
            this.relationtblAgentGroupShifttblAgentShift = this.Relations["tblAgentGroupShifttblAgentShift"];
            this.relationtblConfig_AgentGrouptblAgentGroupShift = this.Relations["tblConfig_AgentGrouptblAgentGroupShift"];
            this.relationtblQueueNowtblAgentGroupShift = this.Relations["tblQueueNowtblAgentGroupShift"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint = this.Relations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent = this.Relations["tblEnterpriseConfig_Node_tblConfig_Agent"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup = this.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup"];
        }
    }
}

#pragma warning restore 1591
