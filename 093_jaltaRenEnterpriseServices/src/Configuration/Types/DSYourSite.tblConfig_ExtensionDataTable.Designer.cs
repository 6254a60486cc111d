namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_ExtensionDataTable : global::System.Data.TypedTableBase<tblConfig_ExtensionRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IQPortIDColumn {
                get {
                    return this.columnIQPortID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn isActiveColumn {
                get {
                    return this.columnisActive;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsRealTimeColumn {
                get {
                    return this.columnIsRealTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsEnabledForMitaiColumn {
                get {
                    return this.columnIsEnabledForMitai;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExistsOnPBXColumn {
                get {
                    return this.columnExistsOnPBX;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedOnColumn {
                get {
                    return this.columnCreatedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByColumn {
                get {
                    return this.columnCreatedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedOnColumn {
                get {
                    return this.columnModifiedOn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByColumn {
                get {
                    return this.columnModifiedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PreviousOwnerColumn {
                get {
                    return this.columnPreviousOwner;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsGeneralBusinessHotdeskingColumn {
                get {
                    return this.columnIsGeneralBusinessHotdesking;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedByClientIdColumn {
                get {
                    return this.columnCreatedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedByClientIdColumn {
                get {
                    return this.columnModifiedByClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VirtualPortIdentifierColumn {
                get {
                    return this.columnVirtualPortIdentifier;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKComputerColumn {
                get {
                    return this.columnFKComputer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PortStateColumn {
                get {
                    return this.columnPortState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FKCallflowColumn {
                get {
                    return this.columnFKCallflow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IPAddressColumn {
                get {
                    return this.columnIPAddress;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FkCosColumn {
                get {
                    return this.columnFkCos;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsExternalHotDeskUserEnabledColumn {
                get {
                    return this.columnIsExternalHotDeskUserEnabled;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HotDeskUserExternalDialingPrefixColumn {
                get {
                    return this.columnHotDeskUserExternalDialingPrefix;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HotDeskUserExternalNumberColumn {
                get {
                    return this.columnHotDeskUserExternalNumber;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow this[int index] {
                get {
                    return ((tblConfig_ExtensionRow)(this.Rows[index]));
                }
            }
            
            public event tblConfig_ExtensionRowChangeEventHandler tblConfig_ExtensionRowChanging;
            
            public event tblConfig_ExtensionRowChangeEventHandler tblConfig_ExtensionRowChanged;
            
            public event tblConfig_ExtensionRowChangeEventHandler tblConfig_ExtensionRowDeleting;
            
            public event tblConfig_ExtensionRowChangeEventHandler tblConfig_ExtensionRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblConfig_ExtensionRow(tblConfig_ExtensionRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow AddtblConfig_ExtensionRow(System.Guid Pkey, string Name, string Reporting, System.DateTime Last_Modified, bool Auto_Programmed, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint, System.Guid FKVoiceNode, int FKExtensionType, bool IsCosted, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint, int IQPortID, bool isActive, bool IsRealTime, bool IsEnabledForMitai, bool ExistsOnPBX, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, string PreviousOwner, bool IsGeneralBusinessHotdesking, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, int VirtualPortIdentifier, tblEnterprise_ComputerRow parenttblEnterprise_ComputerRowBytblEnterprise_Computer_tblConfig_Extension_fk_constraint, int PortState, tblConfig_VWM_CallflowRow parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint, string IPAddress, tblConfig_COSRow parenttblConfig_COSRowBytblConfig_COS_tblConfig_Extension_fk_constraint, bool IsExternalHotDeskUserEnabled, string HotDeskUserExternalDialingPrefix, string HotDeskUserExternalNumber) {
                tblConfig_ExtensionRow rowtblConfig_ExtensionRow = ((tblConfig_ExtensionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Name,
                        Reporting,
                        Last_Modified,
                        Auto_Programmed,
                        null,
                        FKVoiceNode,
                        FKExtensionType,
                        IsCosted,
                        null,
                        IQPortID,
                        isActive,
                        IsRealTime,
                        IsEnabledForMitai,
                        ExistsOnPBX,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        PreviousOwner,
                        IsGeneralBusinessHotdesking,
                        CreatedByClientId,
                        ModifiedByClientId,
                        VirtualPortIdentifier,
                        null,
                        PortState,
                        null,
                        IPAddress,
                        null,
                        IsExternalHotDeskUserEnabled,
                        HotDeskUserExternalDialingPrefix,
                        HotDeskUserExternalNumber};
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint != null)) {
                    columnValuesArray[5] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension1_fk_constraint[0];
                }
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint != null)) {
                    columnValuesArray[9] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_Extension_fk_constraint[0];
                }
                if ((parenttblEnterprise_ComputerRowBytblEnterprise_Computer_tblConfig_Extension_fk_constraint != null)) {
                    columnValuesArray[24] = parenttblEnterprise_ComputerRowBytblEnterprise_Computer_tblConfig_Extension_fk_constraint[0];
                }
                if ((parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint != null)) {
                    columnValuesArray[26] = parenttblConfig_VWM_CallflowRowBytblConfig_VWM_Callflow_tblConfig_Extension_fk_constraint[0];
                }
                if ((parenttblConfig_COSRowBytblConfig_COS_tblConfig_Extension_fk_constraint != null)) {
                    columnValuesArray[28] = parenttblConfig_COSRowBytblConfig_COS_tblConfig_Extension_fk_constraint[0];
                }
                rowtblConfig_ExtensionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblConfig_ExtensionRow);
                return rowtblConfig_ExtensionRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow FindByPkey(System.Guid Pkey) {
                return ((tblConfig_ExtensionRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblConfig_ExtensionDataTable cln = ((tblConfig_ExtensionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblConfig_ExtensionDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnName = base.Columns["Name"];
                this.columnReporting = base.Columns["Reporting"];
                this.columnLast_Modified = base.Columns["Last_Modified"];
                this.columnAuto_Programmed = base.Columns["Auto_Programmed"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnFKVoiceNode = base.Columns["FKVoiceNode"];
                this.columnFKExtensionType = base.Columns["FKExtensionType"];
                this.columnIsCosted = base.Columns["IsCosted"];
                this.columnFKFailOver = base.Columns["FKFailOver"];
                this.columnIQPortID = base.Columns["IQPortID"];
                this.columnisActive = base.Columns["isActive"];
                this.columnIsRealTime = base.Columns["IsRealTime"];
                this.columnIsEnabledForMitai = base.Columns["IsEnabledForMitai"];
                this.columnExistsOnPBX = base.Columns["ExistsOnPBX"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnPreviousOwner = base.Columns["PreviousOwner"];
                this.columnIsGeneralBusinessHotdesking = base.Columns["IsGeneralBusinessHotdesking"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];

                this.columnVirtualPortIdentifier = base.Columns["VirtualPortIdentifier"];
                this.columnFKComputer = base.Columns["FKComputer"];
                this.columnPortState = base.Columns["PortState"];
                this.columnFKCallflow = base.Columns["FKCallflow"];
                this.columnIPAddress = base.Columns["IPAddress"];
                this.columnFkCos = base.Columns["FkCos"];
                this.columnIsExternalHotDeskUserEnabled = base.Columns["IsExternalHotDeskUserEnabled"];
                this.columnHotDeskUserExternalDialingPrefix = base.Columns["HotDeskUserExternalDialingPrefix"];
                this.columnHotDeskUserExternalNumber = base.Columns["HotDeskUserExternalNumber"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnReporting = new global::System.Data.DataColumn("Reporting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReporting);
                this.columnLast_Modified = new global::System.Data.DataColumn("Last_Modified", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLast_Modified);
                this.columnAuto_Programmed = new global::System.Data.DataColumn("Auto_Programmed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAuto_Programmed);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnFKVoiceNode = new global::System.Data.DataColumn("FKVoiceNode", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKVoiceNode);
                this.columnFKExtensionType = new global::System.Data.DataColumn("FKExtensionType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKExtensionType);
                this.columnIsCosted = new global::System.Data.DataColumn("IsCosted", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsCosted);
                this.columnFKFailOver = new global::System.Data.DataColumn("FKFailOver", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKFailOver);
                this.columnIQPortID = new global::System.Data.DataColumn("IQPortID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIQPortID);
                this.columnisActive = new global::System.Data.DataColumn("isActive", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnisActive);
                this.columnIsRealTime = new global::System.Data.DataColumn("IsRealTime", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsRealTime);
                this.columnIsEnabledForMitai = new global::System.Data.DataColumn("IsEnabledForMitai", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsEnabledForMitai);
                this.columnExistsOnPBX = new global::System.Data.DataColumn("ExistsOnPBX", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExistsOnPBX);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnPreviousOwner = new global::System.Data.DataColumn("PreviousOwner", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPreviousOwner);
                this.columnIsGeneralBusinessHotdesking = new global::System.Data.DataColumn("IsGeneralBusinessHotdesking", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsGeneralBusinessHotdesking);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnVirtualPortIdentifier = new global::System.Data.DataColumn("VirtualPortIdentifier", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVirtualPortIdentifier);
                this.columnFKComputer = new global::System.Data.DataColumn("FKComputer", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKComputer);
                this.columnPortState = new global::System.Data.DataColumn("PortState", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPortState);
                this.columnFKCallflow = new global::System.Data.DataColumn("FKCallflow", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKCallflow);
                this.columnIPAddress = new global::System.Data.DataColumn("IPAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIPAddress);
                this.columnFkCos = new global::System.Data.DataColumn("FkCos", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFkCos);
                this.columnIsExternalHotDeskUserEnabled = new global::System.Data.DataColumn("IsExternalHotDeskUserEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsExternalHotDeskUserEnabled);
                this.columnHotDeskUserExternalDialingPrefix = new global::System.Data.DataColumn("HotDeskUserExternalDialingPrefix", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHotDeskUserExternalDialingPrefix);
                this.columnHotDeskUserExternalNumber = new global::System.Data.DataColumn("HotDeskUserExternalNumber", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHotDeskUserExternalNumber);
                // the switch's service level and ACD flag, which 152's DeviceSyncEngine copies from PbxConfig's extensions
                base.Columns.Add(new global::System.Data.DataColumn("ServiceLevel", typeof(int), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("AcdEnabled", typeof(bool), null, global::System.Data.MappingType.Element));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblConfig_Extension_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = "\'\'";
                this.columnReporting.AllowDBNull = false;
                this.columnReporting.DefaultValue = "\'\'";
                this.columnLast_Modified.AllowDBNull = false;
                this.columnAuto_Programmed.AllowDBNull = false;
                this.columnAuto_Programmed.DefaultValue = false;
                this.columnFKNode.AllowDBNull = false;
                this.columnFKExtensionType.AllowDBNull = false;
                this.columnFKExtensionType.DefaultValue = 1;
                this.columnIsCosted.AllowDBNull = false;
                this.columnIsCosted.DefaultValue = false;
                this.columnisActive.AllowDBNull = false;
                this.columnisActive.DefaultValue = true;
                this.columnIsRealTime.AllowDBNull = false;
                this.columnIsRealTime.DefaultValue = true;
                this.columnIsEnabledForMitai.AllowDBNull = false;
                this.columnIsEnabledForMitai.DefaultValue = false;
                this.columnExistsOnPBX.AllowDBNull = false;
                this.columnExistsOnPBX.DefaultValue = false;
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnIsGeneralBusinessHotdesking.AllowDBNull = false;
                this.columnIsGeneralBusinessHotdesking.DefaultValue = false;
                this.columnVirtualPortIdentifier.AllowDBNull = false;
                this.columnVirtualPortIdentifier.DefaultValue = 0;
                this.columnPortState.AllowDBNull = false;
                this.columnPortState.DefaultValue = 0;
                this.columnIsExternalHotDeskUserEnabled.AllowDBNull = false;
                this.columnIsExternalHotDeskUserEnabled.DefaultValue = false;
                this.columnHotDeskUserExternalDialingPrefix.AllowDBNull = false;
                this.columnHotDeskUserExternalDialingPrefix.DefaultValue = "\'\'";
                this.columnHotDeskUserExternalNumber.AllowDBNull = false;
                this.columnHotDeskUserExternalNumber.DefaultValue = "\'\'";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow NewtblConfig_ExtensionRow() {
                return ((tblConfig_ExtensionRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblConfig_ExtensionRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblConfig_ExtensionRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblConfig_ExtensionRowChanged != null)) {
                    this.tblConfig_ExtensionRowChanged(this, new tblConfig_ExtensionRowChangeEvent(((tblConfig_ExtensionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblConfig_ExtensionRowChanging != null)) {
                    this.tblConfig_ExtensionRowChanging(this, new tblConfig_ExtensionRowChangeEvent(((tblConfig_ExtensionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblConfig_ExtensionRowDeleted != null)) {
                    this.tblConfig_ExtensionRowDeleted(this, new tblConfig_ExtensionRowChangeEvent(((tblConfig_ExtensionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblConfig_ExtensionRowDeleting != null)) {
                    this.tblConfig_ExtensionRowDeleting(this, new tblConfig_ExtensionRowChangeEvent(((tblConfig_ExtensionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblConfig_ExtensionRow(tblConfig_ExtensionRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
