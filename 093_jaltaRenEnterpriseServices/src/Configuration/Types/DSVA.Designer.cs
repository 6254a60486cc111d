namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSVA : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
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
                if ((ds.Tables["tblConfig_Attributes_Mitai_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_Attributes_Mitai_QueueDataTable(ds.Tables["tblConfig_Attributes_Mitai_Queue"]));
                }
                if ((ds.Tables["tblConfig_Employee"] != null)) {
                    base.Tables.Add(new tblConfig_EmployeeDataTable(ds.Tables["tblConfig_Employee"]));
                }
                if ((ds.Tables["tblConfig_Queue"] != null)) {
                    base.Tables.Add(new tblConfig_QueueDataTable(ds.Tables["tblConfig_Queue"]));
                }
                if ((ds.Tables["tblConfig_QueueAgentGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_QueueAgentGroupMembersDataTable(ds.Tables["tblConfig_QueueAgentGroupMembers"]));
                }
                if ((ds.Tables["tblEnterprise_ClusterName"] != null)) {
                    base.Tables.Add(new tblEnterprise_ClusterNameDataTable(ds.Tables["tblEnterprise_ClusterName"]));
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
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_ICP3300"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_ICP3300DataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_ICP3300"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX2000ACDDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000ACD"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIDataTable(ds.Tables["tblEnterpriseConfig_Node_Attributes_SX2000MiTAI"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Site"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_SiteDataTable(ds.Tables["tblEnterpriseConfig_Site"]));
                }
                if ((ds.Tables["tblConfig_Extension"] != null)) {
                    base.Tables.Add(new tblConfig_ExtensionDataTable(ds.Tables["tblConfig_Extension"]));
                }
                if ((ds.Tables["tblConfig_ExtensionGroup"] != null)) {
                    base.Tables.Add(new tblConfig_ExtensionGroupDataTable(ds.Tables["tblConfig_ExtensionGroup"]));
                }
                if ((ds.Tables["tblConfig_ExtensionGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_ExtensionGroupMembersDataTable(ds.Tables["tblConfig_ExtensionGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_Trunk"] != null)) {
                    base.Tables.Add(new tblConfig_TrunkDataTable(ds.Tables["tblConfig_Trunk"]));
                }
                if ((ds.Tables["tblConfig_TrunkGroup"] != null)) {
                    base.Tables.Add(new tblConfig_TrunkGroupDataTable(ds.Tables["tblConfig_TrunkGroup"]));
                }
                if ((ds.Tables["tblConfig_TrunkGroupMembers"] != null)) {
                    base.Tables.Add(new tblConfig_TrunkGroupMembersDataTable(ds.Tables["tblConfig_TrunkGroupMembers"]));
                }
                if ((ds.Tables["tblConfig_EmployeeExtensionMembers"] != null)) {
                    base.Tables.Add(new tblConfig_EmployeeExtensionMembersDataTable(ds.Tables["tblConfig_EmployeeExtensionMembers"]));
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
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
            this.tabletblConfig_Attributes_Mitai_Queue = ((tblConfig_Attributes_Mitai_QueueDataTable)(base.Tables["tblConfig_Attributes_Mitai_Queue"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_Mitai_Queue != null)) {
                    this.tabletblConfig_Attributes_Mitai_Queue.InitVars();
                }
            }
            this.tabletblConfig_Employee = ((tblConfig_EmployeeDataTable)(base.Tables["tblConfig_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Employee != null)) {
                    this.tabletblConfig_Employee.InitVars();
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

            this.tabletblEnterprise_ClusterName = ((tblEnterprise_ClusterNameDataTable)(base.Tables["tblEnterprise_ClusterName"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_ClusterName != null)) {
                    this.tabletblEnterprise_ClusterName.InitVars();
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
            this.tabletblEnterpriseConfig_Node_Attributes_ICP3300 = ((tblEnterpriseConfig_Node_Attributes_ICP3300DataTable)(base.Tables["tblEnterpriseConfig_Node_Attributes_ICP3300"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node_Attributes_ICP3300 != null)) {
                    this.tabletblEnterpriseConfig_Node_Attributes_ICP3300.InitVars();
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
            this.tabletblEnterpriseConfig_Site = ((tblEnterpriseConfig_SiteDataTable)(base.Tables["tblEnterpriseConfig_Site"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site != null)) {
                    this.tabletblEnterpriseConfig_Site.InitVars();
                }
            }
            this.tabletblConfig_Extension = ((tblConfig_ExtensionDataTable)(base.Tables["tblConfig_Extension"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Extension != null)) {
                    this.tabletblConfig_Extension.InitVars();
                }
            }
            this.tabletblConfig_ExtensionGroup = ((tblConfig_ExtensionGroupDataTable)(base.Tables["tblConfig_ExtensionGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ExtensionGroup != null)) {
                    this.tabletblConfig_ExtensionGroup.InitVars();
                }
            }
            this.tabletblConfig_ExtensionGroupMembers = ((tblConfig_ExtensionGroupMembersDataTable)(base.Tables["tblConfig_ExtensionGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_ExtensionGroupMembers != null)) {
                    this.tabletblConfig_ExtensionGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_Trunk = ((tblConfig_TrunkDataTable)(base.Tables["tblConfig_Trunk"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Trunk != null)) {
                    this.tabletblConfig_Trunk.InitVars();
                }
            }
            this.tabletblConfig_TrunkGroup = ((tblConfig_TrunkGroupDataTable)(base.Tables["tblConfig_TrunkGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_TrunkGroup != null)) {
                    this.tabletblConfig_TrunkGroup.InitVars();
                }
            }
            this.tabletblConfig_TrunkGroupMembers = ((tblConfig_TrunkGroupMembersDataTable)(base.Tables["tblConfig_TrunkGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_TrunkGroupMembers != null)) {
                    this.tabletblConfig_TrunkGroupMembers.InitVars();
                }
            }
            this.tabletblConfig_EmployeeExtensionMembers = ((tblConfig_EmployeeExtensionMembersDataTable)(base.Tables["tblConfig_EmployeeExtensionMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeExtensionMembers != null)) {
                    this.tabletblConfig_EmployeeExtensionMembers.InitVars();
                }
            }
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_Agent_fk_constraint = base.Relations["tblConfig_Agent_tblConfig_Agent_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Agent_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblConfig_Agent_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Agent1_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"];
            this.relationtblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint = base.Relations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint = base.Relations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"];
            this.relationtblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint = base.Relations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint = base.Relations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"];
            this.relationtblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint = base.Relations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk" +
                "_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_ICP3300_fk_constra" +
                "int"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_const" +
                "raint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_co" +
                "nstraint"];
            this.relationtblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint = base.Relations["tblEnterpriseConfig_Enterprise_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationtblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint = base.Relations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"];
            this.relationFK_tblEnterpriseConfig_Node_tblConfig_Extension = base.Relations["FK_tblEnterpriseConfig_Node_tblConfig_Extension"];
            this.relationFK_tblEnterpriseConfig_Node_tblConfig_Trunk = base.Relations["FK_tblEnterpriseConfig_Node_tblConfig_Trunk"];
            this.relationFK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup = base.Relations["FK_tblEnterpriseConfig_Node_tblConfig_TrunkGroup"];
            this.relationFK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers = base.Relations["FK_tblConfig_Employee_tblConfig_EmployeeExtensionMembers"];
            this.relationFK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers = base.Relations["FK_tblConfig_Extension_tblConfig_EmployeeExtensionMembers"];
            this.relationFK_tblConfig_ExtensionGroupMembers_tblConfig_Extension = base.Relations["FK_tblConfig_ExtensionGroupMembers_tblConfig_Extension"];
            this.relationFK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup = base.Relations["FK_tblConfig_ExtensionGroupMembers_tblConfig_ExtensionGroup"];
            this.relationFK_tblConfig_TrunkGroupMembers_tblConfig_Trunk = base.Relations["FK_tblConfig_TrunkGroupMembers_tblConfig_Trunk"];
            this.relationFK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup = base.Relations["FK_tblConfig_TrunkGroupMembers_tblConfig_TrunkGroup"];
        }
    }
}

#pragma warning restore 1591
