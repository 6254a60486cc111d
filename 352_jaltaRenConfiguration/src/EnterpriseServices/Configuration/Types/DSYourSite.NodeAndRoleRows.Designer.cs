#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueExitReasonRow[] GettblConfig_IQueueExitReasonRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"] == null)) {
                    return new tblConfig_IQueueExitReasonRow[0];
                }
                else {
                    return ((tblConfig_IQueueExitReasonRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueExitReason_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueVoiceCallbackQueueRow[] GettblConfig_IQueueVoiceCallbackQueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"] == null)) {
                    return new tblConfig_IQueueVoiceCallbackQueueRow[0];
                }
                else {
                    return ((tblConfig_IQueueVoiceCallbackQueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueVoiceCallbackQueue_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_IQueueWebCallbackQueueRow[] GettblConfig_IQueueWebCallbackQueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"] == null)) {
                    return new tblConfig_IQueueWebCallbackQueueRow[0];
                }
                else {
                    return ((tblConfig_IQueueWebCallbackQueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_IQueueWebCallbackQueue_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Queue_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkRow[] GettblConfig_TrunkRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"] == null)) {
                    return new tblConfig_TrunkRow[0];
                }
                else {
                    return ((tblConfig_TrunkRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_Trunk_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupRow[] GettblConfig_TrunkGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"] == null)) {
                    return new tblConfig_TrunkGroupRow[0];
                }
                else {
                    return ((tblConfig_TrunkGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_TrunkGroup_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow[] GettblEnterpriseConfig_NodeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_ExchangeRow[] GettblEnterpriseConfig_Node_Attributes_ExchangeRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_ExchangeRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_ExchangeRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Exchange_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow[] GettblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow[] GettblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow[] GettblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow[] GettblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX200Row[] GettblEnterpriseConfig_Node_Attributes_SX200Rows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX200Row[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX200Row[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[] GettblEnterpriseConfig_Node_Attributes_SX2000ACDRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000ACDRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000ACD_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[] GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[] GettblEnterpriseConfig_Node_Attributes_SX2000UCDRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX2000UCDRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX2000UCD_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SX200RTRow[] GettblEnterpriseConfig_Node_Attributes_SX200RTRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SX200RTRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SX200RTRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SX200RT_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_Callator5000Row[] GettblEnterpriseConfig_Node_Attributes_Callator5000Rows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_Callator5000Row[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_Callator5000Row[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_Callator5000_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_SiteRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_SiteRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSRow[] GettblConfig_COSRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"] == null)) {
                    return new tblConfig_COSRow[0];
                }
                else {
                    return ((tblConfig_COSRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CORRow[] GettblConfig_CORRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"] == null)) {
                    return new tblConfig_CORRow[0];
                }
                else {
                    return ((tblConfig_CORRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SystemOptionsRow[] GettblConfig_SystemOptionsRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"] == null)) {
                    return new tblConfig_SystemOptionsRow[0];
                }
                else {
                    return ((tblConfig_SystemOptionsRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SMDROptionsRow[] GettblConfig_SMDROptionsRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"] == null)) {
                    return new tblConfig_SMDROptionsRow[0];
                }
                else {
                    return ((tblConfig_SMDROptionsRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupRow[] GettblConfig_HuntGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeMembersRow[] GettblEnterpriseConfig_NodeMembersRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeMembersRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EndpointRow[] GettblEnterpriseConfig_EndpointRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_EndpointRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_EndpointRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SIPRow[] GettblEnterpriseConfig_Node_Attributes_SIPRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SIPRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SIPRow[])(base.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblSecurity_RoleRow : global::System.Data.DataRow {
            
            private tblSecurity_RoleDataTable tabletblSecurity_Role;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblSecurity_RoleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblSecurity_Role = ((tblSecurity_RoleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblSecurity_Role.PkeyColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RoleName {
                get {
                    return ((string)(this[this.tabletblSecurity_Role.RoleNameColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.RoleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RoleDescription {
                get {
                    return ((string)(this[this.tabletblSecurity_Role.RoleDescriptionColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.RoleDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Created {
                get {
                    return ((global::System.DateTime)(this[this.tabletblSecurity_Role.CreatedColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.CreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastModified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblSecurity_Role.LastModifiedColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long AccessMask {
                get {
                    return ((long)(this[this.tabletblSecurity_Role.AccessMaskColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.AccessMaskColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AccessMask2 {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.AccessMask2Column]));
                }
                set {
                    this[this.tabletblSecurity_Role.AccessMask2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKReportList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKReportListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKReportList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKReportListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKReportDeviceList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKReportDeviceListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKReportDeviceList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKReportDeviceListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeGlobalProfileList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeGlobalProfileListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeGlobalProfileList\' in table \'tblSecurity_Role\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeGlobalProfileListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeMonitorList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeMonitorListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeMonitorList\' in table \'tblSecurity_Role\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeMonitorListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSiteList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKSiteListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSiteList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKSiteListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxActivity {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.MaxActivityColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MaxActivityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeUserChatList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeUserChatListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeUserChatList\' in table \'tblSecurity_Role\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeUserChatListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeInteractiveDeviceList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeInteractiveDeviceListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeInteractiveDeviceList\' in table \'tblSecurity_Rol" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeInteractiveDeviceListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRealTimeDeviceList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKRealTimeDeviceListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRealTimeDeviceList\' in table \'tblSecurity_Role\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKRealTimeDeviceListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSystem {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.IsSystemColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.IsSystemColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayUseSoftPhone {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayUseSoftPhoneColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayUseSoftPhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayUseManagementConsole {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayUseManagementConsoleColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayUseManagementConsoleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayManageGlobalCardDesigner {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayManageGlobalCardDesignerColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageGlobalCardDesignerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCardDesignList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKCardDesignListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCardDesignList\' in table \'tblSecurity_Role\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKCardDesignListColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayManageLocalCardDesigner {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayManageLocalCardDesignerColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageLocalCardDesignerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool MayAccessLifeCycleReports {
                get {
                    return ((bool)(this[this.tabletblSecurity_Role.MayAccessLifeCycleReportsColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayAccessLifeCycleReportsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MayManageEnterpriseConfig {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.MayManageEnterpriseConfigColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageEnterpriseConfigColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MayManageDeviceConfig {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.MayManageDeviceConfigColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.MayManageDeviceConfigColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RoleType {
                get {
                    return ((int)(this[this.tabletblSecurity_Role.RoleTypeColumn]));
                }
                set {
                    this[this.tabletblSecurity_Role.RoleTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGroupPresenceDeviceList {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblSecurity_Role.FKAgentGroupPresenceDeviceListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAgentGroupPresenceDeviceList\' in table \'tblSecurity_Role" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblSecurity_Role.FKAgentGroupPresenceDeviceListColumn] = value;
                }
            }
            
            public jaltaRen.Lookup.SecurityRoleType GetRoleType() {
                return ((jaltaRen.Lookup.SecurityRoleType)(this.RoleType));
            }
        }
    }
}

#pragma warning restore 1591
