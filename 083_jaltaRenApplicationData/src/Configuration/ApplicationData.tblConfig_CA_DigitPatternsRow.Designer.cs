namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        
        
        /// <summary>
        ///Represents one row of the table &apos;tblConfig_CA_CarrierPlan&apos;.
        ///</summary>
        public partial class tblConfig_CA_CarrierPlanRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_TrunkGroupRow[] GettblConfig_TrunkGroupRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint"] == null)) {
                    return new tblConfig_TrunkGroupRow[0];
                }
                else {
                    return ((tblConfig_TrunkGroupRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_CarrierPlan_tblConfig_TrunkGroup_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents one row of the table &apos;tblConfig_CA_CarrierPlanDNISRates&apos;.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_CarrierPlanDNISRatesRow : global::System.Data.DataRow {
            
            private tblConfig_CA_CarrierPlanDNISRatesDataTable tabletblConfig_CA_CarrierPlanDNISRates;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_CarrierPlanDNISRatesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_CarrierPlanDNISRates = ((tblConfig_CA_CarrierPlanDNISRatesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCarrier {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.FKCarrierColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.FKCarrierColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKDNIS {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.FKDNISColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.FKDNISColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRate {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.FKRateColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.FKRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallType {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.FKCallTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.FKCallTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_CarrierPlanDNISRates\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_CarrierPlanDNISRates\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_CarrierPlanDNISRates\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_CarrierPlanDNISRates" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_CarrierPlanDNISRates.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_CarrierPlanDNISRates.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents one row of the table &apos;tblConfig_CA_DigitPatterns&apos;.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_DigitPatternsRow : global::System.Data.DataRow {
            
            private tblConfig_CA_DigitPatternsDataTable tabletblConfig_CA_DigitPatterns;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_DigitPatternsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_DigitPatterns = ((tblConfig_CA_DigitPatternsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Pattern {
                get {
                    return ((string)(this[this.tabletblConfig_CA_DigitPatterns.PatternColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.PatternColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRate {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns.FKRateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKRate\' in table \'tblConfig_CA_DigitPatterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.FKRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKCallType {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns.FKCallTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCallType\' in table \'tblConfig_CA_DigitPatterns\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.FKCallTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKParent {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns.FKParentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKParent\' in table \'tblConfig_CA_DigitPatterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.FKParentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTollFraud {
                get {
                    return ((bool)(this[this.tabletblConfig_CA_DigitPatterns.IsTollFraudColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.IsTollFraudColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_DigitPatterns.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_DigitPatterns.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_DigitPatterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_DigitPatterns.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_DigitPatterns.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_DigitPatterns\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_DigitPatterns\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_DigitPatterns.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_DigitPatterns\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_DigitPatterns.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_RateRow tblConfig_CA_RateRow {
                get {
                    return ((tblConfig_CA_RateRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_Rate_tblConfig_CA_DigitPatterns_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_CallTypeRow tblConfig_CA_CallTypeRow {
                get {
                    return ((tblConfig_CA_CallTypeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_CallType_tblConfig_CA_DigitPatterns_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow tblConfig_CA_DigitPatternsRowParent {
                get {
                    return ((tblConfig_CA_DigitPatternsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKRateNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns.FKRateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKRateNull() {
                this[this.tabletblConfig_CA_DigitPatterns.FKRateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCallTypeNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns.FKCallTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCallTypeNull() {
                this[this.tabletblConfig_CA_DigitPatterns.FKCallTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKParentNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns.FKParentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKParentNull() {
                this[this.tabletblConfig_CA_DigitPatterns.FKParentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_DigitPatterns.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_DigitPatterns.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_DigitPatterns.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_DigitPatterns.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_DigitPatterns.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow[] GettblConfig_CA_DigitPatternsRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint"] == null)) {
                    return new tblConfig_CA_DigitPatternsRow[0];
                }
                else {
                    return ((tblConfig_CA_DigitPatternsRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_DigitPatterns_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_CarrierPlanRow[] GettblConfig_CA_CarrierPlanRowsBytblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint"] == null)) {
                    return new tblConfig_CA_CarrierPlanRow[0];
                }
                else {
                    return ((tblConfig_CA_CarrierPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan2_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_CarrierPlanRow[] GettblConfig_CA_CarrierPlanRowsBytblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint"] == null)) {
                    return new tblConfig_CA_CarrierPlanRow[0];
                }
                else {
                    return ((tblConfig_CA_CarrierPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_CarrierPlanRow[] GettblConfig_CA_CarrierPlanRowsBytblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint"] == null)) {
                    return new tblConfig_CA_CarrierPlanRow[0];
                }
                else {
                    return ((tblConfig_CA_CarrierPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_CarrierPlan_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberPlanRow[] GettblConfig_CA_SubscriberPlanRowsBytblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberPlanRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberPlanRow[] GettblConfig_CA_SubscriberPlanRowsBytblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberPlanRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberPlanRow[] GettblConfig_CA_SubscriberPlanRowsBytblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberPlanRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents one row of the table &apos;tblConfig_DNDReasonCode&apos;.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_DNDReasonCodeRow : global::System.Data.DataRow {
            
            private tblConfig_DNDReasonCodeDataTable tabletblConfig_DNDReasonCode;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_DNDReasonCodeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_DNDReasonCode = ((tblConfig_DNDReasonCodeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DNDReasonCode.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_DNDReasonCode.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DNDReasonCode.ReportingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Reporting\' in table \'tblConfig_DNDReasonCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNDReasonCode.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DNDReasonCode.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_DNDReasonCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DNDReasonCode.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DNDReasonCode.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_DNDReasonCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DNDReasonCode.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_DNDReasonCode\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DNDReasonCode.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_DNDReasonCode\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSite {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DNDReasonCode.FKSiteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSite\' in table \'tblConfig_DNDReasonCode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DNDReasonCode.FKSiteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblConfig_DNDReasonCode_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReportingNull() {
                return this.IsNull(this.tabletblConfig_DNDReasonCode.ReportingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReportingNull() {
                this[this.tabletblConfig_DNDReasonCode.ReportingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_DNDReasonCode.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_DNDReasonCode.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_DNDReasonCode.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_DNDReasonCode.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DNDReasonCode.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_DNDReasonCode.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
