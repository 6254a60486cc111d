namespace jaltaRen.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSEmployee")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class DSEmployee : global::System.Data.DataSet {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tabletblConfig_Attributes_6150_Employee = ((tblConfig_Attributes_6150_EmployeeDataTable)(base.Tables["tblConfig_Attributes_6150_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_6150_Employee != null)) {
                    this.tabletblConfig_Attributes_6150_Employee.InitVars();
                }
            }
            this.tabletblConfig_Attributes_User_Employee = ((tblConfig_Attributes_User_EmployeeDataTable)(base.Tables["tblConfig_Attributes_User_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_User_Employee != null)) {
                    this.tabletblConfig_Attributes_User_Employee.InitVars();
                }
            }
            this.tabletblConfig_Attributes_User_Preferences = ((tblConfig_Attributes_User_PreferencesDataTable)(base.Tables["tblConfig_Attributes_User_Preferences"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Attributes_User_Preferences != null)) {
                    this.tabletblConfig_Attributes_User_Preferences.InitVars();
                }
            }
            this.tabletblConfig_Employee = ((tblConfig_EmployeeDataTable)(base.Tables["tblConfig_Employee"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Employee != null)) {
                    this.tabletblConfig_Employee.InitVars();
                }
            }
            this.tabletblConfig_EmployeeExtensionMembers = ((tblConfig_EmployeeExtensionMembersDataTable)(base.Tables["tblConfig_EmployeeExtensionMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeExtensionMembers != null)) {
                    this.tabletblConfig_EmployeeExtensionMembers.InitVars();
                }
            }
            this.tabletblConfig_EmployeeGroup = ((tblConfig_EmployeeGroupDataTable)(base.Tables["tblConfig_EmployeeGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeGroup != null)) {
                    this.tabletblConfig_EmployeeGroup.InitVars();
                }
            }
            this.tabletblConfig_EmployeeGroupDivisionMembers = ((tblConfig_EmployeeGroupDivisionMembersDataTable)(base.Tables["tblConfig_EmployeeGroupDivisionMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeGroupDivisionMembers != null)) {
                    this.tabletblConfig_EmployeeGroupDivisionMembers.InitVars();
                }
            }
            this.tabletblConfig_EmployeeGroupMembers = ((tblConfig_EmployeeGroupMembersDataTable)(base.Tables["tblConfig_EmployeeGroupMembers"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_EmployeeGroupMembers != null)) {
                    this.tabletblConfig_EmployeeGroupMembers.InitVars();
                }
            }
            this.tabletblState = ((tblStateDataTable)(base.Tables["tblState"]));
            if ((initTable == true)) {
                if ((this.tabletblState != null)) {
                    this.tabletblState.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Node = ((tblEnterpriseConfig_NodeDataTable)(base.Tables["tblEnterpriseConfig_Node"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Node != null)) {
                    this.tabletblEnterpriseConfig_Node.InitVars();
                }
            }
            this.tabletblEmployeeAdherence = ((tblEmployeeAdherenceDataTable)(base.Tables["tblEmployeeAdherence"]));
            if ((initTable == true)) {
                if ((this.tabletblEmployeeAdherence != null)) {
                    this.tabletblEmployeeAdherence.InitVars();
                }
            }
            this.tabletblShiftAdherence = ((tblShiftAdherenceDataTable)(base.Tables["tblShiftAdherence"]));
            if ((initTable == true)) {
                if ((this.tabletblShiftAdherence != null)) {
                    this.tabletblShiftAdherence.InitVars();
                }
            }
            this.tabletblShiftOutOfAdherenceEvent = ((tblShiftOutOfAdherenceEventDataTable)(base.Tables["tblShiftOutOfAdherenceEvent"]));
            if ((initTable == true)) {
                if ((this.tabletblShiftOutOfAdherenceEvent != null)) {
                    this.tabletblShiftOutOfAdherenceEvent.InitVars();
                }
            }
            this.tabletblEmbeddedAdherence = ((tblEmbeddedAdherenceDataTable)(base.Tables["tblEmbeddedAdherence"]));
            if ((initTable == true)) {
                if ((this.tabletblEmbeddedAdherence != null)) {
                    this.tabletblEmbeddedAdherence.InitVars();
                }
            }
            this.tabletblEmbeddedOutOfAdherenceEvent = ((tblEmbeddedOutOfAdherenceEventDataTable)(base.Tables["tblEmbeddedOutOfAdherenceEvent"]));
            if ((initTable == true)) {
                if ((this.tabletblEmbeddedOutOfAdherenceEvent != null)) {
                    this.tabletblEmbeddedOutOfAdherenceEvent.InitVars();
                }
            }
            this.tabletblCCS_Recurrence = ((tblCCS_RecurrenceDataTable)(base.Tables["tblCCS_Recurrence"]));
            if ((initTable == true)) {
                if ((this.tabletblCCS_Recurrence != null)) {
                    this.tabletblCCS_Recurrence.InitVars();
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
            this.relationtblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"];
            this.relationtblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint = base.Relations["tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"];
            this.relationtblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint = base.Relations["tblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint"];
            this.relationtblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint = base.Relations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"];
            this.relationFK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers = base.Relations["FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers"];
            this.relationtblConfig_EmployeetblState = base.Relations["tblConfig_EmployeetblState"];
            this.relationFK_tblConfig_Employee_tblEmployeeAdherence = base.Relations["FK_tblConfig_Employee_tblEmployeeAdherence"];
            this.relationFK_tblEmployeeAdherence_tblShiftAdherence = base.Relations["FK_tblEmployeeAdherence_tblShiftAdherence"];
            this.relationFK_tblShiftAdherence_tblShiftOutOfAdherence = base.Relations["FK_tblShiftAdherence_tblShiftOutOfAdherence"];
            this.relationFK_tblShiftAdherence_tblEmbeddedAdherence = base.Relations["FK_tblShiftAdherence_tblEmbeddedAdherence"];
            this.relationFK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent = base.Relations["FK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent"];
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSEmployee";
            this.Prefix = "";
            this.Namespace = "http://www.jaltaren.com/es/2005/07/configuration/types/DSEmployee.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletblConfig_Attributes_6150_Employee = new tblConfig_Attributes_6150_EmployeeDataTable();
            base.Tables.Add(this.tabletblConfig_Attributes_6150_Employee);
            this.tabletblConfig_Attributes_User_Employee = new tblConfig_Attributes_User_EmployeeDataTable();
            base.Tables.Add(this.tabletblConfig_Attributes_User_Employee);
            this.tabletblConfig_Attributes_User_Preferences = new tblConfig_Attributes_User_PreferencesDataTable();
            base.Tables.Add(this.tabletblConfig_Attributes_User_Preferences);
            this.tabletblConfig_Employee = new tblConfig_EmployeeDataTable(false);
            base.Tables.Add(this.tabletblConfig_Employee);
            this.tabletblConfig_EmployeeExtensionMembers = new tblConfig_EmployeeExtensionMembersDataTable();
            base.Tables.Add(this.tabletblConfig_EmployeeExtensionMembers);
            this.tabletblConfig_EmployeeGroup = new tblConfig_EmployeeGroupDataTable();
            base.Tables.Add(this.tabletblConfig_EmployeeGroup);
            this.tabletblConfig_EmployeeGroupDivisionMembers = new tblConfig_EmployeeGroupDivisionMembersDataTable();
            base.Tables.Add(this.tabletblConfig_EmployeeGroupDivisionMembers);
            this.tabletblConfig_EmployeeGroupMembers = new tblConfig_EmployeeGroupMembersDataTable();
            base.Tables.Add(this.tabletblConfig_EmployeeGroupMembers);
            this.tabletblState = new tblStateDataTable();
            base.Tables.Add(this.tabletblState);
            this.tabletblEnterpriseConfig_Node = new tblEnterpriseConfig_NodeDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Node);
            this.tabletblEmployeeAdherence = new tblEmployeeAdherenceDataTable();
            base.Tables.Add(this.tabletblEmployeeAdherence);
            this.tabletblShiftAdherence = new tblShiftAdherenceDataTable();
            base.Tables.Add(this.tabletblShiftAdherence);
            this.tabletblShiftOutOfAdherenceEvent = new tblShiftOutOfAdherenceEventDataTable();
            base.Tables.Add(this.tabletblShiftOutOfAdherenceEvent);
            this.tabletblEmbeddedAdherence = new tblEmbeddedAdherenceDataTable();
            base.Tables.Add(this.tabletblEmbeddedAdherence);
            this.tabletblEmbeddedOutOfAdherenceEvent = new tblEmbeddedOutOfAdherenceEventDataTable();
            base.Tables.Add(this.tabletblEmbeddedOutOfAdherenceEvent);
            this.tabletblCCS_Recurrence = new tblCCS_RecurrenceDataTable();
            base.Tables.Add(this.tabletblCCS_Recurrence);
            this.tabletblConfig_CA_Rate = new tblConfig_CA_RateDataTable();
            base.Tables.Add(this.tabletblConfig_CA_Rate);
            this.tabletblConfig_CA_ChargeBand = new tblConfig_CA_ChargeBandDataTable();
            base.Tables.Add(this.tabletblConfig_CA_ChargeBand);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn});
            this.tabletblConfig_Attributes_6150_Employee.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn});
            this.tabletblConfig_Attributes_User_Employee.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_User_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_User_Preferences.FKUserColumn});
            this.tabletblConfig_Attributes_User_Preferences.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn});
            this.tabletblConfig_EmployeeExtensionMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroupDivisionMembers.FKEmployeeGroupColumn});
            this.tabletblConfig_EmployeeGroupDivisionMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn});
            this.tabletblConfig_EmployeeGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn});
            this.tabletblConfig_EmployeeGroupMembers.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_EmployeetblState", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn});
            this.tabletblState.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblConfig_Employee_tblEmployeeAdherence", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmployeeAdherence.PKeyColumn});
            this.tabletblEmployeeAdherence.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblEmployeeAdherence_tblShiftAdherence", new global::System.Data.DataColumn[] {
                        this.tabletblEmployeeAdherence.PKeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblShiftAdherence.EmployeeIDColumn});
            this.tabletblShiftAdherence.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblShiftAdherence_tblShiftOutOfAdherence", new global::System.Data.DataColumn[] {
                        this.tabletblShiftAdherence.ShiftIDColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblShiftOutOfAdherenceEvent.ShiftIDColumn});
            this.tabletblShiftOutOfAdherenceEvent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblShiftAdherence_tblEmbeddedAdherence", new global::System.Data.DataColumn[] {
                        this.tabletblShiftAdherence.ShiftIDColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmbeddedAdherence.ShiftIDColumn});
            this.tabletblEmbeddedAdherence.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent", new global::System.Data.DataColumn[] {
                        this.tabletblEmbeddedAdherence.EmbeddedIDColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmbeddedOutOfAdherenceEvent.EmbeddedIDColumn});
            this.tabletblEmbeddedOutOfAdherenceEvent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("tblConfig_CA_Rate_tblConfig_CA_ChargeBand", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_CA_Rate.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_CA_ChargeBand.FKRateColumn});
            this.tabletblConfig_CA_ChargeBand.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.None;
            fkc.UpdateRule = global::System.Data.Rule.None;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_tblCCS_Recurrence_tblConfig_CA_ChargeBand", new global::System.Data.DataColumn[] {
                        this.tabletblCCS_Recurrence.RecurrenceIDColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn});
            this.tabletblConfig_CA_ChargeBand.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationtblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint = new global::System.Data.DataRelation("tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint);
            this.relationtblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint = new global::System.Data.DataRelation("tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_User_Employee.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint);
            this.relationtblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint = new global::System.Data.DataRelation("tblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constr" +
                    "aint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_User_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Attributes_User_Preferences.FKUserColumn}, false);
            this.Relations.Add(this.relationtblConfig_Attributes_User_Employee_tblConfig_Attributes_User_Preferences_fk_constraint);
            this.relationtblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeExtensionMembers.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint);
            this.relationtblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroupDivisionMembers.FKEmployeeGroupColumn}, false);
            this.Relations.Add(this.relationtblConfig_EmployeeGroup_tblConfig_EmployeeGroupDivisionMembers_fk_constraint);
            this.relationtblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint = new global::System.Data.DataRelation("tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroupMembers.FKEmployeeColumn}, false);
            this.Relations.Add(this.relationtblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint);
            this.relationFK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers = new global::System.Data.DataRelation("FK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblConfig_EmployeeGroupMembers.FKEmployeeGroupColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_EmployeeGroup_tblConfig_EmployeeGroupMembers);
            this.relationtblConfig_EmployeetblState = new global::System.Data.DataRelation("tblConfig_EmployeetblState", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblState.PkeyColumn}, false);
            this.Relations.Add(this.relationtblConfig_EmployeetblState);
            this.relationFK_tblConfig_Employee_tblEmployeeAdherence = new global::System.Data.DataRelation("FK_tblConfig_Employee_tblEmployeeAdherence", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Employee.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmployeeAdherence.PKeyColumn}, false);
            this.Relations.Add(this.relationFK_tblConfig_Employee_tblEmployeeAdherence);
            this.relationFK_tblEmployeeAdherence_tblShiftAdherence = new global::System.Data.DataRelation("FK_tblEmployeeAdherence_tblShiftAdherence", new global::System.Data.DataColumn[] {
                        this.tabletblEmployeeAdherence.PKeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblShiftAdherence.EmployeeIDColumn}, false);
            this.Relations.Add(this.relationFK_tblEmployeeAdherence_tblShiftAdherence);
            this.relationFK_tblShiftAdherence_tblShiftOutOfAdherence = new global::System.Data.DataRelation("FK_tblShiftAdherence_tblShiftOutOfAdherence", new global::System.Data.DataColumn[] {
                        this.tabletblShiftAdherence.ShiftIDColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblShiftOutOfAdherenceEvent.ShiftIDColumn}, false);
            this.Relations.Add(this.relationFK_tblShiftAdherence_tblShiftOutOfAdherence);
            this.relationFK_tblShiftAdherence_tblEmbeddedAdherence = new global::System.Data.DataRelation("FK_tblShiftAdherence_tblEmbeddedAdherence", new global::System.Data.DataColumn[] {
                        this.tabletblShiftAdherence.ShiftIDColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmbeddedAdherence.ShiftIDColumn}, false);
            this.Relations.Add(this.relationFK_tblShiftAdherence_tblEmbeddedAdherence);
            this.relationFK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent = new global::System.Data.DataRelation("FK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent", new global::System.Data.DataColumn[] {
                        this.tabletblEmbeddedAdherence.EmbeddedIDColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblEmbeddedOutOfAdherenceEvent.EmbeddedIDColumn}, false);
            this.Relations.Add(this.relationFK_tblEmbeddedAdherence_tblEmbeddedOutOfAdherenceEvent);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private bool ShouldSerializetblConfig_Attributes_6150_Employee() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private bool ShouldSerializetblConfig_Attributes_User_Employee() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private bool ShouldSerializetblConfig_Attributes_User_Preferences() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private bool ShouldSerializetblConfig_Employee() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private bool ShouldSerializetblConfig_EmployeeExtensionMembers() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private bool ShouldSerializetblConfig_EmployeeGroup() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private bool ShouldSerializetblConfig_EmployeeGroupDivisionMembers() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private bool ShouldSerializetblConfig_EmployeeGroupMembers() {
            return false;
        }
    }
}

#pragma warning restore 1591
