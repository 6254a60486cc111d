#pragma warning disable 1591

namespace jaltaRen.Application.Data.Configuration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class tblConfig_QueueRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueControlPlanRow[] GettblConfig_QueueControlPlanRowsBytblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"] == null)) {
                    return new tblConfig_QueueControlPlanRow[0];
                }
                else {
                    return ((tblConfig_QueueControlPlanRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueControlPlan_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueAgentGroupMembersRow[] GettblConfig_QueueAgentGroupMembersRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"] == null)) {
                    return new tblConfig_QueueAgentGroupMembersRow[0];
                }
                else {
                    return ((tblConfig_QueueAgentGroupMembersRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_RingGroupPropertiesRow[] GettblConfig_RingGroupPropertiesRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint"] == null)) {
                    return new tblConfig_RingGroupPropertiesRow[0];
                }
                else {
                    return ((tblConfig_RingGroupPropertiesRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow[] GettblConfig_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"] == null)) {
                    return new tblConfig_QueueRow[0];
                }
                else {
                    return ((tblConfig_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Mitai_QueueRow[] GettblConfig_Attributes_Mitai_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Mitai_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Mitai_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Mitai_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_SMS_QueueRow[] GettblConfig_Attributes_SMS_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_SMS_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_SMS_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_SMS_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_OpenMedia_QueueRow[] GettblConfig_Attributes_OpenMedia_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_OpenMedia_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_OpenMedia_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_OpenMedia_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Exchange_QueueRow[] GettblConfig_Attributes_Exchange_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Exchange_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Exchange_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Exchange_Queue_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_Attributes_Chat_QueueRow[] GettblConfig_Attributes_Chat_QueueRows() {
                if ((this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"] == null)) {
                    return new tblConfig_Attributes_Chat_QueueRow[0];
                }
                else {
                    return ((tblConfig_Attributes_Chat_QueueRow[])(base.GetChildRows(this.Table.ChildRelations["tblConfig_Queue_tblConfig_Attributes_Chat_Queue_fk_constraint"])));
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_RingGroupPropertiesRow : global::System.Data.DataRow {
            
            private tblConfig_RingGroupPropertiesDataTable tabletblConfig_RingGroupProperties;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_RingGroupPropertiesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_RingGroupProperties = ((tblConfig_RingGroupPropertiesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_RingGroupProperties.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RingAlgorithm {
                get {
                    return ((int)(this[this.tabletblConfig_RingGroupProperties.RingAlgorithmColumn]));
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.RingAlgorithmColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CascadeRingTimer {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_RingGroupProperties.CascadeRingTimerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CascadeRingTimer\' in table \'tblConfig_RingGroupProperties\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.CascadeRingTimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallQueuedTimer {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_RingGroupProperties.CallQueuedTimerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallQueuedTimer\' in table \'tblConfig_RingGroupProperties\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.CallQueuedTimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallRingingTimer {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_RingGroupProperties.CallRingingTimerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallRingingTimer\' in table \'tblConfig_RingGroupProperties" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.CallRingingTimerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OverflowPoint {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_RingGroupProperties.OverflowPointColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OverflowPoint\' in table \'tblConfig_RingGroupProperties\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.OverflowPointColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CallCoverageServiceNumber {
                get {
                    try {
                        return ((int)(this[this.tabletblConfig_RingGroupProperties.CallCoverageServiceNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CallCoverageServiceNumber\' in table \'tblConfig_RingGroupP" +
                                "roperties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.CallCoverageServiceNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FailoverMediaServerRefId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_RingGroupProperties.FailoverMediaServerRefIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FailoverMediaServerRefId\' in table \'tblConfig_RingGroupPro" +
                                "perties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.FailoverMediaServerRefIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKCOS {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_RingGroupProperties.FKCOSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKCOS\' in table \'tblConfig_RingGroupProperties\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.FKCOSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_RingGroupProperties.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_RingGroupProperties.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_RingGroupProperties\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_RingGroupProperties.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_RingGroupProperties.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_RingGroupProperties\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_RingGroupProperties.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_RingGroupPropert" +
                                "ies\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_RingGroupProperties.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_RingGroupPropert" +
                                "ies\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_RingGroupProperties.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_RingGroupProperties_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCascadeRingTimerNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.CascadeRingTimerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCascadeRingTimerNull() {
                this[this.tabletblConfig_RingGroupProperties.CascadeRingTimerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallQueuedTimerNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.CallQueuedTimerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallQueuedTimerNull() {
                this[this.tabletblConfig_RingGroupProperties.CallQueuedTimerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallRingingTimerNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.CallRingingTimerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallRingingTimerNull() {
                this[this.tabletblConfig_RingGroupProperties.CallRingingTimerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOverflowPointNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.OverflowPointColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOverflowPointNull() {
                this[this.tabletblConfig_RingGroupProperties.OverflowPointColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCoverageServiceNumberNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.CallCoverageServiceNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCoverageServiceNumberNull() {
                this[this.tabletblConfig_RingGroupProperties.CallCoverageServiceNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFailoverMediaServerRefIdNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.FailoverMediaServerRefIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFailoverMediaServerRefIdNull() {
                this[this.tabletblConfig_RingGroupProperties.FailoverMediaServerRefIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKCOSNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.FKCOSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKCOSNull() {
                this[this.tabletblConfig_RingGroupProperties.FKCOSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_RingGroupProperties.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_RingGroupProperties.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_RingGroupProperties.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_RingGroupProperties.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_RingGroupProperties.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tblConfig_QueueAgentGroupMembersRow : global::System.Data.DataRow {
            
            private tblConfig_QueueAgentGroupMembersDataTable tabletblConfig_QueueAgentGroupMembers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueAgentGroupMembersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueAgentGroupMembers = ((tblConfig_QueueAgentGroupMembersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKQueue {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.FKQueueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKAgentGroup {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAgentGroup\' in table \'tblConfig_QueueAgentGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AnswerByPosition {
                get {
                    return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.AnswerByPositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OverflowTimeSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.OverflowTimeSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PredictiveOverflowAverageCallSeconds {
                get {
                    return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.PredictiveOverflowAverageCallSecondsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SkillPriority {
                get {
                    return ((int)(this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.SkillPriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAgentGroupMembers.CreatedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.CreatedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedBy\' in table \'tblConfig_QueueAgentGroupMembers\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ModifiedOn {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedOnColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedOnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedBy {
                get {
                    try {
                        return ((string)(this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedBy\' in table \'tblConfig_QueueAgentGroupMembers\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ExistsOnMediaServer {
                get {
                    return ((bool)(this[this.tabletblConfig_QueueAgentGroupMembers.ExistsOnMediaServerColumn]));
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.ExistsOnMediaServerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid CreatedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedByClientId\' in table \'tblConfig_QueueAgentGroupM" +
                                "embers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ModifiedByClientId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedByClientId\' in table \'tblConfig_QueueAgentGroupM" +
                                "embers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid FKExtension {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKExtension\' in table \'tblConfig_QueueAgentGroupMembers" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_QueueRow tblConfig_QueueRow {
                get {
                    return ((tblConfig_QueueRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Queue_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_AgentGroupRow tblConfig_AgentGroupRow {
                get {
                    return ((tblConfig_AgentGroupRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_AgentGroup_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ExtensionRow tblConfig_ExtensionRow {
                get {
                    return ((tblConfig_ExtensionRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Extension_tblConfig_QueueAgentGroupMembers_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAgentGroupNull() {
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAgentGroupNull() {
                this[this.tabletblConfig_QueueAgentGroupMembers.FKAgentGroupColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblConfig_QueueAgentGroupMembers.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblConfig_QueueAgentGroupMembers.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKExtensionNull() {
                return this.IsNull(this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKExtensionNull() {
                this[this.tabletblConfig_QueueAgentGroupMembers.FKExtensionColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueControlPlanRow : global::System.Data.DataRow {
            
            private tblConfig_QueueControlPlanDataTable tabletblConfig_QueueControlPlan;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueControlPlanRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_QueueControlPlan = ((tblConfig_QueueControlPlanDataTable)(this.Table));
            }
        }
    }
}

#pragma warning restore 1591
