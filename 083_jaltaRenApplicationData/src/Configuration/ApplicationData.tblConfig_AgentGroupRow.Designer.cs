namespace jaltaRen.Application.Data.Configuration {
    using System;
    
    
    public partial class ApplicationData : global::System.Data.DataSet {
        
        public partial class tblConfig_AgentGroupRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AgentGroup\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AgentGroup\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForVoice {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.IsEnabledForVoiceColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.IsEnabledForVoiceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForChat {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.IsEnabledForChatColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.IsEnabledForChatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForOpenMedia {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.IsEnabledForOpenMediaColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.IsEnabledForOpenMediaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForEmail {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.IsEnabledForEmailColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.IsEnabledForEmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabledForSMS {
                get {
                    return ((bool)(this[this.tabletblConfig_AgentGroup.IsEnabledForSMSColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroup.IsEnabledForSMSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroup.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroup.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_AgentGroup_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowBytblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKNodeNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.FKNodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKNodeNull() {
                this[this.tabletblConfig_AgentGroup.FKNodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailOverNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.FKFailOverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailOverNull() {
                this[this.tabletblConfig_AgentGroup.FKFailOverColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedIdentityNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedIdentityNull() {
                this[this.tabletblConfig_AgentGroup.LastModifiedIdentityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AgentGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AgentGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AgentGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AgentGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_AgentGroup.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_AgentGroup.FKSiteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TeamAgentGroupMembersRow[] GettblConfig_TeamAgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_TeamAgentGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_TeamAgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_TeamAgentGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_QueueAgentGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_QueueAgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_SMS_AgentGroupRow[] GettblConfig_Attributes_SMS_AgentGroupRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_Attributes_SMS_AgentGroup_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_SMS_AgentGroupRow[0];
                }
                else {
                    return ((tblConfig_Attributes_SMS_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_Attributes_SMS_AgentGroup_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_AgentGroupRow[] GettblConfig_Attributes_Exchange_AgentGroupRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Exchange_AgentGroupRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Exchange_AgentGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupMembersRow[] GettblConfig_AgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_AgentGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_AgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AgentGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_AgentGroupMembersDataTable tabletblConfig_AgentGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AgentGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AgentGroupMembers = ((tblConfig_AgentGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKAgent {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.FKAgentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKAgentGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.FKAgentGroupColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SkillLevel {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SkillLevel\' in table \'tblConfig_AgentGroupMembers\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AgentGroupMembers\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AgentGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AgentGroupMembers\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AgentGroupMembers\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AgentGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Presence {
                get {
                    return ((int)(this[this.tabletblConfig_AgentGroupMembers.PresenceColumn]));
                }
                set {
                    this[this.tabletblConfig_AgentGroupMembers.PresenceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                    return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_AgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentRow tblConfig_AgentRow {
                get {
                    return ((tblConfig_AgentRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Agent_tblConfig_AgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSkillLevelNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.SkillLevelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSkillLevelNull() {
                this[this.tabletblConfig_AgentGroupMembers.SkillLevelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AgentGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AgentGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AgentGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AgentGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_ANIRow : global::System.Data.DataRow {
            
            private tblConfig_ANIDataTable tabletblConfig_ANI;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ANIRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ANI = ((tblConfig_ANIDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ANI.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_ANI.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ANI {
                get {
                    return ((string)(this[this.tabletblConfig_ANI.ANIColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.ANIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DigitsToFollow {
                get {
                    return ((int)(this[this.tabletblConfig_ANI.DigitsToFollowColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.DigitsToFollowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_ANI.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ANI.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ANI.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.CreatedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ANI.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_ANI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ANI.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ANI.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ANI.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_ANI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ANI.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_ANI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ANI.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_ANI\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ANI.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_ANI\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ANI.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_ANI_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ANI.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ANI.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ANI.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ANI.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ANI.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ANI.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ANI.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ANI.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSiteNull() {
                return this.IsNull(this.tabletblConfig_ANI.FKSiteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSiteNull() {
                this[this.tabletblConfig_ANI.FKSiteColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_6150_EmployeeRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_6150_EmployeeDataTable tabletblConfig_Attributes_6150_Employee;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_6150_EmployeeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Attributes_6150_Employee = ((tblConfig_Attributes_6150_EmployeeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_6150_Employee.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_6150_Employee.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.BackOfficeURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEmployee {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.FKEmployeeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeviceIsOk {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_6150_Employee.DeviceIsOkColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.DeviceIsOkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeviceLastTested {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceLastTested\' in table \'tblConfig_Attributes_6150_Emp" +
                                "loyee\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.DeviceLastTestedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_6150_Employee.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_6150_Employee.CreatedOnColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
