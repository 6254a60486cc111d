#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class DSEnterprise : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["tblConfig_MakeBusyReasonCode"] != null)) {
                    base.Tables.Add(new tblConfig_MakeBusyReasonCodeDataTable(ds.Tables["tblConfig_MakeBusyReasonCode"]));
                }
                if ((ds.Tables["tblEnterprise_Computer"] != null)) {
                    base.Tables.Add(new tblEnterprise_ComputerDataTable(ds.Tables["tblEnterprise_Computer"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Enterprise"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_EnterpriseDataTable(ds.Tables["tblEnterpriseConfig_Enterprise"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_NodeDataTable(ds.Tables["tblEnterpriseConfig_Node"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_ExchangeDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX200"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX200DataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX200"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000UCD"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000UCD"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX200RT"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX200RTDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX200RT"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Site"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_SiteDataTable(ds.Tables["tblEnterpriseConfig_Site"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Site_Priority"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Site_PriorityDataTable(ds.Tables["tblEnterpriseConfig_Site_Priority"]));
                }
                if ((ds.Tables["tblSmtpServers"] != null)) {
                    base.Tables.Add(new tblSmtpServersDataTable(ds.Tables["tblSmtpServers"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_Callator5000"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_Callator5000DataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_Callator5000"]));
                }
                if ((ds.Tables["tblConfig_AccountCodeGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_AccountCodeGroupMembersDataTable(ds.Tables["tblConfig_AccountCodeGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_AccountCodeGroup"] != null)) {
                    base.Tables.Add(new tblConfig_AccountCodeGroupDataTable(ds.Tables["tblConfig_AccountCodeGroup"]));
                }
                if ((ds.Tables["tblConfig_AccountCode"] != null)) {
                    base.Tables.Add(new tblConfig_AccountCodeDataTable(ds.Tables["tblConfig_AccountCode"]));
                }

                if ((ds.Tables["tblConfig_DNDReasonCode"] != null))
                {
                    base.Tables.Add(new tblConfig_DNDReasonCodeDataTable(ds.Tables["tblConfig_DNDReasonCode"]));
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
            this.tabletblConfig_MakeBusyReasonCode = ((tblConfig_MakeBusyReasonCodeDataTable)(base.Tables["tblConfig_MakeBusyReasonCode"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_MakeBusyReasonCode != null)) {
                    this.tabletblConfig_MakeBusyReasonCode.InitVars();
                }
            }
            this.tabletblEnterprise_Computer = ((tblEnterprise_ComputerDataTable)(base.Tables["tblEnterprise_Computer"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_Computer != null)) {
                    this.tabletblEnterprise_Computer.InitVars();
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
            this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI = ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_Exchange = ((tblEnterpriseConfig_Node_Attributes_ExchangeDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_Exchange != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_Exchange.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX200 = ((tblEnterpriseConfig_Node_Attributes_SX200DataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX200"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX200 != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX200.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD = ((tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000ACD.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI = ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000MiTAI.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD = ((tblEnterpriseConfig_Node_Attributes_SX2000UCDDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX2000UCD"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX2000UCD.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_SX200RT = ((tblEnterpriseConfig_Node_Attributes_SX200RTDataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_SX200RT"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_SX200RT != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_SX200RT.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site = ((tblEnterpriseConfig_SiteDataTable)(base.Tables["tblEnterpriseConfig_Site"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site != null)) {
                    this.tabletblEnterpriseConfig_Site.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site_Priority = ((tblEnterpriseConfig_Site_PriorityDataTable)(base.Tables["tblEnterpriseConfig_Site_Priority"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site_Priority != null)) {
                    this.tabletblEnterpriseConfig_Site_Priority.InitVars();
                }
            }
            this.tabletblSmtpServers = ((tblSmtpServersDataTable)(base.Tables["tblSmtpServers"]));
            if ((initTable == true)) {
                if ((this.tabletblSmtpServers != null)) {
                    this.tabletblSmtpServers.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 = ((tblEnterpriseConfig_Node_Attributes_Callator5000DataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_Callator5000"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_Callator5000 != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_Callator5000.InitVars();
                }
            }
            this.tabletblConfig_AccountCodeGroupMembers = ((tblConfig_AccountCodeGroupMembersDataTable)(base.Tables["tblConfig_AccountCodeGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AccountCodeGroupMembers != null)) {
                    this.tabletblConfig_AccountCodeGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_AccountCodeGroup = ((tblConfig_AccountCodeGroupDataTable)(base.Tables["tblConfig_AccountCodeGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_AccountCodeGroup != null)) {
                    this.tabletblConfig_AccountCodeGroup.InitVars();
                }
            }
            this.tabletblConfig_AccountCode = ((tblConfig_AccountCodeDataTable)(base.Tables["tblConfig_AccountCode"]));
            if ((initTable == true))
            {
                if ((this.tabletblConfig_AccountCode != null))
                {
                    this.tabletblConfig_AccountCode.InitVars();
                }
            }
            this.tabletblConfig_DNDReasonCode = ((tblConfig_DNDReasonCodeDataTable)(base.Tables["tblConfig_DNDReasonCode"]));
            if ((initTable == true))
            {
                if ((this.tabletblConfig_DNDReasonCode != null))
                {
                    this.tabletblConfig_DNDReasonCode.InitVars();
                }
            }
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"];
            this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = base.Relations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationFK_tblSmtpServers_tblEnterpriseConfig_Site = base.Relations["FK_tblSmtpServers_tblEnterpriseConfig_Site"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Site_Priority_fk_constraint"];
            this.relationtblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint = base.Relations["tblConfig_AccountCodeGroup_tblConfig_AccountCodeGroupMembers_fk_constraint"];
            this.relationtblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint = base.Relations["tblConfig_AccountCode_tblConfig_AccountCodeGroupMembers_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_FKNode"];
        }
    }
}

#pragma warning restore 1591
