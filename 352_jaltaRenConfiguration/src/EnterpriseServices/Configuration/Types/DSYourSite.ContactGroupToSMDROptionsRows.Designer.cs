#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_ContactGroupRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_ContactGroup.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_ContactGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ContactGroup.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_ContactGroup_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKUserNull() {
                return this.IsNull(this.tabletblConfig_ContactGroup.FKUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKUserNull() {
                this[this.tabletblConfig_ContactGroup.FKUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ContactGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ContactGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ContactGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ContactGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ContactGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ContactGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ContactGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ContactGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_ContactGroup.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_ContactGroup.FKSiteColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ContactGroupMembersRow[] GettblConfig_ContactGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_ContactGroup_tblConfig_ContactGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_ContactGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_ContactGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_ContactGroup_tblConfig_ContactGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CORRow : global::System.Data.DataRow {
            private tblConfig_CORDataTable tabletblConfig_COR;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CORRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_COR = ((tblConfig_CORDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_COR.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_COR.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClassRestrictionGroup {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_COR.ClassRestrictionGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassRestrictionGroup\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.ClassRestrictionGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_COR.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_COR.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_COR.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_COR.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_COR.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_COR.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_COR.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_COR.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_COR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_COR.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassRestrictionGroupNull() {
                return this.IsNull(this.tabletblConfig_COR.ClassRestrictionGroupColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassRestrictionGroupNull() {
                this[this.tabletblConfig_COR.ClassRestrictionGroupColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_COR.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_COR.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_COR.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_COR.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_COR.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_COR.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_COR.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_COR.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow[] GettblConfig_AgentRows() {
                if ((this.Table.ChildRelations["tblConfig_COR_tblConfig_Agent_fk_constraint"] == null)) {
                    return new tblConfig_AgentRow[0];
                }
                else {
                    return ((tblConfig_AgentRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_COR_tblConfig_Agent_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_SystemOptionsRow : global::System.Data.DataRow {
            private tblConfig_SystemOptionsDataTable tabletblConfig_SystemOptions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_SystemOptionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_SystemOptions = ((tblConfig_SystemOptionsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_SystemOptions.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ACD2000_LastLogOn {
                get {
                    return ((bool)(this[this.tabletblConfig_SystemOptions.ACD2000_LastLogOnColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ACD2000_LastLogOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ACD_MB_Walk_Away_Codes {
                get {
                    return ((bool)(this[this.tabletblConfig_SystemOptions.ACD_MB_Walk_Away_CodesColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ACD_MB_Walk_Away_CodesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACD_Real_Time_Event_Feature_Level {
                get {
                    return ((int)(this[this.tabletblConfig_SystemOptions.ACD_Real_Time_Event_Feature_LevelColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ACD_Real_Time_Event_Feature_LevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ACD_MB_Login_Reason_Code {
                get {
                    return ((int)(this[this.tabletblConfig_SystemOptions.ACD_MB_Login_Reason_CodeColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ACD_MB_Login_Reason_CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_SystemOptions.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SystemOptions.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((System.DateTime)(this[this.tabletblConfig_SystemOptions.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SystemOptions.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_SystemOptions.FKNodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKNode\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_SystemOptions.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((System.Guid)(this[this.tabletblConfig_SystemOptions.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RegistrationAccessCode {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SystemOptions.RegistrationAccessCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RegistrationAccessCode\' in table \'tblConfig_SystemOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.RegistrationAccessCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReplacementAccessCode {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_SystemOptions.ReplacementAccessCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReplacementAccessCode\' in table \'tblConfig_SystemOptions\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_SystemOptions.ReplacementAccessCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRow {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_SystemOptions.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_SystemOptions.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.FKNodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_SystemOptions.FKNodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_SystemOptions.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_SystemOptions.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegistrationAccessCodeNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.RegistrationAccessCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRegistrationAccessCodeNull() {
                this[this.tabletblConfig_SystemOptions.RegistrationAccessCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplacementAccessCodeNull() {
                return this.IsNull(this.tabletblConfig_SystemOptions.ReplacementAccessCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplacementAccessCodeNull() {
                this[this.tabletblConfig_SystemOptions.ReplacementAccessCodeColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_SMDROptionsRow : global::System.Data.DataRow {
            private tblConfig_SMDROptionsDataTable tabletblConfig_SMDROptions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_SMDROptionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_SMDROptions = ((tblConfig_SMDROptionsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((System.Guid)(this[this.tabletblConfig_SMDROptions.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExtendedDigitLength {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ExtendedDigitLengthColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ExtendedDigitLengthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string McdReportTransfers {
                get {
                    return ((string)(this[this.tabletblConfig_SMDROptions.McdReportTransfersColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.McdReportTransfersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool NetworkFormat {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.NetworkFormatColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.NetworkFormatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReportAccountCodes {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ReportAccountCodesColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ReportAccountCodesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReportIncomingCalls {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ReportIncomingCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ReportIncomingCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReportInternalCalls {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ReportInternalCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ReportInternalCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReportMeterPulses {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ReportMeterPulsesColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ReportMeterPulsesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReportOutgoingCalls {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ReportOutgoingCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ReportOutgoingCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SmdrRecordTransfer {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.SmdrRecordTransferColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.SmdrRecordTransferColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SystemIdentification {
                get {
                    return ((int)(this[this.tabletblConfig_SMDROptions.SystemIdentificationColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.SystemIdentificationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool TimeChangeReporting {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.TimeChangeReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.TimeChangeReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool TwentyFourHourTimeReporting {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.TwentyFourHourTimeReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.TwentyFourHourTimeReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool NumberDeliveryReporting {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.NumberDeliveryReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.NumberDeliveryReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OliNodeIdFormatForIncomingTrunkCalls {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.OliNodeIdFormatForIncomingTrunkCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.OliNodeIdFormatForIncomingTrunkCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExtendedTimeToAnswer {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ExtendedTimeToAnswerColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ExtendedTimeToAnswerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool StandardizedNetworkOli {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.StandardizedNetworkOliColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.StandardizedNetworkOliColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool StandardizedCallIdFormat {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.StandardizedCallIdFormatColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.StandardizedCallIdFormatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SuiteServicesReporting {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.SuiteServicesReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.SuiteServicesReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReportInternalUnansweredCalls {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ReportInternalUnansweredCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ReportInternalUnansweredCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SmdrExtendedReportingLevel1 {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.SmdrExtendedReportingLevel1Column]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.SmdrExtendedReportingLevel1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SmdrExtendedReportingLevel2 {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.SmdrExtendedReportingLevel2Column]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.SmdrExtendedReportingLevel2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ReportAttendantName {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.ReportAttendantNameColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.ReportAttendantNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AccountCodeReportingForInternalCalls {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.AccountCodeReportingForInternalCallsColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.AccountCodeReportingForInternalCallsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PathReportingForInternalAcd2Calls {
                get {
                    return ((bool)(this[this.tabletblConfig_SMDROptions.PathReportingForInternalAcd2CallsColumn]));
                }
                set {
                    this[this.tabletblConfig_SMDROptions.PathReportingForInternalAcd2CallsColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
