namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSEnterprise")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSEnterprise : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSEnterprise";
            this.Prefix = "";
            this.Namespace = "http://www.jaltaren.com/es/2005/07/configuration/types/DSEnterprise.xsd";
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
            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI);
            this.tabletblEnterpriseConfig_Node_Attributes_Exchange = new tblEnterpriseConfig_Node_Attributes_ExchangeDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node_Attributes_Exchange);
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
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Node = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKSiteColumn});
            this.tabletblEnterpriseConfig_Node.Constraints.Add(fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Node);
            fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Node.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Node.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Node.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk" +
                        "_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Constraints.Add(fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI);
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk" +
                        "_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_Exchange.Constraints.Add(fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange);
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200 = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_c" +
                        "onstraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_SX200.Constraints.Add(fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200);
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk" +
                        "_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.Constraints.Add(fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD);
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_f" +
                        "k_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.Constraints.Add(fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI);
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_f" +
                        "k_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.Constraints.Add(fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD);
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk" +
                        "_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.FKNodeColumn});
            this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.Constraints.Add(fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT);
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint" +
                        "", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Enterprise.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn});
            this.tabletblEnterpriseConfig_Site.Constraints.Add(fkC_tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site);
            fkC_tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Site = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn});
            this.tabletblEnterpriseConfig_Site.Constraints.Add(fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Site);
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Site.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Site.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Node_tblEnterpriseConfig_Site.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblSmtpServers_tblEnterpriseConfig_Site = new global::System.Data.ForeignKeyConstraint("FK_tblSmtpServers_tblEnterpriseConfig_Site", new global::System.Data.DataColumn[] {
                        this.tabletblSmtpServers.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn});
            this.tabletblEnterpriseConfig_Site.Constraints.Add(fkC_tblSmtpServers_tblEnterpriseConfig_Site);
            fkC_tblSmtpServers_tblEnterpriseConfig_Site.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblSmtpServers_tblEnterpriseConfig_Site.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblSmtpServers_tblEnterpriseConfig_Site.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority = new global::System.Data.ForeignKeyConstraint("tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site_Priority.FKSiteColumn});
            this.tabletblEnterpriseConfig_Site_Priority.Constraints.Add(fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority);
            fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers = new global::System.Data.ForeignKeyConstraint("tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constr" +
                        "aint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AccountCodeGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeGroupColumn});
            this.tabletblConfig_AccountCodeGroupMembers.Constraints.Add(fkC_tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers);
            fkC_tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers.UpdateRule = global::System.Data.Rule.Cascade;
            global::System.Data.ForeignKeyConstraint fkC_tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers = new global::System.Data.ForeignKeyConstraint("tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint" +
                        "", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AccountCode.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_AccountCodeGroupMembers.FKAccountCodeColumn});
            this.tabletblConfig_AccountCodeGroupMembers.Constraints.Add(fkC_tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers);
            fkC_tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkC_tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers.DeleteRule = global::System.Data.Rule.Cascade;
            fkC_tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_" +
                        "constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_c" +
                        "onstraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_Exchange.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constr" +
                        "aint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX200.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_" +
                        "constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk" +
                        "_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk" +
                        "_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.FKNodeColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint);
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint = new global::System.Data.DataRelation("tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_" +
                        "constraint", new global::System.Data.DataColumn[] {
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
            this.relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_MakeBusyReasonCode() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterprise_Computer() {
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
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_3300ICPMiTAI() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_Exchange() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_SX200() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_SX2000ACD() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_SX2000MiTAI() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_SX2000UCD() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_SX200RT() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Site() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Site_Priority() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblSmtpServers() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Node_Attributes_Callator5000() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_AccountCodeGroupMembers() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_AccountCodeGroup() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_AccountCode() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_DNDReasonCode() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
    }
}
#pragma warning restore 1591
