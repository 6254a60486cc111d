namespace jaltaRen.Application.Data.Configuration {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_HuntGroupRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_HuntGroup.ModifiedByClientIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_HuntGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailoverNull() {
                return this.IsNull(this.tabletblConfig_HuntGroup.FKFailoverColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailoverNull() {
                this[this.tabletblConfig_HuntGroup.FKFailoverColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupMembersRow[] GettblConfig_HuntGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_HuntGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_HuntGroupMembersDataTable tabletblConfig_HuntGroupMembers;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_HuntGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_HuntGroupMembers = ((tblConfig_HuntGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_HuntGroupMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKExtension {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_HuntGroupMembers.FKExtensionColumn]));
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKHuntGroup {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_HuntGroupMembers.FKHuntGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.FKHuntGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblConfig_HuntGroupMembers.PriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_HuntGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_HuntGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_HuntGroupMembers\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_HuntGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_HuntGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_HuntGroupMembers\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_HuntGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_HuntGroupMembers\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_HuntGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_HuntGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_HuntGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupRow tblConfig_HuntGroupRow {
                get {
                    return ((tblConfig_HuntGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_HuntGroup_tblConfig_HuntGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow tblConfig_ExtensionRow {
                get {
                    return ((tblConfig_ExtensionRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Extension_tblConfig_HuntGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_HuntGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_HuntGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_HuntGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_HuntGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_HuntGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_HuntGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_HuntGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_HuntGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblCCS_HolidayRow : global::System.Data.DataRow {
            
            private tblCCS_HolidayDataTable tabletblCCS_Holiday;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_HolidayRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_Holiday = ((tblCCS_HolidayDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid HolidayID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_Holiday.HolidayIDColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.HolidayIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayName {
                get {
                    return ((string)(this[this.tabletblCCS_Holiday.DisplayNameColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Type {
                get {
                    return ((string)(this[this.tabletblCCS_Holiday.TypeColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.TypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Enabled {
                get {
                    return ((bool)(this[this.tabletblCCS_Holiday.EnabledColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.EnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEveryDate {
                get {
                    return ((bool)(this[this.tabletblCCS_Holiday.IsEveryDateColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.IsEveryDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte Day {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_Holiday.DayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Day\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.DayColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte Month {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_Holiday.MonthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Month\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.MonthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEveryPattern {
                get {
                    return ((bool)(this[this.tabletblCCS_Holiday.IsEveryPatternColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.IsEveryPatternColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte Count {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_Holiday.CountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Count\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.CountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte Marker {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_Holiday.MarkerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Marker\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.MarkerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte MarkerMonth {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_Holiday.MarkerMonthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MarkerMonth\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.MarkerMonthColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalculated {
                get {
                    return ((bool)(this[this.tabletblCCS_Holiday.IsCalculatedColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.IsCalculatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte CalculationType {
                get {
                    try {
                        return ((byte)(this[this.tabletblCCS_Holiday.CalculationTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalculationType\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.CalculationTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Holiday.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Holiday.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_Holiday.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblCCS_Holiday.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblCCS_Holiday.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_Holiday.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblCCS_Holiday.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSIte {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Holiday.FKSIteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSIte\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.FKSIteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DayOffset {
                get {
                    try {
                        return ((int)(this[this.tabletblCCS_Holiday.DayOffsetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DayOffset\' in table \'tblCCS_Holiday\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Holiday.DayOffsetColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblCCS_Holiday_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDayNull() {
                return this.IsNull(this.tabletblCCS_Holiday.DayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDayNull() {
                this[this.tabletblCCS_Holiday.DayColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMonthNull() {
                return this.IsNull(this.tabletblCCS_Holiday.MonthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMonthNull() {
                this[this.tabletblCCS_Holiday.MonthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCountNull() {
                return this.IsNull(this.tabletblCCS_Holiday.CountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCountNull() {
                this[this.tabletblCCS_Holiday.CountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMarkerNull() {
                return this.IsNull(this.tabletblCCS_Holiday.MarkerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMarkerNull() {
                this[this.tabletblCCS_Holiday.MarkerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMarkerMonthNull() {
                return this.IsNull(this.tabletblCCS_Holiday.MarkerMonthColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMarkerMonthNull() {
                this[this.tabletblCCS_Holiday.MarkerMonthColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalculationTypeNull() {
                return this.IsNull(this.tabletblCCS_Holiday.CalculationTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalculationTypeNull() {
                this[this.tabletblCCS_Holiday.CalculationTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_Holiday.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblCCS_Holiday.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblCCS_Holiday.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblCCS_Holiday.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblCCS_Holiday.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblCCS_Holiday.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblCCS_Holiday.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblCCS_Holiday.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKSIteNull() {
                return this.IsNull(this.tabletblCCS_Holiday.FKSIteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKSIteNull() {
                this[this.tabletblCCS_Holiday.FKSIteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDayOffsetNull() {
                return this.IsNull(this.tabletblCCS_Holiday.DayOffsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDayOffsetNull() {
                this[this.tabletblCCS_Holiday.DayOffsetColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_VWM_CallbackGlobalPropertiesRow : global::System.Data.DataRow {
            
            private tblConfig_VWM_CallbackGlobalPropertiesDataTable tabletblConfig_VWM_CallbackGlobalProperties;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_VWM_CallbackGlobalPropertiesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_VWM_CallbackGlobalProperties = ((tblConfig_VWM_CallbackGlobalPropertiesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallbacksAllowedPerHourIPAddress {
                get {
                    return ((int)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.CallbacksAllowedPerHourIPAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.CallbacksAllowedPerHourIPAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowCallbackRequestOnAbandon {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.AllowCallbackRequestOnAbandonColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.AllowCallbackRequestOnAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowCallbackRequestOnShortAbandon {
                get {
                    return ((bool)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.AllowCallbackRequestOnShortAbandonColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.AllowCallbackRequestOnShortAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueForCallbackAbandon {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.FKQueueForCallbackAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueForCallbackAbandon\' in table \'tblConfig_VWM_Callbac" +
                                "kGlobalProperties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.FKQueueForCallbackAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_VWM_CallbackGlobalProperties" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_VWM_CallbackGlobalPropert" +
                                "ies\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_VWM_CallbackGlobalP" +
                                "roperties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_VWM_CallbackGlob" +
                                "alProperties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKOutboundCallbackWorkflowAbandon {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_VWM_CallbackGlobalProperties.FKOutboundCallbackWorkflowAbandonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKOutboundCallbackWorkflowAbandon\' in table \'tblConfig_VW" +
                                "M_CallbackGlobalProperties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_VWM_CallbackGlobalProperties.FKOutboundCallbackWorkflowAbandonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_VWM_SubroutineRow tblConfig_VWM_SubroutineRow {
                get {
                    return ((tblConfig_VWM_SubroutineRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_VWM_Subroutine_tblConfig_VWM_CallbackGlobalProperties_fk_constraint"]);
                }
            }
        }
    }
}
#pragma warning restore 1591
