namespace jaltaRen.Application.Data.Configuration {
    
    
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class tblConfig_WorkLoadRow : global::System.Data.DataRow {
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WorkLoad.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_WorkLoad\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoad.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_WorkLoad_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApplyRuleToOutgoingVoiceCallNull() {
                return this.IsNull(this.tabletblConfig_WorkLoad.ApplyRuleToOutgoingVoiceCallColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApplyRuleToOutgoingVoiceCallNull() {
                this[this.tabletblConfig_WorkLoad.ApplyRuleToOutgoingVoiceCallColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_WorkLoad.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_WorkLoad.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_WorkLoad.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_WorkLoad.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_WorkLoad.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_WorkLoad.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_WorkLoad.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_WorkLoad.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_WorkLoad.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_WorkLoad.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow[] GettblConfig_EmployeeRows() {
                if ((this.Table.ChildRelations["tblConfig_WorkLoad_tblConfig_Employee_fk_constraint"] == null)) {
                    return new tblConfig_EmployeeRow[0];
                }
                else {
                    return ((tblConfig_EmployeeRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_WorkLoad_tblConfig_Employee_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_WorkLoadMediaTypeRow : global::System.Data.DataRow {
            
            private tblConfig_WorkLoadMediaTypeDataTable tabletblConfig_WorkLoadMediaType;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_WorkLoadMediaTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_WorkLoadMediaType = ((tblConfig_WorkLoadMediaTypeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_WorkLoadMediaType.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaType {
                get {
                    return ((int)(this[this.tabletblConfig_WorkLoadMediaType.MediaTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.MediaTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid WorkLoadID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_WorkLoadMediaType.WorkLoadIDColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.WorkLoadIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxContacts {
                get {
                    return ((int)(this[this.tabletblConfig_WorkLoadMediaType.MaxContactsColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.MaxContactsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExcludedForVoice {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForVoiceColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForVoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExcludedForChat {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForChatColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForChatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExcludedForEmail {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForEmailColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExcludedForOpenMedia {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForOpenMediaColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForOpenMediaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExcludedForSMS {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForSMSColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsExcludedForSMSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOnHoldForVoice {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForVoiceColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForVoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOnHoldForChat {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForChatColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForChatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOnHoldForEmail {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForEmailColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOnHoldForOpenMedia {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForOpenMediaColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForOpenMediaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOnHoldForSMS {
                get {
                    return ((bool)(this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForSMSColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.IsOnHoldForSMSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_WorkLoadMediaType.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_WorkLoadMediaType.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_WorkLoadMediaType\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_WorkLoadMediaType.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_WorkLoadMediaType.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_WorkLoadMediaType\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WorkLoadMediaType.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_WorkLoadMediaType\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WorkLoadMediaType.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_WorkLoadMediaType\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WorkLoadMediaType.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_WorkLoadMediaType.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_WorkLoadMediaType.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_WorkLoadMediaType.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_WorkLoadMediaType.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_WorkLoadMediaType.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_WorkLoadMediaType.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_WorkLoadMediaType.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_WorkLoadMediaType.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblEnterpriseConfig_NodeMembersRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_NodeMembersDataTable tabletblEnterpriseConfig_NodeMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_NodeMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_NodeMembers = ((tblEnterpriseConfig_NodeMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_NodeMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKComputer {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_NodeMembers.FKComputerColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.FKComputerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_NodeMembers.FKNodeColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_NodeMembers.PriorityColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Threshold {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_NodeMembers.ThresholdColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.ThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApplicationId {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_NodeMembers.ApplicationIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ApplicationId\' in table \'tblEnterpriseConfig_NodeMembers\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.ApplicationIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApplicationGruu {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_NodeMembers.ApplicationGruuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ApplicationGruu\' in table \'tblEnterpriseConfig_NodeMember" +
                                "s\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.ApplicationGruuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TrustedApplicationPort {
                get {
                    try {
                        return ((int)(this[this.tabletblEnterpriseConfig_NodeMembers.TrustedApplicationPortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrustedApplicationPort\' in table \'tblEnterpriseConfig_No" +
                                "deMembers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.TrustedApplicationPortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_NodeMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_NodeMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_NodeMembers\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_NodeMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_NodeMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_NodeMembers\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_NodeMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_NodeMemb" +
                                "ers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_NodeMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblEnterpriseConfig_NodeMe" +
                                "mbers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_NodeMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow {
                get {
                    return ((tblEnterprise_ComputerRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblEnterpriseConfig_NodeMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApplicationIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_NodeMembers.ApplicationIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApplicationIdNull() {
                this[this.tabletblEnterpriseConfig_NodeMembers.ApplicationIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApplicationGruuNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_NodeMembers.ApplicationGruuColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApplicationGruuNull() {
                this[this.tabletblEnterpriseConfig_NodeMembers.ApplicationGruuColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrustedApplicationPortNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_NodeMembers.TrustedApplicationPortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrustedApplicationPortNull() {
                this[this.tabletblEnterpriseConfig_NodeMembers.TrustedApplicationPortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_NodeMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_NodeMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_NodeMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_NodeMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_NodeMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_NodeMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_NodeMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_NodeMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblEnterpriseConfig_EndpointRow : global::System.Data.DataRow {
            
            private tblEnterpriseConfig_EndpointDataTable tabletblEnterpriseConfig_Endpoint;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblEnterpriseConfig_EndpointRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblEnterpriseConfig_Endpoint = ((tblEnterpriseConfig_EndpointDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Endpoint.PkeyColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Endpoint.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblEnterpriseConfig_Endpoint\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblEnterpriseConfig_Endpoint.NameColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Sip {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Endpoint.SipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sip\' in table \'tblEnterpriseConfig_Endpoint\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.SipColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LineUri {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Endpoint.LineUriColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LineUri\' in table \'tblEnterpriseConfig_Endpoint\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.LineUriColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Endpoint.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Endpoint.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblEnterpriseConfig_Endpoint\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblEnterpriseConfig_Endpoint.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblEnterpriseConfig_Endpoint.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblEnterpriseConfig_Endpoint\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Endpoint.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblEnterpriseConfig_Endpoi" +
                                "nt\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Endpoint.CreatedByClientIdColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
