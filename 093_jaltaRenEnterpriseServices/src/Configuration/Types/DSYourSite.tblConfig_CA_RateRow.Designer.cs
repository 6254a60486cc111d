using System;
using System.Data;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.CodeDom.Compiler;
using System.Xml.Schema;
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        public partial class tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_DigitPatterns_SubscriberRate_M" +
                                "embers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_DigitPatterns_Subs" +
                                "criberRate_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_DigitPatterns_Subsc" +
                                "riberRate_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblConfig_CA_RateRow tblConfig_CA_RateRow {
                get {
                    return ((DSYourSite.tblConfig_CA_RateRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Mem" +
                                "bers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Mem" +
                                "bers_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblConfig_CA_SubscriberPlanRow tblConfig_CA_SubscriberPlanRow {
                get {
                    return ((DSYourSite.tblConfig_CA_SubscriberPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Me" +
                                "mbers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_SubscriberRate_Me" +
                                "mbers_fk_constraint"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_DigitPatterns_SubscriberRate_Members.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_PhoneNumberGroupRow : global::System.Data.DataRow {
            private tblConfig_CA_PhoneNumberGroupDataTable tabletblConfig_CA_PhoneNumberGroup;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_PhoneNumberGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_PhoneNumberGroup = ((tblConfig_CA_PhoneNumberGroupDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.PkeyColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroup.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.ReportingColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroup.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'tblConfig_CA_PhoneNumberGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_PhoneNumberGroup\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_PhoneNumberGroup\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_PhoneNumberGroup\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_PhoneNumberGroup\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.NameColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.NameColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.CreatedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.CreatedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByClientIdColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_PhoneNumberGroupMembersRow : global::System.Data.DataRow {
            private tblConfig_CA_PhoneNumberGroupMembersDataTable tabletblConfig_CA_PhoneNumberGroupMembers;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_PhoneNumberGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_PhoneNumberGroupMembers = ((tblConfig_CA_PhoneNumberGroupMembersDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPhoneNumberGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.FKPhoneNumberGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.FKPhoneNumberGroupColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKPhoneNumber {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.FKPhoneNumberColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.FKPhoneNumberColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_PhoneNumberGroupMembers\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_PhoneNumberGroupMembers\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_PhoneNumberGroupMe" +
                                "mbers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_PhoneNumberGroupM" +
                                "embers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_PhoneNumberGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_RateRow : global::System.Data.DataRow {
            private tblConfig_CA_RateDataTable tabletblConfig_CA_Rate;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_RateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_Rate = ((tblConfig_CA_RateDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_Rate.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.PkeyColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_CA_Rate.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.NameColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SurchargePerCall {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.SurchargePerCallColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CostBoundarySeconds {
                get {
                    return ((int)(this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CostBoundarySecondsColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CostBoundaryPercentSurcharge {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CostBoundaryPercentSurchargeColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CostBoundaryCostSurcharge {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CostBoundaryCostSurchargeColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_Rate.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CreatedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_Rate.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_Rate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CreatedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_Rate.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.ModifiedOnColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_Rate.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_Rate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Rate.ModifiedByColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RoundToCostInterval {
                get {
                    return ((bool)(this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_Rate.RoundToCostIntervalColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_Rate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_Rate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_Rate.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_Rate.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_Rate.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_Rate.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_Rate.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_Rate.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_Rate.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblConfig_CA_DigitPatternsRow[] GettblConfig_CA_DigitPatternsRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"] == null)) {
                    return new tblConfig_CA_DigitPatternsRow[0];
                }
                else {
                    return ((DSYourSite.tblConfig_CA_DigitPatternsRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[] GettblConfig_CA_DigitPatterns_SubscriberRate_MembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"] == null)) {
                    return new tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[0];
                }
                else {
                    return ((DSYourSite.tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_SubscriberRate_Members_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DSYourSite.tblConfig_CA_ChargeBandRow[] GettblConfig_CA_ChargeBandRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"] == null)) {
                    return new tblConfig_CA_ChargeBandRow[0];
                }
                else {
                    return ((DSYourSite.tblConfig_CA_ChargeBandRow[])(this.GetChildRows(this.Table.ChildRelations["tblConfig_CA_Rate_tblConfig_CA_ChargeBand_fk_constraint"])));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_ChargeBandRow : global::System.Data.DataRow {
            
            private tblConfig_CA_ChargeBandDataTable tabletblConfig_CA_ChargeBand;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_ChargeBandRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_ChargeBand = ((tblConfig_CA_ChargeBandDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_ChargeBand.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKTimeSlot {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.FKTimeSlotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRate {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_ChargeBand.FKRateColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.FKRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FirstCost {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.FirstCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FirstCostIntervalSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.FirstCostIntervalSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SubsequentCost {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_ChargeBand.SubsequentCostColumn] = value;
                }
            }
        }
    }
}
