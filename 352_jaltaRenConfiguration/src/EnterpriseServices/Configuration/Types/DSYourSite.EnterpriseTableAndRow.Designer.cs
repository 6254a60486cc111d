using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.SerializationServices;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tblEnterpriseConfig_EnterpriseDataTable : global::System.Data.TypedTableBase<tblEnterpriseConfig_EnterpriseRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EnterpriseRow NewtblEnterpriseConfig_EnterpriseRow() {
                return ((tblEnterpriseConfig_EnterpriseRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tblEnterpriseConfig_EnterpriseRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tblEnterpriseConfig_EnterpriseRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanged != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanged(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowChanging != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowChanging(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowDeleted != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowDeleted(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tblEnterpriseConfig_EnterpriseRowDeleting != null)) {
                    this.tblEnterpriseConfig_EnterpriseRowDeleting(this, new tblEnterpriseConfig_EnterpriseRowChangeEvent(((tblEnterpriseConfig_EnterpriseRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetblEnterpriseConfig_EnterpriseRow(tblEnterpriseConfig_EnterpriseRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DSYourSite ds = new DSYourSite();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tblEnterpriseConfig_EnterpriseDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_EnterpriseRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_EnterpriseDataTable tabletblEnterpriseConfig_Enterprise;

        public List<string> GetActiveDirectorySyncPaths()
        {
            if (!this.IsActiveDirectorySyncPathsNull())
                return Serializer.FromXml<List<string>>(ActiveDirectorySyncPaths);
            else
                return new List<string>();
        }

        public TimeSpan GetScheduleSyncFrequency()
        {
            TimeSpan sTimeSpan;
            if (!TimeSpan.TryParse(this.ScheduleSyncFrequency, out sTimeSpan))
                return TimeSpan.Zero;
            else
                return sTimeSpan;
        }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_EnterpriseRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Enterprise = ((tblEnterpriseConfig_EnterpriseDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LicenseSerialNumber {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseSerialNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxVoice {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxVoiceMiTAI {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxVoiceMiTAIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxiQueue {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxiQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxEmail {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxOpenMedia {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxOpenMediaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxMultiMediaAgents {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxMultiMediaAgentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxKnowledgeBase {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxKnowledgeBaseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxChat {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxChatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxWebCollaboration {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxWebCollaborationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LicenseMaintenanceExpires {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaintenanceExpiresColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerIPAddress {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerIPAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServerAlternateHTTPPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerAlternateHTTPPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ServerIsUsingSSL {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ServerIsUsingSSLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Maintenace_StartStopSQL {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.Maintenace_StartStopSQLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Maintenance_StartStopIIS {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.Maintenance_StartStopIISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperAdvisorPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SuperAdvisorPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperAuditorPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SuperAuditorPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Version {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.VersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ZipFilesOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ZipFilesOlderThanXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeReportsOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeReportsOlderThanXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeleteConfigBackupFilesOlderThanXDays {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DeleteConfigBackupFilesOlderThanXDaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaintMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MaintMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsDemo {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsDemoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DemoExpires {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.DemoExpiresColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SiteKey {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SiteKeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsLicensed {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMax6120Employees {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMax6120EmployeesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxCostAllocationEmployees {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationEmployeesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int LicenseMaxCostAllocationMediaServers {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.LicenseMaxCostAllocationMediaServersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraud {
                get {
                    return ((decimal)(this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CallCosting_ClassifyIndividualCallsCostingMoreThanThisAmoutAsTollFraudColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicensedFor6125 {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedFor6125Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeThreshold {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int WarnThreshold {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.WarnThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PurgeBackThresholdMB {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgeBackThresholdMBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PurgingEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PurgingEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReclaimSQLMemoryAfterPurge {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ReclaimSQLMemoryAfterPurgeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicensedForTrafficReporting {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForTrafficReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLicensedForSubscriberModule {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsLicensedForSubscriberModuleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AdminEmailAddress {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AdminEmailAddress\' in table \'tblEnterpriseConfig_Enterprise" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.AdminEmailAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CorporateLogoURL {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CorporateLogoURL\' in table \'tblEnterpriseConfig_Enterprise\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CorporateLogoURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PingPongProtectionMinutes {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.PingPongProtectionMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ExchangeRouterOutboundPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ExchangeRouterOutboundPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowWarrantyExpiredSystemMessage {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ShowWarrantyExpiredSystemMessageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumberOfTrafficTSpans {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NumberOfTrafficTSpansColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumberOfSubscriberExtns {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.NumberOfSubscriberExtnsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MiTAIProxyServerPort {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.MiTAIProxyServerPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SMTPServerAssociated {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SMTPServerAssociated\' in table \'tblEnterpriseConfig_Enterpri" +
                                "se\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.SMTPServerAssociatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int EmailNotificationInterval {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EmailNotificationIntervalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableCrticalAlaram {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EnableCrticalAlaramColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid EmployeePkey {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EmployeePkey\' in table \'tblEnterpriseConfig_Enterprise\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.EmployeePkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollectedDigitDisplayOn {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsCollectedDigitDisplayOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsScreenPopOn {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsScreenPopOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ScreenPopType {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.ScreenPopTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CommandLineValue {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CommandLineValue\' in table \'tblEnterpriseConfig_Enterpris" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.CommandLineValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeeIDAssociatedWithNewAgents {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithNewAgentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmployeeIDAssociatedWithExtensions {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsEmployeeIDAssociatedWithExtensionsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValidationRunNightly {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Enterprise.IsValidationRunNightlyColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
