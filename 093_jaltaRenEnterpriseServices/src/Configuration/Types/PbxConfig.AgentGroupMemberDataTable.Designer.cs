namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    public partial class PbxConfig : global::System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AgentGroupMemberDataTable : global::System.Data.TypedTableBase<AgentGroupMemberRow> {
            
            private global::System.Data.DataColumn columnFkAgentGroup;

            private global::System.Data.DataColumn columnFkAgent;

            private global::System.Data.DataColumn columnSkill;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FkAgentGroupColumn {
                get {
                    return this.columnFkAgentGroup;
                }
            }

            public event AgentGroupMemberRowChangeEventHandler AgentGroupMemberRowChanging;

            public event AgentGroupMemberRowChangeEventHandler AgentGroupMemberRowChanged;

            public event AgentGroupMemberRowChangeEventHandler AgentGroupMemberRowDeleting;

            public event AgentGroupMemberRowChangeEventHandler AgentGroupMemberRowDeleted;

            /// <summary>
            /// Creates an <see cref="AgentGroupMemberRow"/> from a
            /// <see cref="UnlinkedAgentGroupMemberRow"/>
            /// </summary>
            internal void CreateRowFrom(UnlinkedAgentGroupMemberRow aUnlinkedRow) {
                PbxConfig linkedDataSet = (PbxConfig)DataSet;

                PbxConfig.AgentRow linkedAgent = linkedDataSet.Agent.FindBy(aUnlinkedRow);
                PbxConfig.AgentGroupRow linkedAgentGroup = linkedDataSet.AgentGroup.FindBy(aUnlinkedRow);

                if (linkedAgent != null && linkedAgentGroup != null) {
                    // create a row
                    PbxConfig.AgentGroupMemberDataTable linkedTable = linkedDataSet.AgentGroupMember;
                    PbxConfig.AgentGroupMemberRow tempRow = linkedTable.NewAgentGroupMemberRow();

                    tempRow.Skill = aUnlinkedRow.Skill;

                    tempRow.FkAgent = linkedAgent.Id;
                    tempRow.FkAgentGroup = linkedAgentGroup.Id;

                    linkedTable.AddAgentGroupMemberRow(tempRow);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AgentGroupMemberDataTable() {
                this.TableName = "AgentGroupMember";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AgentGroupMemberDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected AgentGroupMemberDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
        }
    }
}

#pragma warning restore 1591
