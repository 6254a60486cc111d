namespace jaltaRen.Application.Data.Configuration {
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_BillingPeriodOptionRow : global::System.Data.DataRow {
            
            private tblConfig_CA_BillingPeriodOptionDataTable tabletblConfig_CA_BillingPeriodOption;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_BillingPeriodOptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_BillingPeriodOption = ((tblConfig_CA_BillingPeriodOptionDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_BillingPeriodOption.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_CA_BillingPeriodOption.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_BillingPeriodOption.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'tblConfig_CA_BillingPeriodOption\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SimplePercentMarkup {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_BillingPeriodOption.SimplePercentMarkupColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.SimplePercentMarkupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SurchargeAmount {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_BillingPeriodOption.SurchargeAmountColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.SurchargeAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_BillingPeriodOption.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_BillingPeriodOption.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_BillingPeriodOption\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_BillingPeriodOption.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_BillingPeriodOption.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_BillingPeriodOption\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ReOccuranceType {
                get {
                    return ((int)(this[this.tabletblConfig_CA_BillingPeriodOption.ReOccuranceTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.ReOccuranceTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPercentage {
                get {
                    return ((bool)(this[this.tabletblConfig_CA_BillingPeriodOption.IsPercentageColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.IsPercentageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ApplyToSubtotal {
                get {
                    return ((bool)(this[this.tabletblConfig_CA_BillingPeriodOption.ApplyToSubtotalColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.ApplyToSubtotalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_BillingPeriodOption.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_BillingPeriodOption" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_BillingPeriodOption.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_BillingPeriodOptio" +
                                "n\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_BillingPeriodOption.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tabletblConfig_CA_BillingPeriodOption.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tabletblConfig_CA_BillingPeriodOption.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_BillingPeriodOption.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_BillingPeriodOption.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_BillingPeriodOption.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_BillingPeriodOption.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_BillingPeriodOption.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_BillingPeriodOption.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_BillingPeriodOption.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_BillingPeriodOption.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow[] GettblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOpti" +
                        "on_Members_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeriodOpti" +
                                "on_Members_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_CallTypeRow : global::System.Data.DataRow {
            
            private tblConfig_CA_CallTypeDataTable tabletblConfig_CA_CallType;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_CallTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_CallType = ((tblConfig_CA_CallTypeDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CallType.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CallType.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_CA_CallType.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CallType.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_CallType.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CallType.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_CallType.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_CallType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CallType.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_CallType.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CallType.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_CallType.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_CallType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CallType.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_CallType.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_CallType\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CallType.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_CallType.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_CallType\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CallType.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_CallType.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_CallType.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_CallType.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_CallType.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_CallType.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_CallType.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_CallType.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_CallType.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow[] GettblConfig_CA_DigitPatternsRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint"] == null)) {
                    return new tblConfig_CA_DigitPatternsRow[0];
                }
                else {
                    return ((tblConfig_CA_DigitPatternsRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_CarrierPlanRow : global::System.Data.DataRow {
            
            private tblConfig_CA_CarrierPlanDataTable tabletblConfig_CA_CarrierPlan;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_CarrierPlanRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_CarrierPlan = ((tblConfig_CA_CarrierPlanDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlan.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_CA_CarrierPlan.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MinDurationToCost {
                get {
                    return ((int)(this[this.tabletblConfig_CA_CarrierPlan.MinDurationToCostColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.MinDurationToCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInboundPatternRoot {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlan.FKInboundPatternRootColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.FKInboundPatternRootColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInternalPatternRoot {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlan.FKInternalPatternRootColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.FKInternalPatternRootColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKOutboundPatternRoot {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlan.FKOutboundPatternRootColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.FKOutboundPatternRootColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_CarrierPlan.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_CarrierPlan.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_CarrierPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_CarrierPlan.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_CarrierPlan.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_CarrierPlan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlan.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_CarrierPlan\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlan.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_CarrierPlan\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlan.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow tblConfig_CA_DigitPatternsRowBytblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint {
                get {
                    return ((tblConfig_CA_DigitPatternsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow tblConfig_CA_DigitPatternsRowBytblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint {
                get {
                    return ((tblConfig_CA_DigitPatternsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow tblConfig_CA_DigitPatternsRowBytblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint {
                get {
                    return ((tblConfig_CA_DigitPatternsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_CarrierPlan.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_CarrierPlan.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_CarrierPlan.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_CarrierPlan.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_CarrierPlan.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_CarrierPlan.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_CarrierPlan.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_CarrierPlan.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        public partial class tblConfig_CA_SubscriberPlanDNISRatesRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_SubscriberPlanDNISRates\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_SubscriberPlanDNISRates" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallType {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.FKCallTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.FKCallTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_SubscriberPlanDNIS" +
                                "Rates\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_SubscriberPlan" +
                                "DNISRates\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberPlanDNISRates.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
