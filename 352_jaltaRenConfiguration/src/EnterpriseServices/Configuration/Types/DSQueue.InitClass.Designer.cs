namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSQueue : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSQueue";
            this.Prefix = "";
            this.Namespace = "http://www.jaltaren.com/es/2005/07/configuration/types/DSQueue.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletblConfig_Agent = new tblConfig_AgentDataTable(false);
            base.Tables.Add(this.tabletblConfig_Agent);
            this.tabletblConfig_AgentGroup = new tblConfig_AgentGroupDataTable();
            base.Tables.Add(this.tabletblConfig_AgentGroup);
            this.tabletblConfig_AgentGroupMembers = new tblConfig_AgentGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_AgentGroupMembers);
            this.tabletblConfig_Employee = new tblConfig_EmployeeDataTable();
            base.Tables.Add(this.tabletblConfig_Employee);
            this.tabletblConfig_QueueAgentGroupMembers = new tblConfig_QueueAgentGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_QueueAgentGroupMembers);
            this.tabletblConfig_QueueAgentGroupMembers_OverflowTime = new tblConfig_QueueAgentGroupMembers_OverflowTimeDataTable();
            base.Tables.Add(this.tabletblConfig_QueueAgentGroupMembers_OverflowTime);
            this.tabletblConfig_QueueControlPlan = new tblConfig_QueueControlPlanDataTable();
            base.Tables.Add(this.tabletblConfig_QueueControlPlan);
            this.tabletblConfig_QueueControlPlan_DecisionTree = new tblConfig_QueueControlPlan_DecisionTreeDataTable();
            base.Tables.Add(this.tabletblConfig_QueueControlPlan_DecisionTree);
            this.tabletblConfig_QueueGroup = new tblConfig_QueueGroupDataTable();
            base.Tables.Add(this.tabletblConfig_QueueGroup);
            this.tabletblConfig_QueueGroupMembers = new tblConfig_QueueGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_QueueGroupMembers);
            this.tabletblConfig_QueueSpectrums = new tblConfig_QueueSpectrumsDataTable();
            base.Tables.Add(this.tabletblConfig_QueueSpectrums);
            this.tabletblEnterpriseConfig_Node = new tblEnterpriseConfig_NodeDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node);
            this.tabletblQueueNow = new tblQueueNowDataTable();
            base.Tables.Add(this.tabletblQueueNow);
            this.tabletblQueueGroupNow = new tblQueueGroupNowDataTable();
            base.Tables.Add(this.tabletblQueueGroupNow);
            this.tabletblQueueByPeriod = new tblQueueByPeriodDataTable();
            base.Tables.Add(this.tabletblQueueByPeriod);
            this.tabletblQueueTotal = new tblQueueTotalDataTable();
            base.Tables.Add(this.tabletblQueueTotal);
            this.tabletblAgentShift = new tblAgentShiftDataTable();
            base.Tables.Add(this.tabletblAgentShift);
            this.tabletblAgentGroupShift = new tblAgentGroupShiftDataTable();
            base.Tables.Add(this.tabletblAgentGroupShift);
            this.tabletblConfig_Attributes_Chat_Queue = new tblConfig_Attributes_Chat_QueueDataTable();
            base.Tables.Add(this.tabletblConfig_Attributes_Chat_Queue);
            this.tabletblConfig_Attributes_Exchange_Queue = new tblConfig_Attributes_Exchange_QueueDataTable();
            base.Tables.Add(this.tabletblConfig_Attributes_Exchange_Queue);
            this.tabletblConfig_Attributes_OpenMedia_Queue = new tblConfig_Attributes_OpenMedia_QueueDataTable();
            base.Tables.Add(this.tabletblConfig_Attributes_OpenMedia_Queue);
            this.tabletblConfig_Attributes_Mitai_Queue = new tblConfig_Attributes_Mitai_QueueDataTable();
            base.Tables.Add(this.tabletblConfig_Attributes_Mitai_Queue);
            this.tabletblConfig_Queue = new tblConfig_QueueDataTable();
            base.Tables.Add(this.tabletblConfig_Queue);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKNodeColumn});
            this.tabletblConfig_Agent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Agent_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKMasterAgentColumn});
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKNodeColumn});
            this.tabletblConfig_AgentGroup.Constraints.Add(fkc);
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn});
            this.tabletblConfig_AgentGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn});
            this.tabletblConfig_QueueAgentGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn});
            this.tabletblConfig_QueueAgentGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_QueueAgentGroupMembers_tblConfig_QueueAgentGroupMembers_OverflowTime_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.FKQueueAgentGroupMembersColumn});
            this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn});
            this.tabletblConfig_QueueControlPlan.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn});
            this.tabletblConfig_QueueControlPlan.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueControlPlan.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn});
            this.tabletblConfig_QueueControlPlan_DecisionTree.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueGroupMembers.FKQueueColumn});
            this.tabletblConfig_QueueGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueGroupMembers.FKQueueGroupColumn});
            this.tabletblConfig_QueueGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueSpectrums.FKQueueColumn});
            this.tabletblConfig_QueueSpectrums.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_QueueGrouptblQueueGroupNow", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblQueueGroupNow.PkeyColumn});
            this.tabletblQueueGroupNow.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_QueuetblQueueByPeriod", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblQueueByPeriod.PkeyColumn});
            this.tabletblQueueByPeriod.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_QueuetblQueueTotal", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblQueueTotal.PkeyColumn});
            this.tabletblQueueTotal.Constraints.Add(fkc);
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblAgentGroupShifttblAgentShift", new global::System.Data.DataColumn[] {
                        this.tabletblAgentGroupShift.PkeyColumn,
                        this.tabletblAgentGroupShift.PKQueueColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentShift.PKGroupColumn,
                        this.tabletblAgentShift.PKQueueColumn});
            this.tabletblAgentShift.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_AgentGrouptblAgentGroupShift", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentGroupShift.PkeyColumn});
            this.tabletblAgentGroupShift.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblQueueNowtblAgentGroupShift", new global::System.Data.DataColumn[] {
                        this.tabletblQueueNow.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentGroupShift.PKQueueColumn});
            this.tabletblAgentGroupShift.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.FKNodeColumn});
            this.tabletblConfig_Queue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint);
            this.relationtblConfig_Agent_tblConfig_Agent_fk_constraint = new global::System.Data.DataRelation("tblConfig_Agent_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKMasterAgentColumn}, false);
            this.Relations.Add(this.relationtblConfig_Agent_tblConfig_Agent_fk_constraint);
            this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint = new global::System.Data.DataRelation("tblConfig_Employee_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint);
            this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentColumn}, false);
            this.Relations.Add(this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint);
            this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint);
            this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint);
            this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn}, false);
            this.Relations.Add(this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint);
            this.relationtblConfig_QueueAgentGroupMembers_tblConfig_QueueAgentGroupMembers_OverflowTime_fk_constraint = new global::System.Data.DataRelation("tblConfig_QueueAgentGroupMembers_tblConfig_QueueAgentGroupMembers_OverflowTim" +
                    "e_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers_OverflowTime.FKQueueAgentGroupMembersColumn}, false);
            this.Relations.Add(this.relationtblConfig_QueueAgentGroupMembers_tblConfig_QueueAgentGroupMembers_OverflowTime_fk_constraint);
            this.relationtblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint = new global::System.Data.DataRelation("tblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueControlPlan.FKQueueToMonitorColumn}, false);
            this.Relations.Add(this.relationtblConfig_Queue_tblConfig_QueueControlPlan1_fk_constraint);
            this.relationtblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint = new global::System.Data.DataRelation("tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueControlPlan.FKQueueToAffectColumn}, false);
            this.Relations.Add(this.relationtblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint);
            this.relationtblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint = new global::System.Data.DataRelation("tblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constrai" +
                    "nt", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueControlPlan.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueControlPlan_DecisionTree.FKPlanColumn}, false);
            this.Relations.Add(this.relationtblConfig_QueueControlPlan_tblConfig_QueueControlPlan_DecisionTree_fk_constraint);
            this.relationtblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueGroupMembers.FKQueueColumn}, false);
            this.Relations.Add(this.relationtblConfig_Queue_tblConfig_QueueGroupMembers_fk_constraint);
            this.relationFK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers = new global::System.Data.DataRelation("FK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueGroupMembers.FKQueueGroupColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_QueueGroup_tblConfig_QueueGroupMembers);
            this.relationtblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint = new global::System.Data.DataRelation("tblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueSpectrums.FKQueueColumn}, false);
            this.Relations.Add(this.relationtblConfig_Queue_tblConfig_QueueSpectrums_fk_constraint);
            this.relationtblConfig_QueueGrouptblQueueGroupNow = new global::System.Data.DataRelation("tblConfig_QueueGrouptblQueueGroupNow", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblQueueGroupNow.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_QueueGrouptblQueueGroupNow);
            this.relationtblConfig_QueuetblQueueByPeriod = new global::System.Data.DataRelation("tblConfig_QueuetblQueueByPeriod", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblQueueByPeriod.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_QueuetblQueueByPeriod);
            this.relationtblConfig_QueuetblQueueTotal = new global::System.Data.DataRelation("tblConfig_QueuetblQueueTotal", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblQueueTotal.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_QueuetblQueueTotal);
            this.relationtblConfig_AgenttblAgentShift = new global::System.Data.DataRelation("tblConfig_AgenttblAgentShift", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentShift.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgenttblAgentShift);
            this.relationtblAgentGroupShifttblAgentShift = new global::System.Data.DataRelation("tblAgentGroupShifttblAgentShift", new global::System.Data.DataColumn[] {
                        this.tabletblAgentGroupShift.PkeyColumn,
                        this.tabletblAgentGroupShift.PKQueueColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentShift.PKGroupColumn,
                        this.tabletblAgentShift.PKQueueColumn}, false);
            this.Relations.Add(this.relationtblAgentGroupShifttblAgentShift);
            this.relationtblConfig_AgentGrouptblAgentGroupShift = new global::System.Data.DataRelation("tblConfig_AgentGrouptblAgentGroupShift", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentGroupShift.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgentGrouptblAgentGroupShift);
            this.relationtblQueueNowtblAgentGroupShift = new global::System.Data.DataRelation("tblQueueNowtblAgentGroupShift", new global::System.Data.DataColumn[] {
                        this.tabletblQueueNow.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblAgentGroupShift.PKQueueColumn}, false);
            this.Relations.Add(this.relationtblQueueNowtblAgentGroupShift);
            this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_Agent", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKFailOverColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_Agent);
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_AgentGroup", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKFailOverColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup);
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
    }
}
#pragma warning restore 1591
