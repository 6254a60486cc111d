namespace jaltaRen.EnterpriseServices.Configuration.Types {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tblConfig_QueueRow : global::System.Data.DataRow {
            
            private tblConfig_QueueDataTable tabletblConfig_Queue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tblConfig_QueueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletblConfig_Queue = ((tblConfig_QueueDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid Pkey {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Queue.PkeyColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.PkeyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tabletblConfig_Queue.NameColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Reporting {
                get {
                    return ((string)(this[this.tabletblConfig_Queue.ReportingColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.ReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Last_Modified {
                get {
                    return ((global::System.DateTime)(this[this.tabletblConfig_Queue.Last_ModifiedColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Last_ModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Short_Abd {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.Short_AbdColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Short_AbdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Short_Talk {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.Short_TalkColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Short_TalkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Service_Level {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.Service_LevelColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Service_LevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dialable {
                get {
                    return ((string)(this[this.tabletblConfig_Queue.DialableColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.DialableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Auto_Programmed {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.Auto_ProgrammedColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.Auto_ProgrammedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ServiceLevelGoalPercentage {
                get {
                    return ((short)(this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.ServiceLevelGoalPercentageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKNode {
                get {
                    return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKNodeColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.FKNodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKBusinessHourProfileForRealTimeAndReporting {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKBusinessHourProfileForRealTimeAndReporting\' in table \'tblC" +
                                "onfig_Queue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblConfig_Queue.FKBusinessHourProfileForRealTimeAndReportingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool GenerateRealTimeStatsDuringBusHoursOnly {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.GenerateRealTimeStatsDuringBusHoursOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Priority {
                get {
                    return ((int)(this[this.tabletblConfig_Queue.PriorityColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.PriorityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Interflow {
                get {
                    return ((bool)(this[this.tabletblConfig_Queue.InterflowColumn]));
                }
                set {
                    this[this.tabletblConfig_Queue.InterflowColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
