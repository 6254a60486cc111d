#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_WarningReasonRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_WarningReason.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_WarningReason\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WarningReason.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WarningReason.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_WarningReason" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WarningReason.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_WarningReason.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_WarningReason" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_WarningReason.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_WarningReason.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_WarningReason.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_WarningReason.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_WarningReason.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_WarningReason.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_WarningReason.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_WarningReason.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_WarningReason.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_ScoringStopTermRow : global::System.Data.DataRow {
            
            private tblConfig_ScoringStopTermDataTable tabletblConfig_ScoringStopTerm;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_ScoringStopTermRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_ScoringStopTerm = ((tblConfig_ScoringStopTermDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_ScoringStopTerm.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Term {
                get {
                    return ((string)(this[this.tabletblConfig_ScoringStopTerm.TermColumn]));
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.TermColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ScoringStopTerm.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ScoringStopTerm.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_ScoringStopTerm\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_ScoringStopTerm.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_ScoringStopTerm.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_ScoringStopTerm\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ScoringStopTerm.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_ScoringStopTerm\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_ScoringStopTerm.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_ScoringStopTerm" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_ScoringStopTerm.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_ScoringStopTerm.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_ScoringStopTerm.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_ScoringStopTerm.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_ScoringStopTerm.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ScoringStopTerm.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_ScoringStopTerm.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_ScoringStopTerm.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_ScoringStopTerm.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AlarmConfigRow : global::System.Data.DataRow {
            
            private tblConfig_AlarmConfigDataTable tabletblConfig_AlarmConfig;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AlarmConfigRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AlarmConfig = ((tblConfig_AlarmConfigDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfig.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEmployeeID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfig.FKEmployeeIDColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.FKEmployeeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Expression {
                get {
                    return ((string)(this[this.tabletblConfig_AlarmConfig.ExpressionColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.ExpressionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSoundEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmConfig.IsSoundEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.IsSoundEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsToasterEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmConfig.IsToasterEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.IsToasterEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NotifyHttpURL {
                get {
                    return ((string)(this[this.tabletblConfig_AlarmConfig.NotifyHttpURLColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.NotifyHttpURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_AlarmConfig.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmConfig.IsEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.IsEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlarmingPerInteractionEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmConfig.IsAlarmingPerInteractionEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.IsAlarmingPerInteractionEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBusinessHoursEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmConfig.IsBusinessHoursEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.IsBusinessHoursEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Threshold {
                get {
                    return ((int)(this[this.tabletblConfig_AlarmConfig.ThresholdColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.ThresholdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MediaServerIds {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AlarmConfig.MediaServerIdsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MediaServerIds\' in table \'tblConfig_AlarmConfig\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.MediaServerIdsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AlarmConfig.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AlarmConfig\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AlarmConfig.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AlarmConfig.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    return ((string)(this[this.tabletblConfig_AlarmConfig.ModifiedByColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfig.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AlarmConfig\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfig.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AlarmConfig\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmConfig.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_EmployeeRow tblConfig_EmployeeRow {
                get {
                    return ((tblConfig_EmployeeRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Employee_tblConfig_AlarmConfig_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Employee_tblConfig_AlarmConfig_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMediaServerIdsNull() {
                return this.IsNull(this.tabletblConfig_AlarmConfig.MediaServerIdsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMediaServerIdsNull() {
                this[this.tabletblConfig_AlarmConfig.MediaServerIdsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AlarmConfig.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AlarmConfig.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AlarmConfig.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AlarmConfig.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AlarmConfig.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AlarmConfig.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmConfigItemsRow[] GettblConfig_AlarmConfigItemsRows() {
                if ((this.Table.ChildRelations["tblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint"] == null)) {
                    return new tblConfig_AlarmConfigItemsRow[0];
                }
                else {
                    return ((tblConfig_AlarmConfigItemsRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmSharingRow[] GettblConfig_AlarmSharingRows() {
                if ((this.Table.ChildRelations["tblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint"] == null)) {
                    return new tblConfig_AlarmSharingRow[0];
                }
                else {
                    return ((tblConfig_AlarmSharingRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AlarmConfig_tblConfig_AlarmSharing_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmStatusRow[] GettblConfig_AlarmStatusRows() {
                if ((this.Table.ChildRelations["tblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint"] == null)) {
                    return new tblConfig_AlarmStatusRow[0];
                }
                else {
                    return ((tblConfig_AlarmStatusRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_AlarmConfig_tblConfig_AlarmStatus_fk_constraint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_AlarmConfigItemsRow : global::System.Data.DataRow {
            
            private tblConfig_AlarmConfigItemsDataTable tabletblConfig_AlarmConfigItems;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AlarmConfigItemsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AlarmConfigItems = ((tblConfig_AlarmConfigItemsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfigItems.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKAlarmID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfigItems.FKAlarmIDColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.FKAlarmIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeviceType {
                get {
                    return ((int)(this[this.tabletblConfig_AlarmConfigItems.DeviceTypeColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.DeviceTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid DeviceID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfigItems.DeviceIDColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.DeviceIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AlarmConfigItems.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AlarmConfigItems.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AlarmConfigItems\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AlarmConfigItems.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AlarmConfigItems.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AlarmConfigItems\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfigItems.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_AlarmConfigIte" +
                                "ms\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_AlarmConfigItems.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_AlarmConfigIt" +
                                "ems\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmConfigItems.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AlarmConfigRow tblConfig_AlarmConfigRow {
                get {
                    return ((tblConfig_AlarmConfigRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AlarmConfig_tblConfig_AlarmConfigItems_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_AlarmConfigItems.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_AlarmConfigItems.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_AlarmConfigItems.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_AlarmConfigItems.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AlarmConfigItems.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_AlarmConfigItems.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_AlarmConfigItems.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_AlarmConfigItems.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_AlarmSharingRow : global::System.Data.DataRow {
            
            private tblConfig_AlarmSharingDataTable tabletblConfig_AlarmSharing;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_AlarmSharingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_AlarmSharing = ((tblConfig_AlarmSharingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmSharing.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmSharing.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKAlarmID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmSharing.FKAlarmIDColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmSharing.FKAlarmIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKEmployeeID {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_AlarmSharing.FKEmployeeIDColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmSharing.FKEmployeeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRead {
                get {
                    return ((bool)(this[this.tabletblConfig_AlarmSharing.IsReadColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmSharing.IsReadColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AlarmSharing.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmSharing.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AlarmSharing.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_AlarmSharing\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmSharing.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_AlarmSharing.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_AlarmSharing.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_AlarmSharing.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_AlarmSharing\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_AlarmSharing.ModifiedByColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
