namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tblConfig_Attributes_OCS_QueueRow : global::System.Data.DataRow {
            
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OCS_Queue.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QueueUnavailableOutsideScheduleHours {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_Attributes_OCS_Queue.QueueUnavailableOutsideScheduleHoursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QueueUnavailableOutsideScheduleHours\' in table \'tblConfig_Attribute" +
                                "s_OCS_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.QueueUnavailableOutsideScheduleHoursColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKSchedule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OCS_Queue.FKScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKSchedule\' in table \'tblConfig_Attributes_OCS_Queue\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.FKScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool RealTimeStatsDuringBusinessHoursOnly {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_Attributes_OCS_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RealTimeStatsDuringBusinessHoursOnly\' in table \'tblConfig_Attr" +
                                "ibutes_OCS_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableQueueControl {
                get {
                    try {
                        return ((bool)(this[this.tabletblConfig_Attributes_OCS_Queue.EnableQueueControlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EnableQueueControl\' in table \'tblConfig_Attributes_OCS_Queu" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.EnableQueueControlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueControlPlan {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OCS_Queue.FKQueueControlPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueControlPlan\' in table \'tblConfig_Attributes_OCS_Queue" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.FKQueueControlPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKQueueControlSchedule {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OCS_Queue.FKQueueControlScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKQueueControlSchedule\' in table \'tblConfig_Attributes_OCS_Qu" +
                                "eue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.FKQueueControlScheduleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RedirectDestination {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_OCS_Queue.RedirectDestinationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RedirectDestination\' in table \'tblConfig_Attributes_OCS_Queu" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.RedirectDestinationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PreferredAgentRoutingEnabled {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_OCS_Queue.PreferredAgentRoutingEnabledColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.PreferredAgentRoutingEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PreferredAgentRoutingTimeout {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_Attributes_OCS_Queue.PreferredAgentRoutingTimeoutColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PreferredAgentRoutingTimeout\' in table \'tblConfig_Attribut" +
                                "es_OCS_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.PreferredAgentRoutingTimeoutColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SipAddress {
                get {
                    return ((string)(this[this.tabletblConfig_Attributes_OCS_Queue.SipAddressColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.SipAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstanceId {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_OCS_Queue.InstanceIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstanceId\' in table \'tblConfig_Attributes_OCS_Queue\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.InstanceIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_OCS_Queue.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_OCS_Queue.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_Attributes_OCS_Queue\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Attributes_OCS_Queue.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_OCS_Queue.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_Attributes_OCS_Queue\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OCS_Queue.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_Attributes_OCS_Queu" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Attributes_OCS_Queue.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_Attributes_OCS_Queu" +
                                "e\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LineURI {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_Attributes_OCS_Queue.LineURIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LineURI\' in table \'tblConfig_Attributes_OCS_Queue\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.LineURIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PlayMusicOnHold {
                get {
                    return ((bool)(this[this.tabletblConfig_Attributes_OCS_Queue.PlayMusicOnHoldColumn]));
                }
                set {
                    this[this.tabletblConfig_Attributes_OCS_Queue.PlayMusicOnHoldColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_OCS_Queue_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_Attributes_OCS_Queue_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQueueUnavailableOutsideScheduleHoursNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.QueueUnavailableOutsideScheduleHoursColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQueueUnavailableOutsideScheduleHoursNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.QueueUnavailableOutsideScheduleHoursColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKScheduleNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.FKScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKScheduleNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.FKScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRealTimeStatsDuringBusinessHoursOnlyNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRealTimeStatsDuringBusinessHoursOnlyNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.RealTimeStatsDuringBusinessHoursOnlyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEnableQueueControlNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.EnableQueueControlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEnableQueueControlNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.EnableQueueControlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlPlanNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.FKQueueControlPlanColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlPlanNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.FKQueueControlPlanColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKQueueControlScheduleNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.FKQueueControlScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKQueueControlScheduleNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.FKQueueControlScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRedirectDestinationNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.RedirectDestinationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRedirectDestinationNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.RedirectDestinationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPreferredAgentRoutingTimeoutNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.PreferredAgentRoutingTimeoutColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPreferredAgentRoutingTimeoutNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.PreferredAgentRoutingTimeoutColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstanceIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.InstanceIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstanceIdNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.InstanceIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLineURINull() {
                return this.IsNull(this.tabletblConfig_Attributes_OCS_Queue.LineURIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLineURINull() {
                this[this.tabletblConfig_Attributes_OCS_Queue.LineURIColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_OCSACDPresenceStateRow : global::System.Data.DataRow {
            
            private tblConfig_OCSACDPresenceStateDataTable tabletblConfig_OCSACDPresenceState;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_OCSACDPresenceStateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_OCSACDPresenceState = ((tblConfig_OCSACDPresenceStateDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_OCSACDPresenceState.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKOCS {
                get {
                    return ((int)(this[this.tabletblConfig_OCSACDPresenceState.FKOCSColumn]));
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.FKOCSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FKACD {
                get {
                    return ((int)(this[this.tabletblConfig_OCSACDPresenceState.FKACDColumn]));
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.FKACDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_OCSACDPresenceState.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_OCSACDPresenceState.CreatedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedOn\' in table \'tblConfig_OCSACDPresenceState\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_OCSACDPresenceState.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_OCSACDPresenceState\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_OCSACDPresenceState.ModifiedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedOn\' in table \'tblConfig_OCSACDPresenceState\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_OCSACDPresenceState.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_OCSACDPresenceState\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] CreatedByClientId {
                get {
                    try {
                        return ((byte[])(this[this.tabletblConfig_OCSACDPresenceState.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_OCSACDPresenceSta" +
                                "te\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_OCSACDPresenceState.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_OCSACDPresenceSt" +
                                "ate\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_OCSACDPresenceState.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedOnNull() {
                return this.IsNull(this.tabletblConfig_OCSACDPresenceState.CreatedOnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedOnNull() {
                this[this.tabletblConfig_OCSACDPresenceState.CreatedOnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_OCSACDPresenceState.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_OCSACDPresenceState.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedOnNull() {
                return this.IsNull(this.tabletblConfig_OCSACDPresenceState.ModifiedOnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedOnNull() {
                this[this.tabletblConfig_OCSACDPresenceState.ModifiedOnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_OCSACDPresenceState.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_OCSACDPresenceState.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_OCSACDPresenceState.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_OCSACDPresenceState.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_OCSACDPresenceState.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_OCSACDPresenceState.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_MusicOnHoldRow : global::System.Data.DataRow {
            
            private tblConfig_MusicOnHoldDataTable tabletblConfig_MusicOnHold;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_MusicOnHoldRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_MusicOnHold = ((tblConfig_MusicOnHoldDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_MusicOnHold.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKFrontEnd {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_MusicOnHold.FKFrontEndColumn]));
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.FKFrontEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_MusicOnHold.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Path {
                get {
                    return ((string)(this[this.tabletblConfig_MusicOnHold.PathColumn]));
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.PathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsActive {
                get {
                    return ((bool)(this[this.tabletblConfig_MusicOnHold.IsActiveColumn]));
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.IsActiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_MusicOnHold.CreatedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedOn\' in table \'tblConfig_MusicOnHold\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_MusicOnHold.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_MusicOnHold\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabletblConfig_MusicOnHold.ModifiedOnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedOn\' in table \'tblConfig_MusicOnHold\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_MusicOnHold.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_MusicOnHold\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_MusicOnHold.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_MusicOnHold\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_MusicOnHold.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_MusicOnHold\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_MusicOnHold.ModifiedByClientIdColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
