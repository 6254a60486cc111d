namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    public partial class DSYourSite : global::System.Data.DataSet
    {
        public partial class tblConfig_EmployeeRow : global::System.Data.DataRow
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSuffixNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.SuffixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSuffixNull()
            {
                this[this.tabletblConfig_Employee.SuffixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubscriberPlanIDNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.SubscriberPlanIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubscriberPlanIDNull()
            {
                this[this.tabletblConfig_Employee.SubscriberPlanIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNickNameNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.NickNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNickNameNull()
            {
                this[this.tabletblConfig_Employee.NickNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSupervisorIDNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.SupervisorIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSupervisorIDNull()
            {
                this[this.tabletblConfig_Employee.SupervisorIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull()
            {
                this[this.tabletblConfig_Employee.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull()
            {
                this[this.tabletblConfig_Employee.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhoneNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.PhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhoneNull()
            {
                this[this.tabletblConfig_Employee.PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStreetAddressNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.StreetAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStreetAddressNull()
            {
                this[this.tabletblConfig_Employee.StreetAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsZipPostalNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.ZipPostalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetZipPostalNull()
            {
                this[this.tabletblConfig_Employee.ZipPostalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPagerNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.PagerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPagerNull()
            {
                this[this.tabletblConfig_Employee.PagerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateProvinceNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.StateProvinceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateProvinceNull()
            {
                this[this.tabletblConfig_Employee.StateProvinceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCityNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.CityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCityNull()
            {
                this[this.tabletblConfig_Employee.CityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCountryNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.CountryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCountryNull()
            {
                this[this.tabletblConfig_Employee.CountryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBirthDateNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.BirthDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBirthDateNull()
            {
                this[this.tabletblConfig_Employee.BirthDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFaxNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.FaxColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFaxNull()
            {
                this[this.tabletblConfig_Employee.FaxColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBusinessPhoneNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.BusinessPhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBusinessPhoneNull()
            {
                this[this.tabletblConfig_Employee.BusinessPhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsECNameNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.ECNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetECNameNull()
            {
                this[this.tabletblConfig_Employee.ECNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsECRelationshipNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.ECRelationshipColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetECRelationshipNull()
            {
                this[this.tabletblConfig_Employee.ECRelationshipColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsECPhoneNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.ECPhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetECPhoneNull()
            {
                this[this.tabletblConfig_Employee.ECPhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull()
            {
                this[this.tabletblConfig_Employee.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull()
            {
                this[this.tabletblConfig_Employee.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssociatedIdentityNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.AssociatedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssociatedIdentityNull()
            {
                this[this.tabletblConfig_Employee.AssociatedIdentityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKWorkLoadNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.FKWorkLoadColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKWorkLoadNull()
            {
                this[this.tabletblConfig_Employee.FKWorkLoadColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhotoUrlNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.PhotoUrlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhotoUrlNull()
            {
                this[this.tabletblConfig_Employee.PhotoUrlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSipAddressNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.SipAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSipAddressNull()
            {
                this[this.tabletblConfig_Employee.SipAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLineURINull()
            {
                return this.IsNull(this.tabletblConfig_Employee.LineURIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLineURINull()
            {
                this[this.tabletblConfig_Employee.LineURIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCloudlinkIdNull()
            {
                return this.IsNull(this.tabletblConfig_Employee.CloudlinkIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCloudlinkIdNull()
            {
                this[this.tabletblConfig_Employee.CloudlinkIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AccountCodeRow[] GettblConfig_AccountCodeRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"] == null))
                {
                    return new tblConfig_AccountCodeRow[0];
                }
                else
                {
                    return ((tblConfig_AccountCodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AccountCode_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"] == null))
                {
                    return new tblConfig_AgentRow[0];
                }
                else
                {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Agent_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_6150_EmployeeRow[] GettblConfig_Attributes_6150_EmployeeRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_6150_EmployeeRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_6150_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_6150_Employee_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_User_EmployeeRow[] GettblConfig_Attributes_User_EmployeeRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"] == null))
                {
                    return new tblConfig_Attributes_User_EmployeeRow[0];
                }
                else
                {
                    return ((tblConfig_Attributes_User_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Attributes_User_Employee_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow[] GettblConfig_EmployeeRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_Employee_fk_constraint"] == null))
                {
                    return new tblConfig_EmployeeRow[0];
                }
                else
                {
                    return ((tblConfig_EmployeeRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_Employee_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeExtensionMembersRow[] GettblConfig_EmployeeExtensionMembersRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"] == null))
                {
                    return new tblConfig_EmployeeExtensionMembersRow[0];
                }
                else
                {
                    return ((tblConfig_EmployeeExtensionMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeExtensionMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeGroupMembersRow[] GettblConfig_EmployeeGroupMembersRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"] == null))
                {
                    return new tblConfig_EmployeeGroupMembersRow[0];
                }
                else
                {
                    return ((tblConfig_EmployeeGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_EmployeeGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupMembersRow[] GettblConfig_ContactGroupMembersRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint"] == null))
                {
                    return new tblConfig_ContactGroupMembersRow[0];
                }
                else
                {
                    return ((tblConfig_ContactGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_ContactGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_EmployeeSchedulingProfileRow[] GettblCCS_EmployeeSchedulingProfileRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"] == null))
                {
                    return new tblCCS_EmployeeSchedulingProfileRow[0];
                }
                else
                {
                    return ((tblCCS_EmployeeSchedulingProfileRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeeSchedulingProfile_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_EmployeePayrollRow[] GettblCCS_EmployeePayrollRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"] == null))
                {
                    return new tblCCS_EmployeePayrollRow[0];
                }
                else
                {
                    return ((tblCCS_EmployeePayrollRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_EmployeePayroll_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblCCS_ScheduleEmployeeRelationRow[] GettblCCS_ScheduleEmployeeRelationRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"] == null))
                {
                    return new tblCCS_ScheduleEmployeeRelationRow[0];
                }
                else
                {
                    return ((tblCCS_ScheduleEmployeeRelationRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblCCS_ScheduleEmployeeRelation_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentPreannounceRow[] GettblConfig_AgentPreannounceRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint"] == null))
                {
                    return new tblConfig_AgentPreannounceRow[0];
                }
                else
                {
                    return ((tblConfig_AgentPreannounceRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AgentPreannounce_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmConfigRow[] GettblConfig_AlarmConfigRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmConfig_fk_constraint"] == null))
                {
                    return new tblConfig_AlarmConfigRow[0];
                }
                else
                {
                    return ((tblConfig_AlarmConfigRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmConfig_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmSharingRow[] GettblConfig_AlarmSharingRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmSharing_fk_constraint"] == null))
                {
                    return new tblConfig_AlarmSharingRow[0];
                }
                else
                {
                    return ((tblConfig_AlarmSharingRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmSharing_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmStatusRow[] GettblConfig_AlarmStatusRows()
            {
                if ((this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmStatus_fk_constraint"] == null))
                {
                    return new tblConfig_AlarmStatusRow[0];
                }
                else
                {
                    return ((tblConfig_AlarmStatusRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Employee_tblConfig_AlarmStatus_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_ExtensionRow : global::System.Data.DataRow
        {
            
            private tblConfig_ExtensionDataTable tabletblConfig_Extension;

            public tblEnterpriseConfig_NodeRow MediaServer { get { return tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint; } }
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow { get { return tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint; } set { tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint = value; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ExtensionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabletblConfig_Extension = ((tblConfig_ExtensionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey
            {
                get
                {
                    return ((global::System.Guid)(this[this.tabletblConfig_Extension.PkeyColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.PkeyColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tabletblConfig_Extension.NameColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.NameColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting
            {
                get
                {
                    return ((string)(this[this.tabletblConfig_Extension.ReportingColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.ReportingColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified
            {
                get
                {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Extension.Last_ModifiedColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Extension.Auto_ProgrammedColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode
            {
                get
                {
                    return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKNodeColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.FKNodeColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKVoiceNode
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKVoiceNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKVoiceNode\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.FKVoiceNodeColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKExtensionType
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_Extension.FKExtensionTypeColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.FKExtensionTypeColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCosted
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Extension.IsCostedColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.IsCostedColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFailOver
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKFailOverColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKFailOver\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.FKFailOverColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IQPortID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tabletblConfig_Extension.IQPortIDColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IQPortID\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.IQPortIDColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool isActive
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Extension.isActiveColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.isActiveColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRealTime
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Extension.IsRealTimeColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.IsRealTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForMitai
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.IsEnabledForMitaiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnPBX
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Extension.ExistsOnPBXColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.ExistsOnPBXColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn
            {
                get
                {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Extension.CreatedOnColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Extension.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn
            {
                get
                {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Extension.ModifiedOnColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Extension.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PreviousOwner
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Extension.PreviousOwnerColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'PreviousOwner\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.PreviousOwnerColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.CreatedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKComputer
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKComputerColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKComputer\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.FKComputerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PortState
            {
                get
                {
                    return ((int)(this[this.tabletblConfig_Extension.PortStateColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.PortStateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallflow
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FKCallflowColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallflow\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.FKCallflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPAddress
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabletblConfig_Extension.IPAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPAddress\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.IPAddressColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FkCos
            {
                get
                {
                    try
                    {
                        return ((global::System.Guid)(this[this.tabletblConfig_Extension.FkCosColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FkCos\' in table \'tblConfig_Extension\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabletblConfig_Extension.FkCosColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExternalHotDeskUserEnabled
            {
                get
                {
                    return ((bool)(this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn]));
                }
                set
                {
                    this[this.tabletblConfig_Extension.IsExternalHotDeskUserEnabledColumn] = value;
                }
            }
        }

    }
}

#pragma warning restore 1591
