namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChanging;
            
            public event tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChanged;
            
            public event tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowDeleting;
            
            public event tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEventHandler tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtblEnterpriseConfig_Node_Attributes_OCSFrontEndRow(tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow AddtblEnterpriseConfig_Node_Attributes_OCSFrontEndRow(System.Guid Pkey, bool Is24HourEnabled, bool DoCreditNonAnsOutboundCalls, bool FileAllACDStreamRedundantEvents, tblEnterpriseConfig_NodeRow parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint, bool MkbDndStartOnlyAfterCallIsOver, string ActiveDirectoryPath, string ActiveDirectoryOrganizationalUnit, string ActiveDirectoryUsername, string ActiveDirectoryPassword, string ActiveDirectoryDomain, string GRUU, int Port, bool Routable, string TrustedserviceDN, string TrustedServiceType, string ServerVersion, bool OCSPresenceBusyEnabled, tblConfig_MakeBusyReasonCodeRow parenttblConfig_MakeBusyReasonCodeRowBytblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint, bool OCSPresenceDNDEnabled, tblConfig_DNDReasonCodeRow parenttblConfig_DNDReasonCodeRowBytblConfig_DNDReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint, int CommunicatorClientPort, string CallContextURL, bool CalcRingState, string PoolDN, string PoolFQDN, string PoolType, string DomainFQDN, string ApplicationId, string ApplicationUri, bool ApplicationEnabled, bool ApplicationMarkedCritical, System.DateTime CreatedOn, string CreatedBy, System.DateTime ModifiedOn, string ModifiedBy, System.Guid CreatedByClientId, System.Guid ModifiedByClientId, int UCMAPort, string ApplicationSipAddress, string RouterIpAddress, bool RecordUnknownDNIS) {
                tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow rowtblEnterpriseConfig_Node_Attributes_OCSFrontEndRow = ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Pkey,
                        Is24HourEnabled,
                        DoCreditNonAnsOutboundCalls,
                        FileAllACDStreamRedundantEvents,
                        null,
                        MkbDndStartOnlyAfterCallIsOver,
                        ActiveDirectoryPath,
                        ActiveDirectoryOrganizationalUnit,
                        ActiveDirectoryUsername,
                        ActiveDirectoryPassword,
                        ActiveDirectoryDomain,
                        GRUU,
                        Port,
                        Routable,
                        TrustedserviceDN,
                        TrustedServiceType,
                        ServerVersion,
                        OCSPresenceBusyEnabled,
                        null,
                        OCSPresenceDNDEnabled,
                        null,
                        CommunicatorClientPort,
                        CallContextURL,
                        CalcRingState,
                        PoolDN,
                        PoolFQDN,
                        PoolType,
                        DomainFQDN,
                        ApplicationId,
                        ApplicationUri,
                        ApplicationEnabled,
                        ApplicationMarkedCritical,
                        CreatedOn,
                        CreatedBy,
                        ModifiedOn,
                        ModifiedBy,
                        CreatedByClientId,
                        ModifiedByClientId,
                        UCMAPort,
                        ApplicationSipAddress,
                        RouterIpAddress,
                        RecordUnknownDNIS};
                if ((parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint != null)) {
                    columnValuesArray[4] = parenttblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint[0];
                }
                if ((parenttblConfig_MakeBusyReasonCodeRowBytblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint != null)) {
                    columnValuesArray[18] = parenttblConfig_MakeBusyReasonCodeRowBytblConfig_MakeBusyReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint[0];
                }
                if ((parenttblConfig_DNDReasonCodeRowBytblConfig_DNDReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint != null)) {
                    columnValuesArray[20] = parenttblConfig_DNDReasonCodeRowBytblConfig_DNDReasonCode_tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_fk_constraint[0];
                }
                rowtblEnterpriseConfig_Node_Attributes_OCSFrontEndRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtblEnterpriseConfig_Node_Attributes_OCSFrontEndRow);
                return rowtblEnterpriseConfig_Node_Attributes_OCSFrontEndRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow FindByPkey(System.Guid Pkey) {
                return ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(this.Rows.Find(new object[] {
                            Pkey})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable cln = ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tblEnterpriseConfig_Node_Attributes_OCSFrontEndDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPkey = base.Columns["Pkey"];
                this.columnIs24HourEnabled = base.Columns["Is24HourEnabled"];
                this.columnDoCreditNonAnsOutboundCalls = base.Columns["DoCreditNonAnsOutboundCalls"];
                this.columnFileAllACDStreamRedundantEvents = base.Columns["FileAllACDStreamRedundantEvents"];
                this.columnFKNode = base.Columns["FKNode"];
                this.columnMkbDndStartOnlyAfterCallIsOver = base.Columns["MkbDndStartOnlyAfterCallIsOver"];
                this.columnActiveDirectoryPath = base.Columns["ActiveDirectoryPath"];
                this.columnActiveDirectoryOrganizationalUnit = base.Columns["ActiveDirectoryOrganizationalUnit"];
                this.columnActiveDirectoryUsername = base.Columns["ActiveDirectoryUsername"];
                this.columnActiveDirectoryPassword = base.Columns["ActiveDirectoryPassword"];
                this.columnActiveDirectoryDomain = base.Columns["ActiveDirectoryDomain"];
                this.columnGRUU = base.Columns["GRUU"];
                this.columnPort = base.Columns["Port"];
                this.columnRoutable = base.Columns["Routable"];
                this.columnTrustedserviceDN = base.Columns["TrustedserviceDN"];
                this.columnTrustedServiceType = base.Columns["TrustedServiceType"];
                this.columnServerVersion = base.Columns["ServerVersion"];
                this.columnOCSPresenceBusyEnabled = base.Columns["OCSPresenceBusyEnabled"];
                this.columnOCSPresenceBusyCode = base.Columns["OCSPresenceBusyCode"];
                this.columnOCSPresenceDNDEnabled = base.Columns["OCSPresenceDNDEnabled"];
                this.columnOCSPresenceDNDCode = base.Columns["OCSPresenceDNDCode"];
                this.columnCommunicatorClientPort = base.Columns["CommunicatorClientPort"];
                this.columnCallContextURL = base.Columns["CallContextURL"];
                this.columnCalcRingState = base.Columns["CalcRingState"];
                this.columnPoolDN = base.Columns["PoolDN"];
                this.columnPoolFQDN = base.Columns["PoolFQDN"];
                this.columnPoolType = base.Columns["PoolType"];
                this.columnDomainFQDN = base.Columns["DomainFQDN"];
                this.columnApplicationId = base.Columns["ApplicationId"];
                this.columnApplicationUri = base.Columns["ApplicationUri"];
                this.columnApplicationEnabled = base.Columns["ApplicationEnabled"];
                this.columnApplicationMarkedCritical = base.Columns["ApplicationMarkedCritical"];
                this.columnCreatedOn = base.Columns["CreatedOn"];
                this.columnCreatedBy = base.Columns["CreatedBy"];
                this.columnModifiedOn = base.Columns["ModifiedOn"];
                this.columnModifiedBy = base.Columns["ModifiedBy"];
                this.columnCreatedByClientId = base.Columns["CreatedByClientId"];
                this.columnModifiedByClientId = base.Columns["ModifiedByClientId"];
                this.columnUCMAPort = base.Columns["UCMAPort"];
                this.columnApplicationSipAddress = base.Columns["ApplicationSipAddress"];
                this.columnRouterIpAddress = base.Columns["RouterIpAddress"];
                this.columnRecordUnknownDNIS = base.Columns["RecordUnknownDNIS"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPkey = new global::System.Data.DataColumn("Pkey", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPkey);
                this.columnIs24HourEnabled = new global::System.Data.DataColumn("Is24HourEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIs24HourEnabled);
                this.columnDoCreditNonAnsOutboundCalls = new global::System.Data.DataColumn("DoCreditNonAnsOutboundCalls", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDoCreditNonAnsOutboundCalls);
                this.columnFileAllACDStreamRedundantEvents = new global::System.Data.DataColumn("FileAllACDStreamRedundantEvents", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileAllACDStreamRedundantEvents);
                this.columnFKNode = new global::System.Data.DataColumn("FKNode", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFKNode);
                this.columnMkbDndStartOnlyAfterCallIsOver = new global::System.Data.DataColumn("MkbDndStartOnlyAfterCallIsOver", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMkbDndStartOnlyAfterCallIsOver);
                this.columnActiveDirectoryPath = new global::System.Data.DataColumn("ActiveDirectoryPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveDirectoryPath);
                this.columnActiveDirectoryOrganizationalUnit = new global::System.Data.DataColumn("ActiveDirectoryOrganizationalUnit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveDirectoryOrganizationalUnit);
                this.columnActiveDirectoryUsername = new global::System.Data.DataColumn("ActiveDirectoryUsername", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveDirectoryUsername);
                this.columnActiveDirectoryPassword = new global::System.Data.DataColumn("ActiveDirectoryPassword", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveDirectoryPassword);
                this.columnActiveDirectoryDomain = new global::System.Data.DataColumn("ActiveDirectoryDomain", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnActiveDirectoryDomain);
                this.columnGRUU = new global::System.Data.DataColumn("GRUU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRUU);
                this.columnPort = new global::System.Data.DataColumn("Port", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPort);
                this.columnRoutable = new global::System.Data.DataColumn("Routable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRoutable);
                this.columnTrustedserviceDN = new global::System.Data.DataColumn("TrustedserviceDN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrustedserviceDN);
                this.columnTrustedServiceType = new global::System.Data.DataColumn("TrustedServiceType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTrustedServiceType);
                this.columnServerVersion = new global::System.Data.DataColumn("ServerVersion", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnServerVersion);
                this.columnOCSPresenceBusyEnabled = new global::System.Data.DataColumn("OCSPresenceBusyEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOCSPresenceBusyEnabled);
                this.columnOCSPresenceBusyCode = new global::System.Data.DataColumn("OCSPresenceBusyCode", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOCSPresenceBusyCode);
                this.columnOCSPresenceDNDEnabled = new global::System.Data.DataColumn("OCSPresenceDNDEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOCSPresenceDNDEnabled);
                this.columnOCSPresenceDNDCode = new global::System.Data.DataColumn("OCSPresenceDNDCode", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOCSPresenceDNDCode);
                this.columnCommunicatorClientPort = new global::System.Data.DataColumn("CommunicatorClientPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCommunicatorClientPort);
                this.columnCallContextURL = new global::System.Data.DataColumn("CallContextURL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCallContextURL);
                this.columnCalcRingState = new global::System.Data.DataColumn("CalcRingState", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCalcRingState);
                this.columnPoolDN = new global::System.Data.DataColumn("PoolDN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPoolDN);
                this.columnPoolFQDN = new global::System.Data.DataColumn("PoolFQDN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPoolFQDN);
                this.columnPoolType = new global::System.Data.DataColumn("PoolType", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPoolType);
                this.columnDomainFQDN = new global::System.Data.DataColumn("DomainFQDN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDomainFQDN);
                this.columnApplicationId = new global::System.Data.DataColumn("ApplicationId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationId);
                this.columnApplicationUri = new global::System.Data.DataColumn("ApplicationUri", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationUri);
                this.columnApplicationEnabled = new global::System.Data.DataColumn("ApplicationEnabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationEnabled);
                this.columnApplicationMarkedCritical = new global::System.Data.DataColumn("ApplicationMarkedCritical", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationMarkedCritical);
                this.columnCreatedOn = new global::System.Data.DataColumn("CreatedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedOn);
                this.columnCreatedBy = new global::System.Data.DataColumn("CreatedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedBy);
                this.columnModifiedOn = new global::System.Data.DataColumn("ModifiedOn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedOn);
                this.columnModifiedBy = new global::System.Data.DataColumn("ModifiedBy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedBy);
                this.columnCreatedByClientId = new global::System.Data.DataColumn("CreatedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedByClientId);
                this.columnModifiedByClientId = new global::System.Data.DataColumn("ModifiedByClientId", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedByClientId);
                this.columnUCMAPort = new global::System.Data.DataColumn("UCMAPort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUCMAPort);
                this.columnApplicationSipAddress = new global::System.Data.DataColumn("ApplicationSipAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApplicationSipAddress);
                this.columnRouterIpAddress = new global::System.Data.DataColumn("RouterIpAddress", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRouterIpAddress);
                this.columnRecordUnknownDNIS = new global::System.Data.DataColumn("RecordUnknownDNIS", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRecordUnknownDNIS);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tblEnterpriseConfig_Node_Attributes_OCSFrontEnd_pk_constraint", new global::System.Data.DataColumn[] {
                                this.columnPkey}, true));
                this.columnPkey.AllowDBNull = false;
                this.columnPkey.Unique = true;
                this.columnIs24HourEnabled.AllowDBNull = false;
                this.columnDoCreditNonAnsOutboundCalls.AllowDBNull = false;
                this.columnFileAllACDStreamRedundantEvents.AllowDBNull = false;
                this.columnFKNode.AllowDBNull = false;
                this.columnMkbDndStartOnlyAfterCallIsOver.AllowDBNull = false;
                this.columnActiveDirectoryPath.AllowDBNull = false;
                this.columnActiveDirectoryPath.DefaultValue = ((object)("\'\'"));
                this.columnActiveDirectoryOrganizationalUnit.AllowDBNull = false;
                this.columnActiveDirectoryOrganizationalUnit.DefaultValue = ((object)("\'\'"));
                this.columnActiveDirectoryUsername.AllowDBNull = false;
                this.columnActiveDirectoryUsername.DefaultValue = ((object)("\'\'"));
                this.columnActiveDirectoryPassword.AllowDBNull = false;
                this.columnActiveDirectoryPassword.DefaultValue = ((object)("\'\'"));
                this.columnActiveDirectoryDomain.AllowDBNull = false;
                this.columnActiveDirectoryDomain.DefaultValue = ((object)("\'\'"));
                this.columnOCSPresenceBusyEnabled.AllowDBNull = false;
                this.columnOCSPresenceBusyEnabled.DefaultValue = ((object)(false));
                this.columnOCSPresenceDNDEnabled.AllowDBNull = false;
                this.columnOCSPresenceDNDEnabled.DefaultValue = ((object)(false));
                this.columnCommunicatorClientPort.AllowDBNull = false;
                this.columnApplicationId.AllowDBNull = false;
                this.columnApplicationId.DefaultValue = ((object)("\'\'"));
                this.columnApplicationUri.AllowDBNull = false;
                this.columnApplicationUri.DefaultValue = ((object)("\'\'"));
                this.columnApplicationEnabled.AllowDBNull = false;
                this.columnApplicationEnabled.DefaultValue = ((object)(true));
                this.columnApplicationMarkedCritical.AllowDBNull = false;
                this.columnApplicationMarkedCritical.DefaultValue = ((object)(true));
                this.columnCreatedOn.AllowDBNull = false;
                this.columnModifiedOn.AllowDBNull = false;
                this.columnRecordUnknownDNIS.AllowDBNull = false;
                this.columnRecordUnknownDNIS.DefaultValue = ((object)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow NewtblEnterpriseConfig_Node_Attributes_OCSFrontEndRow() {
                return ((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChanged != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChanged(this, new tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChanging != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChanging(this, new tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowDeleted != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowDeleted(this, new tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowDeleting != null)) {
                    this.tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowDeleting(this, new tblEnterpriseConfig_Node_Attributes_OCSFrontEndRowChangeEvent(((tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_Node_Attributes_OCSFrontEndRow(tblEnterpriseConfig_Node_Attributes_OCSFrontEndRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
