namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_Attributes_Chat_QueueRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Chat_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The row keeps a reference to its table, cast once to the typed table, so every
                // accessor can reach its column objects directly. The cast succeeds only when the
                // row is built by a tblConfig_Attributes_Chat_QueueDataTable, so rows must come
                // from that table's own row factory.
                this.tabletblConfig_Attributes_Chat_Queue = ((tblConfig_Attributes_Chat_QueueDataTable)(this.Table));
            }
            
            /// <summary>
            ///Represents the property associated with the column 'Pkey' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    // Pkey has no DBNull guard. A DBNull value would surface as a bare
                    // InvalidCastException rather than StrongTypingException.
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'InterflowTime' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTime {
                get {
                    // The int timing and priority columns have no DBNull guard. Reading one that
                    // holds DBNull throws InvalidCastException directly, so these columns are
                    // expected always to be filled.
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.InterflowTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.InterflowTimeColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'RequeueTime' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.RequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.RequeueTimeColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'Priority' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.PriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.PriorityColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'HoldRequeueTimeOut' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldRequeueTimeOut {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.HoldRequeueTimeOutColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.HoldRequeueTimeOutColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'NonAvailableRequeueTime' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonAvailableRequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.NonAvailableRequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.NonAvailableRequeueTimeColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'TranscriptEmailAddress' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TranscriptEmailAddress {
                get {
                    // The string columns without a try/catch assume a value is always present. A
                    // DBNull here throws InvalidCastException, not StrongTypingException.
                    return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.TranscriptEmailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.TranscriptEmailAddressColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'ProvideTranscript' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ProvideTranscript {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Chat_Queue.ProvideTranscriptColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ProvideTranscriptColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'FKResponseInsideBusinessHours' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKResponseInsideBusinessHours {
                get {
                    try {
                        // This column may hold DBNull. Casting DBNull to Guid raises
                        // InvalidCastException, which is rethrown as StrongTypingException naming
                        // the column. Callers should test IsFKResponseInsideBusinessHoursNull
                        // first.
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponseInsideBusinessHours\' in table \'tblConfig_Attributes" +
                                "_Chat_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'FKResponseOutsideBusinessHours' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKResponseOutsideBusinessHours {
                get {
                    try {
                        // This column may hold DBNull, like the inside-hours response link.
                        // Reading it unset throws StrongTypingException, so test
                        // IsFKResponseOutsideBusinessHoursNull first.
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponseOutsideBusinessHours\' in table \'tblConfig_Attributes" +
                                "_Chat_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'FKInterflowQueue' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKInterflowQueue {
                get {
                    try {
                        // A queue with no interflow target keeps DBNull here. Reading it then
                        // throws StrongTypingException, so guard reads with
                        // IsFKInterflowQueueNull.
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKInterflowQueue\' in table \'tblConfig_Attributes_Chat_Queu" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'FKQueue' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueue {
                get {
                    try {
                        // FKQueue may be DBNull. The tblConfig_QueueRow parent lookup below then
                        // finds no parent.
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueue\' in table \'tblConfig_Attributes_Chat_Queue\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'ResponseEnabled' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ResponseEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Chat_Queue.ResponseEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ResponseEnabledColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'PublicMailAddress' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicMailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.PublicMailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.PublicMailAddressColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'PublicFolderName' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicFolderName {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.PublicFolderNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.PublicFolderNameColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'BackOfficeURL' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.BackOfficeURLColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'DeviceIsOk' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeviceIsOk {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Chat_Queue.DeviceIsOkColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.DeviceIsOkColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'DeviceLastTested' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeviceLastTested {
                get {
                    try {
                        // DeviceLastTested is DBNull until a device test has been recorded, so
                        // check IsDeviceLastTestedNull before reading.
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceLastTested\' in table \'tblConfig_Attributes_Chat_Queu" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'MaxRouteToAgent' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxRouteToAgent {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Chat_Queue.MaxRouteToAgentColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.MaxRouteToAgentColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'CreatedOn' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    // CreatedOn and ModifiedOn carry no DBNull guard, unlike the CreatedBy and
                    // ModifiedBy audit fields. A DBNull value throws a bare InvalidCastException.
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Chat_Queue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'CreatedBy' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        // The audit name and client-id columns may be DBNull, for example on rows
                        // written without a known user or client. Test the matching Is...Null
                        // method before reading.
                        return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_Chat_Queue\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'ModifiedOn' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'ModifiedBy' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_Chat_Queue\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'CreatedByClientId' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_Chat_Que" +
                                "ue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'ModifiedByClientId' in the 'tblConfig_Attributes_Chat_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_Chat_Q" +
                                "ueue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    // The parent queue is resolved through the named relation. GetParentRow
                    // returns null when FKQueue is DBNull or matches no loaded tblConfig_QueueRow,
                    // so callers must handle null. The relation name string must match the one
                    // registered on the table.
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"])));
                }
                set {
                    // Setting a parent row copies the parent's key into the linking column of this
                    // row.
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Exchange_ResponseRow tblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint {
                get {
                    // Two relations lead to tblConfig_Exchange_ResponseRow, one per response link
                    // column. They differ only by the "1" in the relation name, so choose the
                    // property by its full name. Either one returns null when its link column is
                    // DBNull or has no loaded parent.
                    return ((tblConfig_Exchange_ResponseRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Exchange_ResponseRow tblConfig_Exchange_ResponseRowBytblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_constraint {
                get {
                    // This second relation to the response table is split across two string
                    // literals. The joined name must still match the registered relation exactly.
                    return ((tblConfig_Exchange_ResponseRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_con" +
                                "straint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Exchange_Response_tblConfig_Attributes_Chat_Queue1_fk_con" +
                            "straint"]);
                }
            }
            
            /// <summary>
            ///Tests whether the 'FKResponseInsideBusinessHours' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseInsideBusinessHoursNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'FKResponseInsideBusinessHours' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseInsideBusinessHoursNull() {
                // Convert.DBNull is DBNull.Value. After this call the typed getter throws
                // StrongTypingException until a value is assigned again.
                this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseInsideBusinessHoursColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'FKResponseOutsideBusinessHours' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseOutsideBusinessHoursNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'FKResponseOutsideBusinessHours' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseOutsideBusinessHoursNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.FKResponseOutsideBusinessHoursColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'FKInterflowQueue' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInterflowQueueNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'FKInterflowQueue' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInterflowQueueNull() {
                // Clearing the interflow link also leaves the matching relation with no parent for
                // this row.
                this[this.tabletblConfig_Attributes_Chat_Queue.FKInterflowQueueColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'FKQueue' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'FKQueue' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueNull() {
                // Clearing FKQueue detaches the row from its tblConfig_QueueRow parent as seen
                // through the relation.
                this[this.tabletblConfig_Attributes_Chat_Queue.FKQueueColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'DeviceLastTested' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'DeviceLastTested' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'CreatedBy' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'CreatedBy' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'ModifiedBy' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'ModifiedBy' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'CreatedByClientId' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'CreatedByClientId' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'ModifiedByClientId' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'ModifiedByClientId' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Chat_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_Attributes_Exchange_AgentGroupRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_Exchange_AgentGroupDataTable tabletblConfig_Attributes_Exchange_AgentGroup;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Exchange_AgentGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The same cached typed-table reference as in the chat queue row. It requires the
                // row to be built by a tblConfig_Attributes_Exchange_AgentGroupDataTable.
                this.tabletblConfig_Attributes_Exchange_AgentGroup = ((tblConfig_Attributes_Exchange_AgentGroupDataTable)(this.Table));
            }
            
            /// <summary>
            ///Represents the property associated with the column 'Pkey' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'PublicFolderName' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicFolderName {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.PublicFolderNameColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.PublicFolderNameColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'BackOfficeURL' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.BackOfficeURLColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'FKAgentGroup' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGroup {
                get {
                    // FKAgentGroup has no DBNull guard and no Is...Null helper, so every
                    // agent-group attribute row is expected to carry its agent group key.
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.FKAgentGroupColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.FKAgentGroupColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'DeviceIsOk' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool DeviceIsOk {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceIsOkColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceIsOkColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'DeviceLastTested' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DeviceLastTested {
                get {
                    try {
                        // DeviceLastTested may be DBNull. Reading it unset throws
                        // StrongTypingException, so check IsDeviceLastTestedNull first.
                        return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceLastTestedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DeviceLastTested\' in table \'tblConfig_Attributes_Exchange_Ag" +
                                "entGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceLastTestedColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'CreatedOn' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'CreatedBy' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        // The audit name and client-id columns may be DBNull. Use the Is...Null
                        // helpers before reading them.
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_Exchange_AgentGro" +
                                "up\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'ModifiedOn' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedOnColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'ModifiedBy' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_Exchange_Agent" +
                                "Group\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'CreatedByClientId' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_Exchan" +
                                "ge_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByClientIdColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'ModifiedByClientId' in the 'tblConfig_Attributes_Exchange_AgentGroup' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_Exch" +
                                "ange_AgentGroup\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                    // GetParentRow returns null when no loaded tblConfig_AgentGroupRow matches
                    // FKAgentGroup. The relation name is split across two literals and must match
                    // the registered relation exactly.
                    return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constr" +
                                "aint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_Attributes_Exchange_AgentGroup_fk_constr" +
                            "aint"]);
                }
            }
            
            /// <summary>
            ///Tests whether the 'DeviceLastTested' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeviceLastTestedNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceLastTestedColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'DeviceLastTested' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeviceLastTestedNull() {
                // After this call DeviceLastTested reads as DBNull, and the getter throws until a
                // date is set.
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.DeviceLastTestedColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'CreatedBy' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'CreatedBy' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'ModifiedBy' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'ModifiedBy' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'CreatedByClientId' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByClientIdColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'CreatedByClientId' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Tests whether the 'ModifiedByClientId' column contains a DBNull value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByClientIdColumn);
            }
            
            /// <summary>
            ///Sets the value of the 'ModifiedByClientId' column to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_Exchange_AgentGroup.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_Attributes_Exchange_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_Attributes_Exchange_QueueDataTable tabletblConfig_Attributes_Exchange_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_Attributes_Exchange_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast requires this row to be built by a
                // tblConfig_Attributes_Exchange_QueueDataTable.
                this.tabletblConfig_Attributes_Exchange_Queue = ((tblConfig_Attributes_Exchange_QueueDataTable)(this.Table));
            }
            
            /// <summary>
            ///Represents the property associated with the column 'Pkey' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_Exchange_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.PkeyColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'PublicMailAddress' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicMailAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.PublicMailAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.PublicMailAddressColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'PublicFolderName' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublicFolderName {
                get {
                    try {
                        // In this table PublicFolderName may be DBNull, unlike the chat queue and
                        // agent group tables, where the same column is read without a guard.
                        // Reading it unset throws StrongTypingException.
                        return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublicFolderName\' in table \'tblConfig_Attributes_Exchange_" +
                                "Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.PublicFolderNameColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'BackOfficeURL' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackOfficeURL {
                get {
                    // BackOfficeURL and PublicMailAddress have no DBNull guard here. A DBNull
                    // value throws InvalidCastException.
                    return ((string)(this[this.tabletblConfig_Attributes_Exchange_Queue.BackOfficeURLColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.BackOfficeURLColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'InterflowTime' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InterflowTime {
                get {
                    // The int routing columns have no DBNull guard. A DBNull value throws
                    // InvalidCastException on read.
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.InterflowTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.InterflowTimeColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'RequeueTime' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.RequeueTimeColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'Priority' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.PriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.PriorityColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'HoldRequeueTimeOut' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int HoldRequeueTimeOut {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.HoldRequeueTimeOutColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.HoldRequeueTimeOutColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'NonAvailableRequeueTime' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NonAvailableRequeueTime {
                get {
                    return ((int)(this[this.tabletblConfig_Attributes_Exchange_Queue.NonAvailableRequeueTimeColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.NonAvailableRequeueTimeColumn] = value;
                }
            }
            
            /// <summary>
            ///Represents the property associated with the column 'IsInterflowExternal' in the 'tblConfig_Attributes_Exchange_Queue' table.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInterflowExternal {
                get {
                    // IsInterflowExternal has no DBNull guard. Reading it as DBNull throws
                    // InvalidCastException.
                    return ((bool)(this[this.tabletblConfig_Attributes_Exchange_Queue.IsInterflowExternalColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_Exchange_Queue.IsInterflowExternalColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
