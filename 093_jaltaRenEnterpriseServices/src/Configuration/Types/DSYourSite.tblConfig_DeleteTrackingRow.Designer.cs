namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_DeleteTrackingRow : global::System.Data.DataRow {
            private tblConfig_DeleteTrackingDataTable tabletblConfig_DeleteTracking;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_DeleteTrackingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_DeleteTracking = ((tblConfig_DeleteTrackingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Tablename {
                get {
                    return ((string)(this[this.tabletblConfig_DeleteTracking.TablenameColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.TablenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DeletedRecordId1 {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedRecordId1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordId1\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordId1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DeletedRecordId2 {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedRecordId2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordId2\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordId2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DeletedRecordId3 {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedRecordId3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordId3\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordId3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt1 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt1\' in table \'tblConfig_DeleteTracking\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt2 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt2\' in table \'tblConfig_DeleteTracking\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DeletedRecordIdTypeInt3 {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeletedRecordIdTypeInt3\' in table \'tblConfig_DeleteTracking\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeletedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.DeletedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DeletedByClientId {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.DeletedByClientIdColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.DeletedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DeleteTracking.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_DeleteTracking.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_DeleteTracking.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_DeleteTracking\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordId1Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordId1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordId1Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordId1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordId2Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordId2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordId2Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordId2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordId3Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordId3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordId3Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordId3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordIdTypeInt1Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordIdTypeInt1Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordIdTypeInt2Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordIdTypeInt2Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeletedRecordIdTypeInt3Null() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeletedRecordIdTypeInt3Null() {
                this[this.tabletblConfig_DeleteTracking.DeletedRecordIdTypeInt3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_DeleteTracking.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_DeleteTracking.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_DeleteTracking.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_DeleteTracking.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblCCS_ScheduleRow : global::System.Data.DataRow {
            private tblCCS_ScheduleDataTable tabletblCCS_Schedule;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblCCS_ScheduleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblCCS_Schedule = ((tblCCS_ScheduleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ScheduleID {
                get {
                    return ((global::System.Guid)(this[this.tabletblCCS_Schedule.ScheduleIDColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.ScheduleIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayName {
                get {
                    return ((string)(this[this.tabletblCCS_Schedule.DisplayNameColumn]));
                }
                set {
                    this[this.tabletblCCS_Schedule.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid QueueID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Schedule.QueueIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QueueID\' in table \'tblCCS_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.QueueIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid QueueGroupID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblCCS_Schedule.QueueGroupIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QueueGroupID\' in table \'tblCCS_Schedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblCCS_Schedule.QueueGroupIDColumn] = value;
                }
            }
        }
    }
}
