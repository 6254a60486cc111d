namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSVA : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSVA";
            this.Prefix = "";
            this.Namespace = "http://schemas.jaltaren.com/DSVA.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletblConfig_Agent = new tblConfig_AgentDataTable();
            base.Tables.Add(this.tabletblConfig_Agent);
            this.tabletblConfig_AgentGroup = new tblConfig_AgentGroupDataTable();
            base.Tables.Add(this.tabletblConfig_AgentGroup);
            this.tabletblConfig_AgentGroupMembers = new tblConfig_AgentGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_AgentGroupMembers);
            this.tabletblConfig_Attributes_Mitai_Queue = new tblConfig_Attributes_Mitai_QueueDataTable();
            base.Tables.Add(this.tabletblConfig_Attributes_Mitai_Queue);
            this.tabletblConfig_Employee = new tblConfig_EmployeeDataTable();
            base.Tables.Add(this.tabletblConfig_Employee);
            this.tabletblConfig_Queue = new tblConfig_QueueDataTable();
            base.Tables.Add(this.tabletblConfig_Queue);
            this.tabletblConfig_QueueAgentGroupMembers = new tblConfig_QueueAgentGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_QueueAgentGroupMembers);
            this.tabletblEnterprise_ClusterName = new tblEnterprise_ClusterNameDataTable();
            base.Tables.Add(this.tabletblEnterprise_ClusterName);
            this.tabletblEnterprise_Computer = new tblEnterprise_ComputerDataTable();
            base.Tables.Add(this.tabletblEnterprise_Computer);
            this.tabletblEnterpriseConfig_Enterprise = new tblEnterpriseConfig_EnterpriseDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Enterprise);
            this.tabletblEnterpriseConfig_Node = new tblEnterpriseConfig_NodeDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node);
            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI);
            this.tabletblEnterpriseConfig_Node_Attributes_ICP3300 = new tblEnterpriseConfig_Node_Attributes_ICP3300DataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_ICP3300);
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = new tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD);
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI);
            this.tabletblEnterpriseConfig_Site = new tblEnterpriseConfig_SiteDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Site);
            this.tabletblConfig_Extension = new tblConfig_ExtensionDataTable();
            base.Tables.Add(this.tabletblConfig_Extension);
            this.tabletblConfig_ExtensionGroup = new tblConfig_ExtensionGroupDataTable();
            base.Tables.Add(this.tabletblConfig_ExtensionGroup);
            this.tabletblConfig_ExtensionGroupMembers = new tblConfig_ExtensionGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_ExtensionGroupMembers);
            this.tabletblConfig_Trunk = new tblConfig_TrunkDataTable();
            base.Tables.Add(this.tabletblConfig_Trunk);
            this.tabletblConfig_TrunkGroup = new tblConfig_TrunkGroupDataTable();
            base.Tables.Add(this.tabletblConfig_TrunkGroup);
            this.tabletblConfig_TrunkGroupMembers = new tblConfig_TrunkGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_TrunkGroupMembers);
            this.tabletblConfig_EmployeeExtensionMembers = new tblConfig_EmployeeExtensionMembersDataTable();
            base.Tables.Add(this.tabletblConfig_EmployeeExtensionMembers);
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKSiteColumn});
            this.tabletblConfig_Agent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKFailOverColumn});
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKFailOverColumn});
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn});
            this.tabletblConfig_Attributes_Mitai_Queue.Constraints.Add(fkc);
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterprise_ClusterName.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKClusterNameColumn});
            this.tabletblEnterpriseConfig_Node.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKFailOverColumn});
            this.tabletblEnterpriseConfig_Node.Constraints.Add(fkc);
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_f" +
                    "k_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_con" +
                    "straint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_c" +
                    "onstraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk" +
                    "_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Constraints.Add(fkc);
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
            fkc = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn});
            this.tabletblEnterpriseConfig_Site.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblEnterpriseConfig_Node_tblConfig_Extension", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Extension.FKNodeColumn});
            this.tabletblConfig_Extension.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblEnterpriseConfig_Node_tblConfig_Trunk", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Trunk.FKNodeColumn});
            this.tabletblConfig_Trunk.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_TrunkGroup.FKNodeColumn});
            this.tabletblConfig_TrunkGroup.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn});
            this.tabletblConfig_EmployeeExtensionMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Extension.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn});
            this.tabletblConfig_EmployeeExtensionMembers.Constraints.Add(fkc);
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
            this.relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.FKFailOverColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.FKFailOverColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint);
            this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Agent.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentColumn}, false);
            this.Relations.Add(this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint);
            this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint);
            this.relationtblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint = new global::System.Data.DataRelation("tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_Mitai_Queue.FKQueueColumn}, false);
            this.Relations.Add(this.relationtblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint);
            this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AgentGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn}, false);
            this.Relations.Add(this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint);
            this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Queue.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn}, false);
            this.Relations.Add(this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint);
            this.relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint = new global::System.Data.DataRelation("tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterprise_ClusterName.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKClusterNameColumn}, false);
            this.Relations.Add(this.relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKFailOverColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint);
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_f" +
                    "k_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_con" +
                    "straint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_c" +
                    "onstraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk" +
                    "_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint);
            this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Enterprise.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint);
            this.relationFK_tblEnterpriseConfig_Node_tblConfig_Extension = new global::System.Data.DataRelation("FK_tblEnterpriseConfig_Node_tblConfig_Extension", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Extension.FKNodeColumn}, false);
            this.Relations.Add(this.relationFK_tblEnterpriseConfig_Node_tblConfig_Extension);
            this.relationFK_tblEnterpriseConfig_Node_tblConfig_Trunk = new global::System.Data.DataRelation("FK_tblEnterpriseConfig_Node_tblConfig_Trunk", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Trunk.FKNodeColumn}, false);
            this.Relations.Add(this.relationFK_tblEnterpriseConfig_Node_tblConfig_Trunk);
            this.relationFK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup = new global::System.Data.DataRelation("FK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_TrunkGroup.FKNodeColumn}, false);
            this.Relations.Add(this.relationFK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup);
            this.relationFK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers = new global::System.Data.DataRelation("FK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers);
            this.relationFK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers = new global::System.Data.DataRelation("FK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Extension.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeExtensionMembers.FKExtensionColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers);
            this.relationFK_tblConfig_ExtensionGroupMembers_tblConfig_Extension = new global::System.Data.DataRelation("FK_tblConfig_ExtensionGroupMembers_tblConfig_Extension", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Extension.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_ExtensionGroupMembers.FKExtensionColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_ExtensionGroupMembers_tblConfig_Extension);
            this.relationFK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup = new global::System.Data.DataRelation("FK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_ExtensionGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_ExtensionGroupMembers.FKExtensionGroupColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup);
            this.relationFK_tblConfig_TrunkGroupMembers_tblConfig_Trunk = new global::System.Data.DataRelation("FK_tblConfig_TrunkGroupMembers_tblConfig_Trunk", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Trunk.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_TrunkGroupMembers.FKTrunkColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_TrunkGroupMembers_tblConfig_Trunk);
            this.relationFK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup = new global::System.Data.DataRelation("FK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_TrunkGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_TrunkGroupMembers.FKTrunkGroupColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup);
        }
    }
}

#pragma warning restore 1591
