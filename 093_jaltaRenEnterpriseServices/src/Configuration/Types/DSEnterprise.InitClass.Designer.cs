namespace jaltaRen.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSEnterprise : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSEnterprise";
            this.Prefix = "";
            this.Namespace = "http://www.jaltaren.example/es/2005/07/configuration/types/DSEnterprise.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletblConfig_MakeBusyReasonCode = new tblConfig_MakeBusyReasonCodeDataTable();
            base.Tables.Add(this.tabletblConfig_MakeBusyReasonCode);
            this.tabletblEnterprise_Computer = new tblEnterprise_ComputerDataTable();
            base.Tables.Add(this.tabletblEnterprise_Computer);
            this.tabletblEnterpriseConfig_Enterprise = new tblEnterpriseConfig_EnterpriseDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Enterprise);
            this.tabletblEnterpriseConfig_Node = new tblEnterpriseConfig_NodeDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node);
            this.tabletblEnterpriseConfig_Node_AlarmRules = new tblEnterpriseConfig_Node_AlarmRulesDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_AlarmRules);
            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI);
            this.tabletblEnterpriseConfig_Node_Attributes_Exchange = new tblEnterpriseConfig_Node_Attributes_ExchangeDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_Exchange);
            this.tabletblEnterpriseConfig_Node_Attributes_iQueue = new tblEnterpriseConfig_Node_Attributes_iQueueDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_iQueue);
            this.tabletblEnterpriseConfig_Node_Attributes_SX200 = new tblEnterpriseConfig_Node_Attributes_SX200DataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX200);
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = new tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD);
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI);
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD = new tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD);
            this.tabletblEnterpriseConfig_Node_Attributes_SX200RT = new tblEnterpriseConfig_Node_Attributes_SX200RTDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT);
            this.tabletblEnterpriseConfig_Site = new tblEnterpriseConfig_SiteDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Site);
            this.tabletblEnterpriseConfig_Site_Priority = new tblEnterpriseConfig_Site_PriorityDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Site_Priority);
            this.tabletblSmtpServers = new tblSmtpServersDataTable();
            base.Tables.Add(this.tabletblSmtpServers);
            this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 = new tblEnterpriseConfig_Node_Attributes_Callator5000DataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_Callator5000);
            this.tabletblConfig_AccountCodeGroupMembers = new tblConfig_AccountCodeGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_AccountCodeGroupMembers);
            this.tabletblConfig_AccountCodeGroup = new tblConfig_AccountCodeGroupDataTable();
            base.Tables.Add(this.tabletblConfig_AccountCodeGroup);
            this.tabletblConfig_AccountCode = new tblConfig_AccountCodeDataTable();
            base.Tables.Add(this.tabletblConfig_AccountCode);
            this.tabletblConfig_DNDReasonCode = new tblConfig_DNDReasonCodeDataTable();
            base.Tables.Add(this.tabletblConfig_DNDReasonCode);
            this.tabletblEnterpriseConfig_Node.Constraints.Add(new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_AlarmRules_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_AlarmRules.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.FKAlarmRuleColumn}));
            global::System.Data.ForeignKeyConstraint fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.FKSiteColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk" +
                            "_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node_Attributes_Exchange, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_c" +
                            "onstraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node_Attributes_iQueue, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_iQueue_fk_cons" +
                            "traint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_iQueue.FKNodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node_Attributes_SX200, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_con" +
                            "straint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk" +
                            "_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_f" +
                            "k_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk" +
                            "_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.FKNodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Node_Attributes_SX200RT, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_" +
                            "constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Site, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Enterprise.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Site, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Site, new global::System.Data.ForeignKeyConstraint("FK_tblSmtpServers_tblEnterpriseConfig_Site", new global::System.Data.DataColumn[] {
                            this.tabletblSmtpServers.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblEnterpriseConfig_Site_Priority, new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint" +
                            "", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblConfig_AccountCodeGroupMembers, new global::System.Data.ForeignKeyConstraint("tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint" +
                            "", new global::System.Data.DataColumn[] {
                            this.tabletblConfig_AccountCodeGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = ((global::System.Data.ForeignKeyConstraint)(this.AddForeignKey(this.tabletblConfig_AccountCodeGroupMembers, new global::System.Data.ForeignKeyConstraint("tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblConfig_AccountCode.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn}))));
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationtblEnterpriseConfig_Node_AlarmRules_tblEnterpriseConfig_Node_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_AlarmRules_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_AlarmRules.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.FKAlarmRuleColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_AlarmRules_tblEnterpriseConfig_Node_fk_constraint);
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_" +
                    "constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_iQueue_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_iQueue_fk_co" +
                    "nstraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_iQueue.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_iQueue_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_cons" +
                    "traint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk" +
                    "_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI" +
                    "_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD" +
                    "_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk" +
                    "_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint);
            this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Enterprise.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint);
            this.relationFK_tblSmtpServers_tblEnterpriseConfig_Site = new global::System.Data.DataRelation("FK_tblSmtpServers_tblEnterpriseConfig_Site", new global::System.Data.DataColumn[] {
                            this.tabletblSmtpServers.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn}, false);
            this.Relations.Add(this.relationFK_tblSmtpServers_tblEnterpriseConfig_Site);
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint);
            this.relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint" +
                    "", new global::System.Data.DataColumn[] {
                            this.tabletblConfig_AccountCodeGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn}, false);
            this.Relations.Add(this.relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint);
            this.relationtblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                            this.tabletblConfig_AccountCode.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn}, false);
            this.Relations.Add(this.relationtblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode", new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                            this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializetblConfig_MakeBusyReasonCode() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializetblEnterprise_Computer() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Enterprise() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Data.ForeignKeyConstraint AddForeignKey(global::System.Data.DataTable table, global::System.Data.ForeignKeyConstraint constraint) {
            table.Constraints.Add(constraint);
            return constraint;
        }
    }
}
#pragma warning restore 1591
