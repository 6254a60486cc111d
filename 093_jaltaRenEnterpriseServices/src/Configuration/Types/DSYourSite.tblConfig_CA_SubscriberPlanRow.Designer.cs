namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_CA_SubscriberGroupRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_SubscriberGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_SubscriberGroup" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.CreatedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_SubscriberGrou" +
                                "p\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberGroup.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberGroup.CreatedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_SubscriberGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberGroup.ModifiedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_SubscriberGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberGroup.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberGroup.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberGroup_MembersRow[] GettblConfig_CA_SubscriberGroup_MembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Member" +
                        "s_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberGroup_MembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberGroup_MembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_SubscriberGroup_tblConfig_CA_SubscriberGroup_Member" +
                                "s_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_SubscriberPlanRow : global::System.Data.DataRow {
            private tblConfig_CA_SubscriberPlanDataTable tabletblConfig_CA_SubscriberPlan;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_SubscriberPlanRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_SubscriberPlan = ((tblConfig_CA_SubscriberPlanDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.PkeyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_CA_SubscriberPlan.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MinDurationToCost {
                get {
                    return ((int)(this[this.tabletblConfig_CA_SubscriberPlan.MinDurationToCostColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.MinDurationToCostColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SimplePercentMarkup {
                get {
                    return ((int)(this[this.tabletblConfig_CA_SubscriberPlan.SimplePercentMarkupColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.SimplePercentMarkupColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FixedCostMarkup {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_SubscriberPlan.FixedCostMarkupColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.FixedCostMarkupColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CostCeiling {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_SubscriberPlan.CostCeilingColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.CostCeilingColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberPlan.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.CreatedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberPlan.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_SubscriberPlan\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberPlan.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.ModifiedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberPlan.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_SubscriberPlan\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInboundPatternRoot {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan.FKInboundPatternRootColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.FKInboundPatternRootColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInternalPatternRoot {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan.FKInternalPatternRootColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.FKInternalPatternRootColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKOutboundPatternRoot {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan.FKOutboundPatternRootColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.FKOutboundPatternRootColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FixedCost {
                get {
                    return ((decimal)(this[this.tabletblConfig_CA_SubscriberPlan.FixedCostColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.FixedCostColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_SubscriberPlan" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.CreatedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_SubscriberPlan" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow tblConfig_CA_DigitPatternsRowBytblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint {
                get {
                    return ((tblConfig_CA_DigitPatternsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow tblConfig_CA_DigitPatternsRowBytblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint {
                get {
                    return ((tblConfig_CA_DigitPatternsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan1_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatternsRow tblConfig_CA_DigitPatternsRowBytblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint {
                get {
                    return ((tblConfig_CA_DigitPatternsRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_DigitPatterns_tblConfig_CA_SubscriberPlan2_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan.CreatedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_SubscriberPlan.CreatedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan.ModifiedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_SubscriberPlan.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberPlan.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberPlan.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberRow[] GettblConfig_CA_SubscriberRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_Subscriber_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow[] GettblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingP" +
                        "eriodOption_Members_fk_constraint"] == null)) {
                    return new tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow[0];
                }
                else {
                    return ((tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingP" +
                                "eriodOption_Members_fk_constraint"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[] GettblConfig_CA_DigitPatterns_SubscriberRate_MembersRows() {
                if ((this.Table.ChildRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_Subscrib" +
                        "erRate_Members_fk_constraint"] == null)) {
                    return new tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[0];
                }
                else {
                    return ((tblConfig_CA_DigitPatterns_SubscriberRate_MembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_DigitPatterns_Subscrib" +
                                "erRate_Members_fk_constraint"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow : global::System.Data.DataRow {
            private tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members = ((tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKOption {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.FKOptionColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.FKOptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubscriberPlan {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.FKSubscriberPlanColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.FKSubscriberPlanColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_SubscriberPlan_Billing" +
                                "PeriodOption_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedOn\' in table \'tblConfig_CA_SubscriberPlan_Billi" +
                                "ngPeriodOption_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedOnColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_CA_SubscriberPlan_Bill" +
                                "ingPeriodOption_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedByColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_CA_SubscriberPlan" +
                                "_BillingPeriodOption_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_CA_SubscriberPla" +
                                "n_BillingPeriodOption_Members\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedByClientIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_BillingPeriodOptionRow tblConfig_CA_BillingPeriodOptionRow {
                get {
                    return ((tblConfig_CA_BillingPeriodOptionRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeri" +
                                "odOption_Members_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_BillingPeriodOption_tblConfig_CA_SubscriberPlan_BillingPeri" +
                            "odOption_Members_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CA_SubscriberPlanRow tblConfig_CA_SubscriberPlanRow {
                get {
                    return ((tblConfig_CA_SubscriberPlanRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeri" +
                                "odOption_Members_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_CA_SubscriberPlan_tblConfig_CA_SubscriberPlan_BillingPeri" +
                            "odOption_Members_fk_constraint"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedOnNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedOnColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedOnNull() {
                this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedOnColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedByColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedByColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_CA_SubscriberPlan_BillingPeriodOption_Members.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_CA_SubscriberPlanDNISRatesRow : global::System.Data.DataRow {
            private tblConfig_CA_SubscriberPlanDNISRatesDataTable tabletblConfig_CA_SubscriberPlanDNISRates;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_CA_SubscriberPlanDNISRatesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_CA_SubscriberPlanDNISRates = ((tblConfig_CA_SubscriberPlanDNISRatesDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSubscriberPlan {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.FKSubscriberPlanColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.FKSubscriberPlanColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKDNIS {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.FKDNISColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.FKDNISColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKRate {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.FKRateColumn]));
                }
                set {
                    this[this.tabletblConfig_CA_SubscriberPlanDNISRates.FKRateColumn] = value;
                }
            }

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
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_CA_SubscriberPlanDNISRates" +
                                "\' is DBNull.", e);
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
                    return ((string)(this[this.tabletblConfig_CA_SubscriberPlanDNISRates.ModifiedByColumn]));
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
        }
    }
}
